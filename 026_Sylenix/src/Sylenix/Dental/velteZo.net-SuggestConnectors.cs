/*
 * Carries connector-suggestion settings in plain managed fields, filled either from a
 * ConnectorProfile or one property at a time.
 */
namespace Sylenix.Dental
{
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SuggestConnectorsParams
	{
		private int mShapeType;
		private double mAngle;
		private double mDiameter;
		private double mWidth;
		private double mDistToPrep;
		private uint mGroupSize;
		private bool mHonourPontics;
		private int mCutDepthPercentage;
		private double mCutSafetyDistToPart;
		private bool mIgnoreEquator;

		/// <summary>
		/// Copies each value from cp once, so later changes to cp do not reach this object. cp.Size
		/// is stored in mDiameter, so Diameter returns the profile's Size. A null cp throws
		/// NullReferenceException on the first read.
		/// </summary>
		public SuggestConnectorsParams(Sylenix.Dental.ConnectorProfile cp)
		{
			this.mShapeType = cp.ShapeType;
			this.mAngle = cp.Angle;
			this.mDiameter = cp.Size;
			this.mWidth = cp.Width;
			this.mDistToPrep = cp.DistToPrep;
			this.mIgnoreEquator = cp.IgnoreEquator;
			this.mGroupSize = cp.GroupSize;
			this.mHonourPontics = cp.HonourPontics;
			this.mCutDepthPercentage = cp.CutDepthPercentage;
			this.mCutSafetyDistToPart = cp.CutSafetyDistToPart;
		}

		/// <summary>
		/// Leaves every field at its default: numbers at zero, and HonourPontics and IgnoreEquator
		/// false.
		/// </summary>
		public SuggestConnectorsParams()
		{
		}

		public int ShapeType
		{
			get
			{
				return this.mShapeType;
			}
			set
			{
				this.mShapeType = value;
			}
		}

		public double Angle
		{
			get
			{
				return this.mAngle;
			}
			set
			{
				this.mAngle = value;
			}
		}

		public double Diameter
		{
			get
			{
				return this.mDiameter;
			}
			set
			{
				this.mDiameter = value;
			}
		}

		public double Width
		{
			get
			{
				return this.mWidth;
			}
			set
			{
				this.mWidth = value;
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

		/// <summary>
		/// Unsigned, so a negative group size cannot be stored.
		/// </summary>
		public uint GroupSize
		{
			get
			{
				return this.mGroupSize;
			}
			set
			{
				this.mGroupSize = value;
			}
		}

		/// <summary>
		/// Both bool properties in this class are marshalled as a single byte (U1).
		/// </summary>
		public bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.mHonourPontics;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.mHonourPontics = value;
			}
		}

		/// <summary>
		/// No range check: any int, including values below 0 or above 100, is kept as given.
		/// </summary>
		public int CutDepthPercentage
		{
			get
			{
				return this.mCutDepthPercentage;
			}
			set
			{
				this.mCutDepthPercentage = value;
			}
		}

		public double CutSafetyDistToPart
		{
			get
			{
				return this.mCutSafetyDistToPart;
			}
			set
			{
				this.mCutSafetyDistToPart = value;
			}
		}

		public bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.mIgnoreEquator;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.mIgnoreEquator = value;
			}
		}

	}
}
