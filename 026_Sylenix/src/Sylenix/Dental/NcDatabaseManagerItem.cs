/*
 * Owns an optional native ncDatabaseManagerItem, starting null, and gives internal callers the raw
 * pointer through info(). Dispose(true) and Dispose(false) run the same steps: the native
 * destructor, freeing of the 504-byte block and nulling of the pointer, so a second call does
 * nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using System.Runtime.ExceptionServices;
using veltezo;

namespace Sylenix.Dental
{
	public unsafe class NcDatabaseManagerItem : IDisposable
	{
		public NcDatabaseManagerItem()
		{
			this.mpInfo = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				this.NcDatabaseManagerItem_destruct();
			}
			else
			{
				this.NcDatabaseManagerItem_finalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void NcDatabaseManagerItem_destruct()
		{
			ncDatabaseManagerItem* ptr = this.mpInfo;
			bool flag = ptr != null;
			if (flag)
			{
				ptr->__dtor();
				Module1.delete(ptr, 504UL);
			}
			this.mpInfo = null;
			GC.KeepAlive(this);
		}

		private void NcDatabaseManagerItem_finalize()
		{
			ncDatabaseManagerItem* ptr = this.mpInfo;
			bool flag = ptr != null;
			if (flag)
			{
				ptr->__dtor();
				Module1.delete(ptr, 504UL);
			}
			this.mpInfo = null;
			GC.KeepAlive(this);
		}

		internal ncDatabaseManagerItem* info()
		{
			return this.mpInfo;
		}

		private ncDatabaseManagerItem* mpInfo;
	}

}
