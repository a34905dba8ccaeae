/*
 * Singleton wizard step with no UI of its own. StepBegin only resets HasEnded. StepEnd ends all
 * running commands through the command handler, guarded by HasEnded so this happens once between
 * two begins.
 */
using fmInterfaceBase.Commands;
using System.Windows;



namespace rallaRix.Companion
{
    public class WizardStep_Cancel : WizardStep
    {
        #region singleton
        private static WizardStep_Cancel mInstance;
        #endregion

        public override string StepID => ID;
        public static string ID
        {
            get { return "cancel"; }
        }

        public static WizardStep_Cancel Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_Cancel();
                }
                return mInstance;
            }
        }

        private WizardStep_Cancel() : base()
        {
                   
        }

        public override bool StepEndOnPrevious => false;


        public override void StepBegin()
        {
            HasEnded = false;
        }

        public override void StepEnd()
        {
            // Repeated StepEnd calls after the first return here until StepBegin clears the flag.
            if (HasEnded)
            {
                return;
            }

            HasEnded = true;

            CommandHandler.GetInstance().EndAllCommands();
        }


    }
}
