/*
 * Four project kinds from zero, with None as the default value.
 */
namespace Sylenix.Dental
{
	public enum ProjectType
	{
		None,
		Milling,
		Hybrid,
		LaserSintering
	}
}
