/*
 * Routes explicit disposal and finalization through the empty ModelLoader_destruct, then into
 * WrappedUnmanaged.Dispose with the matching flag. That base call runs from a finally block even
 * if the destruct step throws.
 */
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;

namespace Sylenix.Dental
{
	public sealed unsafe class ModelLoader : WrappedUnmanaged
	{
		[HandleProcessCorruptedStateExceptions]
		protected override sealed void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				try
				{
					this.ModelLoader_destruct(true);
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
					this.ModelLoader_finalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void ModelLoader_destruct(bool notFromFinalizer_local)
		{
		}

		private void ModelLoader_finalize()
		{
			this.ModelLoader_destruct(false);
		}
	}
}
