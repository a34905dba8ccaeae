namespace Sylenix.Dental
{
	/// <summary>
	/// Parameter für einen velteZo.net SLMLabeledTag Generator.
	/// </summary>
	public sealed class LabeledTagParams
	{
		private System.String mFontType;
		private System.Double mTextHeight;
		private System.Double mTextDepth;
		private System.Boolean mOutlineClosed;
		private System.String mText;
		private System.Double mPartDistance;
		private System.Double mPlaneThickness;
		private System.Double mPlaneSlope;
		private System.UInt32 mConnectorCount;
		private System.Double mConnectorRadius;
		private System.Double mConnectorSlope;
		private System.Boolean mSupportsOnPlane;
		private System.Double mResampleRes;
		private System.Double mMaximumAngle;
		private System.Double mOffset;
		private System.Double mDistToPrep;
		public LabeledTagParams()
		{
		}
		/// <summary>Schriftart, z. B. "Arial".</summary>
		public System.String FontType
		{
			get {
				return this.mFontType;
			}
			set {
				this.mFontType = value;
			}
		}
		/// <summary>Texthöhe, in [mm].</summary>
		public System.Double TextHeight
		{
			get {
				return this.mTextHeight;
			}
			set {
				this.mTextHeight = value;
			}
		}
		/// <summary>Texttiefe, in [mm].</summary>
		public System.Double TextDepth
		{
			get {
				return this.mTextDepth;
			}
			set {
				this.mTextDepth = value;
			}
		}
		/// <summary>Die Umrisse sind immer geschlossen, z.B. d, p, e. Eine spezielle Behandlung bekommt der Buchstabe I, so wird ein künstlicher Abschluss an den ersten Schnitt gesetzt.</summary>
		public System.Boolean OutlineClosed
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				return  this.mOutlineClosed;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				this.mOutlineClosed = value;
			}
		}
		/// <summary>Auszeichnungstext.</summary>
		public System.String Text
		{
			get {
				return this.mText;
			}
			set {
				this.mText = value;
			}
		}
		/// <summary>
		/// Distance of tag to dental part [mm].
		/// </summary>
		public System.Double PartDistance
		{
			get {
				return this.mPartDistance;
			}
			set {
				this.mPartDistance = value;
			}
		}
		/// <summary>
		/// Is thickness of the platform of the tag. (Don't bee confused with PlaneSlope.)
		/// </summary>
		public System.Double PlaneThickness
		{
			get {
				return this.mPlaneThickness;
			}
			set {
				this.mPlaneThickness = value;
			}
		}
		/// <summary>
		/// Angle of attach of the platform to the connectors.
		/// </summary>
		public System.Double PlaneSlope
		{
			get {
				return this.mPlaneSlope;
			}
			set {
				this.mPlaneSlope = value;
			}
		}
		/// <summary>
		/// Number of connectors to holde the platform.
		/// </summary>
		public System.UInt32 ConnectorCount
		{
			get {
				return this.mConnectorCount;
			}
			set {
				this.mConnectorCount = value;
			}
		}
		/// <summary>
		/// Connector's radius.
		/// </summary>
		public System.Double ConnectorRadius
		{
			get {
				return this.mConnectorRadius;
			}
			set {
				this.mConnectorRadius = value;
			}
		}
		/// <summary>
		/// Connector's smoothing angle [rad].
		/// Can be reduced, if too much connectors overlapps together.
		/// </summary>
		public System.Double ConnectorSlope
		{
			get {
				return this.mConnectorSlope;
			}
			set {
				this.mConnectorSlope = value;
			}
		}
		/// <summary>
		/// Do the connectors support on plane (for easier removal).
		/// </summary>
		public System.Boolean SupportsOnPlane
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				return  this.mSupportsOnPlane;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				this.mSupportsOnPlane = value;
			}
		}
		/// <summary>
		/// Resamples object for connecting tag on it [mm].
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
		/// Maximum angle of the connectors to the dental part (in radiants) for
		/// remeshing the connector.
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
		/// Safety offset [mm] to intended surface for attaching the connectors (to prevent
		/// the connector from becomming part of the connection surface).
		/// </summary>
		public System.Double Offset
		{
			get {
				return this.mOffset;
			}
			set {
				this.mOffset = value;
			}
		}
		/// <summary>
		/// Distance of Label from marginline [mm].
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
	}
}
