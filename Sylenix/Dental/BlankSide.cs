/*
 * Two blank sides with implicit values: Top is 0, Bottom is 1.
 */
namespace Sylenix.Dental
{
    public enum BlankSide
    {
		Top,
		Bottom
	}
}
