/*
 * Wraps a blank geometry record for .NET callers. Each property and method passes the value from
 * blankGeometry() to one Module1 function and then calls GC.KeepAlive. Tolerances can be read and
 * written one at a time. The dimensions are read-only here and reach Module1 only through the
 * three Set…Params methods, each of which sends a whole shape in one call. ToString, Equals,
 * GetHashCode and CompareTo all rest on Name, so two instances with the same Name are equal and
 * sort together.
 */
using System;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed unsafe partial class BlankGeometry : Properties, System.IComparable
    {
        #region Gsd properties
        /// <summary>
        /// A read-only flag taken from Module1.pmq; nothing in this class changes it.
        /// </summary>
        public bool IsUserdefined
        {
            get
            {
                bool result = Module1.pmq(blankGeometry());
                // GC.KeepAlive keeps this wrapper reachable until Module1.pmq has returned, so the
                // collector cannot finalize it while that call may still be using what
                // blankGeometry() handed over. Every accessor below repeats the pattern.
                GC.KeepAlive( this );
                return result;
            }
        }

        /// <summary>
        /// Each tolerance is read and written by a pair of Module1 functions, here pli and plh. No
        /// range check is made on this side, so any double, including a negative value or NaN, is
        /// passed on unchanged.
        /// </summary>
        public double DiameterTolerance
        {
            get
            {
                double result = Module1.pli(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.plh(blankGeometry(), value);
                GC.KeepAlive( this );
            }
        }

        public double HeightTolerance
        {
            get
            {
                double result = Module1.plk(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.plj(blankGeometry(), value);
                GC.KeepAlive( this );
            }
        }

        public double DepthTolerance
        {
            get
            {
                double result = Module1.pls(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.plr(blankGeometry(), value);
                GC.KeepAlive( this );
            }
        }

        public double WidthTolerance
        {
            get
            {
                double result = Module1.plo(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.pln(blankGeometry(), value);
                GC.KeepAlive( this );
            }
        }

        public double ShoulderHeightTolerance
        {
            get
            {
                double result = Module1.plm(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.pll(blankGeometry(), value);
                GC.KeepAlive( this );
            }
        }

        public double ShoulderWidthTolerance
        {
            get
            {
                double result = Module1.plq(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                Module1.plp(blankGeometry(), value);
                GC.KeepAlive( this );
            }
        }

        /// <summary>
        /// Width, Depth, Height, Diameter, ShoulderWidth and ShoulderHeight have no setter. The
        /// Set…Params methods are the only members here that pass dimensions to Module1.
        /// </summary>
        public double Width
        {
            get
            {
                double result = Module1.pmd(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double Depth
        {
            get
            {
                double result = Module1.pmf(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double Height
        {
            get
            {
                double result = Module1.pmb(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double Diameter
        {
            get
            {
                double result = Module1.pma(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double ShoulderWidth
        {
            get
            {
                double result = Module1.pme(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double ShoulderHeight
        {
            get
            {
                double result = Module1.pmc(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public BlankGeometryType Type
        {
            get
            {
                // The native enum is cast to BlankGeometryType by its underlying value, so both
                // enums must keep the same numbering for the result to name the same shape.
                mellanor.eBlankGeometryType result = Module1.plz(blankGeometry());
                GC.KeepAlive( this );
                return (BlankGeometryType)(result);
            }
        }
        #endregion

        #region Gsd methods
        /// <summary>
        /// All four arguments are doubles and go to Module1.plt in this order. A call site that
        /// swaps two of them still compiles, so pass them exactly as named.
        /// </summary>
        public void SetDiscParams(double diameter, double height, double shoulderWidth, double shoulderHeight)
        {
            Module1.plt(blankGeometry(), diameter, height, shoulderWidth, shoulderHeight);
            GC.KeepAlive( this );
        }

        public void SetCylinderParams(double diameter, double width)
        {
            Module1.plu(blankGeometry(), diameter, width);
            GC.KeepAlive( this );
        }

        public void SetBoxParams(double width, double depth, double height)
        {
            Module1.plv(blankGeometry(), width, depth, height);
            GC.KeepAlive( this );
        }
        #endregion

        #region Gsd properties
        public bool ImplantPositionDataValid
        {
            get
            {
                bool result = Module1.pmo(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }

        public bool HasDiscreteSlots
        {
            get
            {
                // Module1.pmj returns an unsigned value. Any nonzero result, say 2, gives true;
                // only 0 gives false.
                bool result = Module1.pmj(blankGeometry()) != 0u;
                GC.KeepAlive( this );
                return result;
            }
        }

        public double ScrewHoleOccDiameter
        {
            get
            {
                double result = Module1.pmp(blankGeometry());
                GC.KeepAlive( this );
                return result;
            }
        }
        #endregion

        public sealed override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Equal when CompareTo returns 0, which means the Names are the same. A null argument, or
        /// an object that is not a BlankGeometry, yields -1 and so false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Hashes the same Name that Equals compares, so two geometries with an identical Name hash
        /// alike.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            BlankGeometry other = obj as BlankGeometry;
            if (other == null)
                return -1;
            // String.Compare orders by Name using the current culture. "Box 10" against "Disc 98"
            // gives a negative result; identical names give 0.
            return System.String.Compare(this.Name, other.Name);
        }
    }
}
