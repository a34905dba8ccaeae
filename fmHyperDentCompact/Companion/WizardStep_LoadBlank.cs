/*
 * Runs the blank-loading command as a wizard step, then either returns to the cached step or moves
 * to the prepare-collection step, depending on how the command ended. StepBegin builds a
 * StepCmd_BlankLoad from the focused parts, hooks its UpdateFromParts and CommandEnded events to
 * this step, and gives it to the command handler. When the command ends, OnCommandEnded unhooks
 * both events and passes the command's LoadStep to StepEnd(loadStep). The HasEnded flag lets
 * StepEnd act only once per StepBegin, because the one shared instance is reused every time the
 * step starts again.
 */
using System.Collections.Generic;
using Sylenix.Dental;
using fmHyperDentWPF.Commands;
using fmHyperDentWPF;
using fmHyperDentWPF.AppLogic;
using fmInterfaceBase.Commands;
using alroTia;
using zalviNor;
using zalviNor.Utilities;
using InfoBox;

#pragma warning disable 169, 414
namespace fmHyperDentCompact.Companion
{
    public class WizardStep_LoadBlank : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_LoadBlank mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "loadBlank"; }
        }

        //----------------------------------------------------------------------
        public override bool ShowOperations
        {
            get { return false; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_LoadBlank Instance
        {
            get
            {
                // Creation is lazy and has no lock, so two threads reading Instance for the first
                // time at once could each build an instance.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_LoadBlank();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        protected WizardStep_LoadBlank()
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
            // Handed to each new load command in StepBegin, so a subclass that overrides this
            // limits that command without changing anything else here.
            get { return null; }
        }

        //----------------------------------------------------------------------
        public void CancelStep()
        {
            // Does nothing unless the handler's current command is a blank-load command, so
            // calling it while another command runs has no effect.
            var command = fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CurrentCommand;
            var loadCmd = command as StepCmd_BlankLoad;
            loadCmd?.CancelCommand();
        }

        public override void StepBegin()
        {
            // Must be reset here because the instance is reused; otherwise StepEnd would return at
            // once after the first run.
            HasEnded = false;
            HandleContentWasLoaded();

            // The focused parts are taken once here; later refreshes come through
            // OnUpdateFromParts.
            var loadCmd = new StepCmd_BlankLoad(WizardStepManager.Instance.GetFocusedParts(false));
            loadCmd.AllowedPageIDs = AllowedPageIDs;
            loadCmd.UpdateFromParts += OnUpdateFromParts;
            loadCmd.CommandEnded += OnCommandEnded;
            // If the handler refuses the command, the handler is called directly so the step still
            // reaches StepEnd with the command's LoadStep.
            if (!fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandExe(loadCmd))
            {
                OnCommandEnded(loadCmd);
            }
        }

        //----------------------------------------------------------------------
        private List<NestedPart> OnUpdateFromParts()
        {
            // Called whenever the command raises UpdateFromParts, so the command always sees the
            // focused parts as they are now, not the list from StepBegin.
            return WizardStepManager.Instance.GetFocusedParts(false);
        }

        //----------------------------------------------------------------------
        private void OnCommandEnded(Command which)
        {
            if (which == null) return;
            // Unhooking first keeps this shared step from being called again by a command that has
            // already finished.
            which.CommandEnded -= OnCommandEnded;
            var loadCmd = which as StepCmd_BlankLoad;
            if (loadCmd == null) return;
            loadCmd.UpdateFromParts -= OnUpdateFromParts;
            this.StepEnd(loadCmd.LoadStep);
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            // An end from outside counts as None, so the tray is cleared and the cached step comes
            // back.
            this.StepEnd(StepCmd_BlankLoad.BlankLoadStep.None);
        }

        //----------------------------------------------------------------------
        public void StepEnd(StepCmd_BlankLoad.BlankLoadStep loadStep)
        {
            // A second call, such as an external StepEnd followed by the command's own end,
            // returns here and leaves the first outcome in place.
            if (HasEnded) return;
            HasEnded = true;
            switch (loadStep)
            {
                case StepCmd_BlankLoad.BlankLoadStep.None:
                {
                    // None path: drops whatever was shown in the tray view before returning to the
                    // earlier step.
                    ModelViewHandler.Instance.TraySceneView?.ClearParts();
                    WizardStepManager.Instance.RestoreCachedStep();
                    break;
                }
                case StepCmd_BlankLoad.BlankLoadStep.BlankLoadComplete:
                {
                    var app = Globals.GetInstance().GetMainAppWindow();
                    // ContentWasLoaded is set up by HandleContentWasLoaded in StepBegin; when it
                    // is false, the wizard moves forward to the prepare-collection step instead of
                    // going back.
                    if (ContentWasLoaded)
                    {
                        WizardStepManager.Instance.RestoreCachedStep();
                    }
                    else
                    {
                        WizardStepManager.Instance.SetToWizardStep(WizardStep_PrepareCollection.ID);
                        // Lets the new step render before the scene is told to finish loading.
                        WindowUtil.WaitForRendering();
                        ModelScene mscene = ((alroTia.Globals)Globals.GetInstance())?.GetCommandContext()?.Scene;
                        if (mscene != null)
                        {
                            // The handler is attached before PushLoadEnded, so an end raised
                            // inside that call still reaches OnSceneLoadEnded.
                            mscene.SceneLoadEnded += OnSceneLoadEnded;
                            mscene.PushLoadEnded();
                        }
                    }

                    // Runs for both complete branches: WPF re-queries command availability and the
                    // info text is refreshed. Any other LoadStep value only sets HasEnded.
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    CommandContext.CommandInfoText?.Update();
                    break;
                }
            }
        }

        //----------------------------------------------------------------------
        private void OnSceneLoadEnded()
        {
            // A one-shot handler that detaches itself and then zooms the scene to show everything.
            var mscene = ((alroTia.Globals)Globals.GetInstance())?.GetCommandContext()?.Scene;
            if (mscene != null)
            {
                mscene.SceneLoadEnded -= OnSceneLoadEnded;
                mscene.ZoomAll();
            }
        }

        //----------------------------------------------------------------------
        public override void UpdateNeeded()
        {
            // After the step has ended, updates are ignored; before that, they are passed only to
            // a running blank-load command.
            if (HasEnded) return;
            var command = fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CurrentCommand;
            var loadCmd = command as StepCmd_BlankLoad;
            loadCmd?.UpdateNeeded();
        }
    }
}
