/*
 * Holds a native machine-type properties set pointer and releases it at most once through Dispose.
 */
using System;
using static mellanor.NativeApi;

namespace Sylenix
{
	namespace DentalDB
	{
		public sealed class LSMachineTypePropertiesSet : IDisposable
		{
			unsafe mellanor.lsMachineTypePropertiesSet* mpInstance;

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			unsafe void ReleaseInstance()
			{
				if(mpInstance != null)
				{
					// Cleared before the native release, so repeated Dispose calls release nothing
					// more.
					mpInstance = null;
					lsMachineTypePropertiesSetRelease();
				}
				GC.KeepAlive(this);
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			protected void Dispose(bool bDispose)
			{
				// Only an explicit dispose releases the set; false does nothing, and the class
				// declares no finalizer.
				if(bDispose)
					ReleaseInstance();
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
	}
}
