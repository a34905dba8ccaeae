/*
 * Exposes the settings of a native sinter frame profile as properties. Every getter and setter
 * calls a native function with the pointer from sinterFrameProfile(), so no value is cached and
 * each read shows the current native state. UsesBase, UsesSupportPlate and IsUserdefined have
 * getters only. ToString and CompareTo both work from Name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using veltezo;
using Sylenix.Geo;
using Sylenix.Geo.Mesh;
using Sylenix.Utils;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed partial class SinterFrameProfile : Properties, IComparable
	{
		public unsafe bool WallReducedHeight
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// sinterFrameProfile() is called on every access rather than stored, so each
				// property follows whatever pointer it currently returns.
				bool result = sinterFrameProfile_getWallReducedHeight_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Setters pass values without range checks, so any limits are left to native code.
				sinterFrameProfile_putWallReducedHeight_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double WallHeight
		{
			get
			{
				double result = sinterFrameProfile_getWallHeight_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// Each setter makes one native call and changes no other managed property.
				sinterFrameProfile_putWallHeight_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool WallTopAlignPart
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = sinterFrameProfile_getWallTopAlignPart_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				sinterFrameProfile_putWallTopAlignPart_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double WallTopOffset
		{
			get
			{
				double result = sinterFrameProfile_getWallTopOffset_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterFrameProfile_putWallTopOffset_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double WallCenterOffset
		{
			get
			{
				double result = sinterFrameProfile_getWallCenterOffset_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterFrameProfile_putWallCenterOffset_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double WallThickness
		{
			get
			{
				double result = sinterFrameProfile_getWallThickness_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterFrameProfile_putWallThickness_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double BaseThickness
		{
			get
			{
				double result = sinterFrameProfile_getBaseThickness_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterFrameProfile_putBaseThickness_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double BaseExtendedWidth
		{
			get
			{
				double result = sinterFrameProfile_getBaseExtendedWidth_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterFrameProfile_putBaseExtendedWidth_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double SupportPlateThickness
		{
			get
			{
				double result = sinterFrameProfile_getSupportPlateThickness_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				sinterFrameProfile_putSupportPlateThickness_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Stored independently of UsesBase here; the wrapper does not check that a base is in use.
		/// </summary>
		public unsafe bool AddBaseConnectors
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = sinterFrameProfile_getAddBaseConnectors_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				sinterFrameProfile_putAddBaseConnectors_(sinterFrameProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool UsesBase
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Has no setter in this class, so its value comes only from the native side.
				bool result = sinterFrameProfile_usesBase_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe bool UsesSupportPlate
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = sinterFrameProfile_usesSupportPlate_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = sinterFrameProfile_isUserdefined_(sinterFrameProfile());
				GC.KeepAlive(this);
				return result;
			}
		}

		public sealed override string ToString()
		{
			// Returns Name as it is, so a profile whose Name is null prints as null.
			return Name;
		}

		public sealed override int CompareTo(object obj)
		{
			// Anything that is not a SinterFrameProfile, null included, returns -1, which places
			// this profile before it.
			if (!(obj is SinterFrameProfile sinterFrameProfile))
			{
				return -1;
			}
			// Culture-sensitive comparison of names: "Alpha" against "Beta" gives a negative
			// value, equal names give 0, and a null name sorts before any non-null name.
			return string.Compare(Name, sinterFrameProfile.Name);
		}
	}
}
