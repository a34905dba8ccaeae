using System.Windows.Controls;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// ToolbarPagePanel with its page buttons in a row above the content.
    /// </summary>
    public class ToolbarPageHorizontalPanel : ToolbarPagePanel
    {
        public ToolbarPageHorizontalPanel() : base(Orientation.Horizontal)
        {
        }
    }
}
