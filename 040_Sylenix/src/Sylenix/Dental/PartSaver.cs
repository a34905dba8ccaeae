/*
 * Adds no behaviour of its own: disposal always ends in base.Dispose, with true when disposing and
 * false otherwise.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public class PartSaver : WrappedUnmanaged
	{
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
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
