/*
 * Holds one set of support-structure profile values in plain managed fields, with no native object
 * behind it. Each property reads or writes only its own backing field, so a value stays exactly as
 * the caller set it until it is changed again; nothing is checked, clamped or converted.
 */
namespace Sylenix.Dental
{
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	/// <summary>
	/// A mutable value bag whose fifteen properties have the same names and types as
	/// SLMSupportStructureProfileParams. An instance is tied to no profile, so changes here reach
	/// nothing else unless a caller copies them over.
	/// </summary>
	public sealed class SLMSupportStructureProfileParamsSinglePart
	{
		/// <summary>
		/// Kept as a raw int: any value, including a negative one, is stored and returned
		/// unchanged.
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

		/// <summary>
		/// Leaves every field at its default, so a fresh instance reports AlgoType 0 and 0.0 for
		/// each distance and angle until they are set.
		/// </summary>
		public SLMSupportStructureProfileParamsSinglePart()
		{
		}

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

		/// <summary>
		/// Like the other setters here, this accepts NaN, infinities and negative values without
		/// complaint.
		/// </summary>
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

}
