/*
 * Two directions; zero, the default value, is clockwise.
 */
namespace Sylenix.Dental
{
	public enum ThreadDirection
	{
		clockwise			= 0,
		counterClockwise	= 1,
	}
}
