/*
 * Runs a native export through the pointer from partExporter() and disposes through the base
 * wrapper.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class PartExporter : WrappedUnmanaged
	{
		public unsafe void DoExport()
		{
			veltezo.partExporter* ptr = this.partExporter();
			veltezo.partExporter* ptr2 = ptr;
			// When the native exporter is null, DoExport returns without doing anything.
			if (ptr2 != null)
			{
				Module1.iqh(ptr2);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The finally block makes base.Dispose(true) run as the disposing path returns.
			if (disposing)
			{
				try
				{
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
