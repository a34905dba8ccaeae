namespace Sylenix.Dental
{
    using Sylenix.Dental;
    using Sylenix.Geo;
    using Sylenix.Graphics.Scene;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
#if !CLI
#pragma managed
#endif


    public partial class SuggestBlankType : IDisposable
    {
        unsafe private veltezo.suggestBlankType *mpSuggestBlankType;

        unsafe public SuggestBlankType()
        {
            
            veltezo.suggestBlankType* native = null;
            try
            {
                native = (veltezo.suggestBlankType*)allocate(sizeof(veltezo.suggestBlankType));
                if (native != null)
                {
                    mpSuggestBlankType = constructor(native);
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
            if (mpSuggestBlankType != null)
            {
                destructor(mpSuggestBlankType);
                delete(mpSuggestBlankType);
            }
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestBlankType != null)
                {
                    destructor(mpSuggestBlankType);
                    delete(mpSuggestBlankType);
                    mpSuggestBlankType = null;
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
}
