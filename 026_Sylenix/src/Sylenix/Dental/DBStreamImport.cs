/*
 * Wraps a native importer through WrappedUnmanaged. Explicit disposal goes to Destruct and
 * finalization goes to FinalizeNative, each followed by the base class's Dispose.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;
using Sylenix.AppBase;

namespace Sylenix.Dental
{
    public sealed class DBStreamImport : Sylenix.Utils.WrappedUnmanaged
    {
        unsafe dbStreamImporter* mpImporter;

        private void Destruct()
        {
        }

        private void FinalizeNative()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Without braces, the if and the else each take the whole try/finally as their single
            // statement, so base.Dispose always runs after the chosen cleanup.
            if (disposing)
            try
            {
                Destruct();
            }
            finally
            {
                base.Dispose(true);
            }
            else
            try
            {
                FinalizeNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
