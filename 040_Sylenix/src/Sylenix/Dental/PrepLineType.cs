/*
 * Power-of-two values from 1 to 32, so types can combine as bits.
 */
namespace Sylenix.Dental
{
	public enum PrepLineType
	{
		Coping = 1,
		Onlay = 2,
		Abutmentbase = 4,
		Emergence = 8,
		UserDefArea = 16,
		Toothpocket = 32
	}
}
