namespace fmInterfaceBase
{
    /// <summary>
    /// Property grid panel whose properties are filter choices.
    /// </summary>
    public class PropertyGridPanelFiltering : PropertyGridBasePanel
    {
        /// <summary>
        /// A choice of a filter: the text shown, the value it stands for, and whether it can be chosen.
        /// </summary>
        public class enumItem
        {
            public string Text { get; }
            public string Value { get; }
            public bool Enabled { get; }

            public enumItem(string text, string value, bool enabled)
            {
                Text = text;
                Value = value;
                Enabled = enabled;
            }

            public override string ToString()
            {
                return Text ?? string.Empty;
            }
        }
    }
}
