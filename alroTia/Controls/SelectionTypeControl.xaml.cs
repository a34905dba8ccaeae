/*
 * A user control that offers a combo box of TypeItem choices for one object and reports the user's
 * choice. The control is its own DataContext, so its XAML binds to TypeCollection, SelectedType
 * and the Label and ItemType dependency properties. Setting SelectedType raises
 * SelectedTypeChangedEvent with the object the control was made for and updates Label from the
 * chosen item. SetSelectedType does the same without raising the event. GetObjectReleatedCopy
 * turns a configured control into a copy for another object, keeping its type list and current
 * choice.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using alroTia.DataBinding;
using System.Collections.ObjectModel;
using zalviNor.Utilities;
using Sylenix.Utils;
using zalviNor.Converter;

namespace alroTia.Controls
{
    public partial class SelectionTypeControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public delegate void SelectedTypeChangedHandler(object itemObject, TypeItem typeItem);
        /// <summary>
        /// Handlers get the object passed to the constructor (null for the parameterless
        /// constructor) and the new TypeItem, which may be null.
        /// </summary>
        public event SelectedTypeChangedHandler SelectedTypeChangedEvent;

        #region ItemType
        // ------ ItemType ------
        public string ItemType
        {
            get { return (string)GetValue(ItemTypeProperty); }
            set
            {
                string oldValue = this.ItemType;
                SetValue(ItemTypeProperty, value);
                OnItemTypeChanged(this, new DependencyPropertyChangedEventArgs(ItemTypeProperty, oldValue, value));
            }
        }
        // Using a DependencyProperty as the backing store for ItemType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ItemTypeProperty =
            DependencyProperty.Register("ItemType", typeof(string), typeof(SelectionTypeControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnItemTypeChanged)));
        static void OnItemTypeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SelectionTypeControl ctrl = (SelectionTypeControl)depObj;
        }
        #endregion
        #region Label
        // ------ Label ------
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set
            {
                string oldValue = this.Label;
                SetValue(LabelProperty, value);
                OnLabelChanged(this, new DependencyPropertyChangedEventArgs(LabelProperty, oldValue, value));
            }
        }
        // Using a DependencyProperty as the backing store for Label.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(SelectionTypeControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnLabelChanged)));
        static void OnLabelChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SelectionTypeControl ctrl = (SelectionTypeControl)depObj;
        }
        #endregion

        public SelectionTypeControl()
        {
            InitializeComponent();

            // FindResource throws if the style key cannot be resolved, so that resource must be
            // reachable from this control.
            this.DataContext = this;
            this.SelectedTypeComboBox.ItemContainerStyle = this.FindResource("ComboBoxItemTileContainerTemplate") as Style;

            // hide scrollbar
            ScrollViewer.SetHorizontalScrollBarVisibility(this.SelectedTypeComboBox, ScrollBarVisibility.Disabled);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so components, DataContext and the combo box
        /// style are set up first.
        /// </summary>
        public SelectionTypeControl(object itemObject)
            : this()
        {
            mItemObject = itemObject;
        }

        #region SelectionObjectControl Methods
        /// <summary>
        /// The type list is copied into a new collection holding the same TypeItem instances, so
        /// adding or removing types on the copy leaves the source list alone. The selection is set
        /// through SetSelectedType, so building the copy raises no SelectedTypeChangedEvent for the
        /// new object.
        /// </summary>
        public SelectionTypeControl GetObjectReleatedCopy(object itemObject)
        {
            var copy = new SelectionTypeControl(itemObject);
            copy.ItemType = this.ItemType;
            copy.TypeCollection = new ObservableCollection<TypeItem>(this.TypeCollection);

            copy.SetSelectedType(this.SelectedType);

            return copy;
        }
        #endregion

        #region Properties

        private object mItemObject;

        private TypeItem mSelectedType;
        public TypeItem SelectedType
        {
            get { return mSelectedType; }
            // There is no equality check, so assigning the current item again raises the event
            // again. The event fires before Label is updated, so handlers that read Label see the
            // previous text.
            set 
            {
                mSelectedType = value;

                if (SelectedTypeChangedEventEnabled &&
                    SelectedTypeChangedEvent != null)
                    SelectedTypeChangedEvent(mItemObject, mSelectedType);

                this.Label = mSelectedType != null ? mSelectedType.Label : string.Empty;
            }
        }

        /// <summary>
        /// Cleared only while SetSelectedType runs, to mute SelectedTypeChangedEvent.
        /// </summary>
        private bool SelectedTypeChangedEventEnabled = true;
        public void SetSelectedType(TypeItem selectedType)
        {
            try
            {
                SelectedTypeChangedEventEnabled = false;

                SelectedType = selectedType;
            }
            finally
            {
                // Restored in the finally block so that an assignment that throws cannot leave the
                // event muted.
                SelectedTypeChangedEventEnabled = true;
            }
        }

        private ObservableCollection<TypeItem> mTypeCollection = new ObservableCollection<TypeItem>();

        /// <summary>
        /// Replacing the collection raises no change notification; only changes inside the
        /// ObservableCollection are reported.
        /// </summary>
        public ObservableCollection<TypeItem> TypeCollection
        {
            get { return mTypeCollection; }
            set { mTypeCollection = value; }
        }
        #endregion

        #region INotifyPropertyChanged Interface
        //---------------------------------------------------------------------
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged Interface
        //---------------------------------------------------------------------
        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
