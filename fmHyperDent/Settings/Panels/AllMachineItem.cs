namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// item for representing all machines
    /// </summary>
    public sealed class AllMachineItem
    {
        /// <summary>
        /// name of the item
        /// </summary>
        public string Name => fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_AllMachines", "All machines");

        /// <summary>
        /// gets the name
        /// </summary>
        /// <returns>name of the item</returns>
        public override string ToString() => Name;
    }
}
