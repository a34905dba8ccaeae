using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Sylenix.Dental
{
	#region BarProfileSet
	public sealed partial class BarProfileSet : IDisposable
	{
		unsafe private veltezo.barProfileSet * mpInstance;


		// Release all references to unmanaged objects. Do not explicitly reference other managed objects.
		unsafe private void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
			// Nulling the pointer first makes repeated Dispose calls skip the global release.
			if (mpInstance != null)
			{
				// The release call takes no instance, so it acts on the shared native set.
				mpInstance = null; veltezo.Module1.barProfileSet_release();
			}
		}

		#region Dispose Implementation

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Nothing is released on the finalizer path.
			if (disposing)
				releaseUnmanagedObjectsReferencedByThisManagedObject();
		}

		/// Caution: We need to call Dispose here even if this is the dispose intended to be called from the destructor.  Else the 
		///  derived classes will not clean up properly.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion // Dispose Implementation
	}

	#endregion // BarProfileSet
}
