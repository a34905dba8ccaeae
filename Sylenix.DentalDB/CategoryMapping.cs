/*
 * Wraps a category mapping. IsUserdefined is read-only, while Number and Type are read and written
 * through paired Module1 calls on the value from categoryMapping(). CompareTo orders mappings by
 * Name.
 */
using System;
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed unsafe partial class CategoryMapping : Properties, System.IComparable
    {
        /// <summary>
        /// A plain static field shared by every CategoryMapping; an assignment anywhere changes
        /// what all readers see.
        /// </summary>
        public static int MaxNumber = 1000000;

        #region Gsd properties
        public bool IsUserdefined
        {
            get
            {
                bool result = Module1.ppb(categoryMapping());
                GC.KeepAlive( this );
                return result;
            }
        }

        public int Number
        {
            get
            {
                int result = Module1.ppf(categoryMapping());
                GC.KeepAlive( this );
                return result;
            }
            set
            {
                // No check against MaxNumber or for duplicate numbers is made here; the value goes
                // to Module1.ppg as given.
                Module1.ppg(categoryMapping(), value);
                GC.KeepAlive( this );
            }
        }

        public CategoryMappingType Type
        {
            get
            {
                mellanor.categoryMappingType.eCategoryMappingType result = Module1.pph(categoryMapping());
                GC.KeepAlive( this );
                return (CategoryMappingType)(result);
            }
            set
            {
                // Both the getter and the setter cast by underlying value, so CategoryMappingType
                // must keep the native enum's numbering.
                Module1.ppi(categoryMapping(), (mellanor.categoryMappingType.eCategoryMappingType)(value));
                GC.KeepAlive( this );
            }
        }
        #endregion

        #region CompareTo
        public int CompareTo(object obj)
        {
            CategoryMapping other = obj as CategoryMapping;
            if (other == null)
                return -1;
            return System.String.Compare(this.Name, other.Name);
        }
        #endregion
    }
}
