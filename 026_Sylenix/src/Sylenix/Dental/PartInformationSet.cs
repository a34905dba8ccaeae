/*
 * Owns a native part information set pointer and releases it once on explicit disposal.
 */
using System;
using System.Runtime.InteropServices;

using veltezo;

namespace Sylenix.Dental
{
    public sealed class PartInformationSet : IDisposable
    {
        unsafe partInformationSet* mpInstance;

        private unsafe void Destruct()
        {
            if (mpInstance != null)
            {
                // Clearing the field before the destroy call means a second Destruct finds null
                // and does nothing, even if the first destroy call throws.
                mpInstance = null;
                global::Module1.partInformationSetDestroy();
            }
            GC.KeepAlive(this);
        }

        public void AddObserverParts(DomainModel model)
        {
        }

        public void RemoveObserverParts(DomainModel model)
        {
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Destruct();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
