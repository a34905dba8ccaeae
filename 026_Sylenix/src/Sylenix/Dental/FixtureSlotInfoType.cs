/*
 * Gives managed code an Index taken from the first int of a native fixture slot record that the
 * wrapper copies when it is constructed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wraps a 40-byte copy of the native fixture slot info, which the finalizer frees.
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
				// Reached with constructed false only if __ctor threw, so the half-built block is
				// freed here; the finalizer will see mpInfo still null and skip it.
				if (!constructed)
				{
					Module1.delete(ptr, 40UL);
				}
			}
			GC.KeepAlive(this);
		}

		~FixtureSlotInfoType()
		{
			// The null check covers a failed allocation, and clearing mpInfo after freeing keeps
			// the block from being freed twice.
			if (this.mpInfo != null)
			{
				this.mpInfo->__dtor();
				Module1.delete(this.mpInfo, 40UL);
				this.mpInfo = null;
			}
		}

		public int Index
		{
			get
			{
				int index = *(int*)this.mpInfo;
				// KeepAlive holds this until the read finishes, so the finalizer cannot free
				// mpInfo while it is being read.
				GC.KeepAlive(this);
				return index;
			}
		}

		private fixtureslotInfoType* mpInfo;
	}

}
