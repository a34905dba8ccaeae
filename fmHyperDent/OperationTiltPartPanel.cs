using fmInterfaceBase;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Tilt part in blank.
    /// </summary>
    public class OperationTiltPartPanel : OperationBasePanel
    {
        public OperationTiltPartPanel()
        {
            this.Name = "OperationTiltPartPanel";
            this.Tag = "Form_Operation_TiltPart";
            this.windowText = "Tilt part in blank";
        }
    }
}
