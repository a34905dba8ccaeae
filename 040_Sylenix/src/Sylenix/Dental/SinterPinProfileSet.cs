/*
 * Disposing clears the native set pointer and then calls Module1.ixg once. Later disposals find
 * null and skip the call.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public class SinterPinProfileSet : IDisposable
	{
		private unsafe veltezo.sinterPinProfileSet* mpInstance;

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (mpInstance != null)
				{
					this.mpInstance = null;
					Module1.ixg();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
