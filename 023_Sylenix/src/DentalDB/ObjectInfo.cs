using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using Sylenix.NativePluginLoader;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    public sealed partial class ObjectInfo : IDisposable
    {
        private unsafe SylenixNative.objectInfo* mpInstance;

        /// <summary>
        /// Returns the raw native pointer; the caller must not use it after Dispose.
        /// </summary>
        public unsafe SylenixNative.objectInfo* objectInfo()
        {
            return mpInstance;
        }
        #region Destructors
        /// <summary>
        /// Dispose ObjectInfo.
        /// </summary>
        /// <param name="disposing">If true, called from Dispose(), else called from finalizer</param>
        protected void Dispose(bool disposing)
        {
            // Process managed finalizing
            if (disposing)
            {
                // Native release happens only on an explicit Dispose, not from the finalizer.
                Dispose0();
            }
            return;
        }

        /// <summary>
        /// Dispose has to be implemented to be used by the C# garbage collector 
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
        #endregion
    }
}
#pragma warning restore 109
