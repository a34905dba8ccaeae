using Sylenix.Dental;
using System;

namespace Sylenix.DentalDB
{
    public sealed partial class CategoryMapping : Properties, IComparable
    {
        /// <summary>
        /// Partial wrapper over a native category mapping; ordering is by Name, and Equals and
        /// GetHashCode are not overridden here.
        /// </summary>
        public bool IsUserdefined
        {
            get { return IsUserdefinedNative(); }
        }

        public int Number
        {
            get { return GetNumberNative(); }
            set { SetNumber(value); }
        }

        /// <summary>
        /// CategoryMappingType is cast to and from the native enumeration in both directions, so
        /// their numeric values must stay aligned.
        /// </summary>
        public CategoryMappingType Type
        {
            get { return (CategoryMappingType)GetMappingTypeNative(); }
            set { SetMappingType((mellanor.categoryMappingType.eCategoryMappingType)value); }
        }

        /// <summary>
        /// Compares this with another CategoryMapping
        /// </summary>
        /// <param name="obj">the other category mapping to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public int CompareTo(object obj)
        {
            CategoryMapping o = obj as CategoryMapping;
            if (o == null)
            {
                return -1;
            }

            return String.Compare(this.Name, o.Name);
        }

        /// <summary>
        /// This is a mutable public static field, so any caller can change the limit for the whole
        /// process.
        /// </summary>
        public static int MaxNumber = 1000000;
    }

    public sealed partial class CategoryMappingSet : IDisposable
    {
        private unsafe mellanor.categoryMappingSet* mpInstance;

        /// <summary>
        /// Only the managed pointer is cleared here; no native delete call is made.
        /// </summary>
        private unsafe void DeleteNative()
        {
            if (mpInstance != null)
            {
                mpInstance = null;
            }
        }

        /// <summary>
        /// gets the next free category mapping abutment number for a specified category mapping type,
        /// considering all given multi-implant case sets and the given 'startingFrom' number
        /// </summary>
        /// <param name="category">category mapping type for which a free number is requested</param>
        /// <param name="startingFrom">do not search a free category mapping abutment number below this number, 1 is the smallest number possible</param>
        /// <returns>the next free category mapping abutment number starting from 'startingFrom'</returns>
        public int GetNextFreeNumber(CategoryMappingType category, int startingFrom)
        {
            // Per its summary, 1 is the smallest valid startingFrom value.
            return GetNextFreeNumberNative((mellanor.categoryMappingType.eCategoryMappingType)category, startingFrom);
        }

        /// <summary>
        /// determines whether or not a mapping contains a certain category mapping type
        /// </summary>
        /// <param name="category">category mapping type to be queried for existence in the mapping</param>
        /// <returns>true, if the mapping contains the specified category mapping type, false otherwise</returns>
        public bool HasMapping(CategoryMappingType category)
        {
            return HasMappingNative((mellanor.categoryMappingType.eCategoryMappingType)category);
        }

        /// <summary>
        /// Like DeleteNative, this only nulls the pointer.
        /// </summary>
        protected unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mpInstance != null)
                {
                    mpInstance = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
