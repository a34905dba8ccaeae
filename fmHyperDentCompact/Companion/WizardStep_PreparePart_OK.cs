/*
 * A confirmation step for part preparation, kept as a single lazily created instance under the
 * "preparePartOK" ID. It can always be executed, shows the operations panel, and does not end on a
 * step back.
 */
using Sylenix.Dental;
using Sylenix.Dental.AppLogic;

namespace fmHyperDentCompact.Companion
{
    public class WizardStep_PreparePart_OK : WizardStep
    {
        private static WizardStep_PreparePart_OK mInstance;

        public override string StepID { get { return ID; } }

        public static string ID { get { return "preparePartOK"; } }
        
        public override bool ShowOperations { get { return true; } }

        public static WizardStep_PreparePart_OK Instance
        {
            get
            {
                if (mInstance == null) mInstance = new WizardStep_PreparePart_OK();
                return mInstance;
            }
        }

        private WizardStep_PreparePart_OK()
        {

        }

        public override bool CanBeExecuted { get { return true; } }

        public override bool StepEndOnPrevious { get { return false; } }
       
    }
}
