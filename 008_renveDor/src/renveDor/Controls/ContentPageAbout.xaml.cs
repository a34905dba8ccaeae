/*
 * Shows an optional image beside a text label, sizes the grid's first column and row to the image
 * element, and opens a terms-of-service dialog from a click handler, reporting any failure in an
 * error box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using InfoBox;
using zalviNor.Utilities;

namespace renveDor.Controls
{
    public sealed partial class ContentPageAbout : UserControl
    {
        /// <summary>
        /// The image and label are set once here; they cannot be changed later through this class.
        /// </summary>
        public ContentPageAbout(ImageSource imgSource, string label)
        {
            InitializeComponent();

            // A null source keeps the image defined in the markup, and the grid sizing below still
            // reads that element's width and height.
            if (imgSource != null)
            {
                this.imageAbout.Source = imgSource;
            }

            gridAbout.ColumnDefinitions[0].Width = new GridLength(this.imageAbout != null ? this.imageAbout.Width : 400);      // 400 is the initial image width
            gridAbout.RowDefinitions[0].Height = new GridLength(this.imageAbout != null ? this.imageAbout.Height : 200);       // 200 is the initial image height

            // calc label size            
            System.Windows.Media.FormattedText formattedText = new System.Windows.Media.FormattedText(label,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new System.Windows.Media.Typeface(this.labelAbout.FontFamily, this.labelAbout.FontStyle, this.labelAbout.FontWeight, this.labelAbout.FontStretch),
                this.labelAbout.FontSize,
                System.Windows.Media.Brushes.Black);
        
            this.labelAbout.Content = label;
        }

        #region EVENT HANDLER

        #region Read us

        private void OnReadDPRClick(object sender, RoutedEventArgs e)
        {            
            try
            {
                TermsOfServiceWindow todWin = new TermsOfServiceWindow();
                // The dialog is modal and owned by the main application window, so this handler
                // blocks until it closes.
                todWin.ShowDialog(Globals.GetInstance().GetMainAppWindow());
            }
            catch (Exception ex)
            {
                // Any failure while creating or showing the dialog is shown with the translated
                // app name, an OK button and an error icon instead of propagating.
                CustomMessageBox.ShowMessageBox(ex.Message, new object[] { Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error });
            }
        }

        #endregion

        #endregion
    }
}
