/*
 * A single converter instance, created by the static field initializer, registers itself with
 * PropConv in its private constructor.
 */
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed class MaterialPropConv : PropertyDataConverter
	{
		private MaterialPropConv()
		{
			PropConv.registerDataConverter(this);
		}

		public static MaterialPropConv materialPropdataConverter = new MaterialPropConv();
	}
}
