/*
 * Connector generation settings are held in two forms: plain classes that keep each setting in a
 * private field, and classes derived from fmWrapper.Properties whose properties have no field of
 * their own. For the four bridge-part and denture wrappers and ConnectorProfile, every getter or
 * setter passes the result of the class's own accessor method, such as this.connectorProfile(), to
 * a Module1 function, then calls GC.KeepAlive(this). The wrapper subclasses hide strType,
 * strParams and CompareTo of ConnectorGenerationProfile with new members, so the member that runs
 * depends on the static type of the reference. ConnectorProfile sorts by Name and clamps
 * CutDepthPercentage to 0..100 before it writes the value.
 */
using System;
using System.Runtime.InteropServices;
using fmWrapper;

namespace Sylenix.Dental
{
	/// <summary>
	/// Plain holder for bridge-part connector settings. It has no constructor logic and no
	/// validation, so every field starts at 0 or false and takes any value assigned. Unlike the
	/// denture holders it has four pin distances and HonourPontics, but no strategy or group size.
	/// </summary>
	public sealed class ConnectorProfileParamsBridgePart
	{
		private int mShapeType;

		private double mAngle;

		private double mDiameter;

		private double mWidth;

		private double mDistToPrep;

		/// <summary>
		/// The bool fields carry MarshalAs U1, so if an instance is ever marshalled each flag goes
		/// out as one byte rather than the four-byte default for bool.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool mPinBelowEmergenceProfile;

		[MarshalAs(UnmanagedType.U1)]
		private bool mIgnoreEquator;

		[MarshalAs(UnmanagedType.U1)]
		private bool mHonourPontics;

		/// <summary>
		/// The inner, outer, InnerS and OuterS pin distances are four separate values. Nothing here
		/// ties them together or checks their order or sign.
		/// </summary>
		private double mPinDistanceInner;

		private double mPinDistanceOuter;

		private double mPinDistanceInnerS;

		private double mPinDistanceOuterS;

		public int ShapeType
		{
			get
			{
				return mShapeType;
			}
			set
			{
				mShapeType = value;
			}
		}

		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}

		public double Diameter
		{
			get
			{
				return mDiameter;
			}
			set
			{
				mDiameter = value;
			}
		}

		public double Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}

		public double DistToPrep
		{
			get
			{
				return mDistToPrep;
			}
			set
			{
				mDistToPrep = value;
			}
		}

		public bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mPinBelowEmergenceProfile;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mPinBelowEmergenceProfile = value;
			}
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIgnoreEquator;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mIgnoreEquator = value;
			}
		}

		public bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mHonourPontics;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mHonourPontics = value;
			}
		}

		public double PinDistanceInner
		{
			get
			{
				return mPinDistanceInner;
			}
			set
			{
				mPinDistanceInner = value;
			}
		}

		public double PinDistanceOuter
		{
			get
			{
				return mPinDistanceOuter;
			}
			set
			{
				mPinDistanceOuter = value;
			}
		}

		public double PinDistanceInnerS
		{
			get
			{
				return mPinDistanceInnerS;
			}
			set
			{
				mPinDistanceInnerS = value;
			}
		}

		public double PinDistanceOuterS
		{
			get
			{
				return mPinDistanceOuterS;
			}
			set
			{
				mPinDistanceOuterS = value;
			}
		}
	}

	/// <summary>
	/// Plain holder for upper-denture connector settings, with StrategyType, GroupSize and a single
	/// PinDistance. The values are stored as given, with no range checks.
	/// </summary>
	public sealed class ConnectorProfileParamsUpperDenture
	{
		private int mShapeType;

		private double mAngle;

		private double mDiameter;

		private double mWidth;

		private double mDistToPrep;

		/// <summary>
		/// StrategyType is an int code. The wrapper classes further down read a property of the
		/// same name and take 0 to mean GroupSize and 1 to mean PinDistance. Here the code is only
		/// stored.
		/// </summary>
		private int mStrategyType;

		/// <summary>
		/// GroupSize is unsigned, so a negative count cannot be held. In ConnectorProfileParams the
		/// same setting is a signed int.
		/// </summary>
		private uint mGroupSize;

		private double mPinDistance;

		[MarshalAs(UnmanagedType.U1)]
		private bool mPinBelowEmergenceProfile;

		[MarshalAs(UnmanagedType.U1)]
		private bool mIgnoreEquator;

		public int ShapeType
		{
			get
			{
				return mShapeType;
			}
			set
			{
				mShapeType = value;
			}
		}

		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}

		public double Diameter
		{
			get
			{
				return mDiameter;
			}
			set
			{
				mDiameter = value;
			}
		}

		public double Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}

		public double DistToPrep
		{
			get
			{
				return mDistToPrep;
			}
			set
			{
				mDistToPrep = value;
			}
		}

		public int StrategyType
		{
			get
			{
				return mStrategyType;
			}
			set
			{
				mStrategyType = value;
			}
		}

		public uint GroupSize
		{
			get
			{
				return mGroupSize;
			}
			set
			{
				mGroupSize = value;
			}
		}

		public double PinDistance
		{
			get
			{
				return mPinDistance;
			}
			set
			{
				mPinDistance = value;
			}
		}

		public bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mPinBelowEmergenceProfile;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mPinBelowEmergenceProfile = value;
			}
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIgnoreEquator;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mIgnoreEquator = value;
			}
		}
	}

	/// <summary>
	/// Plain holder for lower-denture connector settings. It matches the upper-denture holder, plus
	/// an inner group size and an inner pin distance.
	/// </summary>
	public sealed class ConnectorProfileParamsLowerDenture
	{
		private int mShapeType;

		private double mAngle;

		private double mDiameter;

		private double mWidth;

		private double mDistToPrep;

		private int mStrategyType;

		private uint mGroupSize;

		/// <summary>
		/// GroupSizeInner sits beside GroupSize. Both are uint and are not related to each other by
		/// any check.
		/// </summary>
		private uint mGroupSizeInner;

		private double mPinDistance;

		private double mPinDistanceInner;

		[MarshalAs(UnmanagedType.U1)]
		private bool mPinBelowEmergenceProfile;

		[MarshalAs(UnmanagedType.U1)]
		private bool mIgnoreEquator;

		public int ShapeType
		{
			get
			{
				return mShapeType;
			}
			set
			{
				mShapeType = value;
			}
		}

		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}

		public double Diameter
		{
			get
			{
				return mDiameter;
			}
			set
			{
				mDiameter = value;
			}
		}

		public double Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}

		public double DistToPrep
		{
			get
			{
				return mDistToPrep;
			}
			set
			{
				mDistToPrep = value;
			}
		}

		public int StrategyType
		{
			get
			{
				return mStrategyType;
			}
			set
			{
				mStrategyType = value;
			}
		}

		public uint GroupSize
		{
			get
			{
				return mGroupSize;
			}
			set
			{
				mGroupSize = value;
			}
		}

		public uint GroupSizeInner
		{
			get
			{
				return mGroupSizeInner;
			}
			set
			{
				mGroupSizeInner = value;
			}
		}

		public double PinDistance
		{
			get
			{
				return mPinDistance;
			}
			set
			{
				mPinDistance = value;
			}
		}

		public double PinDistanceInner
		{
			get
			{
				return mPinDistanceInner;
			}
			set
			{
				mPinDistanceInner = value;
			}
		}

		public bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mPinBelowEmergenceProfile;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mPinBelowEmergenceProfile = value;
			}
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIgnoreEquator;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mIgnoreEquator = value;
			}
		}
	}

	/// <summary>
	/// Base of the four connector-generation wrappers. Through fmWrapper.Properties it can take
	/// part in the IComparable sort, but on its own it has only fixed strings and a type-only
	/// comparison.
	/// </summary>
	public class ConnectorGenerationProfile : fmWrapper.Properties, IComparable
	{
		/// <summary>
		/// Both strings are the same constant. Each subclass hides them with new, so a reference
		/// typed as ConnectorGenerationProfile always yields "connectorGenerationProfile", even
		/// when the object is a subclass with its own strType.
		/// </summary>
		public string strType => "connectorGenerationProfile";

		public string strParams => "connectorGenerationProfile";

		/// <summary>
		/// Compares by type only, never by any setting. Any ConnectorGenerationProfile, including
		/// every subclass, compares as equal, and every other object, null included, gives -1.
		/// </summary>
		public override int CompareTo(object obj)
		{
			if (obj is ConnectorGenerationProfile)
			{
				// string.Compare("", "") is always 0, so this branch returns 0.
				return string.Compare("", "");
			}

			return -1;
		}
	}

	public sealed partial class ConnectorGenerationSinglePartProfile : ConnectorGenerationProfile
	{
		/// <summary>
		/// Every property in this class follows one pattern. The getter calls a Module1 function
		/// with this.connectorGenerationSinglePartProfile() and returns its result. The setter
		/// calls the paired Module1 function with the same argument and the value.
		/// </summary>
		public new unsafe int ShapeType
		{
			get
			{
                int result = global::Module1.ajqz(this.connectorGenerationSinglePartProfile());
				// GC.KeepAlive(this) keeps this object reachable until after the Module1 call has
				// returned. Without it the collector could reclaim the wrapper while the value
				// taken from it is still being used in the call.
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqy(this.connectorGenerationSinglePartProfile(), (int)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double Width
		{
			get
			{
                double result = global::Module1.ajrb(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajra(this.connectorGenerationSinglePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Size takes the place of the Angle and Diameter fields of the plain holders. No
		/// conversion between them is shown.
		/// </summary>
		public unsafe double Size
		{
			get
			{
                double result = global::Module1.ajrf(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajre(this.connectorGenerationSinglePartProfile(), (double)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
                double result = global::Module1.ajrh(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajrg(this.connectorGenerationSinglePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajrj(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                // The parameter carries MarshalAs U1, so the flag is described as a single byte.
                // The (bool) cast changes nothing.
                global::Module1.ajri(this.connectorGenerationSinglePartProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajrl(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajrk(this.connectorGenerationSinglePartProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// GroupSize and PinDistance are both kept. strParams shows only one of them, picked by
		/// StrategyType.
		/// </summary>
		public unsafe uint GroupSize
		{
			get
			{
                uint result = global::Module1.ajrn(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajrm(this.connectorGenerationSinglePartProfile(), (uint)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistance
		{
			get
			{
                double result = global::Module1.ajrp(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajro(this.connectorGenerationSinglePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe int StrategyType
		{
			get
			{
                int result = global::Module1.ajrr(this.connectorGenerationSinglePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajrq(this.connectorGenerationSinglePartProfile(), (int)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// strType comes from DisplayString of the inherited Type member, not from a constant. It
		/// is reached only through a reference typed as this class.
		/// </summary>
		public new string strType => Type.DisplayString;

		/// <summary>
		/// Builds a short parameter label from the strategy. StrategyType is read through Module1
		/// up to twice, and then GroupSize or PinDistance is read once.
		/// </summary>
		public new string strParams
		{
			get
			{
				// Strategy 0 shows the group size, for example GroupSize 3 gives "3".
				if (StrategyType == 0)
				{
					return GroupSize.ToString();
				}

				// Strategy 1 shows the pin distance using double.ToString(), which follows the
				// current culture. For example, 2.5 prints as "2.5" or "2,5" depending on the
				// culture.
				if (StrategyType == 1)
				{
					double pinDistance = PinDistance;

					return pinDistance.ToString();
				}

				// Any other strategy code, such as 2 or -1, gives an empty label.
				return "";
			}
		}

		/// <summary>
		/// This hides the base CompareTo instead of overriding it, so callers that go through
		/// IComparable or a base-typed reference reach the base version. This one returns 0 for any
		/// other single-part profile and -1 for everything else.
		/// </summary>
		public new int CompareTo(object obj)
		{
			if (obj is ConnectorGenerationSinglePartProfile)
			{
				return string.Compare("", "");
			}

			return -1;
		}
	}

	public sealed partial class ConnectorGenerationBridgePartProfile : ConnectorGenerationProfile
	{
		/// <summary>
		/// Bridge-part wrapper. It follows the same getter and setter pattern with
		/// this.connectorGenerationBridgePartProfile(), and adds HonourPontics and four pin
		/// distances but no strategy or group size.
		/// </summary>
		public new unsafe int ShapeType
		{
			get
			{
                int result = global::Module1.ajpz(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajpy(this.connectorGenerationBridgePartProfile(), (int)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double Width
		{
			get
			{
                double result = global::Module1.ajqb(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqa(this.connectorGenerationBridgePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double Size
		{
			get
			{
                double result = global::Module1.ajqf(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqe(this.connectorGenerationBridgePartProfile(), (double)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
                double result = global::Module1.ajqh(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqg(this.connectorGenerationBridgePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajqj(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajqi(this.connectorGenerationBridgePartProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajql(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajqk(this.connectorGenerationBridgePartProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajqn(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajqm(this.connectorGenerationBridgePartProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The four pin distances each map to their own pair of Module1 functions. Setting one does
		/// not change the others in the shown code.
		/// </summary>
		public unsafe double PinDistanceInner
		{
			get
			{
                double result = global::Module1.ajqp(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqo(this.connectorGenerationBridgePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistanceOuter
		{
			get
			{
                double result = global::Module1.ajqr(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqq(this.connectorGenerationBridgePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistanceInnerS
		{
			get
			{
                double result = global::Module1.ajqt(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqs(this.connectorGenerationBridgePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistanceOuterS
		{
			get
			{
                double result = global::Module1.ajqv(this.connectorGenerationBridgePartProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajqu(this.connectorGenerationBridgePartProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public new string strType => Type.DisplayString;

		/// <summary>
		/// The label is only the HonourPontics flag, given as "True" or "False" by bool.ToString().
		/// Unlike the other wrappers, it does not depend on a strategy.
		/// </summary>
		public new string strParams
		{
			get
			{
				bool honourPontics = HonourPontics;

				return honourPontics.ToString();
			}
		}

		/// <summary>
		/// This hides the base CompareTo. It gives 0 when the other object is a bridge-part profile
		/// and -1 otherwise.
		/// </summary>
		public new int CompareTo(object obj)
		{
			if (obj is ConnectorGenerationBridgePartProfile)
			{
				return string.Compare("", "");
			}

			return -1;
		}
	}

	public sealed partial class ConnectorGenerationUpperDentureProfile : ConnectorGenerationProfile
	{
		/// <summary>
		/// Upper-denture wrapper. It uses the same per-property pattern as the single-part wrapper,
		/// with this.connectorGenerationUpperDentureProfile() and its own Module1 functions.
		/// </summary>
		public new unsafe int ShapeType
		{
			get
			{
                int result = global::Module1.ajtv(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajtu(this.connectorGenerationUpperDentureProfile(), (int)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe double Width
		{
			get
			{
                double result = global::Module1.ajtx(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajtw(this.connectorGenerationUpperDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double Size
		{
			get
			{
                double result = global::Module1.ajub(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajua(this.connectorGenerationUpperDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
                double result = global::Module1.ajud(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajuc(this.connectorGenerationUpperDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajuf(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajue(this.connectorGenerationUpperDentureProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajuh(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajug(this.connectorGenerationUpperDentureProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe uint GroupSize
		{
			get
			{
                uint result = global::Module1.ajuj(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajui(this.connectorGenerationUpperDentureProfile(), (uint)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistance
		{
			get
			{
                double result = global::Module1.ajul(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajuk(this.connectorGenerationUpperDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe int StrategyType
		{
			get
			{
                int result = global::Module1.ajun(this.connectorGenerationUpperDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajum(this.connectorGenerationUpperDentureProfile(), (int)value);
				GC.KeepAlive(this);
			}
		}

		public new string strType => Type.DisplayString;

		/// <summary>
		/// This uses the same strategy rule as the single-part wrapper: 0 gives GroupSize, 1 gives
		/// PinDistance with culture-dependent formatting, and any other code gives "".
		/// </summary>
		public new string strParams
		{
			get
			{
				if (StrategyType == 0)
				{
					return GroupSize.ToString();
				}

				if (StrategyType == 1)
				{
					double pinDistance = PinDistance;

					return pinDistance.ToString();
				}

				return "";
			}
		}

		public new int CompareTo(object obj)
		{
			if (obj is ConnectorGenerationUpperDentureProfile)
			{
				return string.Compare("", "");
			}

			return -1;
		}
	}

	public sealed partial class ConnectorGenerationLowerDentureProfile : ConnectorGenerationProfile
	{
		/// <summary>
		/// Lower-denture wrapper. It uses the same pattern with
		/// this.connectorGenerationLowerDentureProfile() and adds the inner group size and inner
		/// pin distance.
		/// </summary>
		public new unsafe int ShapeType
		{
			get
			{
                int result = global::Module1.ajsx(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajsw(this.connectorGenerationLowerDentureProfile(), (int)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe double Width
		{
			get
			{
                double result = global::Module1.ajsz(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajsy(this.connectorGenerationLowerDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double Size
		{
			get
			{
                double result = global::Module1.ajtd(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajtc(this.connectorGenerationLowerDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
                double result = global::Module1.ajtf(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajte(this.connectorGenerationLowerDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajth(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajtg(this.connectorGenerationLowerDentureProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajtj(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajti(this.connectorGenerationLowerDentureProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// GroupSizeInner and PinDistanceInner each have their own Module1 functions, but strParams
		/// never shows them.
		/// </summary>
		public unsafe uint GroupSizeInner
		{
			get
			{
                uint result = global::Module1.ajtl(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajtk(this.connectorGenerationLowerDentureProfile(), (uint)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe uint GroupSize
		{
			get
			{
                uint result = global::Module1.ajtn(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajtm(this.connectorGenerationLowerDentureProfile(), (uint)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistanceInner
		{
			get
			{
                double result = global::Module1.ajtp(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajto(this.connectorGenerationLowerDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double PinDistance
		{
			get
			{
                double result = global::Module1.ajtr(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajtq(this.connectorGenerationLowerDentureProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		 public unsafe int StrategyType
		{
			get
			{
                int result = global::Module1.ajtt(this.connectorGenerationLowerDentureProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajts(this.connectorGenerationLowerDentureProfile(), (int)value);
				GC.KeepAlive(this);
			}
		}

		public new string strType => Type.DisplayString;

		/// <summary>
		/// Only the outer settings appear here. For strategy 0 with GroupSize 4 and GroupSizeInner
		/// 2, the label is "4".
		/// </summary>
		public new string strParams
		{
			get
			{
				if (StrategyType == 0)
				{
					return GroupSize.ToString();
				}

				if (StrategyType == 1)
				{
					double pinDistance = PinDistance;

					return pinDistance.ToString();
				}

				return "";
			}
		}

		/// <summary>
		/// This hides the base CompareTo. It gives 0 for any lower-denture profile and -1 for all
		/// else.
		/// </summary>
		public new int CompareTo(object obj)
		{
			if (obj is ConnectorGenerationLowerDentureProfile)
			{
				return string.Compare("", "");
			}

			return -1;
		}
	}

	/// <summary>
	/// Plain holder for general connector settings, with HonourPontics and the cut depth and safety
	/// distance. It has no pin distances, strategy, or PinBelowEmergenceProfile.
	/// </summary>
	public sealed class ConnectorProfileParams
	{
		private int mShapeType;

		private double mAngle;

		private double mDiameter;

		private double mWidth;

		private double mDistToPrep;

		/// <summary>
		/// GroupSize is a signed int here but a uint on ConnectorProfile, so copying a negative
		/// value between them needs a cast. In an unchecked context -1 becomes 4294967295.
		/// </summary>
		private int mGroupSize;

		[MarshalAs(UnmanagedType.U1)]
		private bool mHonourPontics;

		[MarshalAs(UnmanagedType.U1)]
		private bool mIgnoreEquator;

		/// <summary>
		/// This field is not clamped. ConnectorProfile.CutDepthPercentage limits its value to
		/// 0..100, but this one stores anything, such as 250.
		/// </summary>
		private int mCutDepthPercentage;

		private double mCutSafetyDistToPart;

		public int ShapeType
		{
			get
			{
				return mShapeType;
			}
			set
			{
				mShapeType = value;
			}
		}

		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}

		public double Diameter
		{
			get
			{
				return mDiameter;
			}
			set
			{
				mDiameter = value;
			}
		}

		public double Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}

		public double DistToPrep
		{
			get
			{
				return mDistToPrep;
			}
			set
			{
				mDistToPrep = value;
			}
		}

		public int GroupSize
		{
			get
			{
				return mGroupSize;
			}
			set
			{
				mGroupSize = value;
			}
		}

		public bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mHonourPontics;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mHonourPontics = value;
			}
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIgnoreEquator;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mIgnoreEquator = value;
			}
		}

		public int CutDepthPercentage
		{
			get
			{
				return mCutDepthPercentage;
			}
			set
			{
				mCutDepthPercentage = value;
			}
		}

		public double CutSafetyDistToPart
		{
			get
			{
				return mCutSafetyDistToPart;
			}
			set
			{
				mCutSafetyDistToPart = value;
			}
		}
	}

	public sealed partial class ConnectorProfile : fmWrapper.Properties, IComparable
	{
		/// <summary>
		/// Read-only flag. It is read through Module1 on each access and has no setter here.
		/// </summary>
		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajst(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Every property of ConnectorProfile follows one pattern. It calls a Module1 function with
		/// this.connectorProfile(), then calls GC.KeepAlive(this) so the object stays reachable
		/// until the call returns.
		/// </summary>
		public new unsafe int ShapeType
		{
			get
			{
                int result = global::Module1.ajrx(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajrw(this.connectorProfile(), (int)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe double Size
		{
			get
			{
                double result = global::Module1.ajsb(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajsa(this.connectorProfile(), (double)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe double Width
		{
			get
			{
                double result = global::Module1.ajsd(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajsc(this.connectorProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
                double result = global::Module1.ajsf(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajse(this.connectorProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajsh(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajsg(this.connectorProfile(), (bool)value);
                GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// This is exposed as uint but moved through Module1 as int, with a cast in each direction.
		/// </summary>
		public unsafe uint GroupSize
		{
			get
			{
                int result = global::Module1.ajsj(this.connectorProfile());
				GC.KeepAlive(this);
				// In the default unchecked context, a negative int from Module1 wraps around, for
				// example -1 becomes 4294967295.
				return (uint)result;
			}
			set
			{
                // In the default unchecked context, values above int.MaxValue wrap to negative,
                // for example 3000000000 becomes -1294967296.
                global::Module1.ajsi(this.connectorProfile(), (int)value);
                GC.KeepAlive(this);
			}
		}

		public unsafe bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajsl(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajsk(this.connectorProfile(), (bool)value);
                GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The getter returns whatever Module1 gives back. Only the setter limits the range.
		/// </summary>
		public unsafe int CutDepthPercentage
		{
			get
			{
                int result = global::Module1.ajso(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				// Clamps before writing, for example 150 is stored as 100 and -5 as 0. The upper
				// check runs first, but since the two ranges do not overlap the order does not
				// change the result.
				if (value > 100)
				{
					value = 100;
				}

				if (value < 0)
				{
					value = 0;
				}

                global::Module1.ajsn(this.connectorProfile(), (int)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double CutSafetyDistToPart
		{
			get
			{
                double result = global::Module1.ajsq(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			set
			{
                global::Module1.ajsp(this.connectorProfile(), (double)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Only ConnectorProfile has this flag. None of the holder or generation classes carries
		/// it.
		/// </summary>
		public unsafe bool UseForScrewchannel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
                bool result = global::Module1.ajss(this.connectorProfile());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
                global::Module1.ajsr(this.connectorProfile(), (bool)value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Returns the inherited Name, so lists and other displays that call ToString show the
		/// profile's name.
		/// </summary>
		public sealed override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// This overrides the base CompareTo, so it is used whether the call comes through
		/// IComparable, a base reference, or this type.
		/// </summary>
		public sealed override int CompareTo(object obj)
		{
			ConnectorProfile connectorProfile = obj as ConnectorProfile;

			// Null, or any object that is not a ConnectorProfile, gives -1 instead of throwing.
			if (connectorProfile == null)
			{
				return -1;
			}

			// Sorts by Name using culture-sensitive string.Compare. A null Name sorts before any
			// non-null name, and two null names compare as equal.
			return string.Compare(Name, connectorProfile.Name);
		}
	}
}
