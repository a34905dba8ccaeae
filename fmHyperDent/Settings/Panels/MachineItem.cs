using Sylenix.Dental;
using fmInterfaceBase.Windows.Panels;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// item for representing machines
    /// </summary>
    public class MachineItem : RelationItem
    {
        /// <summary>
        /// constructor of MachineItem
        /// </summary>
        /// <param name="_machine">machine to represent</param>
        /// <param name="_isValid">validation state ([-] | [?] | [v])</param>
        /// <param name="_stringID">multi-lingual string ID</param>
        public MachineItem(Machinetool _machine, bool _isValid, string _stringID)
            : base(_machine, _isValid, _stringID)
        {
        }

        /// <summary>
        /// constructor of MachineItem
        /// </summary>
        /// <param name="_machine">machine to represent</param>
        /// <param name="_isValid">validation state [-] | [?] | [v]</param>
        /// <param name="_stringID">multi-lingual string ID</param>
        public MachineItem(Machinetool _machine, ValidState _isValid, string _stringID)
            : base(_machine, _isValid, _stringID)
        {
        }

        /// <summary>
        /// retrieves machine, this object representing
        /// </summary>
        /// <returns>machine of this item</returns>
        public Machinetool GetMachinetool() => RelationObject as Machinetool;


        /// <summary>
        /// gets the machine name
        /// </summary>
        /// <returns>machine name of this item</returns>
        public override string ToString()
        {
            // A relation object that is not a Machinetool, null included, stands for the "all
            // machines" entry, so it is not shown as invalid.
            if (RelationObject is Machinetool _machineTool)
            {
                return _machineTool.Name;
            }
            // This uses the same string ID and fallback as AllMachineItem, so both entries read
            // the same in the list.
            return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_AllMachines", "All machines");
        }
    }
}
