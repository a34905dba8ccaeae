using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using InfoBox;

namespace renveDor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageAbout.xaml
    /// </summary>
    public sealed partial class ContentPageAbout : UserControl
    {
        /// <summary>
        /// The page passes itself, so the handler knows which page instance to close.
        /// </summary>
        public delegate void ClosePageHandler(ContentPageAbout sender);

        public ContentPageAbout()
        {
            InitializeComponent();
        }

        public void SetContent(ImageSource imgSource, string label)
        {
            if (imgSource != null)
            {
                imageAbout.Source = imgSource;
            }
            // Column and row take the image element's size (400 by 200 in the markup), leaving the
            // second column to the label. A null image keeps the previous picture but the layout
            // is still sized.
            this.gridAbout.ColumnDefinitions[0].Width = new GridLength((imageAbout != null) ? imageAbout.Width : 400);
            this.gridAbout.RowDefinitions[0].Height = new GridLength((imageAbout != null) ? imageAbout.Height : 200);

            this.labelAbout.Content = label;
        }

        /// <summary>
        /// Read Data Privacy Rules Callback
        /// </summary>
        /// <param name="sender">Instance invoking this callback.</param>
        /// <param name="e">Parameter, unused for this event.</param>
        private void OnReadDPRClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var window = new TermsOfServiceWindow();
                window.ShowDialog(Globals.GetInstance().GetMainAppWindow());
            }
            catch (Exception ex)
            {
                // If the terms window cannot be opened, the error is shown in a box titled with
                // the app name instead of escaping the click handler.
                _ = CustomMessageBox.ShowMessageBox(ex.Message, new object[]
                {
                    Globals.GetInstance().TranslatedAppName,
                    InformationBoxButtons.OK,
                    InformationBoxIcon.Error,
                });
            }
        }

        /// <summary>
        /// Raised when this page should be closed.
        /// </summary>
        public event ClosePageHandler ClosePage;

        /// <summary>
        /// Close Control Callback
        /// </summary>
        /// <param name="sender">Instance invoking this callback.</param>
        /// <param name="e">Parameter, unused for this event.</param>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            this.ClosePage?.Invoke(this);
        }
    }
}
