/*
 * Runs the ProjectOpenWorkflow command as the openModel wizard step. StepBegin disables the main
 * window's operation container and executes the workflow; OnCommandEnded passes the workflow's
 * LoadStep to StepEnd. StepEnd re-enables the container on every path, then goes to the OK step on
 * None, or on completion to check-up with a zoom and a command refresh. HasEnded ensures StepEnd
 * takes effect only once per begin.
 */
using rallaRix.Commands;
using fmInterfaceBase.Commands;
using alroTia;
using zalviNor;
using zalviNor.Utilities;

namespace rallaRix.Companion
{
    public class WizardStep_OpenModel : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_OpenModel mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "openModel"; }
        }

        //----------------------------------------------------------------------
        public override bool ShowOperations
        {
            get { return false; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_OpenModel Instance
        {
            get
            {
                // Created on the first read; the private constructor allows no other instance.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_OpenModel();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        private WizardStep_OpenModel()
        {
        }

        //----------------------------------------------------------------------
        public override bool StepEndOnPrevious
        {
            get { return false; }
        }


        //----------------------------------------------------------------------
        public override void StepBegin()
        {
            HasEnded = false;
            HandleContentWasLoaded();

            var app = Globals.GetInstance().GetMainAppWindow() as rallaRixWindow;
            // The operation container stays disabled while the workflow runs; StepEnd turns it
            // back on.
            if (app != null && app.GetOperationContainer() != null)
            {
                app.GetOperationContainer().IsEnabled = false;
            }

            var command = new ProjectOpenWorkflow();
            command.CommandEnded += OnCommandEnded;
            // If the workflow does not start, the handler is removed and StepEnd() runs, which
            // re-enables the container and sends the wizard to the OK step.
            if (!CommandHandler.GetInstance().CommandExe(command))
            {
                command.CommandEnded -= OnCommandEnded;
                StepEnd();
            }
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            // Ending without a result counts as None, which goes to the OK step.
            this.StepEnd(ProjectOpenWorkflow.ProjectOpenStep.None);
        }

        //----------------------------------------------------------------------
        public void StepEnd(ProjectOpenWorkflow.ProjectOpenStep openStep)
        {
            // The first call wins; a later call from OnCommandEnded returns here.
            if (HasEnded) return;
            HasEnded = true;
            var app = Globals.GetInstance().GetMainAppWindow() as rallaRixWindow;
            // Done before the switch so the container is enabled whichever LoadStep arrives,
            // including values the switch does not handle.
            if (app != null && app.GetOperationContainer() != null)
            {
                app.GetOperationContainer().IsEnabled = true;
            }

            switch (openStep)
            {
                case ProjectOpenWorkflow.ProjectOpenStep.None:
                {
                    WizardStepManager.Instance.SetToWizardStep(WizardStep_OK.ID);
                    break;
                }
                case ProjectOpenWorkflow.ProjectOpenStep.ProjectOpenStepComplete:
                {
                    WizardStepManager.Instance.SetToWizardStep(WizardStep_CheckUp.ID);
                    WindowUtil.WaitForRendering();
                    // Rendering is awaited after the switch to check-up; the zoom is skipped if
                    // any link from window to scene is missing.
                    if (app != null && app.ModelView != null && app.ModelView.Controller != null && app.ModelView.Controller.Scene != null)
                    {
                        app.ModelView.Controller.Scene.ZoomAll();
                    }

                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    if (fmInterfaceBase.Commands.CommandContext.CommandInfoText != null)
                    {
                        fmInterfaceBase.Commands.CommandContext.CommandInfoText.Update();
                    }

                    break;
                }
            }
        }

        //----------------------------------------------------------------------
        private void OnCommandEnded(Command which)
        {
            // A command of another type is unhooked but leaves the step running.
            if (which == null) return;
            which.CommandEnded -= OnCommandEnded;
            var cmd = which as ProjectOpenWorkflow;
            if (cmd == null) return;
            StepEnd(cmd.LoadStep);
        }
    }
}
