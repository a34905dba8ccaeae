/*
 * Plain data for one menu command: a command name, which MenuGroup.Contains matches ignoring case,
 * plus an image path and display flags.
 */
namespace alroTia.UserInterface
{
    /// <summary>
    /// Summary description for MenuItem.
    /// </summary>
    public class MenuItem
    {
        public string CommandName { get; set; } = string.Empty;
        public string ImageSrc { get; set; } = string.Empty;
        public bool Hidden { get; set; } = false;
        public bool CheckDynamicVisuals { get; set; } = false;
        public bool IsChoiceItem { get; set; } = false;
        
        public MenuItem()
        {
        }
    }
}
