/*
 * Creators for the two named element kinds, each accepting one exact tag name. Building an element
 * also registers it in that kind's static list, because the TextStyle and NamedColor constructors
 * add themselves. So every loaded or newly created style or color becomes a dropdown choice.
 */
using System.Drawing;
using System.Windows.Forms;
namespace SkinEdit
{
    #region TextStyleCreator
    /// <summary>
    /// Summary description for TextStyleCreator.
    /// </summary>
    public class TextStyleCreator : ElementCreator
    {
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Text Style";
            }
        }

        public override string Name
        {
            get
            {
                return "TextStyle";
            }
        }

        public override bool canCreate(string name)
        {
            return name == "TextStyle";
        }

        public override SkinElement create(string rootPath, string name)
        {
            // Each call adds the new style to TextStyle's shared list, where it stays until
            // TextStyle.remove is called with it.
            return new TextStyle();
        }

        #endregion
    }
    #endregion
    #region NamedColorCreator
    /// <summary>
    /// Summary description for NamedColorCreator.
    /// </summary>
    public class NamedColorCreator : ElementCreator
    {
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Named Color";
            }
        }

        public override string Name
        {
            get
            {
                return "NamedColor";
            }
        }

        public override bool canCreate(string name)
        {
            return name == "NamedColor";
        }
        public override SkinElement create(string rootPath, string name)
        {
            // Likewise registers the new color in NamedColor's shared list.
            return new NamedColor();
        }

        #endregion
    }
    #endregion

}
