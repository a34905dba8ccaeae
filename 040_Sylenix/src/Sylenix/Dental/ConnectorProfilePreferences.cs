/*
 * Plain data holders for connector profile settings, one class per strategy: single parts, bridge
 * parts and upper dentures. Each property reads and writes its own backing field without checks,
 * so any value is stored as given. A new instance starts at zero and false. The bool accessors are
 * marked to marshal as one byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Sylenix.Dental
{
    /// <summary>
    /// Properties as defined in ConnectorProfileStrategy::SingleParts
    /// </summary>
    public class ConnectorProfileParamsSinglePart
    {
        /// <summary>
        /// ShapeType is a raw Int32 rather than an enum, so any integer is accepted, including
        /// negatives such as -1. Nothing here checks it against a set of shapes.
        /// </summary>
        private Int32 mShapeType;
        public Int32 ShapeType { get { return mShapeType; } set { mShapeType = value; } }
        private double mAngle;
        public double Angle { get { return mAngle; } set { mAngle = value; } }
        private double mDiameter;
        public double Diameter { get { return mDiameter; } set { mDiameter = value; } }
        private double mWidth;
        public double Width { get { return mWidth; } set { mWidth = value; } }
        private double mDistToPrep;
        public double DistToPrep { get { return mDistToPrep; } set { mDistToPrep = value; } }
        /// <summary>
        /// StrategyType and GroupSize, together with PinDistance below, appear in this class and in
        /// the upper denture class, but not in the bridge part class.
        /// </summary>
        private Int32 mStrategyType;
        public Int32 StrategyType { get { return mStrategyType; } set { mStrategyType = value; } }
        /// <summary>
        /// GroupSize is unsigned, so it cannot hold a negative count. Assigning an int needs a
        /// cast. A checked cast of -1 throws, while an unchecked cast stores 4294967295.
        /// </summary>
        private UInt32 mGroupSize;
        public UInt32 GroupSize { get { return mGroupSize; } set { mGroupSize = value; } }
        private double mPinDistance;
        public double PinDistance { get { return mPinDistance; } set { mPinDistance = value; } }
        /// <summary>
        /// MarshalAs(UnmanagedType.U1) on the getter's return and on the setter's parameter makes
        /// these bools marshal as a single byte when the accessors are called across interop.
        /// </summary>
        private bool mPinBelowEmergenceProfile;
        public bool PinBelowEmergenceProfile { [return: MarshalAs(UnmanagedType.U1)] get { return mPinBelowEmergenceProfile; } [param: MarshalAs(UnmanagedType.U1)] set { mPinBelowEmergenceProfile = value; } }
        private bool mIgnoreEquator;
        public bool IgnoreEquator { [return: MarshalAs(UnmanagedType.U1)] get { return mIgnoreEquator; } [param: MarshalAs(UnmanagedType.U1)] set { mIgnoreEquator = value; } }
    }

    /// <summary>
    /// Properties as defined in ConnectorProfileStrategy::BridgePart
    /// </summary>
	public class ConnectorProfileParamsBridgePart
    {
        /// <summary>
        /// Holds the same settings as the single-part class from ShapeType through IgnoreEquator,
        /// minus StrategyType, GroupSize and PinDistance. It adds HonourPontics.
        /// </summary>
        private Int32 mShapeType;
        public Int32 ShapeType { get { return mShapeType; } set { mShapeType = value; } }
        private double mAngle;
        public double Angle { get { return mAngle; } set { mAngle = value; } }
        private double mDiameter;
        public double Diameter { get { return mDiameter; } set { mDiameter = value; } }
        private double mWidth;
        public double Width { get { return mWidth; } set { mWidth = value; } }
        private double mDistToPrep;
        public double DistToPrep { get { return mDistToPrep; } set { mDistToPrep = value; } }
        private bool mPinBelowEmergenceProfile;
        public bool PinBelowEmergenceProfile { [return: MarshalAs(UnmanagedType.U1)] get { return mPinBelowEmergenceProfile; } [param: MarshalAs(UnmanagedType.U1)] set { mPinBelowEmergenceProfile = value; } }
        private bool mIgnoreEquator;
        public bool IgnoreEquator { [return: MarshalAs(UnmanagedType.U1)] get { return mIgnoreEquator; } [param: MarshalAs(UnmanagedType.U1)] set { mIgnoreEquator = value; } }
        /// <summary>
        /// HonourPontics exists only in the bridge part class. Like the other flags, it starts as
        /// false.
        /// </summary>
        private bool mHonourPontics;
        public bool HonourPontics { [return: MarshalAs(UnmanagedType.U1)] get { return mHonourPontics; } [param: MarshalAs(UnmanagedType.U1)] set { mHonourPontics = value; } }
    }

    /// <summary>
    /// Properties as defined in ConnectorProfileStrategy::UpperDenture
    /// </summary>
	public class ConnectorProfileParamsUpperDenture
    {
        /// <summary>
        /// Has the same ten members, in the same order and with the same types, as
        /// ConnectorProfileParamsSinglePart. A change to one class's settings is not carried over
        /// to the other.
        /// </summary>
        private Int32 mShapeType;
        public Int32 ShapeType { get { return mShapeType; } set { mShapeType = value; } }
        private double mAngle;
        public double Angle { get { return mAngle; } set { mAngle = value; } }
        private double mDiameter;
        public double Diameter { get { return mDiameter; } set { mDiameter = value; } }
        private double mWidth;
        public double Width { get { return mWidth; } set { mWidth = value; } }
        private double mDistToPrep;
        public double DistToPrep { get { return mDistToPrep; } set { mDistToPrep = value; } }
        private Int32 mStrategyType;
        public Int32 StrategyType { get { return mStrategyType; } set { mStrategyType = value; } }
        private UInt32 mGroupSize;
        public UInt32 GroupSize { get { return mGroupSize; } set { mGroupSize = value; } }
        private double mPinDistance;
        public double PinDistance { get { return mPinDistance; } set { mPinDistance = value; } }
        private bool mPinBelowEmergenceProfile;
        public bool PinBelowEmergenceProfile { [return: MarshalAs(UnmanagedType.U1)] get { return mPinBelowEmergenceProfile; } [param: MarshalAs(UnmanagedType.U1)] set { mPinBelowEmergenceProfile = value; } }
        private bool mIgnoreEquator;
        public bool IgnoreEquator { [return: MarshalAs(UnmanagedType.U1)] get { return mIgnoreEquator; } [param: MarshalAs(UnmanagedType.U1)] set { mIgnoreEquator = value; } }
    }
}
