/*
 * Adds a short form of AllPartTypes that passes false for its flag.
 */
using Sylenix.Utils;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class PartTypeSet
    {
        public static PartType[] AllPartTypes()
        {
            return AllPartTypes(false);
        }
    }
}
