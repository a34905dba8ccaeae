/*
 * Holds a singleton wizard step with the ID preparePartInqueueOK that is always executable and
 * shows the operations panel. Beyond that, it only stores two values that other code sets through
 * SetPartsLoadIntoBlank: a PartsLoadIntoBlank flag and a NextStepID that starts as an empty
 * string. Nothing in this class reads either value.
 */
using fmHyperDentWPF.Commands;
using fmInterfaceBase.Commands;

#pragma warning disable 169
namespace rallaRix.Companion
{
    public class WizardStep_PreparePartInqueue_OK : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_PreparePartInqueue_OK mInstance;

        //----------------------------------------------------------------------
        public string NextStepID { get; private set; } = string.Empty;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "preparePartInqueueOK"; }
        }

        //----------------------------------------------------------------------
        public override bool ShowOperations
        {
            get { return true; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_PreparePartInqueue_OK Instance
        {
            get
            {
                // Created on the first read; the constructor is private, so this is the only
                // instance.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_PreparePartInqueue_OK();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        private WizardStep_PreparePartInqueue_OK()
        {
        }

        //----------------------------------------------------------------------
        public override bool CanBeExecuted
        {
            get { return true; }
        }

        //----------------------------------------------------------------------
        public override bool StepEndOnPrevious
        {
            get { return false; }
        }


        //----------------------------------------------------------------------
        public bool PartsLoadIntoBlank { get; private set; }

        //----------------------------------------------------------------------
        public void SetPartsLoadIntoBlank(bool enable)
        {
            // This overload also resets NextStepID to empty. Example: after
            // SetPartsLoadIntoBlank(true, "x"), a call to SetPartsLoadIntoBlank(false) leaves
            // PartsLoadIntoBlank false and NextStepID "".
            PartsLoadIntoBlank = enable;
            NextStepID = string.Empty;
        }

        //----------------------------------------------------------------------
        public void SetPartsLoadIntoBlank(bool enable, string nextStepID)
        {
            // Stores nextStepID as given, without any check, so null or an empty string is kept as
            // is.
            PartsLoadIntoBlank = enable;
            NextStepID = nextStepID;
        }
    }
}
