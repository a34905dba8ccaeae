/*
 * BlankGeometryGroup reads its user-defined flag from native code and collects its member
 * geometries on demand: it loads every blank geometry from a new BlankGeometrySet and keeps those
 * whose group matches this one by name. Equality, hashing and ordering use only Name, the same way
 * BlankGeometry does. BlankGeometryGroupSet owns a native pointer and sends every release through
 * DeleteNative, so the null check that guards a double delete lives in one place.
 */
using Sylenix.Dental;
using System;
using System.Collections.Generic;

namespace Sylenix.DentalDB
{
    public sealed partial class BlankGeometryGroup : Properties, IComparable
    {
        public Boolean IsUserdefined
        {
            get { return IsUserdefinedNative(); }
        }
        
        public List<BlankGeometry> BlankGeometries
        {
            get {
                // Each read builds a new list, so later changes to the list do not reach the
                // database, and two reads give two separate lists.
                List<BlankGeometry> blankGeometries = new List<BlankGeometry>();
                BlankGeometrySet blankGeometrySet = new BlankGeometrySet();

                BlankGeometry[] blankGeometrys = blankGeometrySet.GetAll();
                // If GetAll returns null, the property returns an empty list instead of null.
                if (blankGeometrys != null)
                {
                    foreach (BlankGeometry blankGeometry in blankGeometrys)
                    {
                        // Null entries and geometries with no group are skipped before the group
                        // names are compared.
                        if(blankGeometry != null &&
                            CompareTo(blankGeometry) != 0 &&
                            blankGeometry.BelongsToGroup != null &&
                            this.CompareTo(blankGeometry.BelongsToGroup) == 0)
                        {
                            blankGeometries.Add(blankGeometry);
                        }
                    }
                }

                return blankGeometries;
            }
        }

        // overrides base methods
        public override String ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // A null or a non-group object gives -1 from CompareTo and so is never equal.
            return (CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            // Hashing on Name matches the name-based Equals.
            return Name.GetHashCode();
        }

        /// <summary>
        /// Compares this with another blank geometry group
        /// </summary>
        /// <param name="obj">the other blank geometry group to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public int CompareTo(object obj)
        {
            BlankGeometryGroup o = obj as BlankGeometryGroup;
            if (o == null)
            {
                // A null or an object of another type sorts after this group.
                return -1;
            }

            return String.Compare(this.Name, o.Name);
        }
    }

    public sealed partial class BlankGeometryGroupSet : IDisposable
    {
        private unsafe mellanor.blankGeometryGroupSet* mpInstance;

        private unsafe void DeleteNative()
        {
            if (mpInstance != null)
            {
                mpInstance = null;

                DeleteBlankGeometryGroupSetNative();
            }
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both the explicit and the disposing path go through DeleteNative, which clears
                // the pointer before deleting, so repeated Dispose calls release the native set
                // only once.
                DeleteNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
