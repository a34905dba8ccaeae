using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// This class is used to iterate over all SinterFrameProfiles.
    /// </summary>
    public sealed class SinterFrameProfileSet : IDisposable
    {
        /// <summary>
        /// the instance
        /// </summary>
        private unsafe mellanor.sinterFrameProfileSet* mpInstance;
        #region Destructors
        /// <summary>
        /// internal Dispose function
        /// </summary>
        unsafe void Dispose0()
        {
            // The pointer is cleared before the native destructor runs, so a second Dispose does
            // nothing.
            if (mpInstance != null)
            {
                mpInstance = (mellanor.sinterFrameProfileSet*)null;
                NPRuntime.Function<SinterFrameProfileSetWrap.DestructorDelegate>().Invoke();
            }
        }

        /// <summary>
        /// Dispose SinterFrameProfileSet.
        /// </summary>
        /// <param name="disposing">If true, called from Dispose(), else called from finalizer</param>
        protected unsafe void Dispose(bool disposing)
        {
            // Process managed finalizing
            if (disposing)
            {
                // Repeats Dispose0 inline; both clear the pointer before invoking the destructor.
                if (mpInstance != null)
                {
                    mpInstance = (mellanor.sinterFrameProfileSet*)null;
                    NPRuntime.Function<SinterFrameProfileSetWrap.DestructorDelegate>().Invoke();
                }
            }
            return;
        }

        /// <summary>
        /// Dispose has to be implemented to be used as a functional C# object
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
