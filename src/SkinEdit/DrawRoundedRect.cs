/*
 * A rectangle with rounded corners, built on DrawRect, which supplies its colors, border width and
 * attributes. A non-zero radius makes draw build the outline as a closed path of four lines and
 * four arcs. A zero radius falls back to the plain rectangle. toXML adds the radius attribute to
 * DrawRect's output.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SkinEdit
{
    public class DrawRoundedRect : DrawRect
    {
        private int radius;

        public int Radius { get { return radius; } set { radius = value; } }

        public DrawRoundedRect()
            : base()
        {
            type = "DrawRoundedRect";
        }

        public override void AddProperty(string pName, string pValue)
        {
            try
            {
                switch (pName)
                {
                    // A non-numeric radius is logged and leaves the radius unchanged. Any other
                    // name is passed to DrawRect.
                    case "radius": radius = Convert.ToInt32(pValue); break;
                    default: base.AddProperty(pName, pValue); break;
                }
            }
            catch (Exception e) { Log.Instance.log(e); }
        }

        public void DrawRoundRect(Graphics g,Brush borderBrush, int borderWidth, Brush fillBrush,
        Rectangle rect, int radius)
        {
            try
            {
                int x = rect.X;
                int y = rect.Y;
                int width = rect.Width;
                int height = rect.Height;
                Pen borderPen = new Pen(borderBrush,borderWidth);

                GraphicsPath path = new GraphicsPath();
                // Each corner arc uses a radius-by-radius bounding box. For example, x=10,
                // width=100 and radius=20 give a top edge from 30 to 90 and a top-right arc box at
                // (90, y, 20, 20), starting at 270 degrees and sweeping 90. The path joins each
                // segment to the next.
                path.AddLine((x + radius), y, ((x + width) - radius), y);
                path.AddArc((x + width) - radius, y, radius, radius, 270, 90);
                path.AddLine((x + width), (y + radius), (x + width), (y + height) - radius);
                path.AddArc((x + width) - radius, (y + height) - radius, radius, radius, 0, 90);
                path.AddLine((x + width) - radius, (y + height), (x + radius), (y + height));
                path.AddArc(x, (y + height) - radius, radius, radius, 90, 90);
                path.AddLine(x, (y + height) - radius, x, (y + radius));
                path.AddArc(x, y, radius, radius, 180, 90);
                path.CloseFigure();
                // The fill is an axis-aligned rectangle inset by borderWidth/2 on each side. With
                // integer division, a width of 3 gives an offset of 1 and a size reduced by 3. It
                // is drawn before the path so the border covers its edge.
                g.FillRectangle(fillBrush, new Rectangle(x + (borderWidth/2), y+ (borderWidth/2), width - borderWidth, height - borderWidth));
                g.DrawPath(borderPen, path);
                path.Dispose();
            }
            catch (Exception e) { Log.Instance.log(e); }
        }
        public override void draw(Graphics g)
        {
            Rectangle r = new Rectangle(Location, Size);
            Brush bb = BorderColor.getBrush(r);
            Brush fb = FillColor.getBrush(r);
            // With radius 0, DrawRect.draw paints square corners using its own brushes. The
            // brushes built here are used only on the rounded path.
            if (radius == 0) base.draw(g); else DrawRoundRect(g,bb, BorderWidth, fb, r, radius);
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode ret = base.toXML(xd);
            XmlNode n;

            n = xd.CreateNode(XmlNodeType.Attribute, "radius", "");
            n.Value = radius.ToString();
            ret.Attributes.SetNamedItem(n);

            return ret;
        }
    }
}
