/*
 * Three settings numbered zero to two; zero, the default, is No.
 */
namespace Sylenix.Dental
{
    public enum MachineRestriction
    {
        No      = 0,
        Yes     = 1,
        Ignore  = 2
    }
}
