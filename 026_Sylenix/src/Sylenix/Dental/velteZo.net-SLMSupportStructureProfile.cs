/*
 * Exposes the settings of a native support-structure profile as managed properties. Each accessor
 * fetches the native object through slmSupportStructureProfile(), calls its own Module1 function,
 * and then calls GC.KeepAlive(this) so the wrapper stays reachable while native code uses the
 * object. Nothing is cached on the managed side, so each read returns the native value at that
 * moment, including changes made elsewhere. Profiles display and sort by Name.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed partial class SLMSupportStructureProfile : Sylenix.Dental.Properties, IComparable
	{

		/// <summary>
		/// AlgoType and the numeric properties below pass values through unchanged; this class does
		/// no range checking.
		/// </summary>
		public unsafe int AlgoType
		{
			get
			{
				int result = Module1.alsw(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.alsv(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDiameter
		{
			get
			{
				double result = Module1.alsy(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.alsx(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double ConDiameter
		{
			get
			{
				double result = Module1.alta(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.alsz(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double ConHighness
		{
			get
			{
				double result = Module1.altc(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altb(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double ConGoInside
		{
			get
			{
				double result = Module1.alte(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altd(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double BarDiameter
		{
			get
			{
				double result = Module1.altg(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altf(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double BarDistance
		{
			get
			{
				double result = Module1.alti(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.alth(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double BarZOffset
		{
			get
			{
				double result = Module1.altk(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altj(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double BorderLength
		{
			get
			{
				double result = Module1.altm(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altl(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Same getter and setter shape as the properties above. The native object is looked up
		/// again on each access instead of being kept in a field here.
		/// </summary>
		public unsafe double SafetyOffset
		{
			get
			{
				double result = Module1.altq(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altp(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double InnerDistance
		{
			get
			{
				double result = Module1.alts(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altr(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double MinimalDistance
		{
			get
			{
				double result = Module1.altu(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altt(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				double result = Module1.altw(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altv(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinSegmentAngle
		{
			get
			{
				double result = Module1.alty(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.altx(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Marshalled as a single byte (U1) in both directions.
		/// </summary>
		public unsafe bool IsActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = Module1.alua(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.altz(this.slmSupportStructureProfile(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Read-only here: with no setter, this value can only come from the native side.
		/// </summary>
		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = Module1.alud(this.slmSupportStructureProfile());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Returns Name directly, so anything that shows the profile through ToString displays its
		/// name; a null Name gives null.
		/// </summary>
		public sealed override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// A null or a non-profile object gives -1, so this profile sorts before it. Two profiles
		/// compare by Name using string.Compare, which is culture-sensitive and case-sensitive and
		/// ranks a null Name before any string. For example, the Names "Alpha" and "Beta" give a
		/// negative result, so "Alpha" sorts first.
		/// </summary>
		public sealed override int CompareTo(object obj)
		{
			Sylenix.Dental.SLMSupportStructureProfile sLMSupportStructureProfile = obj as Sylenix.Dental.SLMSupportStructureProfile;
			if (sLMSupportStructureProfile == null)
			{
				return -1;
			}
			return string.Compare(this.Name, sLMSupportStructureProfile.Name);
		}
	}
}
