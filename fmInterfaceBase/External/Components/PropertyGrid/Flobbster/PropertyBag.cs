/*
 * Lets a PropertyGrid show and edit properties that are described at run time rather than declared
 * on a class. PropertySpec describes one property, and the bag's Properties list holds these
 * specs. Because PropertyBag implements ICustomTypeDescriptor, the grid asks it for descriptors.
 * GetProperties then builds a fresh PropertySpecDescriptor for each spec on every call, so specs
 * added or removed show up the next time the grid asks. The bag stores no values: every read
 * raises GetValue and every write raises SetValue, so the owner of the bag keeps the values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace fmInterfaceBase.External.Components.PropertyGrid.Flobbster
{
    /// <summary>
    /// One property shown in a PropertyGrid through a PropertyBag.
    /// </summary>
    public class PropertySpec
    {
        public string Name { get; set; }
        public Type Type { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public object DefaultValue { get; set; }
        public Type EditorType { get; set; }
        public Type ConverterType { get; set; }
        public Attribute[] Attributes { get; set; }

        /// <summary>
        /// This constructor leaves EditorType, ConverterType and Attributes null, so GetProperties
        /// adds no editor, converter or extra attributes for such a spec.
        /// </summary>
        public PropertySpec(string name, Type type, string category, string description, object defaultValue)
        {
            Name = name;
            Type = type;
            Category = category;
            Description = description;
            DefaultValue = defaultValue;
        }

        public PropertySpec(string name, Type type, string category, string description, object defaultValue,
            Type editorType, Type converterType)
            : this(name, type, category, description, defaultValue)
        {
            EditorType = editorType;
            ConverterType = converterType;
        }
    }

    /// <summary>
    /// Makes a property's value a nested bag of properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PropertyNestingAttribute : Attribute
    {
        public PropertyBag NestedPropertyBag { get; }

        public PropertyNestingAttribute(PropertyBag nestedPropertyBag)
        {
            NestedPropertyBag = nestedPropertyBag;
        }
    }

    public class PropertySpecEventArgs : EventArgs
    {
        public PropertySpec Property { get; }
        /// <summary>
        /// Settable so that a GetValue handler can fill in the value the grid is to show.
        /// </summary>
        public object Value { get; set; }

        public PropertySpecEventArgs(PropertySpec property, object value)
        {
            Property = property;
            Value = value;
        }
    }

    /// <summary>
    /// An object whose properties are the PropertySpecs in Properties: a PropertyGrid shows them,
    /// and reads and writes their values through the GetValue and SetValue events.
    /// </summary>
    public class PropertyBag : ICustomTypeDescriptor
    {
        public event PropertySpecEventHandler GetValue;
        public event PropertySpecEventHandler SetValue;

        public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

        protected virtual void OnGetValue(PropertySpecEventArgs e)
        {
            GetValue?.Invoke(this, e);
        }

        protected virtual void OnSetValue(PropertySpecEventArgs e)
        {
            SetValue?.Invoke(this, e);
        }

        /// <summary>
        /// Ignores the component argument of the grid and forwards each read and write to the bag's
        /// events, carrying its own spec.
        /// </summary>
        private sealed class PropertySpecDescriptor : PropertyDescriptor
        {
            private readonly PropertyBag mBag;
            private readonly PropertySpec mSpec;

            public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag, Attribute[] attributes)
                : base(spec.Name, attributes)
            {
                mBag = bag;
                mSpec = spec;
            }

            public override Type ComponentType => mSpec.GetType();
            /// <summary>
            /// A spec is read-only only when its Attributes include ReadOnlyAttribute.Yes, because
            /// no other step adds that attribute.
            /// </summary>
            public override bool IsReadOnly => Attributes.Matches(ReadOnlyAttribute.Yes);
            public override Type PropertyType => mSpec.Type;
            /// <summary>
            /// Reset is not offered and ShouldSerializeValue is false, so the spec's DefaultValue
            /// plays no part here and the grid never marks a value as changed.
            /// </summary>
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;

            public override object GetValue(object component)
            {
                // Value starts as null, so the grid shows null unless a GetValue handler sets it;
                // a handler that sets Value to 5 makes this return 5.
                var e = new PropertySpecEventArgs(mSpec, null);
                mBag.OnGetValue(e);
                return e.Value;
            }

            public override void SetValue(object component, object value)
            {
                mBag.OnSetValue(new PropertySpecEventArgs(mSpec, value));
            }
        }

        #region ICustomTypeDescriptor

        /// <summary>
        /// The attributes filter is not applied, so every spec becomes a descriptor. Its attributes
        /// are added in this order: category, description, editor, converter, then the spec's own
        /// Attributes.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var descriptors = new List<PropertyDescriptor>();
            foreach (PropertySpec spec in Properties)
            {
                var attrs = new List<Attribute>();
                if (spec.Category != null)
                    attrs.Add(new CategoryAttribute(spec.Category));
                if (spec.Description != null)
                    attrs.Add(new DescriptionAttribute(spec.Description));
                if (spec.EditorType != null)
                    attrs.Add(new EditorAttribute(spec.EditorType, typeof(System.Drawing.Design.UITypeEditor)));
                if (spec.ConverterType != null)
                    attrs.Add(new TypeConverterAttribute(spec.ConverterType));
                if (spec.Attributes != null)
                    attrs.AddRange(spec.Attributes);
                descriptors.Add(new PropertySpecDescriptor(spec, this, attrs.ToArray()));
            }
            return new PropertyDescriptorCollection(descriptors.ToArray());
        }

        public PropertyDescriptorCollection GetProperties() => GetProperties(new Attribute[0]);
        public AttributeCollection GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        public string GetClassName() => TypeDescriptor.GetClassName(this, true);
        public string GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        public TypeConverter GetConverter() => TypeDescriptor.GetConverter(this, true);
        public EventDescriptor GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        /// <summary>
        /// The default property is the first spec, and there is none for an empty bag. All
        /// descriptors are built just to take the first.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty() => Properties.Count > 0 ? GetProperties()[0] : null;
        public object GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        public EventDescriptorCollection GetEvents() => TypeDescriptor.GetEvents(this, true);
        public EventDescriptorCollection GetEvents(Attribute[] attributes) => TypeDescriptor.GetEvents(this, attributes, true);
        /// <summary>
        /// Returning the bag makes it the component that the grid passes to each descriptor.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) => this;

        #endregion
    }
}
