/*
 * Two button choices, YESNo as 1 and YesNO as 2; zero matches neither.
 */
namespace Sylenix.Dental
{
    public enum Buttons
    {
        YesNO = 2,
        YESNo = 1
    }
}
