using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// This global app-level class is used to iterate over all UserPartTypes stored in the database.
    /// </summary>
    public sealed class UserPartTypeSet : IDisposable
    {
        /// <summary>
        /// the instance
        /// </summary>
        private unsafe mellanor.userPartTypeSet* mpInstance;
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
                mpInstance = (mellanor.userPartTypeSet*)null;
                NPRuntime.Function<UserPartTypeSetWrap.DestructorDelegate>().Invoke();
            }
        }

        /// <summary>
        /// Dispose UserPartTypeSet.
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
