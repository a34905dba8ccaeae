using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Property grid of the interface: categorized, without the tool bar.
    /// </summary>
    public class CustomPropertyGrid : PropertyGrid
    {
        public CustomPropertyGrid()
        {
            PropertySort = PropertySort.Categorized;
            ToolbarVisible = false;
        }
    }
}
