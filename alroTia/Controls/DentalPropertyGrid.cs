/*
 * Extends the Xceed PropertyGrid so that edits are written into a DentalPropertyDictionary's
 * Properties instead of directly onto the bound object. The dictionary can also supply custom
 * editors and, for coolant properties, a template selector. While the selection is being swapped,
 * the outgoing object is held in mSelectedObjectCache. The value-change and editor handlers look
 * up the edited object as cache-or-SelectedObject, so during that swap they still see the old
 * object. The grid is drawn at 1.1 scale and splits its width evenly between name and value
 * columns on its first real layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Sylenix.Utilities.Extensions;
using alroTia.DataBinding;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace alroTia.Controls
{
    public class DentalPropertyGrid : PropertyGrid
    {
        #region definition

        /// <summary>
        /// Applied to both axes by the layout transform, so a layout 200 pixels wide takes 220
        /// pixels on screen.
        /// </summary>
        public const double PropertyGridScale = 1.1;

        #endregion

        public DentalPropertyGrid()
        {
            UpdateTextBoxSourceOnEnterKey = true;

            PropertyValueChanged += DentalPropertyGrid_PropertyValueChanged;
            PreSelectedObjectChanged += DentalPropertyGrid_PreSelectedObjectChanged;

            SizeChanged += OnSizeChanged;

            LayoutTransform = new ScaleTransform(PropertyGridScale, PropertyGridScale);
            // Each selection change moves the template-selector subscription from the old
            // dictionary to the new one, so a dictionary that is no longer selected stops calling
            // back into this grid.
            SelectedObjectChanged += OnSelectedObjectChanged;
        }

        /// <summary>
        /// Non-null only while EndObject runs inside the pre-selection handler, where it holds the
        /// object being deselected.
        /// </summary>
        private object mSelectedObjectCache;

        private void OnSelectedObjectChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.OldValue is DentalPropertyDictionary oldDictionary)
            {
                oldDictionary.GetDataTemplateSelector -= OnGetDataTemplateSelector;
            }
            if (e.NewValue is DentalPropertyDictionary newDictionary)
            {
                newDictionary.GetDataTemplateSelector += OnGetDataTemplateSelector;
            }
        }

        /// <summary>
        /// Reloads the template dictionary from the assembly resource on every call. It returns the
        /// CustomItemMultiTemplateSelector entry only for properties flagged IsCoolant or
        /// IsJobCoolant. A null info, any other property, or a resource that is not a
        /// ResourceDictionary gives null.
        /// </summary>
        private object OnGetDataTemplateSelector(Sylenix.Dental.PropertyInfo propInfo)
        {
            if (propInfo == null) {
                return null;
            }

            if (Application.LoadComponent(new Uri(
                    "/alroTia;component/Controls/Property/DentalPropertyTemplates.xaml",
                    UriKind.Relative)) is ResourceDictionary defTemplates)
            {
                if (propInfo.IsCoolant || propInfo.IsJobCoolant)
                {
                    return defTemplates["CustomItemMultiTemplateSelector"];
                }
            }

            return null;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Ignores size events that arrive before the grid has a usable width. The handler then
            // detaches itself, so the half-and-half split happens once: an ActualWidth of 400
            // gives a 200-wide name column, and later resizes leave the column alone.
            if (e.NewSize.Width < 10)
            {
                return;
            }

            SizeChanged -= OnSizeChanged;
            NameColumnWidth = ActualWidth / 2;
        }

        private void DentalPropertyGrid_PreSelectedObjectChanged(object sender,
            RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Exposes the outgoing object, for the duration of EndObject, to the handlers that
                // read mSelectedObjectCache ?? SelectedObject. The finally clears it even if
                // EndObject throws, so later lookups fall back to SelectedObject.
                mSelectedObjectCache = e.OldValue;
                EndObject();
            }
            finally
            {
                mSelectedObjectCache = null;
            }
        }

        private void DentalPropertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            if (UpdateValuesFromSourceActive)
            {
                return;
            }

            // An exception anywhere in these steps ends the handler silently, leaving the event
            // unhandled.
            try
            {
                var obj = mSelectedObjectCache ?? SelectedObject;
                if (!(obj is DentalPropertyDictionary dictionary))
                {
                    return;
                }

                var properties = dictionary.Properties;
                if (properties == null)
                {
                    return;
                }

                // The edited property's descriptor name is the key into Properties. When SetValue
                // reports false, the event's new value is replaced by the old one. Either way, the
                // event is then marked handled.
                var name = (e.OriginalSource as Xceed.Wpf.Toolkit.PropertyGrid.PropertyItem).PropertyDescriptor.Name;
                if (!properties.SetValue(name, e.NewValue))
                {
                    e.NewValue = e.OldValue;
                }

                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }

        protected override FrameworkElement OnGenerateExternalEditorElement(PropertyItem propertyItem)
        {
            if (propertyItem == null)
            {
                return null;
            }

            var obj = mSelectedObjectCache ?? SelectedObject;

            if (obj is DentalPropertyDictionary dictionary)
            {
                // Custom editors come only from a DentalPropertyDictionary, which receives the
                // grid's read-only flag; any other selected object yields null.
                return dictionary.EvaluateCustomEditor(propertyItem, IsGridReadOnly);
            }

            return null;
        }

        /// <summary>
        /// Defaults to false. This grid reads it only when generating a custom editor.
        /// </summary>
        public static readonly DependencyProperty IsGridReadOnlyProperty = DependencyProperty.Register(
            nameof(IsGridReadOnly), typeof(bool), typeof(DentalPropertyGrid), new UIPropertyMetadata(false));

        /// <summary>
        ///     Gets or sets whether the grid is read-only.
        /// </summary>
        public bool IsGridReadOnly
        {
            get => (bool)GetValue(IsGridReadOnlyProperty);
            set => SetValue(IsGridReadOnlyProperty, value);
        }

        #region IDisposable Support

        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {
            // The flag makes the unsubscriptions run once even if Dispose is called repeatedly,
            // while the base Dispose still runs every time.
            if (!disposed)
            {
                if (disposing)
                {
                    // 管理状態を破棄します (マネージオブジェクト)
                    PropertyValueChanged -= DentalPropertyGrid_PropertyValueChanged;
                    PreSelectedObjectChanged -= DentalPropertyGrid_PreSelectedObjectChanged;
                    SelectedObjectChanged -= OnSelectedObjectChanged;
                }

                disposed = true;
            }

            // 基本クラスでメモリを解放します
            base.Dispose(disposing);
        }

        #endregion
    }
}
