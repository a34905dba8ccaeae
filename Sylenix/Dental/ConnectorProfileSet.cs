/*
 * Holds a native veltezo.connectorProfileSet pointer, clears it and calls Module1.akic at most
 * once when disposed.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class ConnectorProfileSet : IDisposable
	{
		private unsafe veltezo.connectorProfileSet* mpInstance;

		private unsafe void ReleaseInstance()
		{
			if (mpInstance != null)
			{
				// Clearing the pointer before calling Module1.akic makes a second Dispose skip the
				// call; Dispose(false) does nothing.
				mpInstance = null;
				Module1.akic();
			}
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseInstance();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
