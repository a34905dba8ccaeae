namespace alroTia.UserInterface
{
    /// <summary>
    /// Summary description for MenuSeparator.
    /// </summary>
    public class MenuSeparator : MenuItem
    {
        public MenuSeparator()
        {
        }
    }
}
