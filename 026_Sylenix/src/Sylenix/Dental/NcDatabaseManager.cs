/*
 * Adds a UseManager flag, read from the native ncDatabaseManager when one is present, to a
 * disposable wrapper. Both dispose paths run the empty NcDatabaseManager_destruct and then
 * base.Dispose from a finally block.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe partial class NcDatabaseManager : WrappedUnmanaged
	{
		[HandleProcessCorruptedStateExceptions]
		protected override sealed void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				try
				{
					this.NcDatabaseManager_destruct(true);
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
					this.NcDatabaseManager_finalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void NcDatabaseManager_destruct(bool notFromFinalizer_local)
		{
		}

		private void NcDatabaseManager_finalize()
		{
			this.NcDatabaseManager_destruct(false);
		}

		public bool UseManager
		{
			get
			{
				// Short-circuit evaluation calls useManager only when ncDatabaseManager() is
				// non-null; with no native object the result is false.
				bool flag = this.ncDatabaseManager() != null && this.ncDatabaseManager()->useManager();
				bool result;
				if (flag)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				GC.KeepAlive(this);
				return result;
			}
		}
	}

}
