/*
 * Reply values with Unknown as zero, the default of an unset Answer.
 */
namespace Sylenix.Dental
{
	public enum Answer
	{
		Unknown     = 0,
		YES         = 1,
		NO          = 2
	}
}
