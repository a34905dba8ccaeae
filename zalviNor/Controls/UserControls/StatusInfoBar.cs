using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// Colour of a status text. Several names stand for the same colour.
    /// </summary>
    public enum StatusColor
    {
        Default,
        Red,
        Green,
        Orange,
        Unkown,
        NORMAL = Default,
        BLACK = Default,
        ERROR = Red,
        RED = Red,
        Bad = Red,
        Success = Green,
        WARNING = Orange
    }

    /// <summary>
    /// A status text and its colour, as a view model hands them to a StatusInfoBar.
    /// </summary>
    public class StatusInfo
    {
        public string Message { get; set; }
        public StatusColor Color { get; set; }
    }

    /// <summary>
    /// A line at the bottom of a page that shows the outcome of the last action in colour.
    /// </summary>
    public class StatusInfoBar : UserControl
    {
        public static readonly SolidColorBrush Color_Error = Brushes.Red;
        public static readonly SolidColorBrush Color_Warning = Brushes.Orange;

        private readonly TextBlock mText = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };

        public StatusInfoBar()
        {
            Content = mText;
            InitDefaults();
        }

        /// <summary>
        /// Empties the bar.
        /// </summary>
        public void InitDefaults()
        {
            SetContent(string.Empty, StatusColor.Default);
        }

        public void SetContent(string message, StatusColor color)
        {
            mText.Text = message ?? string.Empty;
            mText.Foreground = GetBrush(color);
            Visibility = string.IsNullOrEmpty(mText.Text) ? Visibility.Collapsed : Visibility.Visible;
        }

        private static Brush GetBrush(StatusColor color)
        {
            switch (color)
            {
                case StatusColor.Red:
                    return Color_Error;
                case StatusColor.Orange:
                    return Color_Warning;
                case StatusColor.Green:
                    return Brushes.Green;
                case StatusColor.Unkown:
                    return Brushes.Transparent;
                default:
                    return Globals.GetInstance()?.GetResource("ThemeForegroundBrush") as Brush ?? Brushes.Black;
            }
        }
    }
}
