/*
 * Wraps a native connectorSetControl whose shape and milling parameters are exposed as properties.
 * Each property maps to a native getter and setter, with no caching or validation on the managed
 * side. The control can also hover, attach to and detach from the scene, and test whether a
 * wrapped object belongs to it. Every call ends with GC.KeepAlive on the wrapper, and explicit
 * Dispose also runs DisposingMembers.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public sealed partial class ConnectorSetControl : IDisposable
    {
        #region ctor/IDisposable etc.

        /// <summary>
        /// Starts as null; the accessors and methods below pass it to native code unchecked.
        /// </summary>
        unsafe private global::veltezo.connectorSetControl *mpControl = null;

        internal unsafe global::veltezo.connectorSetControl *unmanaged()
        {
            return this.mpControl;
        }


        #endregion

        #region Attribute Accessors - Testing

        /// <summary>
        /// Get and set call different native functions, and the value written is not validated
        /// here, so a read returns whatever the native side holds.
        /// </summary>
        unsafe public Int32 ShapeType
        {
            get
            {
                var _result = global::Module1.akbg(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.akbf(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Width and Diameter are separate native values, and setting one does not change the other
        /// on this side.
        /// </summary>
        unsafe public double Width
        {
            get
            {
                var _result = global::Module1.akbe(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.akbd(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }
        unsafe public double Diameter
        {
            get
            {
                var _result = global::Module1.akbb(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.akbc(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// A plain double that this layer neither scales nor bounds, so 0.5 and 50 both pass
        /// through unchanged.
        /// </summary>
        unsafe public double MillingCutPercentage
        {
            get
            {
                var _result = global::Module1.akbj(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.akbk(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }
        unsafe public double MillingCutObjectDist
        {
            get
            {
                var _result = global::Module1.akbl(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.akbm(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Like the other parameters, DistToPrep goes through unit-free, with no conversion on the
        /// managed side.
        /// </summary>
        unsafe public double DistToPrep
        {
            get
            {
                var _result = global::Module1.akbn(this.mpControl);
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                global::Module1.akbo(this.mpControl, value);
                GC.KeepAlive(this);
            }
        }


        #endregion


        #region BelongsToControl

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool BelongsToControl(WrappedUnmanaged obj)
        {
            // A null object returns false without a native call. The (object) cast makes the test
            // a plain reference comparison even if WrappedUnmanaged overloads ==.
            if ((object)obj == null)
                return false;
            // obj.Unmanaged() is cast to valmebex.iRefObj*, the pointer type the native membership
            // test takes.
            var _result = global::Module1.akbs(this.mpControl, (valmebex.iRefObj*)obj.Unmanaged());
            GC.KeepAlive(this);
            return _result;
        }

        #endregion

        #region Hover,CheckHover

        unsafe public void Hover(UInt32 x, UInt32 y, UInt32 selSize)
        {
            // Hover returns nothing, so any hover state it causes stays on the native side.
            global::Module1.akbq(this.mpControl, x, y, selSize);
            GC.KeepAlive(this);
        }

        #endregion


        #region Modify

        unsafe public void AttachToScene()
        {
            // Attach and detach each make a single native call with the unchecked control pointer.
            global::Module1.akaz(this.mpControl);
            GC.KeepAlive(this);
        }
        unsafe public void DetachFromScene()
        {
            global::Module1.akba(this.mpControl);
            GC.KeepAlive(this);
        }
        #endregion

        #region ~, Dispose, ctor etc.

        private void DisposingMembers()
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both the finalizer path and explicit Dispose run FinalizingMembers; only explicit
            // Dispose also runs DisposingMembers.
            if (disposing)
            {
                this.DisposingMembers();
            }
            this.FinalizingMembers();
        }

        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer is suppressed, so FinalizingMembers runs only
            // once.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
