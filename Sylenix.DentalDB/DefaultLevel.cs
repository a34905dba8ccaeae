/*
 * Defines two default levels, Base with value 1 and User with value 2.
 */
namespace Sylenix.DentalDB
{
    public enum DefaultLevel
    {
        Base = 1,
        User = 2
    }

}
