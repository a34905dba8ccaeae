/*
 * Turns the shared OK/Cancel data window into an apply dialog. The buttons get translated labels,
 * with English fallbacks. Apply leaves the window open, while Close shuts it.
 */
using zalviNor.Utilities;
using System.Windows;

namespace zalviNor.Window
{
    /// <summary>
    /// Apply window
    /// </summary>
    public class ApplyWindow : DataWindow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ApplyWindow()
        {
            // Assign text
            buttonOK.Content = MultiLanguageUtil.TranslateStringID("General_Apply", "Apply");
            buttonCancel.Content = MultiLanguageUtil.TranslateStringID("General_Close", "Close");
        }

        #region Event overrides

        /// <summary>
        /// Replaces the base handler, which closes the window, so pressing Apply keeps the window
        /// open and does nothing else.
        /// </summary>
        protected override void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Empty
        }

        protected override void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Close the window
            Close();
        }

        #endregion
    }
}
