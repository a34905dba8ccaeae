using fmInterfaceBase;

namespace fmHyperDent.Operations
{
    /// <summary>
    /// Operation panel: Set tags.
    /// </summary>
    public class OperationTagPanel : OperationBasePanel
    {
        public OperationTagPanel()
        {
            this.Name = "OperationTagPanel";
            this.Tag = "Form_Operation_SetTags";
            this.windowText = "Set tags";
        }
    }
}
