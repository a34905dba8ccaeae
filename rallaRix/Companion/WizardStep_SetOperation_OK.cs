/*
 * Singleton wizard step that only overrides properties. It is always executable, it reports
 * ShowOperations as true, and it returns false for StepEndOnPrevious. StepBegin and StepEnd are
 * not overridden, so whatever the base WizardStep does for them applies.
 */
using fmInterfaceBase.Commands;
using System.Windows;



namespace rallaRix.Companion
{
    public class WizardStep_SetOperation_OK : WizardStep
    {
        #region singleton
        private static WizardStep_SetOperation_OK mInstance;

        

        #endregion      

        public override string StepID => ID;
        public static string ID
        {
            get { return "setoperationOK"; }
        }

        public static WizardStep_SetOperation_OK Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_SetOperation_OK();
                }
                return mInstance;
            }
        }

        private WizardStep_SetOperation_OK() : base()
        {
                   
        }

        public override bool CanBeExecuted
        {
            get
            {
                // Executable unconditionally, with no check of the current step or the part state.
                return true;
            }
        }

        public override bool ShowOperations
        {
            get
            {
                // Reports true, unlike steps that keep the inherited value.
                return true;
            }
        }

        public override bool StepEndOnPrevious => false;

        
    }
}
