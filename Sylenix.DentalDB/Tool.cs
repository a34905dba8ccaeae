using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class Tool : global::Sylenix.Dental.Properties, IComparable
	{
		/// <summary>
		/// The early return still runs the finally, so base.Dispose(true) runs once on the dispose
		/// path.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.release();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

		private void release()
		{
		}

		/// <summary>
		/// Read from the native tool each time it is used.
		/// </summary>
		public unsafe bool IsLocalOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = global::Module1.nfq(this.tool());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Non-Tool arguments sort first; ties fall back to name order.
		/// </summary>
		public int CompareTo(object obj)
		{
			Tool tool = obj as Tool;
			if (tool == null)
			{
				return -1;
			}
			return string.Compare(this.Name, tool.Name);
		}
	}
}
