/*
 * Skin element that draws a straight line, keeping its start point in the inherited Location and
 * the offset to its end point in Size. AddProperty turns the "point1" and "point2" attributes into
 * that form when loading, and toXML turns them back when saving. Because point2 is measured from
 * the current Location, point1 must be read before point2.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
    
namespace SkinEdit
{
    public class DrawLine:DrawableElement
    {
        private int width;
        private SpecialColor color;
        [Category("Appearance")]
        public int Width 
        {
            get { return width; }
            set { width = value; }
        }

        public SpecialColor Color
        {
            get { return color; }
            set { color = value; }
        }

        public DrawLine()
        {
            type = "DrawLine";
            width = 1;
            color = new SpecialColor("White");
        }
        /// <summary>
        /// Handles width, color, point1 and point2 itself and passes any other name to the base.
        /// Any exception, such as a non-numeric width, is logged and swallowed, so the old value
        /// stays.
        /// </summary>
        public override void AddProperty(string pName, string pValue)
        {
            try
            {
                switch (pName)
                {
                    case "width":
                        width = Convert.ToInt32(pValue);
                        return;
                    case "color":
                        this.color = new SpecialColor(pValue);
                        return;
                    case "point1":
                        base.AddProperty("loc", pValue);
                        return;
                    case "point2":
                        int x = 0;
                        int y = 0;

                        // Example: "30,40" with Location (10,10) gives Size (20,30). The size is
                        // negative when point2 lies left of or above point1. With no comma, x and
                        // y stay 0, so Size becomes minus the Location.
                        int iSeperator = pValue.IndexOf(",");
                        if (iSeperator >= 0)
                        {


                            try
                            {
                                x = Convert.ToInt32(pValue.Substring(0, iSeperator));
                                y = Convert.ToInt32(pValue.Substring(iSeperator + 1));
                            }
                            catch (Exception e)
                            {
                                Log.Instance.log(e);
                            }
                        }
                        else
                            Log.Instance.log("ERROR: " + this.GetType().ToString() + ":AddProperty:size value isn't a \"nnn,nnn\" format. Setting default \"0,0\" size.");
                        // If point2 is read before point1, this uses the old Location, and the end
                        // point moves when point1 is applied later.
                        this.Size = new Size(x-this.Location.X, y-this.Location.Y);
                        return;
                    default:
                        break;
                }
                base.AddProperty(pName, pValue);
            }
            catch (Exception e)
            {
                Log.Instance.log(e);
            }
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode ret = base.toXML(xd);
            XmlNode n;
            n = xd.CreateNode(XmlNodeType.Attribute, "width", "");
            n.Value=width.ToString();
            ret.Attributes.SetNamedItem(n);
            n = xd.CreateNode(XmlNodeType.Attribute, "color", "");
            n.Value = color.ToString();
            ret.Attributes.SetNamedItem(n);

            // The inherited loc and size attributes are swapped for point1 and point2, the same
            // names AddProperty reads. Point2 is Location plus Size, so a save and reload keep the
            // line unchanged.
            ret.Attributes.Remove((XmlAttribute)ret.Attributes.GetNamedItem("loc"));
            ret.Attributes.Remove((XmlAttribute)ret.Attributes.GetNamedItem("size"));
            n = xd.CreateNode(XmlNodeType.Attribute, "point1", "");
            n.Value = this.Location.X.ToString() + "," + this.Location.Y.ToString();
            ret.Attributes.SetNamedItem(n);
            n = xd.CreateNode(XmlNodeType.Attribute, "point2", "");
            n.Value = (this.Location.X + this.Size.Width).ToString() + "," + (this.Location.Y + this.Size.Height).ToString();
            ret.Attributes.SetNamedItem(n);


            return ret;
        }
        public override void draw(Graphics g)
        {
            base.draw(g);
            // The brush is built for the line's bounding rectangle, which can have a negative
            // width or height.
            Rectangle r = new Rectangle(Location, Size);

            Brush b=color.getBrush(r);

            Pen p = new Pen(b, width);

            g.DrawLine(p, Location.X, Location.Y, Location.X + Size.Width, Location.Y + Size.Height);

        }
         
      }
}
