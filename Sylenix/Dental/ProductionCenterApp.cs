/*
 * Disposes the application object by running Dispose_DispM or Dispose_Fin according to the
 * disposing flag, then running Application's Dispose with the same flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.AppBase;

namespace Sylenix.Dental
{
	public sealed partial class ProductionCenterApp : Application
	{
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Dispose_DispM();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			// When disposing is false, base.Dispose(false) still runs even if Dispose_Fin throws.
			try
			{
				Dispose_Fin();
			}
			finally
			{
				base.Dispose(false);
			}
		}

		private void Dispose_DispM()
		{
		}

		private void Dispose_Fin()
		{
		}
	}
}
