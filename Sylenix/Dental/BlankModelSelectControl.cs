/*
 * Wraps a native veltezo.blankModelSelectControl pointer. HotModelIdx, Hover, AttachToScene and
 * DetachFromScene each pass mpControl to a single Module1 function, and Dispose hands cleanup to
 * ReleaseUnmanaged.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class BlankModelSelectControl : IDisposable
	{
		/// <summary>
		/// Native control that every member passes to Module1; no member in this file checks it for
		/// null, so callers need it set before using them.
		/// </summary>
		private unsafe veltezo.blankModelSelectControl* mpControl;

		public unsafe int HotModelIdx
		{
			get
			{
				return Module1.akeb(mpControl);
			}

		}

		internal unsafe veltezo.blankModelSelectControl* @unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			Module1.akea(mpControl, x, y, selSize);
		}

		public unsafe void AttachToScene()
		{
			Module1.akdx(mpControl);
		}

		public unsafe void DetachFromScene()
		{
			Module1.akdy(mpControl);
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
