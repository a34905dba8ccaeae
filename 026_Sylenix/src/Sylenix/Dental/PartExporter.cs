/*
 * Runs the native export through DoExport when a native partExporter is present and otherwise does
 * nothing. Disposal runs the empty PartExporter_destruct and then base.Dispose from a finally
 * block, with the flag telling explicit calls from finalizer calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;

namespace Sylenix.Dental
{
	public unsafe partial class PartExporter : WrappedUnmanaged
	{
		public void DoExport()
		{
			bool flag = this.partExporter() != null;
			if (flag)
			{
				this.partExporter()->doExport();
			}
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				try
				{
					this.PartExporter_destruct(true);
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
					this.PartExporter_finalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void PartExporter_destruct(bool notFromFinalizer_local)
		{
		}

		private void PartExporter_finalize()
		{
			this.PartExporter_destruct(false);
		}
	}
}
