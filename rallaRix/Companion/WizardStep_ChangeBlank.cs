/*
 * Runs the blank-change stage of the companion wizard through one shared step object. StepBegin
 * starts a StepCmd_BlankChange through the command handler and subscribes to its end.
 * OnCommandEnded unhooks itself and passes the command's LoadStep to StepEnd, which chooses where
 * the wizard goes next. HasEnded is cleared in StepBegin and set by the first StepEnd, so the end
 * logic runs once even when both the command event and an outside caller end the step. CancelStep
 * finds the running command through the handler's CurrentCommand rather than a stored reference.
 */
using System.Collections.Generic;
using rallaRix.Commands;
using fmInterfaceBase.Commands;
using alroTia;
using zalviNor;
using zalviNor.Utilities;

#pragma warning disable 169, 414
namespace rallaRix.Companion
{
    public class WizardStep_ChangeBlank : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_ChangeBlank mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "changeBlank"; }
        }

        //----------------------------------------------------------------------
        public override bool ShowOperations
        {
            get { return false; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_ChangeBlank Instance
        {
            get
            {
                // Created on the first read of Instance and reused after that, so every caller
                // works on the same object.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_ChangeBlank();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        protected WizardStep_ChangeBlank()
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
        protected virtual List<string> AllowedPageIDs
        {
            // Handed unchanged to the command in StepBegin; it is null here, and a subclass may
            // override it to supply page IDs.
            get { return null; }
        }

        //----------------------------------------------------------------------
        public void CancelStep()
        {
            // Cancels only when the handler's current command is a StepCmd_BlankChange; with no
            // handler, no current command, or a command of another type, nothing happens.
            var command = fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CurrentCommand;
            var loadCmd = command as StepCmd_BlankChange;
            loadCmd?.CancelCommand();
        }

        public override void StepBegin()
        {
            HasEnded = false;
            HandleContentWasLoaded();

            var changeCmd = new StepCmd_BlankChange() {AllowedPageIDs = AllowedPageIDs};
            changeCmd.CommandEnded += OnCommandEnded;
            // When CommandExe reports false, the same end handler runs at once, so the wizard does
            // not wait for an event that was never scheduled.
            if (!fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandExe(changeCmd))
            {
                OnCommandEnded(changeCmd);
            }
        }

        //----------------------------------------------------------------------
        private void OnCommandEnded(Command which)
        {
            // A command that is not a StepCmd_BlankChange is unhooked but does not end the step.
            if (which == null) return;
            which.CommandEnded -= OnCommandEnded;
            var loadCmd = which as StepCmd_BlankChange;
            if (loadCmd == null) return;
            this.StepEnd(loadCmd.LoadStep);
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            // Ending without a result counts as None, which sends the wizard back to its cached
            // step.
            this.StepEnd(StepCmd_BlankChange.BlankChangeStep.None);
        }

        //----------------------------------------------------------------------
        public void StepEnd(StepCmd_BlankChange.BlankChangeStep loadStep)
        {
            // The first caller wins; a later call, e.g. OnCommandEnded after an outside StepEnd(),
            // returns here.
            if (HasEnded) return;
            HasEnded = true;
            // Any LoadStep other than the two listed cases only marks the step as ended and leaves
            // the wizard where it is.
            switch (loadStep)
            {
                case StepCmd_BlankChange.BlankChangeStep.None:
                {
                    WizardStepManager.Instance.RestoreCachedStep();
                    break;
                }
                case StepCmd_BlankChange.BlankChangeStep.BlankChangeComplete:
                {
                    var app = Globals.GetInstance().GetMainAppWindow() as rallaRixWindow;
                    WizardStepManager.Instance.SetToWizardStep(WizardStep_CheckUp.ID);
                    // Waits for rendering between the switch to the check-up step and ZoomAll;
                    // command states are then requeried and the info text refreshed.
                    WindowUtil.WaitForRendering();
                    app?.ModelView?.Controller?.Scene?.ZoomAll();
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    CommandContext.CommandInfoText?.Update();
                    break;
                }
            }
        }
    }
}
