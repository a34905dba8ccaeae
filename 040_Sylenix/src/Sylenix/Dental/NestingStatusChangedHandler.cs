/*
 * Callback signature passing the sender and a NestingStatus value.
 */
namespace Sylenix.Dental
{
	public delegate void NestingStatusChangedHandler(object pSender, NestingStatus status);
}
