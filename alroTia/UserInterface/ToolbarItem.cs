namespace alroTia.UserInterface
{
    /// <summary>
    /// One command of a toolbar, as read from the menu settings: its command name, image and the
    /// flags the buttons are built with.
    /// </summary>
    public class ToolbarItem
    {
        public string CommandName { get; set; } = string.Empty;
        public string ImageSrc { get; set; } = string.Empty;
        public bool Hidden { get; set; } = false;
        public bool CheckCanBeShown { get; set; } = false;
        public bool CheckDynamicVisuals { get; set; } = false;

        /// <summary>
        /// The configured level (true: under 'More'); null when the file does not set it.
        /// </summary>
        public bool? ExtendedValue { get; set; } = null;

        public bool Extended { get { return ExtendedValue ?? false; } }

        /// <summary>
        /// The level the user chose where it differs from Extended; null when it does not.
        /// </summary>
        public bool? UserExtended { get; set; } = null;
    }

    /// <summary>
    /// A separator between the tools of a row.
    /// </summary>
    public class ToolbarSeparator : ToolbarItem
    {
    }
}
