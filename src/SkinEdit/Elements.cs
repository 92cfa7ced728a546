/*
 * Three drawable element kinds: a named composite with a size, a positioned and sized base
 * element, and an image element built on that base. Each reads its known attributes in
 * AddProperty, parsing "width,height" or "x,y" strings into integers and passing unknown
 * attributes up the chain. Each writes them back in toXML after the base class has built the node.
 * The image element loads its bitmap from the skin folder when its filename is set. It draws the
 * bitmap scaled into its rectangle, or a red box, a cross and the filename when loading failed.
 */
using System;
using System.Xml;
using System.Drawing;
namespace SkinEdit
{
    #region CompositeImage
    /// <summary>
    /// Summary description for CompositeImage.
    /// </summary>
    public class CompositeImage : NamedElement, ISizeable
    {
        /// <summary>
        /// Starts at 0,0; the getSize/setSize pair and the Size property read and write this same
        /// field.
        /// </summary>
        private Size size;
        public Size getSize() { return size; }
        public void setSize(Size size) { this.size = size; }
        public Size Size
        {
            get
            {
                return size;
            }
            set { size = value; }
        }
        public CompositeImage()
            : base("CompositeImage")
        {
            size = new Size(0, 0);
        }

        #region Overrides
        public override void AddProperty(string pName, string pValue)
        {
            switch (pName)
            {
                case "size":
                    int width = 0, height = 0;
                    // Splits at the first comma: "120,40" gives width 120 and height 40.
                    int comma = pValue.IndexOf(",");
                    if (comma >= 0)
                    {
                        try
                        {
                            // Width is assigned before height is parsed, so "120,x" ends as 120 by
                            // 0 once the error is logged.
                            width = Convert.ToInt32(pValue.Substring(0, comma));
                            height = Convert.ToInt32(pValue.Substring(comma + 1));
                        }
                        catch (System.Exception exp)
                        {
                            Log.Instance.log(exp);
                        }
                    }
                    else//the value isn't valid
                        Log.Instance.log("ERROR: " + this.GetType().ToString() +
                            ":AddProperty:size value isn't a \"nnn,nnn\" format. Setting default \"0,0\" size.");
                    // Assigned on every path, so a malformed value resets the size instead of
                    // keeping the old one.
                    this.size = new Size(width, height);
                    break;
                // Other attributes, including name, go to NamedElement.
                default: base.AddProperty(pName, pValue); break;
            }
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode node = base.toXML(xd);
            XmlNode thisProperty;
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "size", "");
            // Written in the same "width,height" form the parser reads, so a saved file loads back
            // to the same size.
            thisProperty.Value = this.size.Width.ToString() + "," + this.size.Height.ToString();
            node.Attributes.SetNamedItem(thisProperty);
            return node;
        }
        #endregion
    }
    #endregion

    #region DrawableElement
    public class DrawableElement : SkinElement, ISizeable, ILocatable
    {
        private Point loc;
        private Size size;
        public Size Size
        {
            get { return size; }
            set { size = value; }
        }
        public Point Location
        {
            get { return loc; }
            set { loc = value; }
        }


        public DrawableElement()
            : base("DrawableElement")
        {
            loc = new Point(0, 0);
            size = new Size(0, 0);
        }

        #region Overrides
        public override void AddProperty(string pName, string pValue)
        {
            // Shared by both cases; for loc they hold X and Y.
            int width=0, height=0;
            int comma;
            switch (pName)
            {
                case "size":
                    comma = pValue.IndexOf(",");
                    if (comma >= 0)
                    {
                        try
                        {
                            width = Convert.ToInt32(pValue.Substring(0, comma));
                            height = Convert.ToInt32(pValue.Substring(comma + 1));
                        }
                        catch (System.Exception exp)
                        {
                            Log.Instance.log(exp);
                        }
                    }
                    else//the value isn't valid
                        Log.Instance.log("ERROR: "+this.GetType().ToString()+
                            ":AddProperty:size value isn't a \"nnn,nnn\" format. Setting default \"0,0\" size.");
                    this.size = new Size(width, height);
                    break;
                case "loc":
                    comma = pValue.IndexOf(",");
                    if (comma >= 0)
                    {
                        try
                        {
                            width = Convert.ToInt32(pValue.Substring(0, comma));
                            height = Convert.ToInt32(pValue.Substring(comma + 1));
                        }
                        catch (System.Exception exp)
                        {
                            Log.Instance.log(exp);
                        }
                    }
                     else//the value isn't valid
                        Log.Instance.log("ERROR: " + this.GetType().ToString() + 
                            ":AddProperty:loc value isn't a \"nnn,nnn\" format. Setting default \"0,0\" location.");
                   // Same parsing as size: "15,30" places the element at X 15, Y 30, and a value
                   // without a comma moves it to the origin.
                   this.loc = new Point(width, height);
                    break;
                default: base.AddProperty(pName, pValue); break;
            }
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode node = base.toXML(xd);
            XmlNode thisProperty;
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "size", "");
            thisProperty.Value = this.size.Width.ToString() + "," + this.size.Height.ToString();
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "loc", "");
            // Location is written as "x,y", matching the loc parser.
            thisProperty.Value = this.loc.X.ToString() + "," + this.loc.Y.ToString();
            node.Attributes.SetNamedItem(thisProperty);
            return node;
        }
        #endregion
    }
    #endregion

    #region DrawImage
    public class DrawImage : DrawableElement
    {
        private String filename;
        private Image image;
        private String skinRoot;
        public String Filename
        {
            get { return filename; }
            set 
            {
                // Joins the skin folder given at construction and the attribute value with the
                // platform separator.
                String path=this.skinRoot+System.IO.Path.DirectorySeparatorChar+value;
                try
                {
                    // The image is cleared and the name stored before loading, so a failed load
                    // leaves the new filename with no image, which draw shows as the red
                    // placeholder.
                    image = null;
                    filename = value;
                    image = new Bitmap(path);
                    // Takes the bitmap's size only when both dimensions are still zero. An
                    // explicit size attribute wins either way: read before filename it blocks this
                    // step, and read after filename it overwrites the result.
                    if (Size.Width == 0)
                    {
                        if (Size.Height == 0)
                        {
                            Size = image.Size;
                        }
                    }
                }
                catch (System.Exception exp)
                {
                    Log.Instance.log(exp);
                } 
            }
        }

        public DrawImage(String skinRoot)
        {
            // Set after the base constructors have set "DrawableElement", so this element saves as
            // a DrawImage tag.
            type = "DrawImage";
            this.skinRoot = skinRoot;
            image = null;
        }
        #region Overrides
        public override void AddProperty(string pName, string pValue)
        {
            switch (pName)
            {
                case "filename":
                    // Goes through the setter so the bitmap is loaded while the attributes are
                    // parsed.
                    Filename = pValue; break;
                default: base.AddProperty(pName, pValue); break;
            }
        }
        public override System.Xml.XmlNode toXML(System.Xml.XmlDocument xd)
        {
            XmlNode node = base.toXML(xd);
            XmlNode thisProperty;
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "filename", "");
            thisProperty.Value =filename;
            node.Attributes.SetNamedItem(thisProperty);
            return node;
        }
        #endregion

        /// <summary>
        /// Draws the bitmap stretched into the rectangle given by Location and Size.
        /// </summary>
        public override void draw(System.Drawing.Graphics g)
        {
            // Neither DrawableElement nor SkinElement draws anything here.
            base.draw(g);
            if (image == null)//the image is invalid. draw a red X and a red rect
            {
                // Font name and size come from configuration constants.
                Font fnt = new Font(Config.Instance.getConstant("DEFAULT_FONT_NAME"), Config.Instance.getIntConstant("DEFAULT_FONT_SIZE"));
                SizeF strSizeF = g.MeasureString(filename, fnt);
                g.DrawRectangle(new Pen(Color.Red), new Rectangle(Location, Size));
                // Centers the filename in the box: location 10,20, size 100x50 and text 40x12 give
                // X 10+(50-20)=40 and Y 20+(25-6)=39.
                g.DrawString(filename, fnt, new SolidBrush(Color.Red),
                    new Point((int)(Location.X + (Size.Width / 2 - strSizeF.Width / 2)), (int)(Location.Y + (Size.Height / 2 - strSizeF.Height / 2))));
                // The two diagonals form the cross over the element's rectangle.
                g.DrawLine(new Pen(Color.Red), Location.X, Location.Y, Location.X + Size.Width, Location.Y + Size.Height);
                g.DrawLine(new Pen(Color.Red), Location.X + Size.Width, Location.Y, Location.X, Location.Y + Size.Height);
            }
            else
                g.DrawImage(image, new Rectangle(Location, Size));
        }
    }
    #endregion
}
