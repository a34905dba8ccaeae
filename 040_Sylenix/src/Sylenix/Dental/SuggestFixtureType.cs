namespace Sylenix.Dental
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
#if !CLI
#pragma managed
#endif

    public partial class SuggestFixtureType : IDisposable
    {
        unsafe private veltezo.suggestFixtureType *mpSuggestFixtureType;

        unsafe public SuggestFixtureType()
        {
            
            veltezo.suggestFixtureType* native = null;
            try
            {
                native = (veltezo.suggestFixtureType*)allocate(sizeof(veltezo.suggestFixtureType));
                if (native != null)
                {
                    mpSuggestFixtureType = constructor(native);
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
            if (mpSuggestFixtureType != null)
            {
                destructor(mpSuggestFixtureType);
                delete(mpSuggestFixtureType);
            }
        }

        unsafe public void EnableAllFixtureTypes()
        {
            enableAllFixtureTypes(this.mpSuggestFixtureType);
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestFixtureType != null)
                {
                    destructor(mpSuggestFixtureType);
                    delete(mpSuggestFixtureType);
                    mpSuggestFixtureType = null;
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
