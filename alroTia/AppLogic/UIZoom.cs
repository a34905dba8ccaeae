/*
 * Applies the zoom transform held by Globals as a LayoutTransform, either to one element or to an
 * element found in each open window. For an fmAppWindow, OnWindowZoomChanged is then called with
 * the caller's maximized flag.
 */
using System.Linq;
using System.Windows;

using alroTia.Window;
using zalviNor.Utilities;


namespace alroTia.AppLogic
{
    public static class UIZoom
    {
        public static void SetWindowZoomActiveWnds(bool wasMaximizedBefore)
        {
            // Without an application or a window collection, the chain yields null and an empty
            // sequence is used instead.
            var wndDict = System.Windows.Application.Current?.Windows?.Cast<System.Windows.Window>()?.Where(w => w != null);
            if (wndDict == null)
            {
                wndDict = Enumerable.Empty<System.Windows.Window>();
            }

            foreach (var wnd in wndDict)
            {
                SetWindowZoom(wnd, wasMaximizedBefore);
            }
        }

        public static void SetWindowZoom(System.Windows.Window wnd, bool wasMaximizedBefore)
        {
            if (wnd == null)
            {
                return;
            }

            // Takes the FrameworkElement that VisualUtil.FindChild returns for an empty name, then
            // tries the logical search. If neither finds one, the window is left unchanged and the
            // fmAppWindow call is skipped.
            FrameworkElement rootElem = VisualUtil.FindChild<FrameworkElement>(wnd, string.Empty);
            if (rootElem == null)
            {
                rootElem = VisualUtil.FindLogicalChild<FrameworkElement>(wnd, string.Empty);
            }

            if (rootElem != null)
            {
                rootElem.LayoutTransform = Globals.GetInstance().ZoomTransform;

                // kludge to prevent repeated maximized window bug with increasing zoom value
                if (wnd is fmAppWindow)
                {
                    (wnd as fmAppWindow).OnWindowZoomChanged(wasMaximizedBefore);
                }
            }
        }

        public static void SetElementZoom(FrameworkElement frWorkElement)
        {
            if (frWorkElement == null)
            {
                return;
            }

            // Same transform source as the window case, for a single element.
            frWorkElement.LayoutTransform = Globals.GetInstance().ZoomTransform;
        }
    }
}
