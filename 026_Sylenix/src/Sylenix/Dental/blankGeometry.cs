/*
 * Exposes a native blank geometry to managed code: tolerances can be read and written one at a
 * time, while the dimensions have only getters here and the three Set...Params methods write
 * several of them in one native call. Every member passes the pointer from blankGeometry() to a
 * Module1 function and then calls GC.KeepAlive(this). Geometries are ordered, compared and hashed
 * by Name alone. BlankGeometrySet makes its native release call at most once, on Dispose.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class BlankGeometry : Properties, IComparable
    {
        unsafe public bool  IsUserdefined { [return: MarshalAs(UnmanagedType.U1)] get { var res = Module1.aixl(blankGeometry()) ? true : false; GC.KeepAlive(this); return res;} }

        /// <summary>
        /// Tolerance setters hand the value to native code without any range check here; the getter
        /// reads back what the native side holds.
        /// </summary>
        unsafe public double DiameterTolerance
        {
            get
            {
                var val = Module1.aiwn(blankGeometry());
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.aiwm(blankGeometry(), value);
                GC.KeepAlive(this);
            }
        }

        unsafe public double HeightTolerance
        {
            get
            {
                var val = Module1.aiwp(blankGeometry());
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.aiwo(blankGeometry(), value);
                GC.KeepAlive(this);
            }
        }

        unsafe public double DepthTolerance
        {
            get
            {
                var val = Module1.aiwx(blankGeometry());
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.aiww(blankGeometry(), value);
                GC.KeepAlive(this);
            }
        }

        unsafe public double WidthTolerance
        {
            get
            {
                var val = Module1.aiwt(blankGeometry());
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.aiws(blankGeometry(), value);
                GC.KeepAlive(this);
            }
        }

        unsafe public double ShoulderHeightTolerance
        {
            get
            {
                var val = Module1.aiwr(blankGeometry());
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.aiwq(blankGeometry(), value);
                GC.KeepAlive(this);
            }
        }

        unsafe public double ShoulderWidthTolerance
        {
            get
            {
                var val = Module1.aiwv(blankGeometry());
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.aiwu(blankGeometry(), value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The dimension properties below have no setters; to change them, call one of the
        /// Set...Params methods further down.
        /// </summary>
        unsafe public double Width { get { var res = Module1.aixe(blankGeometry()); GC.KeepAlive(this); return res;} }
        unsafe public double Depth { get { var res = Module1.aixg(blankGeometry()); GC.KeepAlive(this); return res;} }
        unsafe public double Height { get { var res = Module1.aixc(blankGeometry()); GC.KeepAlive(this); return res;} }
        unsafe public double Diameter { get { var res = Module1.aixb(blankGeometry()); GC.KeepAlive(this); return res;} }
        unsafe public double ShoulderWidth { get { var res = Module1.aixf(blankGeometry()); GC.KeepAlive(this); return res;} }
        unsafe public double ShoulderHeight { get { var res = Module1.aixd(blankGeometry()); GC.KeepAlive(this); return res;} }
        /// <summary>
        /// The native integer is cast to BlankGeometryType without a check, so a value with no
        /// named member still comes back as that enum.
        /// </summary>
        unsafe public BlankGeometryType Type { get { var res = Module1.ajmc(blankGeometry()); GC.KeepAlive(this); return (BlankGeometryType) res;} }

        /// <summary>
        /// Passes all four disc values in one native call, so they are written together rather than
        /// one property at a time.
        /// </summary>
        unsafe public void SetDiscParams(double diameter, double height, double shoulderWidth, double shoulderHeight)
        {
            Module1.aiwy(blankGeometry(), diameter, height, shoulderWidth, shoulderHeight);
            GC.KeepAlive(this);
        }

        unsafe public void SetCylinderParams(double diameter, double width)
        {
            Module1.aiwz(blankGeometry(), diameter, width);
            GC.KeepAlive(this);
        }

        unsafe public void SetBoxParams(double width, double depth, double height)
        {
            Module1.aixa(blankGeometry(), width, depth, height);
            GC.KeepAlive(this);
        }

        unsafe public bool ImplantPositionDataValid { [return: MarshalAs(UnmanagedType.U1)] get { var res = Module1.aixj(blankGeometry()) ? true : false; GC.KeepAlive(this); return res;} }
        /// <summary>
        /// Unlike the other flags, the native result here is an integer; any non-zero value counts
        /// as true.
        /// </summary>
        unsafe public bool HasDiscreteSlots { [return: MarshalAs(UnmanagedType.U1)] get { var res = Module1.aixh(blankGeometry()) != 0; GC.KeepAlive(this); return res;} }
        unsafe public double ScrewHoleOccDiameter { get { var res = Module1.aixk(blankGeometry()); GC.KeepAlive(this); return res;} }

        public sealed override string ToString()
        {
            return Name;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            return ((CompareTo(obj)==0) ? true : false);
        }

        public sealed override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        /// <summary>
        /// Uses string.Compare, which is culture-sensitive, on the two names; null or a
        /// non-BlankGeometry argument gives -1, so Equals is false for them. Example: names A and B
        /// give a negative result, equal names give 0.
        /// </summary>
        public sealed override int CompareTo(object obj)
        {
            var other = obj as BlankGeometry;
            if (other == null)
                return -1;
        
            return string.Compare(Name, other.Name);
        }
    }

    public sealed class BlankGeometrySet : IDisposable
    {
        unsafe private veltezo.blankGeometrySet*    mpInstance;

        /// <summary>
        /// Clears the pointer before calling Module1.ajlb, and does both only while the pointer is
        /// still set, so a second Dispose finds null and skips the native call.
        /// </summary>
        unsafe private void amfa()
        {
            if (mpInstance != null)
            {
                mpInstance = (veltezo.blankGeometrySet*) 0L;
                Module1.ajlb();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Cleanup runs only when disposing is true; the false path does nothing.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                amfa();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
