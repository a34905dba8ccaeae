/*
 * Wraps a native blank draw surface that can be attached to or detached from a scene, and whose
 * draw side can be read and set. Attach and detach each map to one veltezo call with a flag: the
 * plain methods pass true, and the Unchanged variants pass false. Disposal routes true to aoea and
 * false to aoeb.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed partial class BlankDrawSurface : IDisposable
    {
            private unsafe veltezo.blankDrawSurface* mpControl;
            /// <summary>
            /// Returns the raw pointer; none of the methods in this class test it for null before
            /// calling veltezo.
            /// </summary>
            internal unsafe veltezo.blankDrawSurface* unmanaged()
            {
                return mpControl;
            }

            public unsafe void AttachToScene()
            {
                veltezo.ajpo(this.mpControl, true);
                GC.KeepAlive(this);
            }
    
            public unsafe void AttachToSceneUnchanged()
            {
                veltezo.ajpo(this.mpControl, false);
                GC.KeepAlive(this);
            }
    
            public unsafe void DetachFromScene()
            {
                veltezo.ajpp(this.mpControl, true);
                GC.KeepAlive(this);
            }
    
            public unsafe void DetachFromSceneUnchanged()
            {
                veltezo.ajpp(this.mpControl, false);
                GC.KeepAlive(this);
            }
    
            /// <summary>
            /// The side value is cast by number between Sylenix.BlankDrawSide and the native enum.
            /// </summary>
            public unsafe Sylenix.BlankDrawSide DrawSide
            {
                get
                {
                    var __pTmp = veltezo.ajpq(this.mpControl);
                    GC.KeepAlive(this);
                    return (Sylenix.BlankDrawSide)(__pTmp);
                }
                set
                {
                    veltezo.ajpr(this.mpControl, (veltezo.eBlankDrawSide)(value));
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Explicit disposal (true) and the other path (false) call different cleanup methods,
            /// so the two must be kept in step when either one changes.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                if (A_0)
                    this.aoea();
                else
                {
                    this.aoeb();
                }
            }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    #line default
}
