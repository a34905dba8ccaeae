/*
 * Holds a native tagProfileSet pointer. ReleaseInstance and Dispose(true) both clear it and call
 * DENT_fmDeltaRelease only when it was non-null, so a second Dispose makes no further release
 * call.
 */
namespace Sylenix.Dental
{
	using System;
	using System.Runtime.InteropServices;
	using fmUtils;

	public class TagProfileSet : IDisposable
	{
		unsafe private veltezo.tagProfileSet* mpInstance;

		unsafe private void ReleaseInstance()
		{
			if (mpInstance != null)
			{
				mpInstance = null;
				veltezo.velteZo.DENT_fmDeltaRelease();
			}
		}

		unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (mpInstance != null)
				{
					mpInstance = null;
					veltezo.velteZo.DENT_fmDeltaRelease();
				}
			}
		}

		// IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
