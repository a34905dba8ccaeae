/*
 * MagazineSize reads through Module1.qtn when toolMagazine() yields a pointer, ToString shows
 * Name, and Dispose(bool) runs its empty hooks before the WrappedUnmanaged base.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace Sylenix.DentalDB
{
	public sealed partial class ToolMagazine : WrappedUnmanaged
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		public unsafe uint MagazineSize
		{
			get
			{
				// A null pointer yields 0 without a native call; GC.KeepAlive runs on both paths.
				if (this.toolMagazine() != null)
				{
					uint magazineSize = Module1.qtn(this.toolMagazine());
					GC.KeepAlive(this);
					return magazineSize;
				}
				GC.KeepAlive(this);
				return 0u;
			}
		}

		public sealed override string ToString()
		{
			return this.Name;
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally makes base.Dispose run even if the hook throws.
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.DisposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
