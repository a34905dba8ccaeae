namespace Sylenix.Dental
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
#if !CLI
#pragma managed
#endif

    public partial class SuggestPartPositions : IDisposable
    {
        unsafe private veltezo.suggestPartPositions* mpSuggestPartPositions;

        unsafe internal veltezo.suggestPartPositions* suggestPartPositions()
        {
            return mpSuggestPartPositions;
        }

        unsafe public SuggestPartPositions()
        {

            veltezo.suggestPartPositions* native = null;
            try
            {
                native = (veltezo.suggestPartPositions*)allocate(sizeof(veltezo.suggestPartPositions));
                if (native != null)
                {
                    mpSuggestPartPositions = constructor(native);
                    native = null;
                }
            }
            finally
            {
                if (native != null)
                    delete(native);
            }
        }

        unsafe private void DisposeUnManagedResources()
        {
            // Free unmanaged resources
            if (mpSuggestPartPositions != null)
            {
                destructor(mpSuggestPartPositions);
                delete(mpSuggestPartPositions);
            }
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestPartPositions != null)
                {
                    destructor(mpSuggestPartPositions);
                    delete(mpSuggestPartPositions);
                    mpSuggestPartPositions = null;
                }
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

    public partial class BlankModelComparable : IDisposable
    {
        unsafe private veltezo.suggestPartPositions.blankComparable *mpBlankComparable;

        unsafe private BlankModelComparable()
        {
            veltezo.suggestPartPositions.blankComparable* native = null;
            try
            {
                native = (veltezo.suggestPartPositions.blankComparable*)allocate(sizeof(veltezo.suggestPartPositions.blankComparable));
                if (native != null)
                {
                    mpBlankComparable = constructor(native);
                    native = null;
                }
            }
            finally
            {
                if (native != null)
                    delete(native);
            }
        }

        unsafe internal veltezo.suggestPartPositions.blankComparable* blankComparable() 
        {
            return mpBlankComparable;
        }

        unsafe private void DisposeUnManagedResources()
        {
            // Free unmanaged resources
            if (mpBlankComparable != null)
            {
                destructor(mpBlankComparable);
                delete(mpBlankComparable);
                mpBlankComparable = null;
            }
        }

        unsafe private void FinalizeUnManagedResources()
        {
            if (mpBlankComparable != null)
            {
                destructor(mpBlankComparable);
                delete(mpBlankComparable);
                mpBlankComparable = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpBlankComparable != null)
                {
                    destructor(mpBlankComparable);
                    delete(mpBlankComparable);
                    mpBlankComparable = null;
                }
            }
            else
            {
                FinalizeUnManagedResources();
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        ~BlankModelComparable()
        {
            Dispose(false);
        }
        
        public static BlankModelComparable CreateComparableFromBlankModel(BlankModel blankModel, NestedPart Selected)
        {
            NestedPart[] selectedParts = new NestedPart[1];
            selectedParts[0] = Selected;

            return CreateComparableFromBlankModel(blankModel, selectedParts);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool NestChangeRequired(BlankModelComparable comp1, BlankModelComparable comp2)
        {
            if (comp1 != null && comp2 != null)
            {
                veltezo.suggestPartPositions.blankComparable* comp2Ptr = comp2.mpBlankComparable;
                return veltezo.suggestPartPositions.compareBlankModels(comp1.mpBlankComparable, comp2Ptr);
            }
            else
                return false;
                

        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool TiltChangeRequired(BlankModelComparable comp1, BlankModelComparable comp2)
        {
            if (comp1 != null && comp2 != null)
            {
                veltezo.suggestPartPositions.blankComparable* comp2Ptr = comp2.mpBlankComparable;
                return veltezo.suggestPartPositions.compareSuggestedTilt(comp1.mpBlankComparable, comp2Ptr);
            }
            else
                return false;
        }
    }
}
