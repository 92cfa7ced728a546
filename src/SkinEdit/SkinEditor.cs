/*
 * Holds two process-wide singletons. The element factory turns XML nodes into skin elements: it
 * picks a creator by tag name from a fixed, ordered list, applies every attribute through
 * AddProperty, collects text into the element's value and recurses into child nodes. The
 * configuration reader loads config.xml once and answers lookups of named constants with an XPath
 * query. A helper converts those constants to integers.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
namespace SkinEdit
{
    #region SkinElementsFactory (Singelton)
    //responsible for creating all the elements
    public sealed class SkinElementsFactory
    {
        /// <summary>
        /// Filled in the constructor with one icon per creator, keyed by the creator's Name.
        /// </summary>
        ImageList icons = new ImageList();
        public ImageList Icons
        {
            get { return icons; }
            set { icons = value; }
        }
        //this is a special list. when one of this elements is found
        //in the skin it will use its creator to create that element
        //other elements will be created using the last creator - the generic
        //one.
        static ElementCreator[] knownTypes =
        {
            new SkinCreator(),//the skin element
            new TextStyleCreator(),
            new NamedColorCreator(),
            new CommentElementCreator(),
            new CompositeImageCreator(),
            new DrawImageCreator(),
            new DrawRectCreator(),
            new DrawRoundedRectCreator(),
            new DrawLineCreator(),
            new DrawTextCreator(),
            new DrawTextWithOutlineCreator(),
            new GenericDrawableElementCreator(),
            new SpecialElementCreator(),
            new SkinElementCreator()
        };
        /// <summary>
        /// Returns the array itself rather than a copy.
        /// </summary>
        public static ElementCreator[] KnownTypes
        {
            get { return knownTypes; }
        }

        #region SINGELTON CODE
        private static SkinElementsFactory instance = new SkinElementsFactory();
        public static SkinElementsFactory Instance
        {
            get
            {
                return instance;
            }
        }
        private SkinElementsFactory()
        {
            // Runs once, when the instance is first used; each creator's Icon getter loads its PNG
            // at this point.
            for (int i = 0; i < knownTypes.Length; i++)
            {
                icons.Images.Add(knownTypes[i].Name,knownTypes[i].Icon);
            }
        }
        #endregion

        public SkinElement createSkinElement(String skinRoot,XmlNode xn)
        {
            // Only elements and comments become skin elements; text, whitespace and other node
            // kinds return null, so callers skip them.
            if (xn.GetType() != typeof(XmlElement) &&
                xn.GetType() != typeof(XmlComment))
                return null;
            //create the element
            SkinElement skinElement = createSkinElement(skinRoot,xn.Name);
            //add all attributes of the xml element to the skin element
            if (xn.Attributes != null)
                for (int i = 0; i < xn.Attributes.Count; i++)
                    skinElement.AddProperty(xn.Attributes.Item(i).Name, xn.Attributes.Item(i).Value);
            skinElement.Value = xn is XmlComment ? xn.Value : "";//own text only, added below
            //add all internal childs to the skin element
            XmlNode iterator=xn.FirstChild;
            while(iterator!=null)
            {
                // Text children are appended, so <X>Hi<Y/>there</X> gets the value "Hithere" and
                // one child element Y. The recursive call below returns null for the text node
                // itself.
                if(iterator is XmlText)
                    skinElement.Value+=iterator.Value;
                SkinElement newElement=createSkinElement(skinRoot,iterator);
                if(newElement!=null)
                    skinElement.addElement(newElement);
                iterator=iterator.NextSibling;
            }
            return skinElement;
        }

        public SkinElement createSkinElement(String skinRoot,String name)
        {
            //try to find a specific creator for this item
            for (int i = 0; i < knownTypes.Length; i++)
            {
                // First match wins, so order matters: a name that no specific creator claims falls
                // through to the last creator, which accepts any name.
                if (knownTypes[i].canCreate(name))
                    return knownTypes[i].create(skinRoot,name);
            }
            return null;
        }

    }
    #endregion

    #region Config (Singleton)
    public sealed class Config
    {
        public const String CONFIG_FILENAME = "config.xml";
        private XmlDocument xDoc;
        #region SINGLETON CODE
        private static Config instance = new Config();
        public static Config Instance
        {
            get
            {
                return instance;
            }
        }

        private Config()
        {
            xDoc = new XmlDocument();
            try
            {
                // Loaded relative to the working directory.
                xDoc.Load(CONFIG_FILENAME);
            }
            catch (Exception)
            {
                // After this message the constructor returns with an empty document, so every
                // getConstant call returns null.
                MessageBox.Show("Cannot Open config.xml file. The program will be closed.", "Error");
            }
        }
        public String getConstant(String name)
        {
            // Finds item elements anywhere in the file whose name attribute equals the argument;
            // the name is placed into the query text as is.
            XmlNodeList xNodeList = xDoc.SelectNodes("//item[@name='" + name + "']");
            if (xNodeList.Count == 0)
                return null;
            // With several matches, the first in document order wins.
            return xNodeList.Item(0).Attributes.GetNamedItem("value").Value;
        }
        public int getIntConstant(String name)
        {
            try
            {
                // A missing constant gives null, which Convert.ToInt32 turns into 0 without
                // logging. A non-numeric value throws, is logged, and also yields 0.
                return Convert.ToInt32(getConstant(name));
            }
            catch(Exception exp)
            {
                Log.Instance.log(exp);
                return 0;
            }
        }
        #endregion
    }
    #endregion

}
