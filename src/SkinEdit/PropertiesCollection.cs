using System;
using System.Collections;
using System.ComponentModel;
namespace SkinEdit
{
    /// <summary>
    /// Summary description for PropertiesCollection.
    /// </summary>
    public class PropertiesCollection : CollectionBase, ICustomTypeDescriptor
    {
        public PropertiesCollection()
        {
        }
        public void Add(ElementProperty emp)
        {
            List.Add(emp);
        }
        public void Remove(ElementProperty emp)
        {
            List.Remove(emp);
        }
        public ElementProperty this[int index]
        {
            get { return (ElementProperty)List[index]; }
        }
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Every descriptor belongs to this collection, so the grid hands the collection itself to
        /// GetValue as the component.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// A custom descriptor is a sort of object descriptor. 
        /// It is based on the constant items in the properties collection.
        /// However, for each item in the collection it contains a name and value.
        /// Those would usually be the properties of an element - like the size of 
        /// an image, or the location and alignment of a text, etc.
        /// The problem is that the elements' properties shouldn't contain constant items.
        /// Their properties will have dynamic names and values, according to the 
        /// Element's xml. So the custom descriptor uses this collection 
        /// to contain element's dynamic
        /// properties in a manner that is useful to the property-grid
        /// So, these following functions simply creates property descriptors
        /// for each item in the collection.
        ///</summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored: every item gets a descriptor whatever attributes
            // are asked for.
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Descriptors are built anew on each call, one per item, so the grid sees the items
            // present at that moment.
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
            for (int i = 0; i < List.Count; ++i)
            {
                pds.Add(new ElementPropertyDescriptor(this, i));
            }
            return pds;
        }
    }
    #region ElementPropertyDescriptor
    /// <summary>
    /// Summary description for ElementPropertyDescriptor.
    /// </summary>
    public class ElementPropertyDescriptor : PropertyDescriptor
    {
        private PropertiesCollection collection = null;
        private int index = -1;

        /// <summary>
        /// The base name is "#" plus the index, e.g. "#2", so two items with the same Name still
        /// get distinct descriptors; the grid shows DisplayName instead.
        /// </summary>
        public ElementPropertyDescriptor(PropertiesCollection coll, int idx) :
            base("#" + idx.ToString(), null)
        {
            // Only the index is kept, not the item: after Remove shifts later items, descriptors
            // from an earlier GetProperties point at other items or past the end, so they must be
            // fetched again.
            this.collection = coll;
            this.index = idx;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                // An empty attribute set means no category or browsable filtering applies to these
                // entries.
                return new AttributeCollection(null);
            }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override Type ComponentType
        {
            get
            {
                return this.collection.GetType();
            }
        }

        public override string DisplayName
        {
            get
            {
                //this is the displayed property name. should contain the 
                //actual property name
                return collection[index].Name;
            }
        }

        public override string Description
        {
            get
            {
                return collection[index].Name;
            }
        }

        public override object GetValue(object component)
        {
            // The item object itself is returned, typed by its runtime type, so the grid shows it
            // with that type's own converter and editor.
            return collection[index];
        }

        public override bool IsReadOnly
        {
            // The entry is never replaced through the grid; SetValue and ResetValue do nothing.
            get { return true; }
        }

        public override string Name
        {
            get { return "#" + index.ToString(); }
        }

        public override Type PropertyType
        {
            get { return collection[index].GetType(); }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        public override void SetValue(object component, object value)
        {
        }
    }
    #endregion
}
