/*
 * Tracks one native labeledTagProfileSet pointer and releases it at most once. ReleaseInstance and
 * the explicit Dispose path both clear mpInstance before calling Module1.aktv, so a repeated call
 * finds null and does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class LabeledTagProfileSet : IDisposable
    {
        private unsafe fmdental.labeledTagProfileSet* mpInstance;

        private unsafe void ReleaseInstance()
        {
            if (this.mpInstance != null)
            {
                this.mpInstance = null;
                Module1.aktv();
            }
        }
        /// <summary>
        /// With disposing false nothing happens; the pointer is cleared only on the explicit path.
        /// </summary>
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (this.mpInstance != null)
                {
                    this.mpInstance = null;
                    Module1.aktv();
                }
            }
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
