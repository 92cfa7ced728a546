/*
 * Concrete creators for three drawable element kinds. Each claims exactly one tag name through a
 * case-sensitive string comparison and returns a fresh element. The factory asks the creators in
 * its fixed order and uses the first whose canCreate accepts the tag.
 */
using System.Drawing;
using System.Windows.Forms;
namespace SkinEdit
{
    #region CompositeImageCreator
    /// <summary>
    /// Summary description for CompositeImageCreator.
    /// </summary>
    public class CompositeImageCreator : ElementCreator
    {
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Composite Image";
            }
        }

        public override string Name
        {
            get
            {
                return "CompositeImage";
            }
        }

        public override bool canCreate(string name)
        {
            // Matches the same string that Name returns, so the tag name also picks the icon file.
            return name == "CompositeImage";
        }

        public override SkinElement create(string rootPath, string name)
        {
            // rootPath and name are ignored here; the factory applies the node's attributes
            // afterwards.
            return new CompositeImage();
        }

        #endregion
    }
    #endregion
    #region DrawImageCreator
    /// <summary>
    /// Summary description for DrawImageCreator.
    /// </summary>
    public class DrawImageCreator : ElementCreator
    {
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Image";
            }
        }

        public override string Name
        {
            get
            {
                return "DrawImage";
            }
        }

        public override bool canCreate(string name)
        {
            return name == "DrawImage";
        }

        public override SkinElement create(string rootPath, string name)
        {
            // Only this creator passes the skin folder on, because the image element resolves its
            // filename relative to it.
            return new DrawImage(rootPath);
        }

        #endregion
    }
    #endregion
    #region GenericDrawableElementCreator
    /// <summary>
    /// Summary description for GenericDrawableElementCreator.
    /// </summary>
    public class GenericDrawableElementCreator : ElementCreator
    {
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Generic Element";
            }
        }

        public override string Name
        {
            get
            {
                return "Element";
            }
        }

        public override bool canCreate(string name)
        {
            // The accepted tag is "Element", while Description shows "Generic Element"; only the
            // exact tag matches.
            return name == "Element";
        }

        public override SkinElement create(string rootPath, string name)
        {
            return new GenericDrawableElement();
        }

        #endregion
    }
    #endregion
}
