/*
 * Configures the milling direction operation panel with a control name, a Tag string and a window
 * title, and adds no controls.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Set milling direction.
    /// </summary>
    public class OperationMillingDirectionPanel : OperationBasePanel
    {
        public OperationMillingDirectionPanel()
        {
            this.Name = "OperationMillingDirectionPanel";
            this.Tag = "Form_Operation_SetMillingDir";
            this.windowText = "Set milling direction";
        }
    }
}
