/*
 * Plain data holder for connector profile settings. Each property reads and writes one private
 * field with no validation and no native call. A fresh instance has all numbers at zero and both
 * flags false.
 */
namespace Sylenix.Dental
{
	#region ConnectorProfileParamsSinglePart

	public sealed class ConnectorProfileParamsSinglePart
	{
		private	int			mShapeType = 0;
		private	double		mAngle = 0;
		private	double		mDiameter = 0;
		private	double		mWidth= 0;
		private	double		mDistToPrep= 0;
		/// <summary>
		/// Like ShapeType, this is a raw int, so any value, including a negative one, is stored as
		/// given.
		/// </summary>
		private	int			mStrategyType = 0;
		/// <summary>
		/// Unsigned, so a negative value can't be assigned without an explicit cast; the starting
		/// value is zero.
		/// </summary>
		private	uint		mGroupSize = 0;
		private	double		mPinDistance = 0;
		private	bool		mPinBelowEmergenceProfile = false;
		private	bool		mIgnoreEquator = false;

		public int ShapeType { get { return mShapeType; } set { mShapeType = value; } }
		public double Angle { get { return mAngle; } set { mAngle = value; } }
		public double Diameter { get { return mDiameter; } set { mDiameter = value; } }
		public double Width { get { return mWidth; } set { mWidth = value; } }
		public double DistToPrep { get { return mDistToPrep; } set { mDistToPrep = value; } }
		public int StrategyType { get { return mStrategyType; } set { mStrategyType = value; } }
		public uint GroupSize { get { return mGroupSize; } set { mGroupSize = value; } }
		public double PinDistance { get { return mPinDistance; } set { mPinDistance = value; } }
		public bool PinBelowEmergenceProfile { get { return mPinBelowEmergenceProfile; } set { mPinBelowEmergenceProfile = value; } }
		public bool IgnoreEquator { get { return mIgnoreEquator; } set { mIgnoreEquator = value; } }
	}
	
	#endregion // ConnectorProfileParamsSinglePart
}
