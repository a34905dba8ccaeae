/*
 * Shows the machine-level milling strategy profiles in the shared object list dialog, with no
 * extra panels.
 */
using Sylenix.Dental;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Settings dialog of the milling strategies.
    /// </summary>
    public class MillStrategySettingsDialog : ObjectListSettingsDialog
    {
        /// <summary>
        /// The profiles are not read here; the panel gets a function it can call to read them.
        /// </summary>
        public MillStrategySettingsDialog()
            : base("Form_Settings_MillStrategies", "Milling strategies", new ObjectListSettingsPanel("Menu_Settings_MillStrategies", "Milling strategies", () => new MillStrategyProfileSet().GetAll(ProfileLevel.MachineLevel, null)))
        {
        }
    }
}
