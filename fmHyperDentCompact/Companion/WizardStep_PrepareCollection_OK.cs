/*
 * A confirmation step for collection preparation, kept as a single lazily created instance under
 * the "prepareCollectionOK" ID. It can always be executed, shows the operations panel, and does
 * not end when the user goes to the previous step.
 */
using Sylenix.Dental;
using Sylenix.Dental.AppLogic;

namespace fmHyperDentCompact.Companion
{
    public class WizardStep_PrepareCollection_OK : WizardStep
    {
        private static WizardStep_PrepareCollection_OK mInstance;

        public override string StepID { get { return ID; } }

        public static string ID { get { return "prepareCollectionOK"; } }
        
        public override bool ShowOperations { get { return true; } }

        public static WizardStep_PrepareCollection_OK Instance
        {
            get
            {
                if (mInstance == null) mInstance = new WizardStep_PrepareCollection_OK();
                return mInstance;
            }
        }

        private WizardStep_PrepareCollection_OK()
        {

        }

        public override bool CanBeExecuted { get { return true; } }

        public override bool StepEndOnPrevious { get { return false; } }        
    }
}
