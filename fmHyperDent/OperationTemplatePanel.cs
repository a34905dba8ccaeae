/*
 * Configures the template choice panel with a name, Tag string and title;
 * OperationLaserSinteringTemplatePanel uses the same Tag string.
 */
using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Choose template.
    /// </summary>
    public class OperationTemplatePanel : OperationBasePanel
    {
        public OperationTemplatePanel()
        {
            this.Name = "OperationTemplatePanel";
            this.Tag = "Form_Dialog_Template";
            this.windowText = "Choose template";
        }
    }
}
