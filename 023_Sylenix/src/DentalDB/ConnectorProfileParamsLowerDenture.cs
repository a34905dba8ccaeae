namespace Sylenix.DentalDB
{
    /// <summary>
    /// helper class for getting and setting  the connector profile parameters for a lower denture item
    /// </summary>
    public sealed class ConnectorProfileParamsLowerDenture
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ConnectorProfileParamsLowerDenture()
        {
        }

        /// <summary>
        /// Raw int shape type; it is not validated.
        /// </summary>
        private int mShapeType;
        /// <summary>
        /// the shape type of the connector profile (one element from the bgProfileShapeType list in the databse: <see cref="Sylenix.DentalDB.BackgroundProfileShapeType"/>)
        /// </summary>
        public int ShapeType
        {
            get { return mShapeType; }
            set { mShapeType = value; }
        }
        private double mAngle;
        /// <summary>
        /// the angle of the connector in degree, differs for circular profiles on every cut plane
        /// </summary>
        public double Angle
        {
            get { return mAngle; }
            set { mAngle = value; }
        }
        private double mDiameter;
        /// <summary>
        /// the diameter of the connector that will be generated 
        /// </summary>
        public double Diameter
        {
            get { return mDiameter; }
            set { mDiameter = value; }
        }
        private double mWidth;
        /// <summary>
        /// the width of the connector that will be generated 
        /// </summary>
        public double Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }
        private double mDistToPrep;
        /// <summary>
        /// the distance of the connector from prep
        /// </summary>
        public double DistToPrep
        {
            get { return mDistToPrep; }
            set { mDistToPrep = value; }
        }
        private int mStrategyType;
        /// <summary>
        /// the strategy type for generating the connector
        /// </summary>
        public int StrategyType
        {
            get { return mStrategyType; }
            set { mStrategyType = value; }
        }
        private uint mGroupSize;
        /// <summary>
        /// the group size for the strategy as round, upwards (only for type 'group' (yet))
        /// </summary>
        public uint GroupSize
        {
            get { return mGroupSize; }
            set { mGroupSize = value; }
        }
        /// <summary>
        /// GroupSizeInner and PinDistanceInner apply to inner connector points, while GroupSize and
        /// PinDistance cover the rest.
        /// </summary>
        private uint mGroupSizeInner;
        /// <summary>
        /// the group size for the strategy for inner connector points (bar part connected to an element on the lower denture)
        /// </summary>
        public uint GroupSizeInner
        {
            get { return mGroupSizeInner; }
            set { mGroupSizeInner = value; }
        }
        private double mPinDistance;
        /// <summary>
        /// the pin distance for the strategy as round, upwards (only for type 'pin distance' (yet))
        /// </summary>
        public double PinDistance
        {
            get { return mPinDistance; }
            set { mPinDistance = value; }
        }
        private double mPinDistanceInner;
        /// <summary>
        /// the pin distance for the strategy for inner connector points (bar part connected to an element on the lower denture)
        /// </summary>
        public double PinDistanceInner
        {
            get { return mPinDistanceInner; }
            set { mPinDistanceInner = value; }
        }
        private bool mPinBelowEmergenceProfile;
        /// <summary>
        /// if true, the pins are to be generated below the emergence profile
        /// </summary>
        public bool PinBelowEmergenceProfile
        {
            get { return mPinBelowEmergenceProfile; }
            set { mPinBelowEmergenceProfile = value; }
        }
        private bool mIgnoreEquator;
        /// <summary>
        /// ignore the equator of the part that results from the connector generation
        /// </summary>
        public bool IgnoreEquator
        {
            get { return mIgnoreEquator; }
            set { mIgnoreEquator = value; }
        }
    }
}
