/*
 * Holds connector profile settings as plain mutable properties, each backed by one private field.
 * Nothing is validated or sent to native code. A new instance starts with every number at zero and
 * every flag false.
 */
namespace Sylenix.Dental
{
	#region ConnectorProfileParams
	
	public sealed class ConnectorProfileParamsBridgePart
	{
		/// <summary>
		/// Kept as a raw int rather than an enum, so any value is accepted without a range check.
		/// </summary>
		private	int			mShapeType = 0;
		private	double		mAngle = 0;
		private	double		mDiameter = 0;
		private	double		mWidth= 0;
		private	double		mDistToPrep= 0;
		private	bool		mPinBelowEmergenceProfile = false;
		private	bool		mIgnoreEquator = false;
		private	bool		mHonourPontics = false;
		private	double		mPinDistanceInner = 0;
		private	double		mPinDistanceOuter = 0;
		/// <summary>
		/// The S-suffixed pair is stored independently of PinDistanceInner and PinDistanceOuter,
		/// and setting one never changes the other.
		/// </summary>
		private	double		mPinDistanceInnerS = 0;
		private	double		mPinDistanceOuterS = 0;

		public int ShapeType { get { return mShapeType; } set { mShapeType = value; } }
		public double Angle { get { return mAngle; } set { mAngle = value; } }
		public double Diameter { get { return mDiameter; } set { mDiameter = value; } }
		public double Width { get { return mWidth; } set { mWidth = value; } }
		public double DistToPrep { get { return mDistToPrep; } set { mDistToPrep = value; } }
		public bool PinBelowEmergenceProfile { get { return mPinBelowEmergenceProfile; } set { mPinBelowEmergenceProfile = value; } }
		public bool IgnoreEquator { get { return mIgnoreEquator; } set { mIgnoreEquator = value; } }
		public bool HonourPontics { get { return mHonourPontics; } set { mHonourPontics = value; } }
		public double PinDistanceInner { get { return mPinDistanceInner; } set { mPinDistanceInner = value; } }
		public double PinDistanceOuter { get { return mPinDistanceOuter; } set { mPinDistanceOuter = value; } }
		public double PinDistanceInnerS { get { return mPinDistanceInnerS; } set { mPinDistanceInnerS = value; } }
		public double PinDistanceOuterS { get { return mPinDistanceOuterS; } set { mPinDistanceOuterS = value; } }
	}

	#endregion // ConnectorProfileParams
}
