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

    public partial class SuggestMachinetool : IDisposable
    {
        unsafe private veltezo.suggestMachinetool *mpSuggestMachinetool;

        unsafe public SuggestMachinetool()
        {
            
            veltezo.suggestMachinetool* native = null;
            try
            {
                native = (veltezo.suggestMachinetool*)allocate(sizeof(veltezo.suggestMachinetool));
                if (native != null)
                {
                    mpSuggestMachinetool = constructor(native);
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
            if (mpSuggestMachinetool != null)
            {
                destructor(mpSuggestMachinetool);
                delete(mpSuggestMachinetool);
            }
        }

        unsafe public void EnableAllMachinetools()
        {
            enableAllMachinetools(this.mpSuggestMachinetool);
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestMachinetool != null)
                {
                    destructor(mpSuggestMachinetool);
                    delete(mpSuggestMachinetool);
                    mpSuggestMachinetool = null;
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
