/*
 * Two channel kinds numbered zero and one; the default is ImplantInterface.
 */
namespace Sylenix.Dental
{
    public enum ScrewChannelType
    {
        ImplantInterface,
        AnyHole
    }
}
