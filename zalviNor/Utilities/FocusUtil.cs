using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using zalviNor.Controls.CustomControls;
using landaRex;

namespace zalviNor.Utilities
{
    /// <summary>
    /// Static helpers for moving keyboard focus off a control and for telling whether a key press
    /// arrived while an input control was active.
    /// </summary>
    public class FocusUtil
    {
        /// <summary>
        /// This method remove the focus from the specified UI element.
        /// </summary>
        public static void UnfocusUIElement(FrameworkElement fElement)
        {
            if (fElement == null)
            {
                return;
            }
            // Focus is handed to the nearest focusable logical ancestor rather than cleared; when
            // no such ancestor exists, focus is left unchanged.
            var focusableParent = (FrameworkElement)fElement.Parent;
            while (focusableParent != null && !focusableParent.Focusable)
            {
                focusableParent = (FrameworkElement)focusableParent.Parent;
            }
            var focusScope = FocusManager.GetFocusScope(fElement);
            if (focusScope != null && focusableParent != null)
            {
                FocusManager.SetFocusedElement(focusScope, focusableParent);
            }
        }

        /// <summary>
        /// Handles check if some UI elements (ex: TextBox, ComboBox, NumericUpDown) has focus with press of key
        /// </summary>
        /// <param name="e">KeyEventArgs data passed to KeyDown event</param>
        /// <returns>Indicate if has focus on input UI element</returns>
        public static bool HasFocusOnInputUIElement(KeyEventArgs e)
        {
            // Capacity three matches the candidates checked: original source, source, and the
            // element focused in the source's focus scope.
            List<object> elements = new List<object>(3);

            if (e != null)
            {
                elements.Add(e.OriginalSource);
                elements.Add(e.Source);
            }
            if (e?.Source != null)
            {
                // This catches keys routed to a container while a child input inside its scope
                // holds focus.
                elements.Add(FocusManager.GetFocusedElement(e.Source as DependencyObject));
            }
            foreach (var item in elements)
            {
                if (item != null)
                {
                    if (CommonUtil.IsFromBaseType(typeof(TextBox), item) ||
                        CommonUtil.IsFromBaseType(typeof(ComboBoxItem), item) ||
                        CommonUtil.IsFromBaseType(typeof(CustomNumericUpDown), item))
                    {
                        return true;
                    }
                    // A ComboBox counts only while its drop-down is open, so keys on a closed
                    // combo box are not treated as input.
                    if (CommonUtil.IsFromBaseType(typeof(ComboBox), item) &&
                        (item as ComboBox).IsDropDownOpen)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
