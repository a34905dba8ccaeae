/*
 * Stand-in for Xceed.Wpf.Toolkit.WatermarkTextBox: a text box that shows a grey hint while empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// The hint is drawn as the Background brush, so it replaces any background set on the box, and
    /// hiding the hint clears that background as well.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            nameof(Watermark), typeof(object), typeof(WatermarkTextBox), new PropertyMetadata(null, (d, e) => ((WatermarkTextBox)d).UpdateWatermark()));

        public WatermarkTextBox()
        {
            TextChanged += (s, e) => UpdateWatermark();
            GotKeyboardFocus += (s, e) => UpdateWatermark();
            LostKeyboardFocus += (s, e) => UpdateWatermark();
        }

        public object Watermark
        {
            get { return GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        private void UpdateWatermark()
        {
            if (string.IsNullOrEmpty(Text) && !IsKeyboardFocused && Watermark != null)
            {
                var hint = new TextBlock { Text = Watermark.ToString(), Foreground = Brushes.Gray, Margin = new Thickness(2, 0, 0, 0) };
                Background = new VisualBrush(hint) { AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Center, Stretch = Stretch.None };
            }
            else
            {
                ClearValue(BackgroundProperty);
            }
        }
    }
}
