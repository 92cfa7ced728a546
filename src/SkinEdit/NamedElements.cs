/*
 * Elements identified by a name attribute, plus two kinds that keep static registries of every
 * instance built: text styles with color and font settings, and named colors. The registries feed
 * two property-grid converters that offer the registered entries as dropdown values. Each class
 * turns known XML attributes into typed fields in AddProperty and passes the rest to the generic
 * property list. toXML writes the typed fields back as attributes on the node the base class
 * builds, so loading and then saving reproduces the known attributes.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
namespace SkinEdit
{
    #region NamedElement
    /// <summary>
    /// Base class for Named Elements.
	/// Like skin elements contains internal elements
	/// and a current value named "baseValue"
    /// </summary>
    public class NamedElement : SkinElement
    {
        /// <summary>
        /// Unset until a name attribute arrives or the property grid sets it.
        /// </summary>
        private String name;
        [Category("ID")]
        [Description("Name of Element")]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public NamedElement(String pType)
            : base(pType)
        {
        }

        #region Overrides
        /// <summary>
        /// Returns the name instead of the tag type, so two elements of one type can be told apart
        /// by their text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
        public override void AddProperty(String pName, String pValue)
        {
            switch (pName)
            {
                // Catching name here keeps it out of the generic property list, so toXML does not
                // write it from both places.
                case "name":
                    Name = pValue;
                    break;
                default: base.AddProperty(pName, pValue); break;
            }
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode node = base.toXML(xd);
            XmlNode thisProperty;
            // Written after the base attributes; SetNamedItem replaces any attribute that has the
            // same name.
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "name", "");
            thisProperty.Value = name;
            node.Attributes.SetNamedItem(thisProperty);
            return node;
        }
        #endregion
    }
    #endregion

    #region TextStyle
    /// <summary>
    /// Summary description for TextStyle.
    /// </summary>
    public class TextStyle : NamedElement
    {
        /// <summary>
        /// Shared by all instances: every constructor adds itself, and only remove() takes entries
        /// out.
        /// </summary>
        private static ArrayList textStyles = new ArrayList();
        private SpecialColor color;
        private SpecialFont font;
        public static TextStyle[] TextStyles
        {
            get
            {
                // Returns a copy, so a caller holding the array does not see later additions or
                // removals.
                return (TextStyle[])textStyles.ToArray(typeof(TextStyle));
            }
        }
        /// <summary>
        /// Takes a text style that left the skin out of the choices.
        /// </summary>
        public static void remove(TextStyle textStyle)
        {
            textStyles.Remove(textStyle);
        }
        public SpecialFont Font
        {
            get { return font; }
            set { font = value; }
        }

        public SpecialColor Color
        {
            get { return color; }
            set { color = value; }
        }
        public TextStyle()
            : base("TextStyle")
        {
            // Defaults used until attributes arrive: a color named Black and a default
            // SpecialFont.
            color = new SpecialColor("Black");
            font = new SpecialFont();
            textStyles.Add(this);
        }

        #region Overrides
        public override void AddProperty(string pName, string pValue)
        {
            // The try covers every case. A bad value such as size="abc" makes Convert.ToSingle
            // throw, the error is logged, the font size keeps its old value, and the attribute is
            // not stored anywhere else.
            try
            {
                switch (pName)
                {
                    // Handled here as well, because this switch catches name before NamedElement's
                    // switch is reached.
                    case "name":
                        Name = pValue;
                        break;
                    case "color":
                        this.color = new SpecialColor(pValue);
                        break;
                    case "typeFace":
                        font.setFontFamily(pValue);
                        break;
                    case "size":
                        font.setFontSize(Convert.ToSingle(pValue));
                        break;
                    case "style":
                        font.setFontStyle(pValue);
                        break;
                    case "align":
                        font.setFontAlignment(pValue);
                        break;
                    default: base.AddProperty(pName, pValue); break;
                }
            }
            catch(System.Exception exp)
            {
                Log.Instance.log(exp);
            }
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode node = base.toXML(xd);
            XmlNode thisProperty;
            // NamedElement.toXML already wrote name; setting it again replaces that attribute, so
            // only one name attribute remains.
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "name", "");
            thisProperty.Value = this.Name;
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "color", "");
            thisProperty.Value = this.color.ToString();
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "typeFace", "");
            thisProperty.Value = this.font.TypeFace;
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "size", "");
            thisProperty.Value = this.font.Size.ToString();
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "style", "");
            // FontStyle flags become comma-separated lowercase names, so Bold|Italic gives "bold,
            // italic". Regular is written as "plain" instead.
            thisProperty.Value = font.Style.ToString().ToLower();
            if (font.Style == FontStyle.Regular)
                thisProperty.Value = "plain";
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "align", "");
            // Maps the alignment to words: Near is written as left, Far as right, and Center as
            // center.
            if (font.Align == StringAlignment.Near)
                thisProperty.Value = "left";
            if (font.Align == StringAlignment.Far)
                thisProperty.Value = "right";
            if (font.Align == StringAlignment.Center)
                thisProperty.Value = "center";
            node.Attributes.SetNamedItem(thisProperty);
            return node;
        }
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
    public class TextStylesConverter : StringConverter
    {
        /// <summary>
        /// Returning true makes the property grid offer a dropdown of values.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Not exclusive: the grid also lets the user type a style name that is not in the
            // list.
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Built from a fresh snapshot on each call, so styles added or removed since the last
            // call appear or vanish.
            return new TypeConverter.StandardValuesCollection(TextStyle.TextStyles);
        }

    }
    #endregion

    #region NamedColor
    //contains named color element
    //i.g this:<NamedColor name="red" color="red"> where name is the name of the element
    //color is the actual color
    public class NamedColor : NamedElement
    {
        /// <summary>
        /// Same registry pattern as TextStyle: constructors add, remove() takes out, and
        /// NamedColors returns a copy.
        /// </summary>
        private static ArrayList namedColors = new ArrayList();
        #region PROPERTIES
        public static NamedColor[] NamedColors
        {
            get
            {
                return (NamedColor[])namedColors.ToArray(typeof(NamedColor));
            }
        }
        /// <summary>
        /// Takes a named color that left the skin out of the choices.
        /// </summary>
        public static void remove(NamedColor namedColor)
        {
            namedColors.Remove(namedColor);
        }
        public override string ToString()
        {
            return Name;
        }
        SpecialColor color;
        public SpecialColor Color
        {
            get { return color; }
            set { color = value; }
        }
        #endregion
        #region C'TOR
        public NamedColor()
            : base("NamedColor")
        {
            // New colors default to White until a color attribute arrives.
            color = new SpecialColor("White");
            namedColors.Add(this);
        }
        #endregion
        #region Overrides
        public override void AddProperty(String pName, String pValue)
        {
            try
            {
                switch (pName)
                {
                    case "name":
                        Name = pValue;
                        break;
                    case "color":
                        // If building the color throws, the catch below logs it and the previous
                        // color stays.
                        this.color = new SpecialColor(pValue);
                        break;
                    default: base.AddProperty(pName, pValue); break;
                }
            }
            catch (System.Exception exp)
            {
                Log.Instance.log(exp);
            }
        }
        public override XmlNode toXML(XmlDocument xd)
        {
            XmlNode node = base.toXML(xd);
            XmlNode thisProperty;
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "name", "");
            thisProperty.Value = this.Name;
            node.Attributes.SetNamedItem(thisProperty);
            thisProperty = xd.CreateNode(XmlNodeType.Attribute, "color", "");
            thisProperty.Value = this.color.ToString();
            node.Attributes.SetNamedItem(thisProperty);
            return node;
        }
        #endregion
    }
    public class NamedColorsConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, unlike text styles: only registered named colors can be chosen.
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(NamedColor.NamedColors);
        }

    }
    #endregion
}
