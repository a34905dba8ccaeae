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

    public partial class SLMSupportStructureProfileSet : IDisposable
    {
        unsafe private veltezo.slmSupportStructureProfileSet *mpInstance;

        unsafe private void DisposeUnManagedResources()
        {
            if(mpInstance != null)
            {
                delete(mpInstance);
                mpInstance = null;
            }
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeUnManagedResources();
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
