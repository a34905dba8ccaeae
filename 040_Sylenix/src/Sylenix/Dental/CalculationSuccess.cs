/*
 * Three outcome levels from zero, so an unset value reads None.
 */
namespace Sylenix.Dental
{
	public enum CalculationSuccess
	{
		None,
		Partial,
		Complete
	}
}
