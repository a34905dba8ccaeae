using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.Toolbars
{
    /// <summary>
    /// Colours of the menus: system menu colours, with the drop-down background shared by the
    /// tool strip renderer.
    /// </summary>
    public class MenuColorTable : ProfessionalColorTable
    {
        public static Color CustomToolStripDropDownBackground { get; } = SystemColors.Menu;

        public override Color ToolStripDropDownBackground => CustomToolStripDropDownBackground;
        public override Color ImageMarginGradientBegin => CustomToolStripDropDownBackground;
        public override Color ImageMarginGradientMiddle => CustomToolStripDropDownBackground;
        public override Color ImageMarginGradientEnd => CustomToolStripDropDownBackground;
    }
}
