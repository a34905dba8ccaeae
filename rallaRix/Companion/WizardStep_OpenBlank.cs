/*
 * Reuses all of WizardStep_LoadBlank's load, cancel and end logic under the step ID openBlank.
 * Only three things differ: the ID, a shared instance of its own, and a fixed AllowedPageIDs list
 * that the inherited StepBegin passes to StepCmd_BlankLoad.
 */
using System.Collections.Generic;

namespace rallaRix.Companion
{
    public class WizardStep_OpenBlank : WizardStep_LoadBlank
    {
        //----------------------------------------------------------------------
        private static WizardStep_OpenBlank mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "openBlank"; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_OpenBlank Instance
        {
            get
            {
                // This field is separate from the base class's field, so
                // WizardStep_LoadBlank.Instance and WizardStep_OpenBlank.Instance are two
                // different objects.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_OpenBlank();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        protected WizardStep_OpenBlank() : base()
        {
        }

        //----------------------------------------------------------------------
        protected override List<string> AllowedPageIDs
        {
            // A new list is built on every read; the inherited StepBegin reads it once per start
            // and assigns it to the command.
            get { return new List<string>() {"projectManager", "baseFilePicker"}; }
        }
    }
}
