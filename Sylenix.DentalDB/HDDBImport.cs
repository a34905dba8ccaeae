/*
 * Handles disposal and progress reporting for an import wrapper. Disposal runs release or
 * releaseOnFinalize, then base Dispose with the same flag inside finally. reportProgress passes a
 * percentage to the stored ManagedReportProgress callback when one is set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.DentalDB
{
	public sealed partial class HDDBImport : WrappedUnmanaged
	{
		private void release()
		{
		}

		private void releaseOnFinalize()
		{
		}

		private void reportProgress(int percentage)
		{
			// Reading the field once into a local keeps the null check and the call on the same
			// delegate, even if the field is reassigned in between.
			HDDBImport.ManagedReportProgress managedReportProgress = this.mReportProgress;
			if (managedReportProgress != null)
			{
				managedReportProgress(percentage);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.release();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				this.releaseOnFinalize();
			}
			finally
			{
				base.Dispose(false);
			}
		}

		private unsafe mellanor.hddbImporter* mpImporter;

		private HDDBImport.ManagedReportProgress mReportProgress;

		public delegate void ManagedReportProgress(int percentage);
	}
}
