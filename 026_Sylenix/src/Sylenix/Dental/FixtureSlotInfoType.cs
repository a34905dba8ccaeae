using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wraps a 40-byte copy of the native fixture slot info and has no dispose path to free it.
	/// </summary>
	public sealed unsafe class FixtureSlotInfoType
	{
		public FixtureSlotInfoType(fixtureslotInfoType* info)
		{
			fixtureslotInfoType* ptr = (fixtureslotInfoType*)Module1.@new(40UL);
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
				if (!constructed)
				{
					Module1.delete(ptr, 40UL);
				}
			}
			GC.KeepAlive(this);
		}

		public int Index
		{
			get
			{
				// Index comes from the first int of the copied struct, so the pointer must be
				// non-null.
				int index = *(int*)this.mpInfo;
				GC.KeepAlive(this);
				return index;
			}
		}

		private fixtureslotInfoType* mpInfo;
	}

}
