/*
 * Exposes the size and user-defined flag of a native sinter pin profile through the pointer from
 * sinterPinProfile(), with no caching, and orders and prints profiles by Name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using veltezo;
using Sylenix.Geo.Mesh;
using Sylenix.Utils;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed partial class SinterPinProfile : Properties, IComparable
	{
		public unsafe double Size
		{
			get
			{
				double result = sinterPinProfile_getSize_(sinterPinProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterPinProfile_putSize_(sinterPinProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = sinterPinProfile_isUserdefined_(sinterPinProfile());
				GC.KeepAlive(this);
				return result;
			}
		}

		public sealed override string ToString()
		{
			return Name;
		}

		public sealed override int CompareTo(object obj)
		{
			// Anything that is not a SinterPinProfile, null included, returns -1. Otherwise names
			// compare culture-sensitively, so "P1" sorts before "P2".
			if (!(obj is SinterPinProfile sinterPinProfile))
			{
				return -1;
			}
			return string.Compare(Name, sinterPinProfile.Name);
		}
	}
}
