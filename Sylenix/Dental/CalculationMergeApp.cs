/*
 * Application subclass that only adds LaunchHyperVIEW, which calls Module1.aken(false), and a
 * Dispose override that chooses a cleanup helper by the disposing flag.
 */
using Sylenix.AppBase;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class CalculationMergeApp : Application
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public void LaunchHyperVIEW()
		{
			Module1.aken(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Each branch runs its helper inside try, so base.Dispose still runs with the same
			// flag if the helper throws.
			if (disposing)
			{
				try
				{
					DisposeManaged();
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
					DisposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
