/*
 * Sealed class with no members, so it holds no state or behavior.
 */
using veltezo;

namespace Sylenix.Dental
{
    public sealed class DatabaseComponentSet
    {

    }
}
