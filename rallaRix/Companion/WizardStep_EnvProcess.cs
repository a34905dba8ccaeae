/*
 * Singleton wizard step that runs an EnvProcess command when it begins. When that command ends, or
 * fails to start, the step ends itself and moves the wizard to the OK step. Control passes from
 * StepBegin to CommandExe, then through the CommandEnded event to OnCommandEnded, then to StepEnd
 * and SetToWizardStep. The HasEnded flag limits that transition to one per begin.
 */
using rallaRix.Commands;
using fmInterfaceBase.Commands;
using System.Windows;



namespace rallaRix.Companion
{
    public class WizardStep_EnvProcess : WizardStep
    {
        #region singleton
        private static WizardStep_EnvProcess mInstance;       

        #endregion      

        public override string StepID => ID;
        public static string ID
        {
            get { return "envProcess"; }
        }

        public static WizardStep_EnvProcess Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_EnvProcess();
                }
                return mInstance;
            }
        }

        private WizardStep_EnvProcess() : base()
        {
                   
        }

        public override bool CanBeExecuted
        {
            get
            {
                return true;
            }
        }

        public override bool StepEndOnPrevious => false;


        public override void StepBegin()
        {
            HasEnded = false;
            EnvProcess envProcessCommand = new EnvProcess();
            
            // Subscribing before execution means an end raised while CommandExe is running still
            // reaches OnCommandEnded.
            envProcessCommand.CommandEnded += OnCommandEnded;

            // If the command does not start, the step ends at once.
            if (CommandHandler.GetInstance()?.CommandExe(envProcessCommand) != true)
            {
                // The "!= true" test also treats a missing command handler, with a null result, as
                // not started, so the step still ends and advances.
                OnCommandEnded(envProcessCommand);
            }

            
                      
        }

        private void OnCommandEnded(Command which)
        {
            if (which == null)
            {
                return;
            }

            // Detaching the handler lets each command instance end the step only once.
            which.CommandEnded -= OnCommandEnded;

 
            StepEnd();
                            
        }
        public override void StepEnd()
        {
            if (HasEnded)
            {
                return;
            }

            HasEnded = true;

            CommandHandler.GetInstance().EndAllCommands();

            // HasEnded is already set, so any StepEnd call re-entered during this transition
            // returns at once.
            WizardStepManager.Instance.SetToWizardStep(WizardStep_OK.ID);
                       
        }


    }
}
