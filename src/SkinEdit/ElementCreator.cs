/*
 * Defines the creator contract the element factory relies on: each creator gives a display
 * description and a tag name, says whether it handles a given tag, and builds the matching
 * element. The icon is loaded lazily from a PNG named after the tag. Two concrete creators live
 * here: one builds the root skin object but never claims a tag, and a catch-all accepts every tag
 * and turns it into a plain element whose type is the tag name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SkinEdit
{
    public abstract class ElementCreator
    {
        /// <summary>
        /// Cached icon; stays null until the first successful load.
        /// </summary>
        private Bitmap icon;
        public abstract String Description {  get; }
        public abstract String Name { get; }
        public Bitmap Icon
        {
            get
            {
                if (icon == null)
                {
                    try
                    {
                        // Resolved relative to the working directory: Name "DrawImage" gives
                        // DrawImage.png inside the icons folder, joined with the platform
                        // separator.
                        icon = (Bitmap)Image.FromFile("icons" + System.IO.Path.DirectorySeparatorChar + Name + ".png");
                    }
                    catch (System.Exception exp)
                    {
                        // On failure the icon stays null, so the getter returns null and tries the
                        // load again on the next access.
                        Log.Instance.log(exp);
                    }
                }
                return icon;
            }
        }
        public abstract bool canCreate(String name);
        public abstract SkinElement create(String rootPath, String name);
    }
    /// <summary>
    /// Summary description for SkinCreator.
    /// </summary>
    public class SkinCreator:ElementCreator
    {
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Skin";
            }
        }

        public override string Name
        {
            get
            {
                return "Skin";
            }
        }

        /// <summary>
        /// Returning false means the factory's name lookup never selects this creator for any tag.
        /// </summary>
        public override bool canCreate(string name)
        {
            return false;//this is a special element. It cannot be created automacaly
        }

        public override SkinElement create(string rootPath, string pName)
        {
            return new Skin();
        }

        #endregion
    }
    public class SkinElementCreator:ElementCreator
    {
        private const String CUSTOM="custom";
        #region ElementCreator Members

        public override string Description
        {
            get
            {
                return "Custom Element";
            }
        }

        public override string Name
        {
            get
            {
                return CUSTOM;
            }
        }

        public override bool canCreate(string name)
        {
            //can create anything. any element which isn't created by the
            //other creators will has this creator
            return true;
        }

        /// <summary>
        /// A tag named "custom" prompts the user for the real name. Any other tag name is used as
        /// is and becomes the element's type, and so its XML tag when the skin is saved.
        /// </summary>
        public override SkinElement create(string rootPath, string pName)
        {
            String elementName;
            //if the name is custom, ask the user for a element name
            if(pName==CUSTOM)
                elementName=InputBox.Show("Enter the custom element name (cannot be changed)",
                    "Create Custom Element",CUSTOM);
            else
                elementName=pName;
            return new SkinElement(elementName);
        }
        #endregion
    }
}
