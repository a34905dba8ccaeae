/*
 * Configures the laser sintering template choice panel with a name, a window title and the same
 * Tag string that OperationTemplatePanel uses.
 */
using fmInterfaceBase;

namespace fmHyperDent.Operations.LaserSintering
{
    /// <summary>
    /// Operation panel: Choose template.
    /// </summary>
    public class OperationLaserSinteringTemplatePanel : OperationBasePanel
    {
        public OperationLaserSinteringTemplatePanel()
        {
            this.Name = "OperationLaserSinteringTemplatePanel";
            this.Tag = "Form_Dialog_Template";
            this.windowText = "Choose template";
        }
    }
}
