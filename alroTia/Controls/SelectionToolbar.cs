/*
 * A fixed, horizontal, icon-only CommandButtonToolbar that can be cloned for a given object.
 * GetObjectReleatedCopy builds a new toolbar with the same layout settings and ItemType, filled
 * with each CommandButton's own object-bound copy. ItemType is a string dependency property
 * registered to inherit down the element tree.
 */
using System.Windows;
using System.Windows.Controls;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;

namespace alroTia.Controls
{
    public class SelectionToolbar : CommandButtonToolbar
    {
        public SelectionToolbar() : base()
        {
            this.Orientation = Orientation.Horizontal;
            this.IsFixed = true;
            this.ButtonTextVisible = false;
        }

        #region CommandButton Methods
        /// <summary>
        /// Only CommandButton items are carried over; other items, and buttons whose copy comes
        /// back null, are left out. The source toolbar and its buttons are not changed.
        /// </summary>
        public SelectionToolbar GetObjectReleatedCopy(object itemObject)
        {
            var copy = new SelectionToolbar();
            copy.Orientation = this.Orientation;
            copy.IsFixed = this.IsFixed;
            copy.ButtonTextVisible = this.ButtonTextVisible;
            copy.ItemType = this.ItemType;

            if (this.Items != null)
            {
                foreach (var item in this.Items)
                {
                    if (item != null)
                    {
                        CommandButton btn = item as CommandButton;

                        if (btn != null)
                        {
                            var btnCopy = btn.GetObjectReleatedCopy(itemObject);
                            if (btnCopy != null)
                                copy.Items.Add(btnCopy);
                        }
                    }
                }
            }
            return copy;
        }
        #endregion

        #region ItemType
        // ------ ItemType ------
        public string ItemType
        {
            get { return (string)GetValue(ItemTypeProperty); }
            // The setter calls the change callback itself after SetValue, so the callback runs for
            // every assignment through this property, even an unchanged one. Values set by
            // bindings or styles reach the callback only through the property system.
            set
            {
                string oldValue = this.ItemType;
                SetValue(ItemTypeProperty, value);
                OnItemTypeChanged(this, new DependencyPropertyChangedEventArgs(ItemTypeProperty, oldValue, value));
            }
        }
        // Using a DependencyProperty as the backing store for ItemType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ItemTypeProperty =
            DependencyProperty.Register("ItemType", typeof(string), typeof(SelectionToolbar), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnItemTypeChanged)));
        /// <summary>
        /// Casts the target but takes no further action.
        /// </summary>
        static void OnItemTypeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            var ctrl = (SelectionToolbar)depObj;
        }
        #endregion
    }
}
