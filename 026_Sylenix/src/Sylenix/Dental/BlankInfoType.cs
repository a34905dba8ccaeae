/*
 * Holds a private native copy of a blankInfoType built from the pointer passed in, and exposes the
 * first int of that copy as Index.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe class BlankInfoType
	{
		public BlankInfoType(blankInfoType* info)
		{
			blankInfoType* ptr = (blankInfoType*)Module1.@new(160UL);
			bool constructed = false;
			try
			{
				bool flag = ptr != null;
				if (flag)
				{
					this.mpInfo = ptr->__ctor(info);
				}
				else
				{
					this.mpInfo = null;
				}
				constructed = true;
			}
			finally
			{
				// constructed stays false only when __ctor throws, and the raw 160-byte block is
				// then released before the exception propagates.
				if (!constructed)
				{
					Module1.delete(ptr, 160UL);
				}
			}
			GC.KeepAlive(this);
		}

		public int Index
		{
			get
			{
				int index = *(int*)this.mpInfo;
				GC.KeepAlive(this);
				return index;
			}
		}

		private blankInfoType* mpInfo;
	}
}
