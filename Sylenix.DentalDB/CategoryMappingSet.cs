/*
 * Holds a mellanor.categoryMappingSet pointer and answers two queries on it through Module1:
 * GetNextFreeNumber and HasMapping. Dispose(true) clears the pointer.
 */
using System;
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed partial class CategoryMappingSet : System.IDisposable
    {
        private unsafe mellanor.categoryMappingSet* mpInstance;

        #region Methods
        unsafe private void Destroy()
        {
            if (mpInstance != null)
            {
                mpInstance = null;
            }
        }

        public unsafe int GetNextFreeNumber(CategoryMappingType mappingType, int startingFrom)
        {
            // mpInstance, the mapping type and startingFrom go to Module1.poz unchanged. The
            // pointer is not checked, so call this before Dispose, which sets it to null.
            int result = Module1.poz(mpInstance, (mellanor.categoryMappingType.eCategoryMappingType)(mappingType), startingFrom);
            GC.KeepAlive( this );
            return result;
        }

        public unsafe bool HasMapping(CategoryMappingType mappingType)
        {
            // Same precondition as GetNextFreeNumber: mpInstance is passed to Module1.ppa as it
            // stands.
            bool result = Module1.ppa(mpInstance, (mellanor.categoryMappingType.eCategoryMappingType)(mappingType));
            GC.KeepAlive( this );
            return result;
        }

        unsafe protected void Dispose(bool disposing)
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
            GC.SuppressFinalize( this );
        }
        #endregion
    }
}
