namespace Sylenix.Dental
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using NativeGeometry;
#if !CLI
#pragma managed
#endif

    public partial class SuggestPartTilt : IDisposable
    {
        unsafe private veltezo.suggestPartTilt *mpSuggestPartTilt;

        unsafe internal veltezo.suggestPartTilt* suggestPartTilt()
        {
            return mpSuggestPartTilt;
        }

        unsafe public SuggestPartTilt()
        {
            
            veltezo.suggestPartTilt* native = null;
            try
            {
                native = (veltezo.suggestPartTilt*)allocate(sizeof(veltezo.suggestPartTilt));
                if (native != null)
                {
                    mpSuggestPartTilt = constructor(native);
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
            if (mpSuggestPartTilt != null)
            {
                destructor(mpSuggestPartTilt);
                delete(mpSuggestPartTilt);
            }
        }

        unsafe public void SetSelectedScaleInfo(double x, double y, double z)
        {
            NativeGeometry.scaleInfo3d* PTSSI = &mpSuggestPartTilt->selectedScaleInfo;
            PTSSI->x = x;
            PTSSI->y = y;
            PTSSI->z = z;
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestPartTilt != null)
                {
                    destructor(mpSuggestPartTilt);
                    delete(mpSuggestPartTilt);
                    mpSuggestPartTilt = null;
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
