/*
 * Wraps a native qrCodeGenerator held in a 48-byte block and reads its error correction setting,
 * its size and its module grid. Each member reads mpInstance and calls the matching Module1
 * function on it. release runs dcg on the object, deletes the block and clears the field. Only the
 * explicit Dispose path, with disposing true, calls release.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using qrcodegen;

namespace Sylenix.Utils {
    public sealed unsafe partial class QrCodeGenerator : IDisposable {
        private valmebex.qrCodeGenerator* mpInstance;

        private void release()
        {
            valmebex.qrCodeGenerator* ptr = this.mpInstance;
            if (ptr != null)
            {
                Module1.dcg(ptr);
                Module1.delete((void*)ptr, 48UL);
                this.mpInstance = null;
            }
            GC.KeepAlive((object)this);
        }

        public ErrorCorrectionEnum ErrorCorrection
        {
            get
            {
                valmebex.qrCodeGenerator* qrCodeGeneratorPtr = this.mpInstance;
                if (qrCodeGeneratorPtr == null)
                    return ErrorCorrectionEnum.Undefined;
                QrCode.Ecc ecc = Module1.dch(qrCodeGeneratorPtr);
                GC.KeepAlive((object)this);
                return (ErrorCorrectionEnum)ecc;
            }
            set
            {
                valmebex.qrCodeGenerator* qrCodeGeneratorPtr = this.mpInstance;
                if (qrCodeGeneratorPtr == null)
                    return;
                // ErrorCorrectionEnum and QrCode.Ecc are converted by numeric value in both
                // directions, so their values must line up.
                QrCode.Ecc ecc = (QrCode.Ecc)value;
                Module1.dci(qrCodeGeneratorPtr, ecc);
                GC.KeepAlive((object)this);
            }
        }

        public int GetSize()
        {
            valmebex.qrCodeGenerator* qrCodeGeneratorPtr = this.mpInstance;
            // A wrapper with no native generator reports size 0.
            if (qrCodeGeneratorPtr == null)
                return 0;
            int size = Module1.dcl(qrCodeGeneratorPtr);
            GC.KeepAlive((object)this);
            return size;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetModule(int x, int y)
        {
            // x and y go to dcm unchanged, and its bool is returned.
            bool isDark = Module1.dcm(this.mpInstance, x, y);
            GC.KeepAlive((object)this);
            return isDark;
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.release();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
