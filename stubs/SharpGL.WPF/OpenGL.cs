/*
 * Stand-in for SharpGL (OpenGL for .NET), which no package registry here serves: no GL context
 * is created; the handles are zero and the native renderer behind the program draws into nothing.
 */
using System;

namespace SharpGL
{
    public class OpenGL
    {
        public RenderContextProvider RenderContextProvider { get; } = new RenderContextProvider();
    }

    public class RenderContextProvider
    {
        public IntPtr DeviceContextHandle { get { return IntPtr.Zero; } }
        public IntPtr RenderContextHandle { get { return IntPtr.Zero; } }
    }
}
