namespace System.Windows.Forms
{
    /// <summary>
    /// Tab control of the interface; it reports the height its tab row takes.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        /// <summary>
        /// Height of the tab row plus the page's border.
        /// </summary>
        public int GetTabControlHeight()
        {
            return ItemSize.Height + Padding.Y * 2 + (Height - DisplayRectangle.Height - ItemSize.Height);
        }
    }
}
