/*
 * Holds settings for generated support structures in two forms: plain managed parameter objects
 * and a profile that forwards each setting to native memory.
 * SLMSupportStructureProfileParamsSinglePart and SLMSupportStructureProfileParams carry the same
 * fifteen values as fields. They have no checks, start at zero and have no tie to native data.
 * SLMSupportStructureProfile is bound through setSLMSupportStructureProfile. After that, each
 * getter and setter calls a Module1 function with the pointer from slmSupportStructureProfile(),
 * so every read and write goes straight to native state. Profiles print as, and sort by, their
 * Name.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// A detached value holder: setting a property only stores the value and nothing reaches native
	/// code. Values are never range-checked, so negative diameters or angles are kept exactly as
	/// given.
	/// </summary>
	public class SLMSupportStructureProfileParamsSinglePart
	{
		/// <summary>
		/// Stored as a plain int code, with no enum or valid range enforced here.
		/// </summary>
		private int mAlgoType;

		private double mPinDiameter;

		private double mConDiameter;

		private double mConHighness;

		private double mConGoInside;

		private double mBarDiameter;

		private double mBarDistance;

		private double mBarZOffset;

		private double mBorderLength;

		/// <summary>
		/// SLMSupportStructureProfile has no MaximumAngle property, so this value has no direct
		/// counterpart on the profile.
		/// </summary>
		private double mMaximumAngle;

		private double mSafetyOffset;

		private double mInnerDistance;

		private double mMinimalDistance;

		private double mDistToPrep;

		private double mPinSegmentAngle;

		public int AlgoType
		{
			get
			{
				return this.mAlgoType;
			}
			set
			{
				this.mAlgoType = value;
			}
		}

		public double PinDiameter
		{
			get
			{
				return this.mPinDiameter;
			}
			set
			{
				this.mPinDiameter = value;
			}
		}

		public double ConDiameter
		{
			get
			{
				return this.mConDiameter;
			}
			set
			{
				this.mConDiameter = value;
			}
		}

		public double ConHighness
		{
			get
			{
				return this.mConHighness;
			}
			set
			{
				this.mConHighness = value;
			}
		}

		public double ConGoInside
		{
			get
			{
				return this.mConGoInside;
			}
			set
			{
				this.mConGoInside = value;
			}
		}

		public double BarDiameter
		{
			get
			{
				return this.mBarDiameter;
			}
			set
			{
				this.mBarDiameter = value;
			}
		}

		public double BarDistance
		{
			get
			{
				return this.mBarDistance;
			}
			set
			{
				this.mBarDistance = value;
			}
		}

		public double BarZOffset
		{
			get
			{
				return this.mBarZOffset;
			}
			set
			{
				this.mBarZOffset = value;
			}
		}

		public double BorderLength
		{
			get
			{
				return this.mBorderLength;
			}
			set
			{
				this.mBorderLength = value;
			}
		}

		public double MaximumAngle
		{
			get
			{
				return this.mMaximumAngle;
			}
			set
			{
				this.mMaximumAngle = value;
			}
		}

		public double SafetyOffset
		{
			get
			{
				return this.mSafetyOffset;
			}
			set
			{
				this.mSafetyOffset = value;
			}
		}

		public double InnerDistance
		{
			get
			{
				return this.mInnerDistance;
			}
			set
			{
				this.mInnerDistance = value;
			}
		}

		public double MinimalDistance
		{
			get
			{
				return this.mMinimalDistance;
			}
			set
			{
				this.mMinimalDistance = value;
			}
		}

		public double DistToPrep
		{
			get
			{
				return this.mDistToPrep;
			}
			set
			{
				this.mDistToPrep = value;
			}
		}

		public double PinSegmentAngle
		{
			get
			{
				return this.mPinSegmentAngle;
			}
			set
			{
				this.mPinSegmentAngle = value;
			}
		}
	}

	/// <summary>
	/// Field for field the same as SLMSupportStructureProfileParamsSinglePart. The two types share
	/// no base class or interface, so converting between them means copying each of the fifteen
	/// properties by hand.
	/// </summary>
	public class SLMSupportStructureProfileParams
	{
		/// <summary>
		/// Same unchecked int code as in the single-part class.
		/// </summary>
		private int mAlgoType;

		private double mPinDiameter;

		private double mConDiameter;

		private double mConHighness;

		private double mConGoInside;

		private double mBarDiameter;

		private double mBarDistance;

		private double mBarZOffset;

		private double mBorderLength;

		private double mMaximumAngle;

		private double mSafetyOffset;

		private double mInnerDistance;

		private double mMinimalDistance;

		private double mDistToPrep;

		private double mPinSegmentAngle;

		public int AlgoType
		{
			get
			{
				return this.mAlgoType;
			}
			set
			{
				this.mAlgoType = value;
			}
		}

		public double PinDiameter
		{
			get
			{
				return this.mPinDiameter;
			}
			set
			{
				this.mPinDiameter = value;
			}
		}

		public double ConDiameter
		{
			get
			{
				return this.mConDiameter;
			}
			set
			{
				this.mConDiameter = value;
			}
		}

		public double ConHighness
		{
			get
			{
				return this.mConHighness;
			}
			set
			{
				this.mConHighness = value;
			}
		}

		public double ConGoInside
		{
			get
			{
				return this.mConGoInside;
			}
			set
			{
				this.mConGoInside = value;
			}
		}

		public double BarDiameter
		{
			get
			{
				return this.mBarDiameter;
			}
			set
			{
				this.mBarDiameter = value;
			}
		}

		public double BarDistance
		{
			get
			{
				return this.mBarDistance;
			}
			set
			{
				this.mBarDistance = value;
			}
		}

		public double BarZOffset
		{
			get
			{
				return this.mBarZOffset;
			}
			set
			{
				this.mBarZOffset = value;
			}
		}

		public double BorderLength
		{
			get
			{
				return this.mBorderLength;
			}
			set
			{
				this.mBorderLength = value;
			}
		}

		public double MaximumAngle
		{
			get
			{
				return this.mMaximumAngle;
			}
			set
			{
				this.mMaximumAngle = value;
			}
		}

		public double SafetyOffset
		{
			get
			{
				return this.mSafetyOffset;
			}
			set
			{
				this.mSafetyOffset = value;
			}
		}

		public double InnerDistance
		{
			get
			{
				return this.mInnerDistance;
			}
			set
			{
				this.mInnerDistance = value;
			}
		}

		public double MinimalDistance
		{
			get
			{
				return this.mMinimalDistance;
			}
			set
			{
				this.mMinimalDistance = value;
			}
		}

		public double DistToPrep
		{
			get
			{
				return this.mDistToPrep;
			}
			set
			{
				this.mDistToPrep = value;
			}
		}

		public double PinSegmentAngle
		{
			get
			{
				return this.mPinSegmentAngle;
			}
			set
			{
				this.mPinSegmentAngle = value;
			}
		}
	}

	public partial class SLMSupportStructureProfile : Properties, IComparable
	{
		/// <summary>
		/// Binds the profile to native data. It reads the 32-bit value at byte offset 4 of p and,
		/// when it is non-zero, passes that value plus 8 to SetUnmanaged. A zero leaves the current
		/// binding untouched. For example, a stored 0x200 gives 0x208.
		/// </summary>
		private unsafe void setSLMSupportStructureProfile(NativeCore.acv* p)
		{
			uint num = (uint)(*(int*)((byte*)p + 4));
			if (num != 0u)
			{
				// The uint is cast to int before the add, which wraps in the default unchecked
				// context. So 0xFFFFFFFC becomes -4, and SetUnmanaged receives 4.
				int num2 = (int)num + 8;
				this.SetUnmanaged(num2);
			}
		}

		/// <summary>
		/// Each property pairs its getter and setter with two neighbouring Module1 calls, both
		/// given the pointer from slmSupportStructureProfile(). Nothing is cached, so a read right
		/// after a write returns whatever the native side stored.
		/// </summary>
		public unsafe int AlgoType
		{
			get
			{
				return Module1.izl(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izk(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double PinDiameter
		{
			get
			{
				return Module1.izn(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izm(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double ConDiameter
		{
			get
			{
				return Module1.izp(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izo(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double ConHighness
		{
			get
			{
				return Module1.izr(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izq(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double ConGoInside
		{
			get
			{
				return Module1.izt(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izs(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double BarDiameter
		{
			get
			{
				return Module1.izv(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izu(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double BarDistance
		{
			get
			{
				return Module1.izx(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izw(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double BarZOffset
		{
			get
			{
				return Module1.izz(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.izy(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double BorderLength
		{
			get
			{
				return Module1.jab(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.jaa(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double SafetyOffset
		{
			get
			{
				return Module1.jaf(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.jae(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double InnerDistance
		{
			get
			{
				return Module1.jah(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.jag(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double MinimalDistance
		{
			get
			{
				return Module1.jaj(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.jai(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				return Module1.jal(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.jak(this.slmSupportStructureProfile(), value);
			}
		}

		public unsafe double PinSegmentAngle
		{
			get
			{
				return Module1.jan(this.slmSupportStructureProfile());
			}
			set
			{
				Module1.jam(this.slmSupportStructureProfile(), value);
			}
		}

		/// <summary>
		/// The bool is marshalled as a single byte in both directions.
		/// </summary>
		public unsafe bool IsActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.jap(this.slmSupportStructureProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.jao(this.slmSupportStructureProfile(), value);
			}
		}

		/// <summary>
		/// Read-only here: this wrapper offers no way to change the flag.
		/// </summary>
		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.jas(this.slmSupportStructureProfile());
			}
		}

		/// <summary>
		/// Returns Name as is, with no fallback when it is null.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Any object that is not an SLMSupportStructureProfile, null included, returns -1, which
		/// places this profile first. Between two profiles the order comes from string.Compare on
		/// Name, which uses the current culture and sorts a null Name before any non-null one.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			SLMSupportStructureProfile sLMSupportStructureProfile = obj as SLMSupportStructureProfile;
			if ((object)sLMSupportStructureProfile == null)
			{
				return -1;
			}
			return string.Compare(this.Name, sLMSupportStructureProfile.Name);
		}

		/// <summary>
		/// Passes the profile pointer to Module1.jaw; the managed side holds no list of its own to
		/// clear.
		/// </summary>
		public unsafe void RemoveAllSLMSupportStructureGenerationProfiles()
		{
			Module1.jaw(this.slmSupportStructureProfile());
		}
	}
}
