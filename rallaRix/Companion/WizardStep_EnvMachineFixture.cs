/*
 * Runs the EnvMachineFixture command as a wizard step and moves the wizard to the OK step once it
 * finishes. StepBegin clears HasEnded, subscribes OnCommandEnded and executes the command.
 * OnCommandEnded unhooks itself and calls StepEnd. StepEnd ends all commands before switching
 * steps, and its HasEnded guard gives a single effect whether it is reached from the command event
 * or from an outside call.
 */
using fmInterfaceBase.Commands;
using rallaRix.Commands;

#pragma warning disable 169, 414
namespace rallaRix.Companion
{
    public class WizardStep_EnvMachineFixture : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_EnvMachineFixture mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "envMachineFixture"; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_EnvMachineFixture Instance
        {
            get
            {
                // Created on the first read and shared afterwards; the private constructor allows
                // no other instance.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_EnvMachineFixture();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        private WizardStep_EnvMachineFixture()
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
        public override void StepBegin()
        {
            // Cleared so that a step begun again after an earlier end can end once more.
            HasEnded = false;

            var command = new EnvMachineFixture();
            command.CommandEnded += OnCommandEnded;
            // The handler is read once and null-checked, so a missing handler is treated the same
            // as a command that did not start.
            fmInterfaceBase.Commands.CommandHandler context = fmInterfaceBase.Commands.CommandHandler.GetInstance();
            // If the command does not start, the step ends at once.
            if (context == null || !context.CommandExe(command))
            {
                OnCommandEnded(command);
            }
        }

        //----------------------------------------------------------------------
        private void OnCommandEnded(Command which)
        {
            // Unhooking before StepEnd means this subscription fires the handler at most once.
            if (which == null) return;
            which.CommandEnded -= OnCommandEnded;
            this.StepEnd();
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            // The first call wins; a later call through OnCommandEnded after an outside StepEnd
            // returns here.
            if (HasEnded) return;
            HasEnded = true;
            // All commands are ended before the switch on every path, and the target is the OK
            // step regardless of how the command finished.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();
            WizardStepManager.Instance.SetToWizardStep(WizardStep_OK.ID);
        }
    }
}
