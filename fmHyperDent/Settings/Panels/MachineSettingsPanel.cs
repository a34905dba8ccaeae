using Sylenix.Dental;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Settings panel of the milling machines.
    /// </summary>
    public class MachineSettingsPanel : ObjectListSettingsPanel
    {
        public MachineSettingsPanel()
            : base("Milling_Machines", "Machines", () => MachinetoolSet.GetMachinetools())
        {
        }
    }
}
