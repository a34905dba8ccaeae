/*
 * A plain managed container for one set of support-structure profile values. Each property reads
 * or writes only its own private field, with no native object, validation or change notification
 * involved.
 */
namespace Sylenix.Dental
{
	/// <summary>
	/// Field for field, this has the same layout as SLMSupportStructureProfileParamsSinglePart. The
	/// two are separate classes, though, so one cannot be assigned to the other, and values have to
	/// be copied property by property.
	/// </summary>
	public sealed class SLMSupportStructureProfileParams
	{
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
		/// MaximumAngle, like the other doubles, is stored as given; NaN and negative values are
		/// not rejected.
		/// </summary>
		private double mMaximumAngle;
		private double mSafetyOffset;
		private double mInnerDistance;
		private double mMinimalDistance;
		private double mDistToPrep;
		private double mPinSegmentAngle;

		/// <summary>
		/// Sets no initial values, so every number, AlgoType included, starts at 0 until a caller
		/// fills it in.
		/// </summary>
		public SLMSupportStructureProfileParams()
		{
		}

		/// <summary>
		/// Stored as a plain int, with no mapping to named algorithm kinds.
		/// </summary>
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

}
