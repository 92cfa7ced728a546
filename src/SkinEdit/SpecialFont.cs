/*
 * Describes a font as family, size, style and text alignment, with defaults taken from the
 * configuration constants. The set methods read skin attribute strings and log values they cannot
 * use instead of throwing. getFont builds a System.Drawing Font from the current fields, and
 * DrawText takes its alignment from here when it has none of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace SkinEdit
{
    [System.ComponentModel.Category("Appearance")]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class SpecialFont
    {
        private string fontFamily;
        private StringAlignment alignment;
        private float size;
        private FontStyle style;

        [System.ComponentModel.TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
        public string TypeFace { get { return fontFamily; } set { fontFamily = value; } }
        public StringAlignment Align { get { return alignment; } set { alignment = value; } }
        public float Size { get { return size; } set { size = value; } }
        public FontStyle Style { get { return style; } set { style = value; } }

        /// <summary>
        /// Each new font reads DEFAULT_FONT_NAME and DEFAULT_FONT_SIZE from the configuration. It
        /// starts regular and left-aligned, which is StringAlignment.Near.
        /// </summary>
        public SpecialFont()
        {
            fontFamily = Config.Instance.getConstant("DEFAULT_FONT_NAME");
            alignment = StringAlignment.Near;
            size = Config.Instance.getIntConstant("DEFAULT_FONT_SIZE");
            style = FontStyle.Regular;
        }


        public void setFontFamily(string ffamily)
        {
            fontFamily = ffamily;
        }

        public void setFontAlignment(string falign)
        {
            // Only the lowercase words left, right and center match here. Capitalized or unknown
            // values are logged and become Near.
            switch (falign)
            {
                case "left": alignment = StringAlignment.Near; break;
                case "right": alignment = StringAlignment.Far; break;
                case "center": alignment = StringAlignment.Center; break;
                default:
                    Log.Instance.log("ERROR:" + GetType().ToString()+ ":align value: \"" + falign + "\" mismatch. assuming \"left\".");
                    alignment = StringAlignment.Near; break;
            }
        }

        public void setFontSize(float fsize)
        {
            size = fsize;
        }

        public void setFontStyle(string style)
        {
            try
            {
                // Parsing ignores case and accepts comma-separated flags, so "bold, italic" gives
                // Bold and Italic together. An unknown name is logged and keeps the previous
                // style.
                this.style = (FontStyle)Enum.Parse(typeof(FontStyle), style, true);
            }
            catch (Exception e) { Log.Instance.log(e); }
        }

        public void setFontVert(string style)
        {
        }

        public override string ToString()
        {
            // Family, style and size joined by commas, for example "Arial,Bold,12".
            return fontFamily + "," + style + "," + size;
        }

        /// <summary>
        /// Each call creates a new Font from the current family, size and style.
        /// </summary>
        public Font getFont()
        {
            return new Font(fontFamily, size, style);
        }
    }
}
