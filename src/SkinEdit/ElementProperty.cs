using System;
namespace SkinEdit
{
    /// <summary>
    /// all attributes (xml attributes) will be created as this type.
    /// An 'ElementProperty' for each attribute found in the xml code
    /// </summary>
    public class ElementProperty
    {
        /// <summary>
        /// Leaves Name and Value null until they are set.
        /// </summary>
        public ElementProperty()
        {
        }
        public ElementProperty(String name, String text)
        {
            this.name = name;
            this.text = text;
        }
        private String name;
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        private String text;
        /// <summary>
        /// Exposes the text field under the name Value, which toXML writes as the attribute value.
        /// </summary>
        public String Value
        {
            get { return text; }
            set { text = value; }
        }
    }
}
