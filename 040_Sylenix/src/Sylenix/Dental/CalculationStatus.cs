/*
 * Five calculation states numbered from zero; Initializing is the default value.
 */
namespace Sylenix.Dental
{
	public enum CalculationStatus
	{
		Initializing,
		Started,
		Suspended,
		Resumed,
		Ended
	}
}
