namespace Sylenix.Dental
{
	/// <summary>
	/// Parameter für einen velteZo.net DentalSLMSupportStructure Generator.
	/// </summary>
	public sealed class SLMSupportStructureParams
	{
		private System.Double mPinDiameter;
		private System.Double mConDiameter;
		private System.Double mConHighness;
		private System.Double mConGoInside;
		private System.Double mBarDiameter;
		private System.Double mBarDistance;
		private System.Double mBarZOffset;
		private System.Double mResampleRes;
		private System.Double mGridDistance;
		private System.Double mBorderLength;
		private System.Double mMaximumAngle;
		private System.Double mSurfaceAreas;
		private System.Double mSafetyOffset;
		private System.Double mMinimalDistance;
		private System.Double mDistToPrep;
		private System.Double mPinSegmentAngle;
		private System.UInt32 mAlgoType;
		public SLMSupportStructureParams()
		{
		}
		/// <summary>
		/// Maximum diameter of a pin.
		/// </summary>
		public System.Double PinDiameter
		{
			get {
				return this.mPinDiameter;
			}
			set {
				this.mPinDiameter = value;
			}
		}
		/// <summary>
		/// Diameter of the pin tip.
		/// Could tolerance -> Buffer zone +/-50micron.
		/// </summary>
		public System.Double ConDiameter
		{
			get {
				return this.mConDiameter;
			}
			set {
				this.mConDiameter = value;
			}
		}
		/// <summary>
		/// Thickness of the pin tip.
		/// It is from pin position to pin cone-less height.
		/// </summary>
		public System.Double ConHighness
		{
			get {
				return this.mConHighness;
			}
			set {
				this.mConHighness = value;
			}
		}
		/// <summary>
		/// Pushes a pin tip to inside of dental part for a smooth transition into dental part.
		/// </summary>
		public System.Double ConGoInside
		{
			get {
				return this.mConGoInside;
			}
			set {
				this.mConGoInside = value;
			}
		}
		/// <summary>
		/// Maximum diameter of a bar.
		/// </summary>
		public System.Double BarDiameter
		{
			get {
				return this.mBarDiameter;
			}
			set {
				this.mBarDiameter = value;
			}
		}
		/// <summary>
		/// Distance between two bars of the grid.
		/// </summary>
		public System.Double BarDistance
		{
			get {
				return this.mBarDistance;
			}
			set {
				this.mBarDistance = value;
			}
		}
		/// <summary>
		/// Offset for the z axis to tuning the grid thickness for SLMLabeledTag.
		/// </summary>
		public System.Double BarZOffset
		{
			get {
				return this.mBarZOffset;
			}
			set {
				this.mBarZOffset = value;
			}
		}
		/// <summary>
		/// Resamples object to achive best results during grid creation [mm].
		/// </summary>
		public System.Double ResampleRes
		{
			get {
				return this.mResampleRes;
			}
			set {
				this.mResampleRes = value;
			}
		}
		/// <summary>
		/// Used to increase or decrease the distance between the pins.
		/// </summary>
		public System.Double GridDistance
		{
			get {
				return this.mGridDistance;
			}
			set {
				this.mGridDistance = value;
			}
		}
		/// <summary>
		/// Specifies the length of the border of a surface for adding an extra pin if the surface is too big.
		/// </summary>
		public System.Double BorderLength
		{
			get {
				return this.mBorderLength;
			}
			set {
				this.mBorderLength = value;
			}
		}
		/// <summary>
		/// Maximum angle of the pin and bar to the dental part (in radiants) for
		/// remeshing the pin.
		/// </summary>
		public System.Double MaximumAngle
		{
			get {
				return this.mMaximumAngle;
			}
			set {
				this.mMaximumAngle = value;
			}
		}
		/// <summary>
		/// Specifies the surface area.
		/// </summary>
		public System.Double SurfaceAreas
		{
			get {
				return this.mSurfaceAreas;
			}
			set {
				this.mSurfaceAreas = value;
			}
		}
		/// <summary>
		/// Safety offset to intended surface for attaching the
		/// structure (to prevent it from beeing part of the dental object and for
		/// protecting the dental part).
		/// </summary>
		public System.Double SafetyOffset
		{
			get {
				return this.mSafetyOffset;
			}
			set {
				this.mSafetyOffset = value;
			}
		}
		/// <summary>
		/// Specifies the minimum distance between the pins in a grid.
		/// </summary>
		public System.Double MinimalDistance
		{
			get {
				return this.mMinimalDistance;
			}
			set {
				this.mMinimalDistance = value;
			}
		}
		/// <summary>
		/// Specifies the distance to a preparationline.
		/// </summary>
		public System.Double DistToPrep
		{
			get {
				return this.mDistToPrep;
			}
			set {
				this.mDistToPrep = value;
			}
		}
		/// <summary>
		/// Is an angle spread to be added to a segmented pinline.
		/// Range [0-6.28]
		/// </summary>
		public System.Double PinSegmentAngle
		{
			get {
				return this.mPinSegmentAngle;
			}
			set {
				this.mPinSegmentAngle = value;
			}
		}
		/// <summary>
		/// Chose the type of grid generation.
		/// 0 = Complete
		/// 1 = Calculation only requiring floats
		/// rest doesn't change algortihm for the moment!
		/// </summary>
		public System.UInt32 AlgoType
		{
			get {
				return this.mAlgoType;
			}
			set {
				this.mAlgoType = value;
			}
		}
	}
}
