/*
 * Configures the tag editing operation panel with a control name, a Tag string and a window title,
 * and nothing else.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Edit tags.
    /// </summary>
    public class OperationTagEditPanel : OperationBasePanel
    {
        public OperationTagEditPanel()
        {
            this.Name = "OperationTagEditPanel";
            this.Tag = "Form_Operation_Tag_Edit";
            this.windowText = "Edit tags";
        }
    }
}
