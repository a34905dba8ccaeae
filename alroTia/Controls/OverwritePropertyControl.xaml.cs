/*
 * Hosts a value editor next to a display of the property's original value and a reset button. It
 * is backed by an OverwritePropertyViewModel built from the same Properties and PropertyInfo. On
 * load it fills the original-value label and highlight, enables reset unless the control is
 * read-only, and listens to FieldChanged so the display refreshes when this property changes;
 * Destroy removes that subscription. Reset asks the view model to write the original value back,
 * then pushes that value into the hosted editor control.
 */
using System.Windows;
using System.Windows.Controls;
using Sylenix.Dental;
using zalviNor.Interfaces;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;

namespace alroTia.Controls
{
    public partial class OverwritePropertyControl : UserControl, IDestroyable
    {
        /// <summary>
        /// Lets a subscriber put the restored value into its own kind of editor; returning true
        /// skips the built-in per-control handling.
        /// </summary>
        public delegate bool SetOriginalValueHandler(FrameworkElement valueElement, PropertyInfo propInfo, object origVal);

        public OverwritePropertyControl(FrameworkElement valueElement, Properties properties, PropertyInfo propInfo, bool isReadOnly)
        {
            InitializeComponent();

            ViewModel = new OverwritePropertyViewModel(properties, propInfo, isReadOnly);

            if (valueElement != null)
            {
                valueGrid.Children.Add(valueElement);
            }

            ValueElement = valueElement;

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detached first so this setup runs only on the first Loaded, even if the control is
            // unloaded and loaded again.
            Loaded -= OnLoaded;
            InitOriginalValue();
            if (resetButton != null)
            {
                resetButton.IsEnabled = !ViewModel.IsReadOnly;
            }

            if (ViewModel != null)
            {
                ViewModel.OnLoaded();
                if (ViewModel.Properties != null)
                {
                    // Paired with the unsubscription in Destroy; until Destroy runs, the
                    // Properties object holds a reference to this control through this handler.
                    ViewModel.Properties.FieldChanged += OnFieldChanged;
                }
            }
        }

        public OverwritePropertyViewModel ViewModel { get; }
        public FrameworkElement ValueElement { get; }

        public event SetOriginalValueHandler SetOriginalValue;

        private void OnResetToOriginalClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                var origVal = ViewModel.ResetToOriginal();

                // With no subscriber the invoke yields null, which is not true, so the built-in
                // handling below runs.
                if (SetOriginalValue?.Invoke(ValueElement, ViewModel.PropInfo, origVal) == true)
                {
                    return;
                }

                if ((ValueElement != null) && (ViewModel.PropInfo != null))
                {
                    var combo = ValueElement as ComboBox;
                    // Each editor type is tested on its own. A ComboBox expects the original value
                    // as an int index. The numeric up-down accepts an int or a double, converting
                    // the double to decimal. The color picker expects an RgbColor, the check box a
                    // bool and the text box a string.
                    if ((combo != null) && (origVal is int selectedIndex))
                    {
                        combo.SelectedIndex = selectedIndex;
                    }

                    var colorPicker = ValueElement as PropertyGridEditorColorPicker;
                    if (colorPicker != null)
                    {
                        var colVal = (Sylenix.Utils.RgbColor)origVal;
                        colorPicker.SelectedColor = System.Windows.Media.Color.FromRgb(colVal.Red, colVal.Green, colVal.Blue);
                    }

                    var upDown = ValueElement as zalviNor.Controls.CustomControls.CustomNumericUpDown;
                    if (upDown != null)
                    {
                        if (origVal is int ui)
                        {
                            upDown.Value = ui;
                        }
                        if (origVal is double doubleValue)
                        {
                            upDown.Value = (decimal)doubleValue;
                        }
                    }

                    var checkBox = ValueElement as CheckBox;
                    if(checkBox != null)
                    {
                        checkBox.IsChecked = (bool)origVal;
                    }

                    var textBox = ValueElement as TextBox;
                    if (textBox != null)
                    {
                        textBox.Text = (string)origVal;
                    }
                }
            }
        }

        private void OnFieldChanged(object sender, string prop)
        {
            if (string.IsNullOrEmpty(prop))
            {
                return;
            }

            if (ViewModel == null || ViewModel.PropInfo == null)
            {
                return;
            }

            // Only a change to this control's own property refreshes the original-value display;
            // empty names and other field names are ignored.
            if (prop == ViewModel.PropInfo.Name)
            {
                InitOriginalValue();
            }
        }

        private void InitOriginalValue()
        {
            if (ViewModel == null)
            {
                return;
            }

            // Both view-model getters read Properties afresh, so each call shows the current
            // state.
            origValLabel.Text = ViewModel.OrigValStr;
            origValBorder.Background = ViewModel.OrigValBrush;
        }

        #region IDestroyable Members

        public void Destroy()
        {
            Loaded -= OnLoaded;

            if (ViewModel != null)
            {
                if (ViewModel.Properties != null)
                {
                    ViewModel.Properties.FieldChanged -= OnFieldChanged;
                }

                ViewModel.OnClosing();
            }
        }

        #endregion        
    }
}
