/*
 * Stand-in for the Xceed.Wpf.Toolkit.PropertyGrid items: one row of the grid, for one property
 * of the selected object. An editor's DataContext is its item.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    /// <summary>
    /// The item holds only the descriptor, the value and the grid, whereas the toolkit's items also
    /// carry a display name, category, description and editor. Each change of Value goes straight
    /// to the grid's OnItemValueChanged.
    /// </summary>
    public class PropertyItem : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(object), typeof(PropertyItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        internal PropertyItem(PropertyGrid grid, PropertyDescriptor descriptor)
        {
            Grid = grid;
            PropertyDescriptor = descriptor;
        }

        public PropertyDescriptor PropertyDescriptor { get; }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        internal PropertyGrid Grid { get; }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (PropertyItem)d;
            item.Grid.OnItemValueChanged(item, e.OldValue, e.NewValue);
        }
    }

    public class CustomPropertyItem : PropertyItem
    {
        internal CustomPropertyItem(PropertyGrid grid, PropertyDescriptor descriptor) : base(grid, descriptor)
        {
        }
    }

    public delegate void PropertyValueChangedEventHandler(object sender, PropertyValueChangedEventArgs e);

    public class PropertyValueChangedEventArgs : RoutedEventArgs
    {
        public PropertyValueChangedEventArgs(RoutedEvent routedEvent, object source, object oldValue, object newValue)
            : base(routedEvent, source)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        /// <summary>
        /// A handler may set it back to refuse the change.
        /// </summary>
        public object NewValue { get; set; }
    }
}
