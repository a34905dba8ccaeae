/*
 * Four readiness states from zero; the default value is Locked.
 */
namespace Sylenix.Dental
{
	public enum ProcessStatus
	{
		Locked,
		Ready,
		ReadyWithWarnings,
		NotReady
	}
}
