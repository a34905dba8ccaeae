/*
 * Stand-in for Xceed.Wpf.Toolkit.PropertyGrid.PropertyGrid: lists the browsable properties of
 * SelectedObject (through TypeDescriptor), a name column and an editor column. The editor comes
 * from OnGenerateExternalEditorElement, else a check box (bool) or a text box. A changed value is
 * reported through PropertyValueChanged; when no handler takes it, it is written to the object.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit.PropertyGrid
{
    /// <summary>
    /// Unlike the toolkit's grid, properties are listed flat, in TypeDescriptor order, with no
    /// categories, sorting, search box or toolbar. The only default editors are a check box for
    /// bool and a text box for any other type.
    /// </summary>
    public class PropertyGrid : UserControl, IDisposable
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            nameof(SelectedObject), typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, OnSelectedObjectChanged, CoerceSelectedObject));

        public static readonly RoutedEvent PropertyValueChangedEvent = EventManager.RegisterRoutedEvent(
            "PropertyValueChanged", RoutingStrategy.Bubble, typeof(PropertyValueChangedEventHandler), typeof(PropertyGrid));

        public event RoutedPropertyChangedEventHandler<object> SelectedObjectChanged;
        public event RoutedPropertyChangedEventHandler<object> PreSelectedObjectChanged;
        /// <summary>
        /// PropertyValueChanged is a plain event here. PropertyValueChangedEvent is registered but
        /// never raised through the element tree, so handlers on parent elements hear nothing,
        /// while in the toolkit it is a routed event.
        /// </summary>
        public event PropertyValueChangedEventHandler PropertyValueChanged;

        private readonly Grid mGrid = new Grid();
        private readonly ColumnDefinition mNameColumn = new ColumnDefinition { Width = new GridLength(150) };

        public PropertyGrid()
        {
            mGrid.ColumnDefinitions.Add(mNameColumn);
            mGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Content = new ScrollViewer { Content = mGrid, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        public double NameColumnWidth
        {
            get { return mNameColumn.Width.Value; }
            set { mNameColumn.Width = new GridLength(Math.Max(0, value)); }
        }

        /// <summary>
        /// True: Enter in a text editor writes its text at once.
        /// </summary>
        public bool UpdateTextBoxSourceOnEnterKey { get; set; }

        /// <summary>
        /// True while the grid fills its items from the selected object; value changes then come
        /// from the object, not from the user.
        /// </summary>
        protected bool UpdateValuesFromSourceActive { get; private set; }

        /// <summary>
        /// Writes the text of text editors that are still being edited.
        /// </summary>
        protected void EndObject()
        {
            foreach (UIElement child in mGrid.Children)
            {
                BindingOperations.GetBindingExpression(child, TextBox.TextProperty)?.UpdateSource();
            }
        }

        /// <summary>
        /// An editor of the program's own for the item, or null for the default editor.
        /// </summary>
        protected virtual FrameworkElement OnGenerateExternalEditorElement(PropertyItem propertyItem)
        {
            return null;
        }

        internal void OnItemValueChanged(PropertyItem item, object oldValue, object newValue)
        {
            if (UpdateValuesFromSourceActive)
            {
                return;
            }
            var args = new PropertyValueChangedEventArgs(PropertyValueChangedEvent, item, oldValue, newValue);
            PropertyValueChanged?.Invoke(this, args);
            // Only a handler that leaves Handled unset lets the value be written to the object
            // here. In the toolkit, the property is already written when PropertyValueChanged is
            // raised.
            if (!args.Handled && SelectedObject != null && !item.PropertyDescriptor.IsReadOnly)
            {
                item.PropertyDescriptor.SetValue(SelectedObject, args.NewValue);
            }
            if (!Equals(args.NewValue, newValue))
            {
                UpdateValuesFromSourceActive = true;
                item.Value = args.NewValue;
                UpdateValuesFromSourceActive = false;
            }
        }

        private void Build()
        {
            mGrid.Children.Clear();
            mGrid.RowDefinitions.Clear();
            object selected = SelectedObject;
            if (selected == null)
            {
                return;
            }
            UpdateValuesFromSourceActive = true;
            try
            {
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(selected))
                {
                    if (!descriptor.IsBrowsable)
                    {
                        continue;
                    }
                    var item = new CustomPropertyItem(this, descriptor) { Value = descriptor.GetValue(selected) };
                    var editor = OnGenerateExternalEditorElement(item) ?? CreateDefaultEditor(item);
                    editor.DataContext = item;
                    int row = mGrid.RowDefinitions.Count;
                    mGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    var name = new TextBlock { Text = descriptor.DisplayName, ToolTip = descriptor.Description, Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
                    Grid.SetRow(name, row);
                    Grid.SetRow(editor, row);
                    Grid.SetColumn(editor, 1);
                    mGrid.Children.Add(name);
                    mGrid.Children.Add(editor);
                }
            }
            finally
            {
                UpdateValuesFromSourceActive = false;
            }
        }

        private FrameworkElement CreateDefaultEditor(PropertyItem item)
        {
            var binding = new Binding(nameof(PropertyItem.Value)) { Source = item, Mode = item.PropertyDescriptor.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay };
            if (item.PropertyDescriptor.PropertyType == typeof(bool))
            {
                var checkBox = new CheckBox { IsEnabled = !item.PropertyDescriptor.IsReadOnly, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2) };
                checkBox.SetBinding(CheckBox.IsCheckedProperty, binding);
                return checkBox;
            }
            binding.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
            var textBox = new TextBox { IsReadOnly = item.PropertyDescriptor.IsReadOnly, Margin = new Thickness(2) };
            textBox.SetBinding(TextBox.TextProperty, binding);
            textBox.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter && UpdateTextBoxSourceOnEnterKey)
                {
                    textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
                }
            };
            return textBox;
        }

        private static object CoerceSelectedObject(DependencyObject d, object value)
        {
            var grid = (PropertyGrid)d;
            if (!Equals(grid.SelectedObject, value))
            {
                grid.PreSelectedObjectChanged?.Invoke(grid, new RoutedPropertyChangedEventArgs<object>(grid.SelectedObject, value));
            }
            return value;
        }

        private static void OnSelectedObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (PropertyGrid)d;
            grid.SelectedObjectChanged?.Invoke(grid, new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue));
            grid.Build();
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
