/*
 * Represents an XML comment in the skin tree. toXML emits a comment node whose text is Value, and
 * ToString wraps Value in angle brackets for display.
 */
using System.Xml;

namespace SkinEdit
{
    public class CommentElement : SkinElement
    {
        public CommentElement() : base("#comment") { }

        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode res = xd.CreateNode(XmlNodeType.Comment, "","","");
            res.InnerText = Value;
            return res;
        }

        public override string ToString()
        {
            return "<" + Value + ">";
        }
    }
}
