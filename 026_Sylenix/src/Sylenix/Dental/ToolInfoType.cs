/*
 * Copies a native toolInfoType into a 96-byte block and exposes it through Index, a raw pointer,
 * and equality. CompareTo returns 0 when the native compare reports a match and -1 otherwise,
 * including for null or non-ToolInfoType arguments, so it only answers equal or not equal. Equals
 * builds on CompareTo, and GetHashCode uses Name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe partial class ToolInfoType
	{
		public ToolInfoType(toolInfoType* info)
		{
			toolInfoType* ptr = (toolInfoType*)Module1.@new(96UL);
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
					Module1.delete(ptr, 96UL);
				}
			}
			GC.KeepAlive(this);
		}

		public toolInfoType* info()
		{
			return this.mpInfo;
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

		public int CompareTo(object obj)
		{
			bool flag = obj == null;
			int result;
			if (flag)
			{
				result = -1;
			}
			else
			{
				ToolInfoType tool = obj as ToolInfoType;
				bool flag2 = tool == null;
				if (flag2)
				{
					result = -1;
				}
				else
				{
					toolInfoType* mpInfo = tool.mpInfo;
					// ~0 is -1, so two tools whose native compare is false give -1, never 1.
					int then = this.mpInfo->compare(mpInfo) ? 0 : ~0;
					GC.KeepAlive(this);
					result = then;
				}
			}
			return result;
		}

		public sealed override bool Equals(object obj)
		{
			return this.CompareTo(obj) == 0;
		}

		public sealed override int GetHashCode()
		{
			return this.Name.GetHashCode();
		}

		private toolInfoType* mpInfo;
	}

}
