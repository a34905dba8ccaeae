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
                bool l__ret = Module1.pnu(blankType());
                GC.KeepAlive( this );
                return l__ret;
            }
        }

        /// <summary>
        /// Transparency, alignment and offset are read-only from managed code.
        /// </summary>
        public double Transparency
        {
            get
            {
                double l__ret = Module1.knm(blankType());
                GC.KeepAlive( this );
                return l__ret;
            }
        }

        public BlankTypePartAlignment PartAlignment
        {
            get
            {
                // The native enum is cast as is, so BlankTypePartAlignment must keep the same
                // numeric values as the native enum.
                mellanor.eBlankTypePartAlignment.eBlankTypePartAlignment l__ret = Module1.kno(blankType());
                GC.KeepAlive( this );
                return (BlankTypePartAlignment)(l__ret);
            }
        }

        public double PartOffset
        {
            get
            {
                double l__ret = Module1.knq(blankType());
                GC.KeepAlive( this );
                return l__ret;
            }
        }

        public double Height
        {
            get
            {
                // Height always asks for the inner size. The outer size is not exposed here.
                double l__ret = Module1.pof(blankType(), mellanor.eBlankGeometrySizeType.eInner);
                GC.KeepAlive( this );
                return l__ret;
            }
        }

        public double UsableHeight
        {
            get
            {
                // UsableHeight is a separate native value and is not derived from Height.
                double l__ret = Module1.poe(blankType());
                GC.KeepAlive( this );
                return l__ret;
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
        /// <summary>
        /// Null and objects of other types give -1. Otherwise instances are ordered by Name.
        /// </summary>
        public int CompareTo(object obj)
        {
            BlankType other = obj as BlankType;
            if (other == null)
                return -1;
            return System.String.Compare(this.Name, other.Name);
        }
        #endregion
    }
}
