/*
 * Three model stages; the explicit numbers, not declaration order, set each value.
 */
namespace Sylenix.Dental
{
    public enum ModelType
    {
        Preview = 2,
        Prepare = 1,
        Complete = 0,
    }
}
