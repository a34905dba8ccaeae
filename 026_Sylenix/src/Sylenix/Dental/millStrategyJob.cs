/*
 * Makes a mill strategy job print as its Name.
 */
using Sylenix.Dental;

namespace Sylenix.Dental

{
    public sealed class MillStrategyJob : DomainObject
    {
        public sealed override string ToString()
        {
            return Name;
        }
    }
}
