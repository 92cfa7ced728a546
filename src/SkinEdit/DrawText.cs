/*
 * A text element drawn with a named text style. The style is looked up by name in
 * TextStyle.TextStyles at draw time. AddProperty reads text, style name and alignment from skin
 * attribute strings, and toXML writes them back. The alignDefault flag decides two things: whether
 * alignment comes from the style's font or from this element, and whether the align attribute is
 * written at all.
 */
using System;
using System.Xml;
using System.Drawing;

namespace SkinEdit
{
    public class DrawText : DrawableElement
    {
        private string text;
        private string textStyle;
        private StringAlignment align;
        /// <summary>
        /// Stays true until Align is assigned, either from the property grid or from an "align"
        /// attribute. While it is true, the style's own alignment is used and no align attribute is
        /// saved.
        /// </summary>
        private bool alignDefault = true;

        [System.ComponentModel.Category("Appearance")]
        public string Text { get { return text; } set { text = value; } }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.TypeConverter(typeof(TextStylesConverter))]
        public string Style { get { return textStyle; } set { textStyle = value; } }

        /// <summary>
        /// Assigning Align, even to Near, clears alignDefault, so the element keeps its own
        /// alignment from then on.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public StringAlignment Align { get { return align; } set { align = value; alignDefault = false; } }


        public DrawText()
            : base()
        {
            type = "DrawText";

            text = "";
            textStyle = null;
        }

        public override void AddProperty(string pName, string pValue)
        {
            try
            {
                switch (pName)
                {
                    case "text": text = pValue; break;
                    // Skin files use the capitalized words Left, Right and Center here. Any other
                    // value is logged and becomes Near, which still counts as an explicit
                    // alignment.
                    case "align": switch (pValue)
                        {
                            case "Left": Align = StringAlignment.Near; break;
                            case "Right": Align = StringAlignment.Far; break;
                            case "Center": Align = StringAlignment.Center; break;
                            default:
                                Log.Instance.log("ERROR:" + GetType().ToString() + ":align value: \"" + pValue + "\" mismatch. assuming \"left\".");
                                Align = StringAlignment.Near; 
                                break;
                        }
                        break;
                    case "textStyle": textStyle = pValue; break;
                    default: base.AddProperty(pName, pValue); break;
                }
            }
            catch (Exception e) { Log.Instance.log(e); }
        }

        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode ret = base.toXML(xd);
            XmlNode n;

            n = xd.CreateNode(XmlNodeType.Attribute, "text", "");
            n.Value = text;
            ret.Attributes.SetNamedItem(n);

            n = xd.CreateNode(XmlNodeType.Attribute, "align", "");
            if (Align == StringAlignment.Near) n.Value = "Left";
            if (Align == StringAlignment.Far) n.Value = "Right";
            if (Align == StringAlignment.Center) n.Value = "Center";
            // The align attribute is written only when an alignment was set explicitly. Values
            // read from the skin therefore round-trip, and unset ones stay unset.
            if (!alignDefault) ret.Attributes.SetNamedItem(n);

            n = xd.CreateNode(XmlNodeType.Attribute, "textStyle", "");
            n.Value = textStyle;
            ret.Attributes.SetNamedItem(n);

            return ret;
        }

        public override void draw(Graphics g)
        {
            bool found = false;
            int idx = 0;
            // Once a match is found, the for-loop's increment still runs one more time, so idx--
            // undoes it. For a match at index 2, the body moves idx to 1, the increment returns it
            // to 2, and the loop exits with idx on the match.
            for (; !found && idx < TextStyle.TextStyles.Length; idx++ )
            {
                if(TextStyle.TextStyles[idx].Name == textStyle)
                {
                    found = true;
                    idx--;
                }
            }
            TextStyle ts;
            // When no style has this name, a new TextStyle carrying the name is used, so ts is not
            // null on either path.
            if (found == false)
            {
                ts = new TextStyle();
                ts.Name = textStyle;
                TextStyle.remove(ts);//a stand-in for the missing style, not a choice
            }
            else
            {
                ts = TextStyle.TextStyles[idx];
            }
            Rectangle r = new Rectangle(Location, Size);

            StringFormat sf = new StringFormat();

            // Without an explicit Align, the alignment comes from the style's font.
            if (alignDefault)
            {
                sf.Alignment = ts.Font.Align;
            }
            else
            {
                sf.Alignment = align;
            }
            g.DrawString(text, ts.Font.getFont(),ts.Color.getBrush(r), r,sf );
        }
    }
}
