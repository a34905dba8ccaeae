/*
 * Plain holder for lower denture connector settings: every property reads or writes a private
 * field with no checks and no native calls. Its property names and types match
 * ConnectorGenerationLowerDentureProfile, except that it adds Angle and Diameter and has no Size.
 */
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed class ConnectorProfileParamsLowerDenture
	{
		private int mShapeType;

		private double mAngle;

		private double mDiameter;

		private double mWidth;

		private double mDistToPrep;

		/// <summary>
		/// ConnectorGenerationLowerDentureProfile.strParams treats StrategyType 0 as GroupSize and
		/// 1 as PinDistance; this field stores any int as given.
		/// </summary>
		private int mStrategyType;

		/// <summary>
		/// uint, like the profile's GroupSize and GroupSizeInner, so negative counts cannot be
		/// held.
		/// </summary>
		private uint mGroupSize;

		private uint mGroupSizeInner;

		private double mPinDistance;

		private double mPinDistanceInner;

		/// <summary>
		/// Defaults to false, as IgnoreEquator does.
		/// </summary>
		private bool mPinBelowEmergenceProfile;

		private bool mIgnoreEquator;

		public int ShapeType
		{
			get { return mShapeType; }
			set { mShapeType = value; }
		}

		public double Angle
		{
			get { return mAngle; }
			set { mAngle = value; }
		}

		public double Diameter
		{
			get { return mDiameter; }
			set { mDiameter = value; }
		}

		public double Width
		{
			get { return mWidth; }
			set { mWidth = value; }
		}

		public double DistToPrep
		{
			get { return mDistToPrep; }
			set { mDistToPrep = value; }
		}

		public int StrategyType
		{
			get { return mStrategyType; }
			set { mStrategyType = value; }
		}

		public uint GroupSize
		{
			get { return mGroupSize; }
			set { mGroupSize = value; }
		}

		public uint GroupSizeInner
		{
			get { return mGroupSizeInner; }
			set { mGroupSizeInner = value; }
		}

		public double PinDistance
		{
			get { return mPinDistance; }
			set { mPinDistance = value; }
		}

		public double PinDistanceInner
		{
			get { return mPinDistanceInner; }
			set { mPinDistanceInner = value; }
		}

		public bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mPinBelowEmergenceProfile; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { mPinBelowEmergenceProfile = value; }
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mIgnoreEquator; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { mIgnoreEquator = value; }
		}
	}
}
