/*
 * Makes a ToolBar with no background or border and locks it in its tray. Once it is loaded, it
 * hides the overflow part and clears the background and border of its template's main panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// A tool bar without its own background, grip and overflow button.
    /// </summary>
    public class TransparentToolbar : ToolBar
    {
        public TransparentToolbar()
        {
            Background = Brushes.Transparent;
            BorderThickness = new Thickness(0);
            // Locking keeps the tool bar from being dragged within a ToolBarTray.
            ToolBarTray.SetIsLocked(this, true);
            Loaded += (s, e) =>
            {
                // Template parts are looked up on Loaded, after the template is applied; a
                // template without these named parts is left unchanged.
                if (Template?.FindName("OverflowGrid", this) is FrameworkElement overflow)
                {
                    overflow.Visibility = Visibility.Collapsed;
                }
                if (Template?.FindName("MainPanelBorder", this) is Border border)
                {
                    border.Background = Brushes.Transparent;
                    border.BorderThickness = new Thickness(0);
                }
            };
        }
    }
}
