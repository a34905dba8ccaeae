/*
 * Wraps a native pin profile with the same binding, naming and ordering rules as
 * SLMSupportStructureProfile. Size is read and written natively on each access, and IsUserdefined
 * is read-only.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class SinterPinProfile : Properties, IComparable
	{
		/// <summary>
		/// Reads the 32-bit value at offset 4 of p and, if it is non-zero, binds to that value plus
		/// 8. A zero leaves the binding unchanged.
		/// </summary>
		private unsafe void setSinterPinProfile(NativeCore.acj* p)
		{
			uint num = (uint)(*(int*)((byte*)p + 4));
			if (num != 0u)
			{
				int num2 = (int)num + 8;
				this.SetUnmanaged(num2);
			}
		}

		public unsafe double Size
		{
			get
			{
				return Module1.ixv(this.sinterPinProfile());
			}
			set
			{
				Module1.ixu(this.sinterPinProfile(), value);
			}
		}

		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ixy(this.sinterPinProfile());
			}
		}

		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Null and non-profiles return -1; profiles compare by Name.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			SinterPinProfile sinterPinProfile = obj as SinterPinProfile;
			if ((object)sinterPinProfile == null)
			{
				return -1;
			}
			return string.Compare(this.Name, sinterPinProfile.Name);
		}
	}
}
