/*
 * Lets a property grid show dictionary entries as properties of one object. A subclass supplies
 * the descriptors through the two abstract GetProperties methods. PropertyDictionaryDescriptor
 * reads and writes one key of the dictionary it was given, and the key's current value determines
 * the property type. The other ICustomTypeDescriptor members fall back to the standard
 * TypeDescriptor answers for this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Sylenix.Dental;

namespace alroTia.DataBinding
{
    /// <summary>
    /// Values by property name that a property grid shows as the properties of one object: the
    /// grid asks for the descriptors through ICustomTypeDescriptor, and each descriptor reads and
    /// writes its entry of the dictionary.
    /// </summary>
    public abstract class PropertyDictionary : Dictionary<string, object>, ICustomTypeDescriptor
    {
        public abstract PropertyDescriptorCollection GetProperties(Attribute[] attributes);

        public abstract PropertyDescriptorCollection GetProperties();

        /// <summary>
        /// Clearing drops every entry, so any descriptor still held afterwards reads null.
        /// </summary>
        public virtual void Destroy()
        {
            Clear();
        }

        /// <summary>
        /// Passing true tells TypeDescriptor to ignore this ICustomTypeDescriptor and describe the
        /// plain type, which keeps these calls from coming back here.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        /// <summary>
        /// No property is marked as default.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        /// <summary>
        /// The dictionary itself is the owner of every property, whatever descriptor is asked.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }

    /// <summary>
    /// One entry of a PropertyDictionary as a grid property, named, labelled and described by the
    /// property's info.
    /// </summary>
    public class PropertyDictionaryDescriptor : PropertyDescriptor
    {
        private readonly string mKey;
        private readonly PropertyDictionary mDictionary;

        /// <summary>
        /// The key becomes the descriptor's Name, and the null passes no attributes.
        /// </summary>
        public PropertyDictionaryDescriptor(string key, PropertyInfo propInfo, PropertyDictionary dictionary)
            : base(key, null)
        {
            mKey = key;
            PropInfo = propInfo;
            mDictionary = dictionary;
        }

        public PropertyInfo PropInfo { get; }

        /// <summary>
        /// The position of the property in the grid.
        /// </summary>
        public int OrderIndex { get; set; }

        /// <summary>
        /// A missing info or label falls back to the key, e.g. key "Width" with no label shows
        /// "Width".
        /// </summary>
        public override string DisplayName { get { return PropInfo?.Label?.GetString() ?? mKey; } }
        public override string Description { get { return PropInfo?.Description?.GetString() ?? string.Empty; } }
        public override string Category { get { return PropInfo?.Category?.GetString() ?? string.Empty; } }

        public override Type ComponentType { get { return mDictionary.GetType(); } }
        public override bool IsReadOnly { get { return false; } }

        /// <summary>
        /// The type comes from the value now stored, so it can change after SetValue; a missing key
        /// or null value gives object, and 3.5 gives Double.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                mDictionary.TryGetValue(mKey, out object value);
                return value != null ? value.GetType() : typeof(object);
            }
        }

        /// <summary>
        /// Reset is not offered, and the value is never treated as changed from a default.
        /// </summary>
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }

        /// <summary>
        /// The component argument is ignored: the value always comes from the dictionary given at
        /// construction, and a missing key gives null.
        /// </summary>
        public override object GetValue(object component)
        {
            mDictionary.TryGetValue(mKey, out object value);
            return value;
        }

        public override void SetValue(object component, object value)
        {
            // The indexer adds a missing key instead of throwing; OnValueChanged then notifies the
            // handlers added through AddValueChanged for this component.
            mDictionary[mKey] = value;
            OnValueChanged(component, EventArgs.Empty);
        }
    }
}
