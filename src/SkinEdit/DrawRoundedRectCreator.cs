/*
 * Factory for rounded rectangles. It answers only to "DrawRoundedRect" and returns a new
 * DrawRoundedRect whose radius starts at zero.
 */
namespace SkinEdit
{
    public class DrawRoundedRectCreator : ElementCreator
    {
        public override string Description
        {
            get { return "Rounded Rectangle"; }
        }
        public override string Name
        {
            get { return "DrawRoundedRect"; }
        }
        public override bool canCreate(string name)
        {
            return name == "DrawRoundedRect";
        }
        public override SkinElement create(string rootPath, string name)
        {
            return new DrawRoundedRect();
        }
    }
}
