namespace Sylenix.DentalDB
{
    /// <summary>
    /// helper class for getting and setting  the connector profile parameters for a bridge part item
    /// </summary>
    public sealed class ConnectorProfileParamsBridgePart
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ConnectorProfileParamsBridgePart()
        {
        }

        /// <summary>
        /// Raw int for a BackgroundProfileShapeType value; it is not validated.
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
        /// <summary>
        /// Affects only the inner pins, per its summary.
        /// </summary>
        private bool mHonourPontics;
        /// <summary>
        /// honour the pontic distance for inner pins in bridges
        /// </summary>
        public bool HonourPontics
        {
            get { return mHonourPontics; }
            set { mHonourPontics = value; }
        }
        /// <summary>
        /// Inner and outer distances are paired with S variants that apply only to the innermost
        /// and outermost points.
        /// </summary>
        private double mPinDistanceInner;
        /// <summary>
        /// pin distance for inner connector points in the bridge part
        /// </summary>
        public double PinDistanceInner
        {
            get { return mPinDistanceInner; }
            set { mPinDistanceInner = value; }
        }
        private double mPinDistanceOuter;
        /// <summary>
        /// pin distance for outer connector point in the bridge part
        /// </summary>
        public double PinDistanceOuter
        {
            get { return mPinDistanceOuter; }
            set { mPinDistanceOuter = value; }
        }
        private double mPinDistanceInnerS;
        /// <summary>
        /// pin distance for the innermost connector point in the bridge part
        /// </summary>
        public double PinDistanceInnerS
        {
            get { return mPinDistanceInnerS; }
            set { mPinDistanceInnerS = value; }
        }
        private double mPinDistanceOuterS;
        /// <summary>
        /// pin distance for the outermost connector point in the bridge part
        /// </summary>
        public double PinDistanceOuterS
        {
            get { return mPinDistanceOuterS; }
            set { mPinDistanceOuterS = value; }
        }
    }
}
