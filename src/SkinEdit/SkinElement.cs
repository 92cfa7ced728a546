using System;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
namespace SkinEdit
{
    /// <summary>
    /// Base class for every skin element (for instance: Style,Color,ImagesSet,etc)
    /// </summary>
    public class SkinElement
    {
        #region PROPERTIES
        [Category("ID")]
        public String Type
        {
            get { return type; }
        }
        Bitmap icon;
        protected string type;
        private String baseValue;
        [Category("ID")]
        public String Value
        {
            get { return baseValue; }
            set { baseValue = value; }
        }
        PropertiesCollection properties = new PropertiesCollection();
        ArrayList internalElements = new ArrayList();//all the childs elements

        [Category("Other")]
        public PropertiesCollection Properties
        {
            get { return properties; }
            set { properties = value; }
        }
        
        public bool visibleOnPreview = true;
        #endregion

        #region Methods
        public Bitmap getIcon()
        {
            return icon;
        }
        public void setIcon(Bitmap icon)
        {
            this.icon = icon;
        }
        public SkinElement[] getInternalElements()
        {
            // Returns a new array. Reordering or clearing it leaves the children list unchanged.
            return (SkinElement[])internalElements.ToArray(typeof(SkinElement));
        }
        public void addElement(SkinElement el)
        {
            // There is no duplicate check. If an element is added twice, Contains, IndexOf and
            // Remove act on the first occurrence only.
            internalElements.Add(el);
        }
        public void removeElement(SkinElement el)
        {
            // Logs instead of throwing when el is not a child. A null el that is not in the list
            // throws on ToString.
            if (internalElements.Contains(el))
            {
                internalElements.Remove(el);
            }
            else
                Log.Instance.log("ERROR: Element \"" + el.ToString() + "\" is not in \"" + this.ToString() + "\"");
        }
        public void moveUp(SkinElement el)
        {
            if (internalElements.Contains(el))
            {
                // Swaps with the previous child; [A,B,C] with moveUp(C) gives [A,C,B]. The first
                // child stays put.
                int index = internalElements.IndexOf(el);
                if (index > 0)
                {
                    internalElements[index] = internalElements[index - 1];
                    internalElements[index - 1] = el;
                }
            }
            else
                Log.Instance.log("ERROR: Element \"" + el.ToString() + "\" is not in \"" + this.ToString() + "\"");
        }
        public void moveDown(SkinElement el)
        {
            if (internalElements.Contains(el))
            {
                int index = internalElements.IndexOf(el);
                // Swaps with the next child; [A,B,C] with moveDown(A) gives [B,A,C]. The last
                // child stays put.
                if (index < internalElements.Count - 1)
                {
                    internalElements[index] = internalElements[index + 1];
                    internalElements[index + 1] = el;
                }
            }
            else
                Log.Instance.log("ERROR: Element \"" + el.ToString() + "\" is not in \"" + this.ToString() + "\"");
        }
        /// <summary>
        /// this function adds an 'ElementProperty'
        /// this function is called when the xml loader sees new attribute
        /// the new attribute will contains a value and a name and will 
        /// be added to the xml dialog
        /// </summary>
        public virtual void AddProperty(String name, String text)
        {
            properties.Add(new ElementProperty(name, text));
        }

        /// <summary>
        /// generate the xml code of this element
        /// called by the skin class only
        /// </summary>
        public virtual XmlNode toXML(XmlDocument xd)
        {
            try
            {
                //at first create a node only with the type name. the node will be filled with
                //properties later. if the node will contains childs it will have to be filled with
                //them as well
                XmlNode node = xd.CreateNode(XmlNodeType.Element, "", type, "");
                for (int i = 0; i < properties.Count; i++)
                {
                    XmlNode thisProperty = xd.CreateNode(XmlNodeType.Attribute, properties[i].Name, "");
                    thisProperty.Value = properties[i].Value;
                    node.Attributes.SetNamedItem(thisProperty);
                }
                if (baseValue != "")
                    node.InnerText = baseValue;
                // getInternalElements copies the list on each call, twice per iteration here.
                for (int i = 0; i < this.getInternalElements().Length; i++)//fill this node with the xml of its internal elements
                {
                    XmlNode childXmlNode = getInternalElements()[i].toXML(xd);
                    node.AppendChild(childXmlNode);
                }
                return node;
            }
            catch (System.Exception exp)
            {
                // Any failure is logged and null is returned instead of throwing, so callers must
                // handle a null node.
                Log.Instance.log(exp);
                return null;
            }
        }
        //draw this element
        //will be overiden by child classes
        public virtual void draw(Graphics g)
        {
        }
        //contructor
        public SkinElement(String pType)
        {
            // pType is used as the XML tag in toXML and as the ToString result.
            type = pType;
        }

        #endregion
        #region Overriades
        public override string ToString()
        {
            return type;
        }
        #endregion
    }
}
