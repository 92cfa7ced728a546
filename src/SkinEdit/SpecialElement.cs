/*
 * A named element whose size and location attributes are optional. The flags sizeable and
 * locatable record whether each one was present when the element was loaded. AddProperty sets
 * those flags while parsing, and toXML writes an attribute back only when its flag is set. Setting
 * Size or Location from the editor on an element without that attribute first asks the user
 * through a yes/no dialog that defaults to No. draw shows a red outline whose form depends on
 * which flags are set.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace SkinEdit
{
    public class SpecialElement: NamedElement, ISizeable, ILocatable
    {
        private Size size;
        private Point loc;
        private bool sizeable;
        private bool locatable;
        public SpecialElement(string pType)
            : base(pType)
        {
        }


        public Size Size
        {
            get
            {
                return size;
            }
            set
            {
                // A "No" answer leaves both the value and the flag unchanged, so the attribute is
                // still not saved.
                if (sizeable == false)
                {
                    DialogResult r = MessageBox.Show("The Element didn't originaly contain size attributes. are you sure you want to add size attributes? this may cause an errors",
                        "Make this Element Sizeable?",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button2);
                    if (r == DialogResult.Yes)
                    {
                        size = value;
                        sizeable = true;
                    }
                }
                else
                {
                    size = value;
                }
            }
        }

        public Point Location
        {
            get
            {
                return loc;
            }

            set
            {
                if (locatable == false)
                {
                    DialogResult r = MessageBox.Show("The Element didn't originaly contain location attributes. are you sure you want to add location attributes? this may cause an errors",
                        "Make this Element Locatable?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if (r == DialogResult.Yes)
                    {
                        loc = value;
                        locatable = true;
                    }
                }
                else
                {
                    loc = value;
                }
            }
        }

        public override void AddProperty(string pName, string pValue)
        {
            switch (pName)
            {
                // The flag is set before Size is assigned below, so the assignment takes the
                // direct path and loading never shows the dialog.
                case "size":
                    sizeable = true;
                    int x = 0, y = 0;
                    int i;
                    // Text of the form "120,40" gives 120 by 40. If the second number fails to
                    // parse, the first is kept, so "120,abc" gives 120 by 0. Text without a comma
                    // gives 0 by 0.
                    if ((i = pValue.IndexOf(",")) >= 0)
                    {

                        try
                        {
                            x = Convert.ToInt32(pValue.Substring(0, i));
                            y = Convert.ToInt32(pValue.Substring(i + 1));
                        }
                        catch (Exception e) { Log.Instance.log(e); }
                    }
                    else
                        Log.Instance.log("ERROR: " + GetType().ToString() + ":AddProperty:size value isn't a \"nnn,nnn\" format. Setting default \"0,0\" size.");
                    Size = new Size(x, y);
                    break;
                case "loc":
                    locatable = true;
                    x = 0;
                    y = 0;
                    i = 0;
                    if ((i = pValue.IndexOf(",")) >= 0)
                    {

                        try
                        {
                            x = Convert.ToInt32(pValue.Substring(0, i));
                            y = Convert.ToInt32(pValue.Substring(i + 1));
                        }
                        catch (Exception e) { Log.Instance.log(e); }
                    }
                    else
                        Log.Instance.log("ERROR: " + GetType().ToString() + ":AddProperty:loc value isn't a \"nnn,nnn\" format. Setting default \"0,0\" location.");
                    // Location is bypassed and the field is set directly. The flag set above would
                    // also skip the dialog.
                    loc = new Point(x, y);
                    break;
                default: base.AddProperty(pName, pValue); break;
            }
        }

        public override void draw(Graphics g)
        {
            base.draw(g);
            Font f = new Font(Config.Instance.getConstant("DEFAULT_FONT_NAME"), Config.Instance.getIntConstant("DEFAULT_FONT_SIZE"));
            SizeF fsize = g.MeasureString(Name, f);
            // A sizeable element gets the full placeholder box with diagonals and the centered
            // name. One that is only locatable gets a box the size of its measured name at its
            // location. With neither flag set, only the base drawing happens.
            if (sizeable)
            {
                g.DrawRectangle(new Pen(Color.Red), new Rectangle(Location, Size));
                g.DrawString(Name, f, new SolidBrush(Color.Red), new Point((int)(Location.X + (Size.Width / 2 - fsize.Width / 2)), (int)(Location.Y + (Size.Height / 2 - fsize.Height / 2))));
                g.DrawLine(new Pen(Color.Red), Location.X, Location.Y, Location.X + Size.Width, Location.Y + Size.Height);
                g.DrawLine(new Pen(Color.Red), Location.X + Size.Width, Location.Y, Location.X, Location.Y + Size.Height);
            }
            else if (locatable)
            {
                g.DrawRectangle(new Pen(Color.Red), new Rectangle(loc, fsize.ToSize()));
                g.DrawString(Name, f, new SolidBrush(Color.Red), loc);
            }
        }

        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode n = base.toXML(xd);

            XmlNode node = xd.CreateNode(XmlNodeType.Attribute, "size", "");
            node.Value = size.Width.ToString() + "," + size.Height.ToString();
            // Both attribute nodes are always built, but each is attached only when its flag is
            // set. Elements loaded without size or location are therefore saved without them.
            if (sizeable) n.Attributes.SetNamedItem(node);

            node = xd.CreateNode(XmlNodeType.Attribute, "loc", "");
            node.Value = loc.X.ToString() + "," + loc.Y.ToString();
            if (locatable) n.Attributes.SetNamedItem(node);
            return n;
        }
    }
}
