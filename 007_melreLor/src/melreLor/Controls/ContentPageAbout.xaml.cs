using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using zalviNor.Converter;

namespace melreLor.Controls {
    public sealed partial class ContentPageAbout : UserControl {
        #region Constructors
        public ContentPageAbout() {
            InitializeComponent();

            imageAbout.Source = ImageConverter.ConvertImage("corpLogo.png");
            // The first column and first row take the logo's width and height; 400 and 200 apply
            // only when the image control is null.
            gridAbout.ColumnDefinitions[0].Width = new GridLength(imageAbout?.Width ?? 400);
            gridAbout.RowDefinitions[0].Height = new GridLength(imageAbout?.Height ?? 200);

            var copyright = Globals.GetInstance().Copyright;
            var formattedArialText = new FormattedText(
                copyright,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(labelAbout.FontFamily, labelAbout.FontStyle, labelAbout.FontWeight, labelAbout.FontStretch),
                labelAbout.FontSize,
                Brushes.Black);
            labelAbout.Content = copyright;

            var app = Application.Current as App;
            var version = app.AppVersion;
            if (version == null) {
                // Hidden, unlike Collapsed, keeps the label's space in the layout.
                labelVersion.Visibility = Visibility.Hidden;
            } else {
                labelVersion.Content = string.Format("Version {0}", version);
            }

            var bonus = 12;
            // Example: a text height of 16 with top and bottom margins of 4 gives 16 + 4 + 4 + 12
            // = 36 for the third row.
            gridAbout.RowDefinitions[2].Height = new GridLength(formattedArialText.Height + labelAbout.Margin.Top + labelAbout.Margin.Bottom + bonus);

            textBlockConfigDbPath.Text = app.DbConfigPath;
            textBlockFixturesPath.Text = app.FixturesPath;
            textBlockImplIntsPath.Text = app.ImplIntsPath;
        }
        #endregion

        #region Eventhandler
        void OnConfigDbPathClick(object sender, RoutedEventArgs e) {
            Clipboard.SetText(textBlockConfigDbPath.Text);
        }
        void OnFixturesPathClick(object sender, RoutedEventArgs e) {
            Clipboard.SetText(textBlockFixturesPath.Text);
        }
        void OnImplIntsPathClick(object sender, RoutedEventArgs e) {
            Clipboard.SetText(textBlockImplIntsPath.Text);
        }
        #endregion
    }
}
