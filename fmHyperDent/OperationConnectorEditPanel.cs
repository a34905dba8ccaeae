/*
 * Gives the operation base panel a name, a tag string and the window text for editing connectors,
 * and adds nothing else.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Edit connectors.
    /// </summary>
    public class OperationConnectorEditPanel : OperationBasePanel
    {
        public OperationConnectorEditPanel()
        {
            this.Name = "OperationConnectorEditPanel";
            this.Tag = "Form_Operation_EditConnectors";
            this.windowText = "Edit connectors";
        }
    }
}
