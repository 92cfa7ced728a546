/*
 * Factory for plain rectangles. It answers only to "DrawRect" and returns a new DrawRect with its
 * default colors and border width.
 */
namespace SkinEdit
{
    public class DrawRectCreator : ElementCreator
    {
        public override string Description
        {
            get { return "Rectangle"; }
        }
        public override string Name
        {
            get { return "DrawRect"; }
        }
        public override bool canCreate(string name)
        {
            return name == "DrawRect";
        }
        public override SkinElement create(string rootPath, string name)
        {
            return new DrawRect();
        }
    }
}
