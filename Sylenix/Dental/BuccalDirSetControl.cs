/*
 * Wraps a native veltezo.buccalDirSetControl pointer. Each member passes mpControl to one Module1
 * function, adding the x, y and selSize values for the position-based calls. StartSet and Reset
 * test the pointer for null first; Hover, CreateBuccalDir, SetStart, SetInitialStart and the scene
 * calls pass it on without a test.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class BuccalDirSetControl : IDisposable
	{
		private unsafe veltezo.buccalDirSetControl* mpControl;

		internal unsafe veltezo.buccalDirSetControl* @unmanaged()
		{
			return mpControl;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Hover(uint x, uint y, uint selSize)
		{
			return Module1.akeh(mpControl, x, y, selSize);
		}

		public unsafe void CreateBuccalDir(uint x, uint y, uint selSize)
		{
			Module1.akem(mpControl, x, y, selSize);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartSet()
		{
			// The field is read once, so the pointer that is tested is the same one passed to
			// Module1.akek; with no native control, StartSet returns false without calling it.
			veltezo.buccalDirSetControl* bPointer = mpControl;
			if (bPointer == null)
			{
				return false;
			}
			return Module1.akek(bPointer);
		}

		public unsafe void Reset()
		{
			veltezo.buccalDirSetControl* bPointer = mpControl;
			// With no native control, Reset returns without calling Module1.akel.
			if (bPointer != null)
			{
				Module1.akel(bPointer);
			}
		}

		public unsafe void SetStart(uint x, uint y, uint selSize)
		{
			Module1.akej(mpControl, x, y, selSize);
		}

		public unsafe void SetInitialStart()
		{
			Module1.akei(mpControl);
		}

		public unsafe void AttachToScene()
		{
			Module1.aked(mpControl);
		}

		public unsafe void DetachFromScene()
		{
			Module1.akee(mpControl);
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ReleaseUnmanaged();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
