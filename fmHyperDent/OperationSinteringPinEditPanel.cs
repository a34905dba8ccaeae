/*
 * Configures the sintering pin editing operation panel with a control name, a Tag string and a
 * window title, adding no controls.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Edit sintering pins.
    /// </summary>
    public class OperationSinteringPinEditPanel : OperationBasePanel
    {
        public OperationSinteringPinEditPanel()
        {
            this.Name = "OperationSinteringPinEditPanel";
            this.Tag = "Form_Operation_EditSinteringPins";
            this.windowText = "Edit sintering pins";
        }
    }
}
