/*
 * Factory for text elements. It answers only to "DrawText" and returns a DrawText with empty text
 * and no style name.
 */
namespace SkinEdit
{
    public class DrawTextCreator : ElementCreator
    {
        public override string Description
        {
            get
            {
                return "Text";
            }
        }
        public override string Name
        {
            get
            {
                return "DrawText";
            }
        }
        public override bool canCreate(string name)
        {
            return name == "DrawText";
        }
        public override SkinElement create(string rootPath, string name)
        {
            return new DrawText();
        }
    }
}
