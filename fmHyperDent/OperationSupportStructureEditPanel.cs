/*
 * Configures the support structure editing operation panel with a control name, a Tag string and a
 * window title, adding no controls.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Edit support structures.
    /// </summary>
    public class OperationSupportStructureEditPanel : OperationBasePanel
    {
        public OperationSupportStructureEditPanel()
        {
            this.Name = "OperationSupportStructureEditPanel";
            this.Tag = "Form_Operation_SupportStructure_Edit";
            this.windowText = "Edit support structures";
        }
    }
}
