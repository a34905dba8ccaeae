/*
 * Passes point-drawing calls and scene attach and detach calls to a native screwChannelDrawControl
 * held in mpControl. Dispose(true) goes to Dispose_DispM and Dispose(false) to Dispose_Fin.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using veltezo;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed partial class ScrewChannelDrawControl : IDisposable
	{
		private unsafe screwChannelDrawControl* mpControl;

		private void Dispose_DispM()
		{
		}

		internal unsafe screwChannelDrawControl* @unmanaged()
		{
			return mpControl;
		}

		public unsafe void AddPoint(uint x, uint y, uint selSize)
		{
			screwChannelDrawControl_AddPoint_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		public unsafe void RemoveLastPoint()
		{
			// Returns nothing, so a caller cannot tell from this call whether a point was removed.
			// Comparing NrOfPoints before and after shows it.
			screwChannelDrawControl_RemoveLastPoint_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe int NrOfPoints()
		{
			// Each call asks native code for the count and narrows it to int with an explicit
			// cast. Points are not tallied on the managed side.
			int result = (int)screwChannelDrawControl_NrOfPoints(mpControl);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void ReInit()
		{
			screwChannelDrawControl_ReInit_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void AttachToScene()
		{
			screwChannelDrawControl_3D_AttachToScene_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			screwChannelDrawControl_3D_DetachFromScene_(mpControl);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Dispose_DispM();
				return;
			}
			Dispose_Fin();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
