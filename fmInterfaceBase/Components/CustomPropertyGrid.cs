using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Property grid of the interface: categorized, without the tool bar.
    /// </summary>
    public class CustomPropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Background colour of the grids' rows.
        /// </summary>
        public static System.Drawing.Color PropertyGridBackgroundColor => System.Drawing.SystemColors.Window;

        public CustomPropertyGrid()
        {
            PropertySort = PropertySort.Categorized;
            ToolbarVisible = false;
            ViewBackColor = PropertyGridBackgroundColor;
        }
    }
}
