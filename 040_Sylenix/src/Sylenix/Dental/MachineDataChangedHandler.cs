/*
 * Callback signature carrying just the sender object and no change details.
 */
namespace Sylenix.Dental
{
    public delegate void MachineDataChangedHandler(object sender);
}
