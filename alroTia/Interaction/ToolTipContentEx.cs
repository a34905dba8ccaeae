/*
 * Takes the image, caption and text that the base tooltip builds, puts them in a vertical panel,
 * and adds a presenter below them that shows whatever BottomContent holds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace alroTia.Interaction
{
    /// <summary>
    /// A tooltip like ToolTipContent (image, caption, text) with any content below them, e.g. the
    /// details of a list entry.
    /// </summary>
    public class ToolTipContentEx : ToolTipContent
    {
        public static readonly DependencyProperty BottomContentProperty =
          DependencyProperty.Register("BottomContent", typeof(object), typeof(ToolTipContentEx));

        public ToolTipContentEx()
        {
            UIElement top = (UIElement)Content;
            // The top element is detached first because a WPF element can have only one parent, so
            // adding it to the panel would otherwise fail.
            Content = null;
            var bottom = new ContentPresenter { Margin = new Thickness(0, 6, 0, 0) };
            // Binding with this control as the source means later changes to BottomContent show
            // without rebuilding the panel.
            bottom.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(BottomContent)) { Source = this });
            var panel = new StackPanel();
            panel.Children.Add(top);
            panel.Children.Add(bottom);
            Content = panel;
        }

        public object BottomContent
        {
            get { return GetValue(BottomContentProperty); }
            set { SetValue(BottomContentProperty, value); }
        }
    }
}
