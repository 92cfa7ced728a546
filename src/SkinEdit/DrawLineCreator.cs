/*
 * Factory that matches only the name "DrawLine" and returns a new line with width 1 and white
 * color, ignoring rootPath.
 */
namespace SkinEdit
{
    public class DrawLineCreator:ElementCreator
    {
        public override string Description { get { return "Line"; } }
        public override string Name { get { return "DrawLine"; } }
        public override bool canCreate(string name)
        {
            return name == "DrawLine";
        }

        public override SkinElement create(string rootPath,string name)
        {
            return new DrawLine();
        }
    }
}
