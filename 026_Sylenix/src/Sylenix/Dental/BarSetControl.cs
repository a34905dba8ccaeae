/*
 * Wraps a native bar-set control that takes pointer input and holds bar geometry settings: radius,
 * width, height, cone height, intrusion distance, and end and profile types. The state and input
 * methods copy mpControl into a local and skip the native call when it is null, returning false
 * where a result is expected. Point adding and moving, scene attach and detach, and the property
 * accessors pass mpControl straight to veltezo. Each method ends with GC.KeepAlive, so the wrapper
 * stays reachable while a native call is using its pointer.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed partial class BarSetControl : IDisposable
    {
            /// <summary>
            /// Native control pointer; when it is null, the guarded methods make no native call and
            /// the bool ones return false.
            /// </summary>
            private unsafe veltezo.barSetControl* mpControl;
            /// <summary>
            /// Returns the raw pointer as stored, without any null check.
            /// </summary>
            internal unsafe veltezo.barSetControl* unmanaged()
            {
                return this.mpControl;
            }

            public unsafe void EnablePartTransparency([MarshalAs(UnmanagedType.U1)] bool t)
            {
                // Copying the field into a local means the null test and the native call see the
                // same pointer value.
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                    veltezo.ajju(__pTmp, t);
    
                GC.KeepAlive(this);
            }
    
            /// <summary>
            /// Coordinates are unsigned, so negative positions cannot be passed in; mayAddPoint is
            /// forwarded as a one-byte bool.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool Hover(uint x, uint y, [MarshalAs(UnmanagedType.U1)] bool mayAddPoint)
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                {
                    bool __pTmp2 = veltezo.ajjv(__pTmp, x, y, mayAddPoint);
                    GC.KeepAlive(this);
                    return (bool)(__pTmp2);
                }
    
                GC.KeepAlive(this);
                // A null control yields false here instead of throwing.
                return false;
            }
    
            public unsafe void OnMouseMove(uint x, uint y)
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                    veltezo.ajjw(__pTmp, x, y);
    
                GC.KeepAlive(this);
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool IsStarted()
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                {
                    bool __pTmp2 = veltezo.ajka(__pTmp);
                    GC.KeepAlive(this);
                    return (bool)(__pTmp2);
                }
    
                GC.KeepAlive(this);
                return false;
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool IsOverPoint()
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                {
                    bool __pTmp2 = veltezo.ajkb(__pTmp);
                    GC.KeepAlive(this);
                    return (bool)(__pTmp2);
                }
    
                GC.KeepAlive(this);
                return false;
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool IsOverManipulator()
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                {
                    bool __pTmp2 = veltezo.ajkc(__pTmp);
                    GC.KeepAlive(this);
                    return (bool)(__pTmp2);
                }
    
                GC.KeepAlive(this);
                return false;
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool RemovePoint(uint x, uint y)
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                {
                    bool __pTmp2 = veltezo.ajkd(__pTmp, x, y);
                    GC.KeepAlive(this);
                    return (bool)(__pTmp2);
                }
    
                GC.KeepAlive(this);
                return false;
            }
    
            public unsafe void Reset()
            {
                veltezo.barSetControl* __pTmp = this.mpControl;
                if (__pTmp != null)
                    veltezo.ajke(__pTmp);
    
                GC.KeepAlive(this);
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool AddPoint(uint x, uint y)
            {
                bool __pTmp = veltezo.ajjx(this.mpControl, x, y);
                GC.KeepAlive(this);
                return (bool)(__pTmp);
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool StartMovePoint(uint x, uint y)
            {
                bool __pTmp = veltezo.ajjy(this.mpControl, x, y);
                GC.KeepAlive(this);
                return (bool)(__pTmp);
            }
    
            [return: MarshalAs(UnmanagedType.U1)]
            public unsafe bool ReleaseMovePoint()
            {
                bool __pTmp = veltezo.ajjz(this.mpControl);
                GC.KeepAlive(this);
                return (bool)(__pTmp);
            }
    
            /// <summary>
            /// Attach and detach take no flag here, unlike BlankDrawSurface, which passes true, or
            /// false for its Unchanged variants.
            /// </summary>
            public unsafe void AttachToScene()
            {
                veltezo.ajjq(this.mpControl);
                GC.KeepAlive(this);
            }
    
            public unsafe void DetachFromScene()
            {
                veltezo.ajjr(this.mpControl);
                GC.KeepAlive(this);
            }
    
            /// <summary>
            /// Getter and setter call separate veltezo functions; this wrapper does no range check
            /// or caching, so every read goes to the native control.
            /// </summary>
            public unsafe double Radius
            {
                get
                {
                    var __pTmp = veltezo.ajkf(this.mpControl);
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajkg(mpControl, value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double Width
            {
                get
                {
                    var __pTmp = veltezo.ajkh(this.mpControl);
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajki(mpControl, value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double Height
            {
                get
                {
                    var __pTmp = veltezo.ajkj(this.mpControl);
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajkk(mpControl, value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double ConeHeight
            {
                get
                {
                    var __pTmp = veltezo.ajkn(this.mpControl);
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajko(mpControl, value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double IntrusionDistance
            {
                get
                {
                    var __pTmp = veltezo.ajkp(this.mpControl);
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajkq(mpControl, value);
                    GC.KeepAlive(this);
                }
            }
    
            /// <summary>
            /// The enum crosses by number, so BarEndsType and the native barEndsType must keep the
            /// same numeric values; BarProfile.EndsType uses the same conversion.
            /// </summary>
            public unsafe BarEndsType EndsType
            {
                get
                {
                    var __pTmp = veltezo.ajkr(this.mpControl);
                    GC.KeepAlive(this);
                    return (BarEndsType)(__pTmp);
                }
                set
                {
                    veltezo.ajks(mpControl, (veltezo.barEndsType)(value));
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe BarProfileType ProfileType
            {
                get
                {
                    var __pTmp = veltezo.ajkt(this.mpControl);
                    GC.KeepAlive(this);
                    return (BarProfileType)(__pTmp);
                }
                set
                {
                    veltezo.ajku(mpControl, (veltezo.barProfileType)(value));
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// The flag is not examined, so explicit disposal and the false path run the same anzf
            /// call. The attribute marks the method as allowed to handle corrupted-state exceptions
            /// raised by native code.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                this.anzf();
            }
            private void destroyControl()
            {
            }
        /// <summary>
        /// Disposes with true and then suppresses finalization for this object, so cleanup is not
        /// repeated from a finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    #line default
}
