using System;
using System.Runtime.InteropServices;

using veltezo;
using valmebex;

namespace Sylenix.Dental
{
    /// <summary>
    /// Make native dumpScrewChannelData objects accessible as C# Object
    /// </summary>
    public partial class DumpScrewChannelData : IDisposable
    {
        /// <summary>
        /// Null if the native allocation returned null.
        /// </summary>
        unsafe dumpScrewChannelData* mpDumpScrewChannelData;

        /// <summary>
        /// Create an empty dumpScrewChannelData object
        /// </summary>
        unsafe public DumpScrewChannelData()
        {
            // Allocates 16 bytes of native memory and initializes the object in place.
            dumpScrewChannelData* ptr = (dumpScrewChannelData*)
                global::Module1.@new(16ul);

            // If initialization throws, the raw 16-byte block is freed and the exception rethrown,
            // so no memory leaks.
            try
            {
                if (ptr != null)
                {
                    mpDumpScrewChannelData = global::Module1.dumpScrewChannelData_Transforms(ptr);
                }
                else
                {
                    mpDumpScrewChannelData = null;
                }

            }
            catch
            {
                global::Module1.delete(ptr, 16ul);
                throw;
            }
            GC.KeepAlive(this);

        }
        
        #region IDisposable Members

        /// <summary>
        /// Finalization does nothing; only explicit disposal reaches Destruct.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing == true)
                Destruct();
        }

        /// <summary>
        /// Dispose: Make sure that garbage collector does not call finalize
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
