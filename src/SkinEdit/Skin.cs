using System;
using System.Xml;
namespace SkinEdit
{
	/// <summary>
	/// Summary description for Skin.
	/// </summary>
	public class Skin:SkinElement
	{
		#region CONSTANTS
		/// <summary>
		/// Status codes returned by load and save: zero on success, negative on failure.
		/// </summary>
		public const int SUCCESS=0;
		public const int BAD_XML_FILE=-1;
		public const int NOT_VALID_SKIN=-2;
        public const int UNKNOWN_EXCEPTION = -99;
        #endregion

        private XmlDocument xDoc;
        private String skinRoot;
        public String SkinRoot
        {
            get { return skinRoot; }
        }
		#region C'TOR
		public Skin():base("Skin")
		{
		}
        #endregion
		/// <summary>
		/// Save a skin to a xml file.
		/// </summary>
		/// <returns></returns>
		public int save(String filename)
		{
            try
            {
                // Each save builds a fresh document: the root tag named by the DEFAULT_ROOT_NODE
                // constant, then each top-level element's own subtree.
                xDoc = new XmlDocument();
                XmlNode xn = xDoc.CreateNode(XmlNodeType.Element, "", Config.Instance.getConstant("DEFAULT_ROOT_NODE"), "");
                xDoc.AppendChild(xn);
                SkinElement[] elements = getInternalElements();
                for (int i = 0; i < elements.Length; i++)
                {
                    XmlNode newNode = elements[i].toXML(xDoc);
                    xn.AppendChild(newNode);
                }//generate the actual xml code
                xDoc.Save(filename);//save it to file
                return SUCCESS;
            }
            catch (System.Exception exp)
            {
                Log.Instance.log(exp);
                return Skin.UNKNOWN_EXCEPTION;
            }
		}
		/// <summary>
		/// Loads a xml file and creates elements from his contents.
		/// </summary>
		/// <returns></returns>
		public int load(String filename)
		{
			xDoc=new XmlDocument();
			// No external resources, such as a referenced DTD, are fetched while loading.
			xDoc.XmlResolver=null;
			try
			{
				xDoc.Load(filename);
			}
            catch (System.Exception exp)
            {
                Log.Instance.log(exp);
                // An unparsable file gives BAD_XML_FILE; a well-formed file with the wrong root
                // gives NOT_VALID_SKIN below.
                return Skin.BAD_XML_FILE;
            }
            try
            {
                // Leading nodes such as the XML declaration or comments are skipped up to the root
                // tag.
                XmlNode xn = xDoc.FirstChild;
                //loop until the first actual xml tag has been reached
                while (xn != null)
                    if (xn.GetType() != typeof(XmlElement))
                        xn = xn.NextSibling;
                    else
                        break;
                //something wrong. it haven't found the first tag?
                if (xn.Name != Config.Instance.getConstant("DEFAULT_ROOT_NODE"))
                {
                    Log.Instance.log("ERROR:" + this.GetType().ToString() + ":load:" +
                        "The XML file doens't contains:\"" + Config.Instance.getConstant("DEFAULT_ROOT_NODE") + "\" tag.");
                    return Skin.NOT_VALID_SKIN;
                }
                // Relative file names in elements resolve against this directory: an image
                // "pic.png" in a skin at "d/skin.xml" is read from "d".
                skinRoot = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filename));
                xn = xn.FirstChild;
                while (xn != null)
                {
                    // Returns null for nodes that become no element, such as text, which are
                    // skipped.
                    SkinElement se = SkinElementsFactory.Instance.createSkinElement(skinRoot, xn);
                    if (se != null)
                        this.addElement(se);
                    xn = xn.NextSibling;
                }
            }
            catch (System.Exception exp)
            {
                Log.Instance.log(exp);
                return Skin.UNKNOWN_EXCEPTION;
            }
            return SUCCESS;
		}
		#region Overrides
		/// <summary>
		/// Returns the name of the skin as the object string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "Skin";
		}
		#endregion
	}
}
