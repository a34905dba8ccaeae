using System.Windows.Forms;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// An entry of the drop-down a command offers under its menu item
    /// (the command's static GetCommandDropDownCollection).
    /// </summary>
    public class ToolStripItemEx : ToolStripMenuItem
    {
    }
}
