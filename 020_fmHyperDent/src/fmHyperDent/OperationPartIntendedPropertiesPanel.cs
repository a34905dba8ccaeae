using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Change part intended properties.
    /// </summary>
    public class OperationPartIntendedPropertiesPanel : OperationBasePanel
    {
        public OperationPartIntendedPropertiesPanel()
        {
            this.Name = "OperationPartIntendedPropertiesPanel";
            this.Tag = "Form_Dialog_ChangePartIntendedProperties";
            this.windowText = "Change part intended properties";
        }
    }
}
