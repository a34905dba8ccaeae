/*
 * Configures the sintering pin setting operation panel with a control name, a Tag string and a
 * window title, adding no controls.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Set sintering pins.
    /// </summary>
    public class OperationSinteringPinPanel : OperationBasePanel
    {
        public OperationSinteringPinPanel()
        {
            this.Name = "OperationSinteringPinPanel";
            this.Tag = "Form_Operation_SetSinterPins";
            this.windowText = "Set sintering pins";
        }
    }
}
