/*
 * A rectangle element with a border width and separate border and fill colors. AddProperty reads
 * the values as strings, and toXML writes them back as attributes on top of the base node. draw
 * fills the area first and then strokes the border, so the outline sits over the fill.
 */
using System;
using System.Xml;
using System.Drawing;

namespace SkinEdit
{
    public class DrawRect:DrawableElement
    {
        private int borderWidth;
        private SpecialColor borderColor;
        private SpecialColor fillColor;

        [System.ComponentModel.Category("Appearance")]
        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        public SpecialColor BorderColor { get { return borderColor; } set { borderColor = value; } }

        public SpecialColor FillColor { get { return fillColor; } set { fillColor = value; } }

        public DrawRect():base()
        {
            type = "DrawRect";
            
            // A new rectangle draws nothing visible until colors are set, because both colors
            // start as "Transparent" and only the one-pixel border width is non-empty.
            borderWidth = 1;
            borderColor = new SpecialColor("Transparent");
            fillColor = new SpecialColor("Transparent");
        }

        public override void AddProperty(string pName, string pValue)
        {
            // A parse failure, such as a non-numeric borderWidth, is logged and the field keeps
            // its earlier value. Names not handled here go to the base class.
            try
            {
                switch (pName)
                {
                    case "borderWidth": borderWidth = Convert.ToInt32(pValue); break;
                    case "borderColor": borderColor = new SpecialColor(pValue); break;
                    case "fillColor": fillColor = new SpecialColor(pValue); break;
                    default: base.AddProperty(pName, pValue); break;
                }
            }
            catch (Exception e) { Log.Instance.log(e); }
        }

        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode ret = base.toXML(xd);
            XmlNode n;

            n = xd.CreateNode(XmlNodeType.Attribute, "borderWidth", "");
            n.Value = borderWidth.ToString();
            ret.Attributes.SetNamedItem(n);

            n = xd.CreateNode(XmlNodeType.Attribute, "borderColor", "");
            // SpecialColor.ToString gives the text form that SpecialColor's constructor reads, so
            // a saved color reloads as the same kind.
            n.Value = borderColor.ToString();
            ret.Attributes.SetNamedItem(n);

            n = xd.CreateNode(XmlNodeType.Attribute, "fillColor", "");
            n.Value = fillColor.ToString();
            ret.Attributes.SetNamedItem(n);

            return ret;
        }

        public override void draw(Graphics g)
        {
            base.draw(g);
            // Location and Size come from the base class. The same rectangle bounds both brushes,
            // which sets the span of a gradient brush.
            Rectangle r = new Rectangle(Location, Size);
            Brush bb = borderColor.getBrush(r);
            Brush fb = fillColor.getBrush(r);
            Pen p = new Pen(bb, borderWidth);
            g.FillRectangle(fb, r);
            g.DrawRectangle(p, r);
        }
    }
}
