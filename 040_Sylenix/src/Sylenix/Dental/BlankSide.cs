/*
 * Top and bottom numbered from zero, so the default value means Top.
 */
namespace Sylenix.Dental
{
	public enum BlankSide
	{
		Top		= 0,
		Bottom	= 1,
	}
}
