/*
 * Disposes an export wrapper. The disposing path runs release and the non-disposing path runs
 * releaseOnFinalize, and each then forwards the same flag to WrappedUnmanaged.Dispose.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.DentalDB
{
	public sealed partial class HDDBExport : WrappedUnmanaged
	{
		private void release()
		{
		}

		private void releaseOnFinalize()
		{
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
					// Placed in finally so the base cleanup still happens if release throws.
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
	}
}
