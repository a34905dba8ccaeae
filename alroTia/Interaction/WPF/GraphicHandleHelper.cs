/*
 * Gets a window's device context through GetDC and the OpenGL render context that is current on
 * the calling thread; both outputs start as zero.
 */
using System;
using System.Runtime.InteropServices;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// The device context of a window and the OpenGL render context current on this thread.
    /// </summary>
    public static class GraphicHandleHelper
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("opengl32.dll")]
        private static extern IntPtr wglGetCurrentContext();

        public static bool GetGraphicHandlesFromWindow(IntPtr wndHandle, out IntPtr HDC, out IntPtr HGLRC)
        {
            HDC = IntPtr.Zero;
            HGLRC = IntPtr.Zero;
            if (wndHandle == IntPtr.Zero)
                return false;
            try
            {
                HDC = GetDC(wndHandle);
                // The render context belongs to the calling thread, not to the window, so the
                // result depends on which thread calls.
                HGLRC = wglGetCurrentContext();
            }
            catch (Exception)
            {
                return false;
            }
            // True only when both handles are nonzero; an exception from either native call, such
            // as a missing DLL, gives false.
            return HDC != IntPtr.Zero && HGLRC != IntPtr.Zero;
        }
    }
}
