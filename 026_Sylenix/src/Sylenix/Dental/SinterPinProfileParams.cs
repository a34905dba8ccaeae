/*
 * Holds an angle and a diameter as plain doubles, with setters that do no validation and no link
 * to native state.
 */
namespace Sylenix.Dental
{
	public sealed class SinterPinProfileParams
	{
		private double mAngle;

		private double mDiameter;

		public double Angle
		{
			get
			{
				return mAngle;
			}
			set
			{
				mAngle = value;
			}
		}

		public double Diameter
		{
			get
			{
				return mDiameter;
			}
			set
			{
				mDiameter = value;
			}
		}
	}
}
