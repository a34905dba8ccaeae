/*
 * Callback signature passing the sender and a MachineConnect value as status.
 */
namespace Sylenix.Dental
{
	public delegate void MachineStatusChangedHandler(object sender, MachineConnect status);
}
