/*
 * Configures the labeled tag editing operation panel with a control name, a Tag string and a
 * window title, adding no controls.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Edit labeled tags.
    /// </summary>
    public class OperationLabeledTagEditPanel : OperationBasePanel
    {
        public OperationLabeledTagEditPanel()
        {
            this.Name = "OperationLabeledTagEditPanel";
            this.Tag = "Form_Operation_LabeledTag_Edit";
            this.windowText = "Edit labeled tags";
        }
    }
}
