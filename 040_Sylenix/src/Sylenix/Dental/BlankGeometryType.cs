/*
 * Five blank geometry kinds numbered from one, so zero matches no member.
 */
namespace Sylenix.Dental
{
	public enum BlankGeometryType
	{
		Disc		= 1,
		Cylinder	= 2,
		Box			= 3,
		Extrusion	= 4,
		Freeform	= 5
	}
}
