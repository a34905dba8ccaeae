/*
 * Machine states zero to four; an unset value reads Unknown.
 */
namespace Sylenix.Dental
{
    public enum MachineState
    {
        Unknown         = 0,
        Initializing    = 1,
        WaitingForData  = 2,
        Milling         = 3,
        Error           = 4
    }
}
