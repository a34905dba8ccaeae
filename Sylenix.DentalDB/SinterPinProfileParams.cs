/*
 * Plain holder for an angle and a diameter, each stored as a double with no range checks.
 */
namespace Sylenix.DentalDB
{
	public sealed class SinterPinProfileParams
	{
		private double mAngle;

		private double mDiameter;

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

		public SinterPinProfileParams()
		{
		}
	}
}
