using System.Windows.Forms;

namespace fmHyperDent
{
    /// <summary>
    /// Renderer of the tool strips that lie on the dental view: the interface's hover colours,
    /// no border and no background of its own, so the view shows through.
    /// </summary>
    public sealed class OmniGuiDentalToolStripRenderer : fmInterfaceBase.Toolbars.ToolStripRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //no border
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            //no background
        }
    }
}
