/*
 * Copies a native partInfoType into a 288-byte block owned by this wrapper and reports the first
 * int of that copy as Index.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe class PartInfoType
	{
		public PartInfoType(partInfoType* info)
		{
			partInfoType* ptr = (partInfoType*)Module1.@new(288UL);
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
				// Only an exception from __ctor leaves constructed false, and the raw block is
				// then freed before the exception propagates.
				if (!constructed)
				{
					Module1.delete(ptr, 288UL);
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

		private partInfoType* mpInfo;
	}

}
