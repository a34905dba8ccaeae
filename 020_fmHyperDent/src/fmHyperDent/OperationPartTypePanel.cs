using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Change type.
    /// </summary>
    public class OperationPartTypePanel : OperationBasePanel
    {
        public OperationPartTypePanel()
        {
            this.Name = "OperationPartTypePanel";
            this.Tag = "Form_Dialog_ChangePartType";
            this.windowText = "Change type";
        }
    }
}
