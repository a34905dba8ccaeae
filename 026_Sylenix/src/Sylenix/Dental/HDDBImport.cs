/*
 * Wraps a native importer and offers an optional managed progress callback, and reportProgress
 * forwards percentages to it when one is set. Disposal takes two paths: Destruct on explicit
 * disposal and FinalizeNative on finalization, each ending in base.Dispose.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;
using Sylenix.AppBase;

namespace Sylenix.Dental
{
    public sealed class HDDBImport : Sylenix.Utils.WrappedUnmanaged
    {
        unsafe hddbImporter* mpImporter;

        public delegate void ManagedReportProgress(int percentage);
        /// <summary>
        /// A null value means there is no listener, and progress reports are then dropped.
        /// </summary>
        ManagedReportProgress mReportProgress;

        #region PUBLIC INTERFACE

        private void Destruct()
        {
        }

        private void FinalizeNative()
        {
        }

        private void reportProgress(int percentage)
        {
            // The delegate is copied to a local first. A concurrent change to mReportProgress
            // between the null check and the call therefore cannot cause a NullReferenceException.
            ManagedReportProgress func = mReportProgress;
            if (func != null)
                func(percentage);
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destruct();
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
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion //PUBLIC INTERFACE
    }
}
