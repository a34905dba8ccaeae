/*
 * Owns a native suggestBlankType that it allocates and constructs itself, forwards check-condition
 * switches to it, and frees it on Dispose. The managed CheckCondition value is cast straight to
 * the native enum, so the two must keep matching numeric values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe class SuggestBlankType : IDisposable
	{
		public SuggestBlankType()
		{
			this.mpSuggestBlankType = null;
			suggestBlankType* ptr = null;
			suggestBlankType* ptr2 = (suggestBlankType*)Module1.@new(168UL);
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
				this.mpSuggestBlankType = ptr;
			}
			finally
			{
				// ptr stays null only when __ctor throws or returns null; in that case the
				// allocated block is released, while a successful construction keeps it.
				bool flag2 = ptr2 != null && ptr == null;
				if (flag2)
				{
					Module1.delete(ptr2, 168UL);
				}
			}
			GC.KeepAlive(this);
		}

		protected void Dispose(bool A_0)
		{
			bool flag = A_0;
			if (flag)
			{
				this.SuggestBlankType_destruct();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void SuggestBlankType_destruct()
		{
			suggestBlankType* ptr = this.mpSuggestBlankType;
			bool flag = ptr != null;
			if (flag)
			{
				ptr->__dtor();
				Module1.delete(ptr, 168UL);
			}
			this.mpSuggestBlankType = null;
			GC.KeepAlive(this);
		}

		public void SetCheckCondition(CheckCondition condition, bool check)
		{
			this.mpSuggestBlankType->setCheckCondition((suggestBlankType.eCheckCondition)condition, check);
			GC.KeepAlive(this);
		}

		private suggestBlankType* mpSuggestBlankType;
	}

}
