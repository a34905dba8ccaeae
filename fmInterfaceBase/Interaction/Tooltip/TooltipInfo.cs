namespace fmInterfaceBase.Interaction.Tooltip
{
    /// <summary>
    /// What a view shows as tool tip for the object under the cursor.
    /// </summary>
    public partial class TooltipInfo
    {
        public string Title { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public TooltipIcon Icon { get; set; } = TooltipIcon.None;
    }
}
