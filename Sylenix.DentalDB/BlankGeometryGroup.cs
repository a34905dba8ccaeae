/*
 * Wraps a blank geometry group. IsUserdefined comes from Module1.pmt, and BlankGeometries finds
 * the group's members by scanning every BlankGeometry in a new BlankGeometrySet. Name decides
 * identity through ToString, Equals, GetHashCode and CompareTo.
 */
using System;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed unsafe partial class BlankGeometryGroup : Properties, System.IComparable
    {
        #region Gsd properties
        public bool IsUserdefined
        {
            get
            {
                bool result = Module1.pmt(blankGeometryGroup());
                GC.KeepAlive( this );
                return result;
            }
        }

        public System.Collections.Generic.List<BlankGeometry> BlankGeometries
        {
            get
            {
                // Each read builds a new list from a full scan and disposes the set afterwards.
                // The list is empty when GetAll returns null or nothing matches. Read the property
                // once and keep the result rather than reading it inside a loop.
                System.Collections.Generic.List<BlankGeometry> l_RetVal = new System.Collections.Generic.List<BlankGeometry>();
                BlankGeometrySet l_BGS = new BlankGeometrySet();
                BlankGeometry[] l_BGs = l_BGS.GetAll();
                if (l_BGs != null) {
                    for (int i = 0; i < l_BGs.Length; i++)
                    {
                        BlankGeometry l_BG = l_BGs[i];
                        // A geometry is added when its BelongsToGroup compares equal to this
                        // group, meaning a BlankGeometryGroup with the same Name. Null entries and
                        // geometries with no group are skipped.
                        if (l_BG != null && this.CompareTo(l_BG) != 0 && l_BG.BelongsToGroup != null && this.CompareTo(l_BG.BelongsToGroup) == 0)
                            l_RetVal.Add( l_BG );
                    }
                }
                l_BGS.Dispose();
                return l_RetVal;
            }
        }
        #endregion

        #region To String

        public sealed override string ToString()
        {
            return Name;
        }
        #endregion

        public sealed override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public sealed override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            BlankGeometryGroup other = obj as BlankGeometryGroup;
            if (other == null)
                return -1;
            return System.String.Compare(this.Name, other.Name);
        }
    }
}
