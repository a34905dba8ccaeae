/*
 * Declares a mapper class that has no state and only an empty constructor.
 */
namespace Sylenix.Dental
{
    public class ImplantInterfaceMapper
    {
        public ImplantInterfaceMapper()
        {
        }
    }

}
