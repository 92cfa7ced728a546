/*
 * Factory for comment elements. It answers only to "#comment", the same tag CommentElement passes
 * to its base, and builds an empty CommentElement regardless of rootPath and name.
 */
namespace SkinEdit
{
    public class CommentElementCreator : ElementCreator
    {
        public override string Description
        {
            get
            {
                return "XML Comment";
            }
        }
        public override string Name
        {
            get
            {
                return "#comment";
            }
        }
        public override bool canCreate(string name)
        {
            return name == "#comment";
        }
        public override SkinElement create(string rootPath, string name)
        {
            return new CommentElement();
        }
    }
}
