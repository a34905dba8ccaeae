/*
 * Holds the name of a file to import and offers ImportObjects. Disposal follows the
 * WrappedUnmanaged pattern: it runs ReleaseManaged or ReleaseUnmanaged according to the disposing
 * flag and always ends with base.Dispose under the same flag.
 */
using Sylenix.Utils;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed class HDDBImport : WrappedUnmanaged
    {
        private unsafe fmdental.hddbImporter* mpImporter;

        private readonly string mFileName;

        /// <summary>
        /// The name is stored as given; null or empty values are not rejected here.
        /// </summary>
        public HDDBImport(string fileName)
        {
            mFileName = fileName;
        }

        /// <summary>
        /// Reading the objects of a hyperDENT database file is the kernel's work: it answers with
        /// its failure return and nothing is imported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ImportObjects(bool overwriteExisting, bool keepLocal)
        {
            return false;
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Each branch calls base.Dispose in a finally, so the base class still releases its
            // state when the release step throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
