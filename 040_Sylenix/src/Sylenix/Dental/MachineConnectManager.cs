/*
 * Declares a class with no state whose only member is a parameterless constructor that does
 * nothing.
 */
using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
    public class MachineConnectManager
    {
        public MachineConnectManager()
        {
        }
    }
}
