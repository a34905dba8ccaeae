/*
 * Wraps one natively allocated dumpScrewChannelData object behind IDisposable. The constructor
 * allocates 16 bytes with Module1.@new, runs Module1.aknt on them and keeps the result in
 * mpDumpScrewChannelData, which Dispose(true) hands to ReleaseNative.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public partial class DumpScrewChannelData : IDisposable
    {
        private unsafe fmdental.dumpScrewChannelData* mpDumpScrewChannelData;

        public unsafe DumpScrewChannelData()
        {
            fmdental.dumpScrewChannelData* memory = (fmdental.dumpScrewChannelData*) Module1.@new(16ul);
            bool constructed = false;
            fmdental.dumpScrewChannelData* instance;
            try
            {
                // If aknt throws, constructed stays false and the finally block frees the 16
                // bytes, so a failed construction leaks no memory. A null allocation skips aknt
                // and leaves the pointer null.
                instance = (memory != null) ? Module1.aknt(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*) memory, 16ul);
                }
            }
            mpDumpScrewChannelData = instance;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
