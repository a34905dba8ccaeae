namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// empty item
    /// </summary>
    public sealed class EmptyItem
    {
        /// <summary>
        /// gets the description of the empty item
        /// </summary>
        public string Name => fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

        /// <summary>
        /// the name of the empty item
        /// </summary>
        /// <returns>name of the item</returns>
        public override string ToString() => Name;
    }
}
