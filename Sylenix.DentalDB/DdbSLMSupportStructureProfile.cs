/*
 * Holds SLM support structure settings in three forms: two plain parameter classes with identical
 * fields, a native-backed SLMSupportStructureProfile whose every accessor calls a native getter or
 * setter through the pointer from slmSupportStructureProfile(), and generation profiles that only
 * expose a type string and a parameter string. The parameter classes store values in their own
 * fields and hold no pointer, so nothing links them to a native profile. Native-backed accessors
 * go to native code on every access and call GC.KeepAlive afterwards.
 * SLMSupportStructureProfileSet owns one pointer, which ReleaseInstance clears before the native
 * release, reached through Dispose and then Dispose(true).
 */
using System;
using static mellanor.NativeApi;

namespace Sylenix
{
	namespace DentalDB
	{
		/// <summary>
		/// Plain managed copy of the support structure settings with no link to a native profile;
		/// changes here never reach native code.
		/// </summary>
		public sealed class SLMSupportStructureProfileParams
		{
			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			int mAlgoType;
			/// <summary>
			/// Every field starts at the C# default of 0 or 0.0 until a setter runs; no value is
			/// taken from a native profile.
			/// </summary>
			double mPinDiameter;
			double mConDiameter;
			double mConHighness;
			double mConGoInside;
			double mBarDiameter;
			double mBarDistance;
			double mBarZOffset;
			double mBorderLength;
			double mMaximumAngle;
			double mSafetyOffset;
			double mInnerDistance;
			double mMinimalDistance;
			double mDistToPrep;
			double mPinSegmentAngle;


			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public int AlgoType
			{
				get => mAlgoType;
                set => mAlgoType = value;
			}

			/// <summary>
			/// Setters store any double as given, including negative values, NaN or infinity;
			/// nothing here checks ranges.
			/// </summary>
			public double PinDiameter
			{
				get => mPinDiameter;
                set => mPinDiameter = value;
			}

			public double ConDiameter
			{
				get =>  mConDiameter;
                set => mConDiameter = value;
			}

			public double ConHighness
			{
				get => mConHighness;
                set => mConHighness = value;
			}

			public double ConGoInside
			{
				get => mConGoInside;
                set => mConGoInside = value;
			}

			public double BarDiameter
			{
				get => mBarDiameter;
                set => mBarDiameter = value;
			}

			public double BarDistance
			{
				get => mBarDistance;
                set => mBarDistance = value;
			}

			public double BarZOffset
			{
				get => mBarZOffset;
                set => mBarZOffset = value;
			}

			public double BorderLength
			{
				get => mBorderLength;
                set => mBorderLength = value;
			}

			public double MaximumAngle
			{
				get => mMaximumAngle;
                set => mMaximumAngle = value;
			}

			public double SafetyOffset
			{
				get => mSafetyOffset;
                set => mSafetyOffset = value;
			}

			public double InnerDistance
			{
				get => mInnerDistance;
                set => mInnerDistance = value;
			}

			public double MinimalDistance
			{
				get => mMinimalDistance;
                set => mMinimalDistance = value;
			}

			public double DistToPrep
			{
				get => mDistToPrep;
                set => mDistToPrep = value;
			}

			public double PinSegmentAngle
			{
				get => mPinSegmentAngle;
                set => mPinSegmentAngle = value;
			}
		};
		//------------------------------------------------------------------------
		//------------------------------------------------------------------------
		public sealed class SLMSupportStructureProfileParamsSinglePart
		{
			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			int mAlgoType;
			/// <summary>
			/// Same fields as SLMSupportStructureProfileParams, kept as a separate type for
			/// single-part profiles.
			/// </summary>
			double mPinDiameter;
			/// <summary>
			/// As in the multi-part class, every field is 0 or 0.0 until set, and setters store
			/// values without checks.
			/// </summary>
			double mConDiameter;
			double mConHighness;
			double mConGoInside;
			double mBarDiameter;
			double mBarDistance;
			double mBarZOffset;
			double mBorderLength;
			double mMaximumAngle;
			double mSafetyOffset;
			double mInnerDistance;
			double mMinimalDistance;
			double mDistToPrep;
			double mPinSegmentAngle;


			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public int AlgoType
			{
				get => mAlgoType;
				set => mAlgoType = value;
			}

			public double PinDiameter
			{
				get => mPinDiameter;
				set => mPinDiameter = value;
			}

			public double ConDiameter
			{
				get =>  mConDiameter;
				set => mConDiameter = value;
			}

			public double ConHighness
			{
				get => mConHighness;
				set => mConHighness = value;
			}

			public double ConGoInside
			{
				get => mConGoInside;
				set => mConGoInside = value;
			}

			public double BarDiameter
			{
				get => mBarDiameter;
				set => mBarDiameter = value;
			}

			public double BarDistance
			{
				get => mBarDistance;
				set => mBarDistance = value;
			}

			public double BarZOffset
			{
				get => mBarZOffset;
				set => mBarZOffset = value;
			}

			public double BorderLength
			{
				get => mBorderLength;
				set => mBorderLength = value;
			}

			public double MaximumAngle
			{
				get => mMaximumAngle;
				set => mMaximumAngle = value;
			}

			public double SafetyOffset
			{
				get => mSafetyOffset;
				set => mSafetyOffset = value;
			}

			public double InnerDistance
			{
				get => mInnerDistance;
				set => mInnerDistance = value;
			}

			public double MinimalDistance
			{
				get => mMinimalDistance;
				set => mMinimalDistance = value;
			}

			public double DistToPrep
			{
				get => mDistToPrep;
				set => mDistToPrep = value;
			}

			public double PinSegmentAngle
			{
				get => mPinSegmentAngle;
				set => mPinSegmentAngle = value;
			}
		};
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public class SLMSupportStructureGenerationProfile: Dental.Properties, System.IComparable
		{
			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public String strType
			{
				// strType and strParams both return the same fixed string for the base profile.
				get =>  "slmSupportStructureGenerationProfile";
			}

			public String strParams
			{
				// Returns the same fixed string as strType, so the base profile carries no setting
				// values in its parameter text.
				get => "slmSupportStructureGenerationProfile";
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public int CompareTo(Object obj)
			{
				// Non-profiles sort first; any two generation profiles compare as equal, since
				// both sides are the same empty string.
				if(!(obj is SLMSupportStructureGenerationProfile))
					return -1;
				// string.Compare on two empty strings always gives 0, so the type test above is
				// the only thing that decides the result.
				return string.Compare("","");
			}
		};
		//------------------------------------------------------------------------
		//------------------------------------------------------------------------
		public sealed partial class SLMSupportStructureGenerationSinglePartProfile: SLMSupportStructureGenerationProfile
		{
			
			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
        	public String strType
			{
				// This hides the base strType; callers holding the base type still get the fixed
				// base string.
				get =>  Type.DisplayString;
			}

			/// <summary>
			/// Like strType, this hides the base member rather than overriding it: through a
			/// SLMSupportStructureGenerationProfile reference the fixed base string comes back, not
			/// the SafetyOffset text.
			/// </summary>
			public String strParams
			{
                get {
                    // The parameter text is SafetyOffset formatted with the current culture, e.g.
                    // 0.25 may appear as "0,25".
                    double d = SafetyOffset;
                    // No format string is given, so the default double formatting decides how many
                    // digits appear.
                    return d.ToString();
                }
			}

			/// <summary>
			/// Hides rather than overrides the base CompareTo, so the method called depends on the
			/// static type.
			/// </summary>
			public int CompareTo(Object obj)
			{
				// A null argument fails the is test and also gets -1; since the class is sealed,
				// the test matches only this exact type.
				if(!(obj is SLMSupportStructureGenerationSinglePartProfile))
					return -1;
				// All single-part profiles compare as equal.
				return string.Compare("","");
			}
		};
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed partial class SLMSupportStructureProfile: Dental.Properties, System.IComparable
		{
			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public unsafe int AlgoType
			{
				get
				{
					// AlgoType is passed through as a plain int with no check against known
					// algorithms.
					int iVal = slmSupportStructureProfile_getAlgoType(slmSupportStructureProfile());
					// KeepAlive has to stay after the native call: placed earlier, the wrapper
					// could stop being reachable before native code is done with the pointer.
					GC.KeepAlive(this);
					return iVal;
				}
				set
				{
					// Any native return value is not inspected, so whether a value was accepted
					// can only be seen by reading the property back.
					slmSupportStructureProfile_setAlgoType(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			/// <summary>
			/// Unlike PinDiameter in the params classes, which returns a stored field, this reads
			/// the native profile on each access.
			/// </summary>
			public unsafe double PinDiameter
			{
				get
				{
					// Each accessor hits the native profile directly and calls KeepAlive
					// afterwards so the wrapper is not collected mid-call.
					double dVal = slmSupportStructureProfile_getPinDiameter(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					// Values are passed unchecked; any range limits are up to the native profile.
					slmSupportStructureProfile_setPinDiameter(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double ConDiameter
			{
				get
				{
					double dVal = slmSupportStructureProfile_getConDiameter(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setConDiameter(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double ConHighness
			{
				get
				{
					double dVal = slmSupportStructureProfile_getConHighness(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setConHighness(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double ConGoInside
			{
				get
				{
					double dVal = slmSupportStructureProfile_getConGoInside(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setConGoInside(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			/// <summary>
			/// BarDiameter, BarDistance and BarZOffset are three independent native values; setting
			/// one does not touch the others here.
			/// </summary>
			public unsafe double BarDiameter
			{
				get
				{
					double dVal = slmSupportStructureProfile_getBarDiameter(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setBarDiameter(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double BarDistance
			{
				get
				{
					double dVal = slmSupportStructureProfile_getBarDistance(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setBarDistance(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double BarZOffset
			{
				get
				{
					double dVal = slmSupportStructureProfile_getBarZOffset(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setBarZOffset(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double BorderLength
			{
				get
				{
					double dVal = slmSupportStructureProfile_getBorderLength(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setBorderLength(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			/// <summary>
			/// Goes to the support structure profile's own native calls, not the labeled tag calls
			/// behind LabeledTagProfile.SafetyOffset.
			/// </summary>
			public unsafe double SafetyOffset
			{
				get
				{
					double dVal = slmSupportStructureProfile_getSafetyOffset(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setSafetyOffset(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			/// <summary>
			/// InnerDistance and MinimalDistance are separate native values; nothing here checks
			/// one against the other.
			/// </summary>
			public unsafe double InnerDistance
			{
				get
				{
					double dVal = slmSupportStructureProfile_getInnerDistance(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setInnerDistance(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double MinimalDistance
			{
				get
				{
					double dVal = slmSupportStructureProfile_getMinimalDistance(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setMinimalDistance(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double DistToPrep
			{
				get
				{
					double dVal = slmSupportStructureProfile_getDistToPrep(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					slmSupportStructureProfile_setDistToPrep(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe double PinSegmentAngle
			{
				get
				{
					double dVal = slmSupportStructureProfile_getPinSegmentAngle(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					// Every double accessor of this profile has a same-named property in both
					// params classes, whose fields start at zero rather than at the native value.
					slmSupportStructureProfile_setPinSegmentAngle(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public unsafe bool IsActive
			{
				get
				{
					// IsActive is writable from managed code, unlike IsUserdefined below.
					bool bVal = slmSupportStructureProfile_isActive(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return bVal;
				}
				set
				{
					slmSupportStructureProfile_setIsActive(slmSupportStructureProfile(), value);
					GC.KeepAlive(this);
				}
			}

			public unsafe bool IsUserdefined
			{
				get
				{
					// Read-only: whether a profile is user-defined is decided natively.
					bool bVal = slmSupportStructureProfile_isUserdefined(slmSupportStructureProfile());
					GC.KeepAlive(this);
					return bVal;
				}
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public override String ToString()
			{
				// Returns Name as is, the same value CompareTo orders by, so a sorted list reads
				// in culture-aware name order.
				return Name;
			}

			public int CompareTo(Object obj)
			{
				// Null and other types sort first; otherwise order is by culture-aware Name
				// comparison.
				SLMSupportStructureProfile other = obj as SLMSupportStructureProfile;
				// The as cast yields null both for a null argument and for another type, so this
				// single check covers both.
				if(other == null)
					return -1;
				// String.Compare puts a null Name before any non-null one and treats two null
				// Names as equal.
				return String.Compare(Name,other.Name);
			}
		}

		//------------------------------------------------------------------------
		//------------------------------------------------------------------------
		public sealed class SLMSupportStructureProfileSet : IDisposable
		{
			/// <summary>
			/// A non-null value marks a native set not yet released; ReleaseInstance is the only
			/// member that reads or writes it.
			/// </summary>
			unsafe mellanor.slmSupportStructureProfileSet* mpInstance;

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			unsafe void ReleaseInstance()
			{
				// Clearing the pointer before release means later Dispose calls do nothing.
				if(mpInstance != null)
				{
					mpInstance = null;
					// The native release takes no argument and acts on the whole support structure
					// set.
					slmSupportStructureProfileSetRelease();
				}
				GC.KeepAlive(this);
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			protected void Dispose(bool bDispose)
			{
				// With false nothing is released; only the public Dispose passes true.
				if(bDispose)
					ReleaseInstance();
			}

			/// <summary>
			/// Releases natively and skips finalization, since no native state remains.
			/// </summary>
			public void Dispose()
			{
				// Repeated calls run ReleaseInstance again but find mpInstance already null, so
				// the native release is not repeated.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
	}
}
