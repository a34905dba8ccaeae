/*
 * Singleton wizard step with no UI of its own. StepBegin resets HasEnded. StepEnd ends all running
 * commands once, returning early on repeated calls until the next begin clears the flag.
 */
using fmInterfaceBase.Commands;
using System.Windows;



namespace rallaRix.Companion
{
    public class WizardStep_SetOperation : WizardStep
    {
        #region singleton
        private static WizardStep_SetOperation mInstance;
        #endregion

        public override string StepID => ID;
        public static string ID
        {
            get { return "setoperation"; }
        }

        public static WizardStep_SetOperation Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_SetOperation();
                }
                return mInstance;
            }
        }

        private WizardStep_SetOperation() : base()
        {
                   
        }

        public override bool StepEndOnPrevious => false;

        public override void StepBegin()
        {
            HasEnded = false;
        }

        public override void StepEnd()
        {
            // The HasEnded guard keeps EndAllCommands from running again for the same begin.
            if (HasEnded)
            {
                return;
            }

            HasEnded = true;

            CommandHandler.GetInstance().EndAllCommands();
        }


    }
}
