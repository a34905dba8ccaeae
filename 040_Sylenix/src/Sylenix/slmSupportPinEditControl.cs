/*
 * Wraps a native support-pin edit control held as a raw pointer, and each member forwards to one
 * veltezo function with that pointer as its first argument. Pointer input comes in as unsigned
 * pixel coordinates, mostly with a selection size, and two calls report a bool result straight
 * from native code. The wrapper keeps no state besides the pointer and checks nothing, so any rule
 * on call order is left to the native side.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.fmGeo;
using Sylenix.fmGraphics;
using Sylenix.fmUtils;
namespace Sylenix
{
    namespace Dental
    {
        public partial class SLMSupportPinEditControl : IDisposable
        {
            /// <summary>
            /// Starts as null, and every member passes it on unchanged with no null check here.
            /// </summary>
            unsafe private veltezo.slmSupportPinEditControl * mpControl = null;

            /// <summary>
            /// Reads and writes go straight to the native getter and setter; no value is cached on
            /// the managed side.
            /// </summary>
            public double Size
            {
                get
                {
                    unsafe
                    {
                        return veltezo.slmSupportPinEditControl_size(mpControl);
                    }
                }
                set
                {
                    unsafe
                    {
                        veltezo.slmSupportPinEditControl_setSize(mpControl, value);
                    }
                }
            }

            /// <summary>
            /// Hands out the raw pointer to code in the same assembly that calls native functions
            /// directly.
            /// </summary>
            internal unsafe veltezo.slmSupportPinEditControl * unmanaged()
            {
                return mpControl;
            }
            public unsafe void ShowTriangleRegion()
            {
                veltezo.slmSupportPinEditControl_showTriangleRegion(mpControl);
            }
            public unsafe void ShowLocalMinima()
            {
                veltezo.slmSupportPinEditControl_showLocalMinima(mpControl);
            }
            public unsafe void MarkPin(uint x, uint y, uint selSize)
            {
                veltezo.slmSupportPinEditControl_markPin(mpControl, x, y, selSize);
            }
            public unsafe void ReleasePin()
            {
                veltezo.slmSupportPinEditControl_releasePin(mpControl);
            }
            public unsafe void Hover(uint x, uint y, uint selSize)
            {
                veltezo.slmSupportPinEditControl_hover(mpControl, x, y, selSize);
            }
            /// <summary>
            /// The bool return is marked for one-byte marshaling.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool StartModify(uint x, uint y, uint selSize)
            {
                return veltezo.slmSupportPinEditControl_startModify(mpControl, x, y, selSize);
            }
            /// <summary>
            /// Unlike StartModify and Hover, this call and EndModify take no selection size.
            /// </summary>
            public unsafe void Modify(uint x, uint y)
            {
                veltezo.slmSupportPinEditControl_modify(mpControl, x, y);
            }
            public unsafe void EndModify(uint x, uint y)
            {
                veltezo.slmSupportPinEditControl_endModify(mpControl, x, y);
            }
            /// <summary>
            /// The native result is returned as is.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool ErasePoint(uint x, uint y, uint selSize)
            {
                return veltezo.slmSupportPinEditControl_erasePoint(mpControl, x, y, selSize);
            }
            public unsafe void AttachToScene()
            {
                veltezo.slmSupportPinEditControl_attachToScene(mpControl);
            }
            public unsafe void DetachFromScene()
            {
                veltezo.slmSupportPinEditControl_detachFromScene(mpControl);
            }
            public unsafe void FireSceneInvalid()
            {
                veltezo.slmSupportPinEditControl_fireSceneInvalid(mpControl);
            }
            /// <summary>
            /// Calls the Dispose(bool) overload with true, then GC.SuppressFinalize so the
            /// finalizer does not run for this object afterwards.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        };
    };
};
