/*
 * Wraps a blank type record. Each property calls one Module1 function with the value from
 * blankType(), then calls GC.KeepAlive; all of them are read-only. Name drives ToString and
 * CompareTo.
 */
using System;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed unsafe partial class BlankType : Properties, System.IComparable
    {
        #region Gsd properties
        public bool IsUserdefined
        {
            get
            {
                bool result = Module1.pnu(blankType());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double Transparency
        {
            get
            {
                double result = Module1.knm(blankType());
                GC.KeepAlive( this );
                return result;
            }
        }

        public BlankTypePartAlignment PartAlignment
        {
            get
            {
                // The native alignment enum becomes BlankTypePartAlignment by underlying value, so
                // the two enums must number their members alike.
                mellanor.eBlankTypePartAlignment.eBlankTypePartAlignment result = Module1.kno(blankType());
                GC.KeepAlive( this );
                return (BlankTypePartAlignment)(result);
            }
        }

        public double PartOffset
        {
            get
            {
                double result = Module1.knq(blankType());
                GC.KeepAlive( this );
                return result;
            }
        }

        public double Height
        {
            get
            {
                // Height always asks Module1.pof for the eInner size type; no other size type can
                // be reached through this class.
                double result = Module1.pof(blankType(), mellanor.eBlankGeometrySizeType.eInner);
                GC.KeepAlive( this );
                return result;
            }
        }

        public double UsableHeight
        {
            get
            {
                // UsableHeight comes from its own call, Module1.poe, not from Height, so the two
                // values may differ.
                double result = Module1.poe(blankType());
                GC.KeepAlive( this );
                return result;
            }
        }
        #endregion

        #region To String

        public sealed override string ToString()
        {
            return Name;
        }
        #endregion

        #region CompareTo
        public int CompareTo(object obj)
        {
            // A null argument, or one that is not a BlankType, gives -1. Otherwise the two Names
            // are compared with String.Compare.
            BlankType other = obj as BlankType;
            if (other == null)
                return -1;
            return System.String.Compare(this.Name, other.Name);
        }
        #endregion
    }
}
