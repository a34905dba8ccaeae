/*
 * Wraps a native object-info pointer, exposes it raw, and releases the instance through
 * ReleaseInstance on dispose.
 */
using System;

namespace Sylenix
{
	namespace DentalDB
	{
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed partial class ObjectInfo : IDisposable
		{
			unsafe NativeObjects.objectInfo* mpInstance;

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe NativeObjects.objectInfo* objectInfo()
			{
				// Returns the pointer without GC.KeepAlive, so callers must keep this wrapper
				// reachable while they use the pointer.
				return mpInstance;
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			protected void Dispose(bool bDispose)
			{
				// Release happens only on an explicit dispose; Dispose then suppresses
				// finalization.
				if(bDispose)
					ReleaseInstance();
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	} // Namespace DentalDB
} // Namespace Sylenix
