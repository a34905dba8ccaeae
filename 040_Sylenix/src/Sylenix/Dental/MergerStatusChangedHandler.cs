/*
 * Callback signature passing the sender and the new MergerStatus value.
 */
namespace Sylenix.Dental
{
	public delegate void MergerStatusChangedHandler(object pSender, MergerStatus status);
}
