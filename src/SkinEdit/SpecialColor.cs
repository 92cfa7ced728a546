/*
 * A color value of one of three kinds: solid, a two-color linear gradient, or a reference to an
 * entry in NamedColor.NamedColors. The constructor builds it from a skin attribute string. The
 * property grid setters edit it and also switch its kind. getBrush turns the current kind into a
 * brush for drawing, and ToString writes it back in the text forms the constructor reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SkinEdit
{
    [System.ComponentModel.Category("Appearance")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SpecialColor
    {
        private Color color1;
        private Color color2;
        private LinearGradientMode gradmode;
        private ColorType ctype;
        /// <summary>
        /// Selects which fields getBrush and ToString use: color1 alone, color1 with color2 and
        /// gradmode, or namedColorObject with namedColor.
        /// </summary>
        public enum ColorType
        {
            Solid,
            Gradient,
            NamedColor
        };
        private string namedColor;
        /// <summary>
        /// Every place that sets ctype to NamedColor sets this entry first, so getBrush's reference
        /// branch always has an object to delegate to.
        /// </summary>
        private NamedColor namedColorObject;
        [TypeConverter(typeof(NamedColorsConverter))]
        [Category("Color")]
        public string ColorName
        {
            get { return namedColor;}
            set 
            {
                // An unknown name matches no entry and changes nothing, so the previous kind and
                // name stay.
                for (int i = 0; i < NamedColor.NamedColors.Length; i++)
                {
                    if (NamedColor.NamedColors[i].Name == value)
                    {
                        // An entry whose color is this very object is skipped, because getBrush
                        // would otherwise delegate to itself without end.
                        if (NamedColor.NamedColors[i].Color != this)
                        {
                            namedColorObject = NamedColor.NamedColors[i];
                            ctype = ColorType.NamedColor;
                            namedColor = value;
                            break;
                        }

                    }
                }
            }
        }
        [Category("Color"), Description("Color #1")]
        public Color Color1
        {
            get { return color1; }
            set
            {
                // Editing the first color turns a named reference into a solid color but leaves a
                // gradient as a gradient.
                if (ctype == ColorType.NamedColor) ctype = ColorType.Solid;
                color1 = value;
            }
        }
        [Category("Color"), Description("Color #2 (for gradient)")]
        public Color Color2
        {
            get { return color2; }
            set
            {
                // Setting the second color always makes this a gradient, just as setting BrushType
                // does.
                ctype = ColorType.Gradient;
                color2 = value;
            }
        }

        [Category("Color"), Description("The Type of the Color")]
        public ColorType Type
        {
            get { return ctype; }
            set
            {
                // Switching to NamedColor takes effect only when the stored namedColor still
                // matches a usable list entry. Otherwise the kind stays as it was.
                if (value == ColorType.NamedColor)
                {
                    for (int i = 0; i < NamedColor.NamedColors.Length; i++)
                    {
                        if (NamedColor.NamedColors[i].Name == namedColor)
                        {
                            if (NamedColor.NamedColors[i].Color != this)
                            {
                                namedColorObject = NamedColor.NamedColors[i];
                                ctype = ColorType.NamedColor;
                                break;
                            }

                        }
                    }
                }
                if (value != ColorType.NamedColor) ctype = value; 
            }
        }

        [Category("Color"), Description("Brush type of Gradient Color")]
        public LinearGradientMode BrushType
        {
            get { return gradmode; }
            set
            {
                ctype = ColorType.Gradient;
                gradmode = value;
            }
        }

        public SpecialColor(string color)
        {
            try
            {
                ColorConverter c = new ColorConverter();
                // Gradient text has the form mode:color1-color2, and this branch needs both a
                // colon and a dash. For "Vertical:Red-Blue", the colon is at 8 and the dash at 12.
                // That gives gtype "Vertical", color1 as Substring(9, 3) = "Red" and color2
                // "Blue". The mode is parsed case-insensitively.
                int gdelimStart = color.IndexOf(":");
                int gdelimEnd = color.IndexOf("-");
                if ((gdelimStart >= 0) && (gdelimEnd >= 0))
                {
                    string gtype = color.Substring(0, gdelimStart);
                    string color1 = color.Substring(gdelimStart + 1, gdelimEnd - gdelimStart - 1);
                    string color2 = color.Substring(gdelimEnd + 1);
                    this.color1 = (Color)c.ConvertFromString(color1);
                    this.color2 = (Color)c.ConvertFromString(color2);
                    this.ctype = ColorType.Gradient;
                    this.gradmode = (LinearGradientMode)Enum.Parse(typeof(LinearGradientMode), gtype, true);
                    color = null;
                }
                else
                {
                    for (int i = 0; i < NamedColor.NamedColors.Length; i++)
                    {
                        if (NamedColor.NamedColors[i].Name == color)
                        {
                            if (NamedColor.NamedColors[i].Color != this)
                            {
                                namedColorObject = NamedColor.NamedColors[i];
                                ctype = ColorType.NamedColor;
                                namedColor = color;
                                // Nulling color marks the text as consumed by a list match. Only
                                // text that matched no entry falls through to ColorConverter as a
                                // solid color.
                                color = null;
                                break;
                            }

                        }
                    }
                    if (color != null)
                    {
                        this.color1 = (Color)c.ConvertFromString(color);
                        this.color2 = Color.Transparent;
                        this.ctype = ColorType.Solid;
                        // For a solid color, the gradient mode has no effect and is only given a
                        // defined value.
                        this.gradmode = LinearGradientMode.Horizontal;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure such as an unknown color name or gradient mode is logged, and the
                // value falls back to solid black.
                Log.Instance.log(e);
                color1 = Color.Black;
                color2 = Color.Transparent;
                this.ctype = ColorType.Solid;
                gradmode = LinearGradientMode.Horizontal;
            }
        }


        /// <summary>
        /// Solid and gradient kinds get a new brush on each call. The reference kind asks the
        /// referenced color for its brush over the same rectangle, and that color may itself be a
        /// gradient or another reference.
        /// </summary>
        public Brush getBrush(Rectangle rect)
        {
            Brush ret;
            if (ctype == ColorType.Gradient) ret = new LinearGradientBrush(rect, color1, color2, gradmode);
            else if (ctype == ColorType.Solid) ret =  new SolidBrush(color1);
            else ret = namedColorObject.Color.getBrush(rect);
            return ret;
        }



        /// <summary>
        /// Gives the forms the constructor parses: mode:first-second for gradients, a single
        /// ColorTranslator HTML color for solid, and the list name for a reference.
        /// </summary>
        public override string ToString()
        {
            string ret;
            if (ctype == ColorType.Gradient)
            {
                string c1 = ColorTranslator.ToHtml(Color1);
                string c2 = ColorTranslator.ToHtml(Color2);
                ret = gradmode.ToString() + ":" + c1 + "-" + c2;
            }
            else  if(ctype == ColorType.Solid)
            {
                ret = ColorTranslator.ToHtml(Color1);
            }
            else
            {
                ret = namedColor;
            }
            return ret;
        }

    }
}
