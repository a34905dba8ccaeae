/*
 * Size and IsUserdefined hand the pointer from sinterPinProfile() to Module1 functions, while
 * sorting and ToString go by Name.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;

namespace Sylenix.DentalDB
{
	public sealed partial class SinterPinProfile : Properties, IComparable
	{
		public unsafe double Size
		{
			get
			{
				double size = Module1.qox(this.sinterPinProfile());
				// Keeps this wrapper reachable until the native call returns, so it cannot be
				// collected while its pointer is in use.
				GC.KeepAlive(this);
				return size;
			}
			set
			{
				Module1.qow(this.sinterPinProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IsUserdefined
		{
			get
			{
				bool isUserdefined = Module1.qpa(this.sinterPinProfile());
				GC.KeepAlive(this);
				return isUserdefined;
			}
		}

		public sealed override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Null or a non-profile gives -1; otherwise string.Compare orders by Name
		/// culture-sensitively.
		/// </summary>
		public int CompareTo(object obj)
		{
			SinterPinProfile sinterPinProfile = obj as SinterPinProfile;
			if (sinterPinProfile == null)
			{
				return -1;
			}
			return string.Compare(this.Name, sinterPinProfile.Name);
		}
	}
}
