/*
 * Plain in-memory holder for connector profile settings. Each property stores and returns a
 * private field with no validation and no call into native code. Fields start at zero or false,
 * and unlike ConnectorProfile.CutDepthPercentage, any int value is kept as given.
 */
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed class ConnectorProfileParams
	{
		private int mShapeType;

		/// <summary>
		/// Angle and Diameter have no matching property on ConnectorProfile.
		/// </summary>
		private double mAngle;

		private double mDiameter;

		private double mWidth;

		private double mDistToPrep;

		/// <summary>
		/// int here, while ConnectorProfile.GroupSize is uint.
		/// </summary>
		private int mGroupSize;

		private bool mHonourPontics;

		private bool mIgnoreEquator;

		/// <summary>
		/// Not clamped here: a value of 150 is stored as 150.
		/// </summary>
		private int mCutDepthPercentage;

		private double mCutSafetyDistToPart;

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

		public int GroupSize
		{
			get { return mGroupSize; }
			set { mGroupSize = value; }
		}

		public bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mHonourPontics; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { mHonourPontics = value; }
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mIgnoreEquator; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { mIgnoreEquator = value; }
		}

		public int CutDepthPercentage
		{
			get { return mCutDepthPercentage; }
			set { mCutDepthPercentage = value; }
		}

		public double CutSafetyDistToPart
		{
			get { return mCutSafetyDistToPart; }
			set { mCutSafetyDistToPart = value; }
		}
	}
}
