/*
 * Declares MillTemplateJobSet as a sealed class with no members of its own.
 */
using Sylenix.Utils;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed class MillTemplateJobSet
    {
    }
}
