/*
 * Top and bottom sides numbered from one, unlike the zero-based BlankSide.
 */
namespace Sylenix
{
	public enum BlankDrawSide
	{
		Top		= 1,
		Bottom	= 2,
	}
}
