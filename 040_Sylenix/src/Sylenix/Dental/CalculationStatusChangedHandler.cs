/*
 * Callback signature receiving the sender and the new CalculationStatus value.
 */
namespace Sylenix.Dental
{
	public delegate void CalculationStatusChangedHandler(object pSender,CalculationStatus status);
}
