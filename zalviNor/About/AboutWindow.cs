using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using zalviNor.Utilities;
using zalviNor.Window;

namespace zalviNor.About
{
    /// <summary>
    /// The About dialog: company logo, the program's copyright text and an OK button.
    /// </summary>
    public class AboutWindow : ExtendedWindow
    {
        public AboutWindow(ImageSource logo, string text)
        {
            Title = MultiLanguageUtil.TranslateStringID("Form_Dialog_About", "About");
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            var panel = new StackPanel { Margin = new Thickness(16) };
            if (logo != null)
            {
                panel.Children.Add(new System.Windows.Controls.Image { Source = logo, Stretch = Stretch.None, Margin = new Thickness(0, 0, 0, 12) });
            }
            panel.Children.Add(new TextBlock { Text = text ?? string.Empty, TextWrapping = TextWrapping.Wrap, MaxWidth = 400 });
            var ok = new Button { Content = MultiLanguageUtil.TranslateStringID("General_OK", "OK"), MinWidth = 75, IsDefault = true, IsCancel = true, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            ok.Click += (s, e) => Close();
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
