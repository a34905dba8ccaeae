/*
 * Adapts the toolkit property grid to DentalPropertyDictionary objects: edits are written through
 * the dictionary, and the dictionary chooses each property's editor. While the selection is about
 * to change, the outgoing object sits in mSelectedObjectCache for the duration of
 * base.EndObject(), so value changes and editor requests raised inside that call resolve against
 * the old object rather than the new SelectedObject. The grid is scaled up on both axes and splits
 * its columns once, on the first usable layout.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace alroTia.Controls
{
    public class DentalPropertyGrid : Xceed.Wpf.Toolkit.PropertyGrid.PropertyGrid
    {
        public DentalPropertyGrid()
        {
            this.UpdateTextBoxSourceOnEnterKey = true;
            PropertyValueChanged += DentalPropertyGrid_PropertyValueChanged;
            PreSelectedObjectChanged += DentalPropertyGrid_PreSelectedObjectChanged;

            this.SizeChanged += OnSizeChanged;

            // The scale is fixed at construction, so a 300-unit-wide layout renders 336 units
            // wide.
            LayoutTransform = new ScaleTransform(PropertyGridScale, PropertyGridScale);
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Narrower layouts are ignored and the handler stays attached until a real width
            // arrives.
            if (e.NewSize.Width < 10.0)
                return;
            // Detaching makes the half split a one-time default that later resizes do not reset.
            SizeChanged -= OnSizeChanged;

            // For example, a width of 400 gives a 200-wide name column.
            NameColumnWidth = ActualWidth / 2.0;
        }

        private object mSelectedObjectCache = null;
        private void DentalPropertyGrid_PreSelectedObjectChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                mSelectedObjectCache = e.OldValue;
                base.EndObject();
            }
            finally
            {
                // Clearing in finally, even if EndObject throws, lets later events fall back to
                // SelectedObject.
                mSelectedObjectCache = null;
            }
        }

        private void DentalPropertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Values refreshed from the source are not written back into the dictionary.
            if (this.UpdateValuesFromSourceActive)
                return;

            try
            {
                object objSelectedObject = mSelectedObjectCache ?? this.SelectedObject;
                DataBinding.DentalPropertyDictionary dp = objSelectedObject as DataBinding.DentalPropertyDictionary;
                if (dp != null && dp.Properties != null)
                {
                    var item = e.OriginalSource as PropertyItem;
                    string strPropName = item.PropertyDescriptor.Name;

                    // When the dictionary rejects the value, the event's new value is reset to the
                    // old one.
                    if (!dp.Properties.SetValue(strPropName, e.NewValue))
                        e.NewValue = e.OldValue;

                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        protected override FrameworkElement OnGenerateExternalEditorElement(PropertyItem propertyItem)
        {
            if (propertyItem == null)
                return null;

            object objSelectedObject = mSelectedObjectCache ?? this.SelectedObject;
            DataBinding.DentalPropertyDictionary dp = objSelectedObject as DataBinding.DentalPropertyDictionary;
            if (dp != null)
            {
                // The read-only flag is passed on; any other selection gets null.
                return dp.EvaluateCustomEditor(propertyItem, IsGridReadOnly);
            }
            return null;
        }

        public const double PropertyGridScale = 1.12;

        public static readonly DependencyProperty IsGridReadOnlyProperty =
            DependencyProperty.Register("IsGridReadOnly", typeof(bool), typeof(DentalPropertyGrid),
            new UIPropertyMetadata(false));
        public bool IsGridReadOnly
        {
            get { return (bool)GetValue(IsGridReadOnlyProperty); }
            set { SetValue(IsGridReadOnlyProperty, value); }
        }

        bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            // Repeated calls detach the handlers only once, but base.Dispose still runs each time.
            if (!disposed)
            {
                if (disposing)
                {
                    PropertyValueChanged -= DentalPropertyGrid_PropertyValueChanged;
                    PreSelectedObjectChanged -= DentalPropertyGrid_PreSelectedObjectChanged;
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
