/*
 * Disposes a WrappedUnmanaged-derived wrapper: a true A_0 goes to Dispose_DispM and a false one to
 * Dispose_Fin, then base.Dispose runs with the same flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public sealed class PartSaver : WrappedUnmanaged
	{
		private NestedPart mpNPart;

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				// The finally block makes base.Dispose(true) run even if Dispose_DispM throws.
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
