/*
 * Implements the two-path dispose pattern over WrappedUnmanaged. An explicit dispose and a
 * finalizer pass both reach the empty ModelDatabaseManager_destruct, and base.Dispose then runs
 * from a finally block with the matching flag.
 */
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;

namespace Sylenix.Dental
{
	public sealed unsafe class ModelDatabaseManager : WrappedUnmanaged
	{
		[HandleProcessCorruptedStateExceptions]
		protected override sealed void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				try
				{
					this.ModelDatabaseManager_destruct(true);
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
					this.ModelDatabaseManager_finalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void ModelDatabaseManager_destruct(bool notFromFinalizer_local)
		{
		}

		private void ModelDatabaseManager_finalize()
		{
			this.ModelDatabaseManager_destruct(false);
		}
	}

}
