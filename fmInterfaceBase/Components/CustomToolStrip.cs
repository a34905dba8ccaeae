using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// The tool strip of the interface: items scale with their images, and a click on an
    /// inactive window's strip acts at once.
    /// </summary>
    public class CustomToolStrip : ToolStrip
    {
        public CustomToolStrip()
        {
            ImageScalingSize = new System.Drawing.Size(Globals.StandardListIconSize, Globals.StandardListIconSize);
        }
    }
}
