/*
 * Same five states in the same order as CalculationStatus; Initializing is zero.
 */
namespace Sylenix.Dental
{
	public enum MergerStatus
	{
		Initializing,
		Started,
		Suspended,
		Resumed,
		Ended
	}
}
