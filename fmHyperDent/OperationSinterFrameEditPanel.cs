/*
 * Configures the sinter frame editing operation panel with a control name, a Tag string and a
 * window title, adding no controls.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Edit sinter frames.
    /// </summary>
    public class OperationSinterFrameEditPanel : OperationBasePanel
    {
        public OperationSinterFrameEditPanel()
        {
            this.Name = "OperationSinterFrameEditPanel";
            this.Tag = "Form_Operation_EditSinterFrames";
            this.windowText = "Edit sinter frames";
        }
    }
}
