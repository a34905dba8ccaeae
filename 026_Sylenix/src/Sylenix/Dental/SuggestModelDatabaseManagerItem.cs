/*
 * Allocates and constructs its own native suggestModelDatabaseManagerItem, passes check conditions
 * to it, and destroys and frees the 128-byte object on Dispose, after which the pointer is null.
 * Dispose(false) does nothing, so the native memory is released only by an explicit Dispose.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe class SuggestModelDatabaseManagerItem : IDisposable
	{
		public SuggestModelDatabaseManagerItem()
		{
			this.mpSuggestModelDatabaseManagerItem = null;
			suggestModelDatabaseManagerItem* ptr = null;
			suggestModelDatabaseManagerItem* ptr2 = (suggestModelDatabaseManagerItem*)Module1.@new(128UL);
			try
			{
				bool flag = ptr2 != null;
				if (flag)
				{
					ptr = ptr2->__ctor();
				}
				else
				{
					ptr = null;
				}
				this.mpSuggestModelDatabaseManagerItem = ptr;
			}
			finally
			{
				// Frees the block when construction threw or returned null.
				bool flag2 = ptr2 != null && ptr == null;
				if (flag2)
				{
					Module1.delete(ptr2, 128UL);
				}
			}
			GC.KeepAlive(this);
		}

		protected void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				this.SuggestModelDatabaseManagerItem_destruct();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void SuggestModelDatabaseManagerItem_destruct()
		{
			suggestModelDatabaseManagerItem* ptr = this.mpSuggestModelDatabaseManagerItem;
			bool flag = ptr != null;
			if (flag)
			{
				ptr->__dtor();
				Module1.delete(ptr, 128UL);
			}
			this.mpSuggestModelDatabaseManagerItem = null;
			GC.KeepAlive(this);
		}

		public void SetCheckCondition(CheckCondition condition, bool check)
		{
			// The condition is cast to suggestBlankType.eCheckCondition, the same native enum that
			// SuggestBlankType uses, so both wrappers accept one CheckCondition set.
			this.mpSuggestModelDatabaseManagerItem->setCheckCondition((suggestBlankType.eCheckCondition)condition, check);
			GC.KeepAlive(this);
		}

		private suggestModelDatabaseManagerItem* mpSuggestModelDatabaseManagerItem;
	}

}
