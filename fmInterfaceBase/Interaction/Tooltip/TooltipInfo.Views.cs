namespace fmInterfaceBase.Interaction.Tooltip
{
    public partial class TooltipInfo
    {
        /// <summary>
        /// The icon as the view's own image object; null when the icon is given by name.
        /// </summary>
        public object CustomIconObj { get; set; }

        /// <summary>
        /// The name of the icon image.
        /// </summary>
        public string CustomIconName { get; set; } = string.Empty;

        /// <summary>
        /// Where in the view the tool tip opens.
        /// </summary>
        public Point Position { get; set; }

        /// <summary>
        /// Nothing to show: no title and no text.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(Text); }
        }
    }
}
