/*
 * A fallback drawable element that keeps only a name on top of the base attributes. It draws as a
 * red placeholder: a box with both diagonals and the name centered inside.
 */
using System;
using System.Drawing;
using System.Xml;

namespace SkinEdit
{
    public class GenericDrawableElement : DrawableElement
    {
        private string name;
        [System.ComponentModel.Category("ID")]
        [System.ComponentModel.Description("Name of Element")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public GenericDrawableElement()
            : base()
        {
            type = "Element";
        }

        /// <summary>
        /// There is no try here, so any exception thrown by the base class's handling of other
        /// names reaches the caller.
        /// </summary>
        public override void AddProperty(string pName, string pValue)
        {
            switch (pName)
            {
                case "name":
                    Name = pValue;
                    break;
                default:
                    base.AddProperty(pName, pValue);
                    break;
            }
        }

        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode ret = base.toXML(xd);
            XmlNode n = xd.CreateNode(XmlNodeType.Attribute, "name", "");
            n.Value = name;

            ret.Attributes.SetNamedItem(n);

            return ret;
        }
        /// <summary>
        /// Font name and size come from the configuration constants on every call. A new Font, pens
        /// and brush are created for each draw.
        /// </summary>
        public override void draw(Graphics g)
        {
            base.draw(g);
            Font f = new Font(Config.Instance.getConstant("DEFAULT_FONT_NAME"), Config.Instance.getIntConstant("DEFAULT_FONT_SIZE"));
            SizeF fsize = g.MeasureString(name, f);
            g.DrawRectangle(new Pen(Color.Red), new Rectangle(Location, Size));
            // Centers the measured name in the box. A 100x40 box at (0,0) with a 30x10 name draws
            // the text at (35,15).
            g.DrawString(name, f, new SolidBrush(Color.Red), new Point((int)(Location.X + (Size.Width / 2 - fsize.Width / 2)), (int)(Location.Y + (Size.Height / 2 - fsize.Height / 2))));
            g.DrawLine(new Pen(Color.Red), Location.X, Location.Y, Location.X + Size.Width, Location.Y + Size.Height);
            g.DrawLine(new Pen(Color.Red), Location.X + Size.Width, Location.Y, Location.X, Location.Y + Size.Height);
        }
    }
}
