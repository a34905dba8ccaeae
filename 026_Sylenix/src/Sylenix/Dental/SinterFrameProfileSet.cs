/*
 * Holds a native sinterFrameProfileSet pointer. On explicit disposal only, it clears the pointer
 * and unloads the set once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using veltezo;
using Sylenix.Geo;
using Sylenix.Geo.Mesh;
using Sylenix.Utils;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed class SinterFrameProfileSet : IDisposable
	{
		private unsafe sinterFrameProfileSet* mpInstance;

		private unsafe void Dispose_DispM()
		{
			if (mpInstance != null)
			{
				// Clearing the pointer before Unload means a second Dispose finds null and skips
				// the unload.
				mpInstance = null;
				sinterFrameProfileSet_Unload_();
			}
			GC.KeepAlive(this);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Dispose_DispM();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
