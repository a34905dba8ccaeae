using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;


namespace Sylenix.Dental
{
	#region BlankDrawSurface

	public sealed partial class BlankDrawSurface : IDisposable
	{
		/// <summary>
		/// Used without null checks by every member below.
		/// </summary>
		unsafe private veltezo.blankDrawSurface * mpControl;

		/// Giving access to the unmanaged 
		internal unsafe veltezo.blankDrawSurface * unmanaged()
		{
			return mpControl;
		}

		public unsafe void AttachToScene()
		{
			// AttachToScene passes true and the Unchanged variant passes false; the flag is the
			// only difference.
			veltezo.Module1.blankDrawSurface_attachToScene(mpControl, true);
		}

		public unsafe void AttachToSceneUnchanged()
		{
			veltezo.Module1.blankDrawSurface_attachToScene(mpControl, false);
		}

		public unsafe void DetachFromScene()
		{
			veltezo.Module1.blankDrawSurface_detachFromScene(mpControl, true);
		}

		public unsafe void DetachFromSceneUnchanged()
		{
			veltezo.Module1.blankDrawSurface_detachFromScene(mpControl, false);
		}

		public unsafe BlankDrawSide DrawSide
		{
			get { return (BlankDrawSide)veltezo.Module1.blankDrawSurface_drawSide(mpControl); }
			// DrawSide is cast by value between BlankDrawSide and eBlankDrawSide.
			set { veltezo.Module1.blankDrawSurface_setDrawSide(mpControl, (veltezo.eBlankDrawSide)value); }
		}

		#region Dispose implementation

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Explicit Dispose releases references; the finalizer path frees client-owned memory.
			if (disposing)
				releaseUnmanagedObjectsReferencedByThisManagedObject();
			else
				releaseAndFreeUnmanagedMemoryOwnedByClientAssembly();
		}

		/// Caution: We need to call Dispose here even if this is the dispose intended to be called from the destructor.  Else the 
		///  derived classes will not clean up properly.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion // Dispose implementation
	}

	#endregion // BlankDrawSurface
}
