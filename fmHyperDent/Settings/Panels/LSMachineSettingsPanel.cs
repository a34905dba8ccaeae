using Sylenix.Dental;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Settings panel of the laser sintering machines.
    /// </summary>
    public class LSMachineSettingsPanel : ObjectListSettingsPanel
    {
        public LSMachineSettingsPanel()
            : base("LaserSintering_LSMachines", "Laser sintering machines", () => LSMachineTypeSet.GetAll())
        {
        }
    }
}
