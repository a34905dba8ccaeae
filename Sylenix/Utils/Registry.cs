/*
 * Declares Registry with only an empty public parameterless constructor here.
 */
namespace Sylenix.Utils
{
    public sealed partial class Registry
    {
        
        public Registry()
        {
        }
    }
}
