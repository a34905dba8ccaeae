/*
 * Sizes a maximized window to fit its monitor by rewriting the MINMAXINFO that Windows passes with
 * WM_GETMINMAXINFO. The structure is copied out of lParam. Its maximized position and size are
 * then set from either the work area or the full bounds of the nearest monitor, and the structure
 * is written back in place.
 */
using System;
using System.Runtime.InteropServices;

namespace alroTia.Window
{
    /// <summary>
    /// Size rules of the main window on its monitor.
    /// </summary>
    public static class ScreenUtilities
    {
        /// <summary>
        /// Asks for the nearest monitor when the window lies on none, so a handle is returned even
        /// for an off-screen window.
        /// </summary>
        private const int MONITOR_DEFAULTTONEAREST = 2;

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT { public int X, Y; }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT { public int Left, Top, Right, Bottom; }

        [StructLayout(LayoutKind.Sequential)]
        private struct MINMAXINFO
        {
            public POINT ptReserved, ptMaxSize, ptMaxPosition, ptMinTrackSize, ptMaxTrackSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor, rcWork;
            public int dwFlags;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);

        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO info);

        /// <summary>
        /// Answers WM_GETMINMAXINFO: the maximized window covers the work area of its monitor
        /// (isStretch) or the whole monitor, task bar included.
        /// </summary>
        public static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam, bool isStretch)
        {
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
            if (monitor != IntPtr.Zero)
            {
                // cbSize must hold the structure size before the call, or GetMonitorInfo rejects
                // it and info stays all zeros.
                MONITORINFO info = new MONITORINFO { cbSize = Marshal.SizeOf(typeof(MONITORINFO)) };
                GetMonitorInfo(monitor, ref info);
                RECT area = isStretch ? info.rcWork : info.rcMonitor;
                // The maximized position is relative to the monitor's own top-left. Example: a
                // monitor at (1920,0) whose work area starts at (1920,40) below a top task bar
                // gives position (0,40). With the work area running from 40 to 1080, the height
                // becomes 1040.
                mmi.ptMaxPosition.X = Math.Abs(area.Left - info.rcMonitor.Left);
                mmi.ptMaxPosition.Y = Math.Abs(area.Top - info.rcMonitor.Top);
                mmi.ptMaxSize.X = Math.Abs(area.Right - area.Left);
                mmi.ptMaxSize.Y = Math.Abs(area.Bottom - area.Top);
            }
            // The structure is written back even when no monitor was found, in which case its
            // values are unchanged.
            Marshal.StructureToPtr(mmi, lParam, true);
        }
    }
}
