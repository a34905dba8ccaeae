/*
 * Shows, beside a property editor, the value a property reads back with GetValue's second flag
 * false, and lets the user reset the property to it. OverwritePropertyViewModel wraps a Properties
 * object and one PropertyInfo. It formats that value as text with its unit, and picks a highlight
 * brush when that value differs from the one read with the flag true. On reset it copies the first
 * value into the second. OverwritePropertyControl places the caller's editor element in valueGrid,
 * fills the label and border from the view model once loaded, and refreshes them whenever
 * Properties raises FieldChanged for this property name. After a reset it pushes the value into
 * the editor according to the editor's type, and Destroy unhooks FieldChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using Sylenix.Dental;
using fmInterfaceBase.Interfaces.Dental;
using alroTia.Property_Grid;
using MenuItem = System.Windows.Controls.MenuItem;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;
using zalviNor.Utilities;

namespace alroTia.Controls
{
    /// <summary>
    /// View-model state for one property: both fields are set only in the constructor and only read
    /// afterwards; either may be null, and the members below check for that before calling into
    /// Properties.
    /// </summary>
    public class OverwritePropertyViewModel : INotifyPropertyChanged
    {
        #region Construction and Destruction
        public OverwritePropertyViewModel(Sylenix.Dental.Properties properties, Sylenix.Dental.PropertyInfo propInfo)
        {
            this.mProperties = properties;
            this.mPropInfo = propInfo;
        }

        /// <summary>
        /// Empty hooks that the control calls when it loads and when it is destroyed.
        /// </summary>
        public void OnLoaded()
        {
        }

        public void OnClosing()
        {
        }
        #endregion

        #region Properties

        private Sylenix.Dental.Properties mProperties = null;
        public Sylenix.Dental.Properties Properties
        {
            get => this.mProperties;
        }

        private Sylenix.Dental.PropertyInfo mPropInfo = null;
        public Sylenix.Dental.PropertyInfo PropInfo
        {
            get => this.mPropInfo;
        }

        /// <summary>
        /// Reads the value with GetValue's second flag false and writes it back through SetValue
        /// with its first flag true, so the border no longer sees a difference. Returns that value
        /// so the caller can show it in the editor, or null when either field is null.
        /// </summary>
        public object ResetToOriginal()
        {
            if (this.mPropInfo == null || this.Properties == null)
                return null;

            object value = this.Properties.GetValue(this.mPropInfo.Name, false, false);
            this.Properties.SetValue(this.mPropInfo.Name, value, true, false);

            return value;
        }

        /// <summary>
        /// Label text: the formatted value read with the flag false, or the translated "none" text
        /// when properties or property info are missing.
        /// </summary>
        public string OrigValStr
        {
            get
            {
                if (this.Properties != null && this.mPropInfo != null)
                {
                    object original = this.Properties.GetValue(this.mPropInfo.Name, false, false);
                    return this.ValueToString(original);
                }

                return this.ValueToString(null);
            }
        }

        /// <summary>
        /// Compares the reads with the flag false and true. When they differ it returns the
        /// ThemeLightPrimaryBrush resource from Globals; if that resource exists but is not a
        /// Brush, the cast yields null. Matching values, missing inputs or a missing resource give
        /// Transparent.
        /// </summary>
        public System.Windows.Media.Brush OrigValBrush
        {
            get
            {
                if (this.Properties != null && this.mPropInfo != null)
                {
                    object original = this.Properties.GetValue(this.mPropInfo.Name, false, false);
                    object current = this.Properties.GetValue(this.mPropInfo.Name, true, false);

                    if (!this.ValuesAreEqual(original, current))
                    {
                        object highBrush = Globals.GetInstance().GetResource("ThemeLightPrimaryBrush");
                        if (highBrush != null)
                            return highBrush as System.Windows.Media.Brush;
                    }
                }

                return System.Windows.Media.Brushes.Transparent;
            }
        }

        #endregion

        #region Utils
        /// <summary>
        /// Null gives the translated "none" text (default "-"), and a bool gives translated No or
        /// Yes; both return before any unit is added. Other values use ToString, doubles are
        /// rounded, and a non-empty unit text U is appended, so 2.34567 becomes "2.346 U".
        /// </summary>
        protected string ValueToString(object obj)
        {
            if (obj == null)
                return MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

            if(obj is bool)
            {
                return (bool)obj == false ? MultiLanguageUtil.TranslateStringID("General_No", "No") : MultiLanguageUtil.TranslateStringID("General_Yes", "Yes"); ;
            }

            string str = obj.ToString();


            if (obj is Double)
            {
                // Rounds to three decimals through a formatted string, for example 2.34567 to
                // "2.346". The formatting and the decimal parse both use the current culture, so
                // they agree on the decimal separator.
                str = Convert.ToDecimal(string.Format("{0:0.000}", (double)obj)).ToString();
            }

            if (this.PropInfo != null)
            {
                // Try units
                string unitText = this.PropInfo.Unit.GetString();
                if (!string.IsNullOrEmpty(unitText))
                    return str + " " + unitText;
            }
            return str;
        }

        /// <summary>
        /// Two nulls are equal, and one null is never equal to a value. Only a pair of doubles gets
        /// the tolerance test; every other pair uses Equals.
        /// </summary>
        protected bool ValuesAreEqual(object obj1, object obj2)
        {
            if (obj1 == null && obj2 == null)
                return true;

            if (obj1 == null && obj2 != null)
                return false;

            if (obj1 != null && obj2 == null)
                return false;


            if (obj1 is Double && obj2 is Double)
            {
                double d1 = (double)obj1;
                double d2 = (double)obj2;
                // The tolerance scales with the larger magnitude: for 1000.0 against the next
                // double above it, eps is 1e-12 and the gap of about 1.1e-13 passes. Two zeros
                // give eps 0 and must match exactly.
                double eps = Math.Max(Math.Abs(d1), Math.Abs(d2)) * 1e-15;
                return Math.Abs(d1 - d2) <= eps;
            }

            // A boxed int and a boxed double reach this line and compare unequal, because Equals
            // checks the runtime type.
            return obj1.Equals(obj2);
        }
        #endregion

        #region NotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }


    /// <summary>
    /// Interaction logic for OverwritePropertyControl.xaml
    /// </summary>
    public partial class OverwritePropertyControl : System.Windows.Controls.UserControl, zalviNor.Interfaces.IDestroyable
    {
        #region Construction and Destruction
        /// <summary>
        /// Builds the view model before placing the supplied editor in valueGrid. A null editor is
        /// stored as null, and the reset then only updates Properties. Filling the label and
        /// subscribing to FieldChanged wait for Loaded.
        /// </summary>
        public OverwritePropertyControl(FrameworkElement valueElement, Sylenix.Dental.Properties properties, Sylenix.Dental.PropertyInfo propInfo)
        {
            InitializeComponent();

            this.mViewModel = new OverwritePropertyViewModel(properties, propInfo);

            if (valueElement != null)
                this.valueGrid.Children.Add(valueElement);
            this.mValueElement = valueElement;

            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaches itself first, so a later Loaded, for example after the control is re-added
            // to a tree, does not subscribe FieldChanged a second time.
            this.Loaded -= this.OnLoaded;

            this.InitOriginalValue();

            if (this.ViewModel != null)
            {
                this.ViewModel.OnLoaded();

                if (this.ViewModel.Properties != null)
                {
                    this.ViewModel.Properties.FieldChanged += this.OnFieldChanged;
                }
            }
        }

        private OverwritePropertyViewModel mViewModel = null;
        public OverwritePropertyViewModel ViewModel
        {
            get => this.mViewModel;
        }

        private FrameworkElement mValueElement = null;
        public FrameworkElement ValueElement
        {
            get => this.mValueElement;
        }

        /// <summary>
        /// Properties are reset first. The hosted editor is a separate element that does not read
        /// Properties here, so it gets the returned value explicitly, chosen by the editor's
        /// runtime type.
        /// </summary>
        private void OnResetToOriginalClick(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                object resetTo = this.ViewModel.ResetToOriginal();

                if (this.ValueElement != null && this.ViewModel.PropInfo != null)
                {
                    // Each type check is independent, and the reset value has to suit whichever
                    // editor matches. A ComboBox takes the value only when it is an int, as the
                    // selected index; other types leave it unchanged.
                    var elem1 = (this.ValueElement as ComboBox);
                    if (elem1 != null)
                    {
                        if (resetTo is int)
                            elem1.SelectedIndex = (int)resetTo;
                    }

                    var elem2 = (this.ValueElement as Xceed.Wpf.Toolkit.PropertyGrid.Editors.PropertyGridEditorColorPicker);
                    if (elem2 != null)
                    {
                        // Unboxes the reset value as an RgbColor and rebuilds a WPF Color from its
                        // red, green and blue parts.
                        Sylenix.Utils.RgbColor clrVal = (Sylenix.Utils.RgbColor)resetTo;
                        elem2.SelectedColor = System.Windows.Media.Color.FromRgb(clrVal.Red, clrVal.Green, clrVal.Blue);
                    }

                    var elem3 = (this.ValueElement as zalviNor.Controls.CustomControls.CustomNumericUpDown);
                    if (elem3 != null)
                    {
                        // int and double values are converted to the up-down's decimal Value; any
                        // other type leaves it unchanged.
                        if (resetTo is int)
                            elem3.Value = (int)resetTo;
                        else if (resetTo is Double) 
                            elem3.Value = (decimal)(Double)resetTo;
                    }

                    var elem4 = (this.ValueElement as System.Windows.Controls.CheckBox);
                    if (elem4 != null)
                    {
                        elem4.IsChecked = (bool)resetTo;
                    }

                    var elem5 = (this.ValueElement as System.Windows.Controls.TextBox);
                    if (elem5 != null)
                    {
                        elem5.Text = (string)resetTo;
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every field change on the Properties object; only a change to this control's
        /// own property name refreshes the label and highlight.
        /// </summary>
        private void OnFieldChanged(object sender, string prop)
        {
            if (string.IsNullOrEmpty(prop))
                return;

            if (this.ViewModel == null)
                return;
            if (this.ViewModel.PropInfo == null)
                return;

            if (prop == this.ViewModel.PropInfo.Name)
            {
                this.InitOriginalValue();
            }

        }

        /// <summary>
        /// Copies the formatted value and highlight brush into the named label and border; runs
        /// once on load and again on each matching FieldChanged.
        /// </summary>
        private void InitOriginalValue()
        {
            if (this.ViewModel == null)
                return;

            this.origValLabel.Text = this.ViewModel.OrigValStr;
            this.origValBorder.Background = this.ViewModel.OrigValBrush; 
        }
        #endregion

        #region IDestroyable
        /// <summary>
        /// The owner must call this. Properties keeps a FieldChanged reference to this control
        /// until it is removed here. Loaded is detached too, in case the control was never loaded.
        /// </summary>
        public void Destroy()
        {
            this.Loaded -= this.OnLoaded;

            if(this.ViewModel != null)
            {
                if (this.ViewModel.Properties != null)
                {
                    this.ViewModel.Properties.FieldChanged -= this.OnFieldChanged;
                }

                this.ViewModel.OnClosing();
            }
        }
        #endregion
    }
}
