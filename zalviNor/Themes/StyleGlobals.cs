/*
 * Lets the host supply scrollbar sizes through a static lookup event and applies them to the
 * scrollbars found in a ScrollViewer's template.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace zalviNor.Themes
{
    public class StyleGlobals
    {
        /// <summary>
        /// A handler returns true when it has a value for the key, passing it out as a string.
        /// </summary>
        public delegate bool GetPropertyHandler(string key, out string value);
        public static event GetPropertyHandler GetProperty;

        public static void HandleScrollViewer(ScrollViewer scrollViewer)
        {
            if (scrollViewer == null)
            {
                return;
            }
            // A part that is not found gives null, which the checks below skip.
            var vScrollbar = (ScrollBar)scrollViewer.Template.FindName("PART_VerticalScrollBar", scrollViewer);
            var hScrollbar = (ScrollBar)scrollViewer.Template.FindName("PART_HorizontalScrollBar", scrollViewer);
            // With no subscriber, neither scrollbar is changed.
            if (GetProperty != null)
            {
                // The width is set only if the handler returns true and the string parses as a
                // double, e.g. "12" sets width 12 while "abc" leaves it unchanged.
                if (GetProperty("Scrollbar_VerticalWidth", out string valueStr) && double.TryParse(valueStr, out double value))
                {
                    if (vScrollbar != null)
                    {
                        vScrollbar.Width = value;
                    }
                }
                // The horizontal height follows the same rule, reusing the out variables.
                if (GetProperty("Scrollbar_HorizontalHeight", out valueStr) && double.TryParse(valueStr, out value))
                {
                    if (hScrollbar != null)
                    {
                        hScrollbar.Height = value;
                    }
                }
            }
        }
    }
}
