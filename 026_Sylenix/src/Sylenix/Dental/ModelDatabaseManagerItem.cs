/*
 * Owns an optional native modelDatabaseManagerItem through mpInfo, which starts null, and hands
 * the raw pointer to internal callers through info(). Disposing runs the native destructor, frees
 * the 496-byte block and clears the pointer, so a repeated Dispose finds null and does nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe class ModelDatabaseManagerItem : IDisposable
	{
		public ModelDatabaseManagerItem()
		{
			this.mpInfo = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				this.ModelDatabaseManagerItem_destruct();
			}
			else
			{
				this.ModelDatabaseManagerItem_finalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ModelDatabaseManagerItem_destruct()
		{
			modelDatabaseManagerItem* ptr = this.mpInfo;
			bool flag = ptr != null;
			if (flag)
			{
				ptr->__dtor();
				Module1.delete(ptr, 496UL);
			}
			this.mpInfo = null;
			GC.KeepAlive(this);
		}

		private void ModelDatabaseManagerItem_finalize()
		{
			modelDatabaseManagerItem* ptr = this.mpInfo;
			bool flag = ptr != null;
			if (flag)
			{
				ptr->__dtor();
				Module1.delete(ptr, 496UL);
			}
			this.mpInfo = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The returned pointer must not be used after Dispose, which frees it; after that, this
		/// method returns null.
		/// </summary>
		internal modelDatabaseManagerItem* info()
		{
			return this.mpInfo;
		}

		private modelDatabaseManagerItem* mpInfo;
	}

}
