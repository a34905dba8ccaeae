/*
 * Runs the command that loads parts into the blank as a wizard step, and then either undoes the
 * load or moves on to the prepare-collection step. StepBegin records the step that was current and
 * starts a StepCmd_LoadPartsIntoBlank. When that command ends, OnCommandEnded sends its LoadStep
 * to StepEnd(loadStep). On None, every part is deleted from the tray model and the wizard returns
 * to the recorded step. On LoadComplete, it moves to prepare collection and refreshes the views.
 * HasEnded makes StepEnd act once per StepBegin. The static EvaluatePartsNotLoaded helper warns
 * the user about parts the blank could not take.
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
    public class WizardStep_LoadPartsIntoBlank : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_LoadPartsIntoBlank mInstance;

        //----------------------------------------------------------------------
        private WizardStep mLastWizardStep;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "loadIntoBlank"; }
        }

        //----------------------------------------------------------------------
        public override bool ShowOperations
        {
            get { return false; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_LoadPartsIntoBlank Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_LoadPartsIntoBlank();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        protected WizardStep_LoadPartsIntoBlank()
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
        public void CancelStep()
        {
            // Only cancels when the handler's current command is a load-into-blank command;
            // otherwise it does nothing.
            var command = fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CurrentCommand;
            var loadCmd = command as StepCmd_LoadPartsIntoBlank;
            loadCmd?.CancelCommand();
        }

        //----------------------------------------------------------------------
        public override void StepBegin()
        {
            // Reset because this single instance is reused across runs.
            HasEnded = false;
            HandleContentWasLoaded();

            // Recorded before the command starts, so that a cancel can go back to wherever the
            // wizard was.
            mLastWizardStep = WizardStepManager.Instance.WizardStep_Current;

            var cmdLoadPartIntoBlank = new StepCmd_LoadPartsIntoBlank();
            // The handler is attached before CommandExe, so a command that finishes inside it is
            // seen. A second StepEnd below is a no-op because of HasEnded.
            cmdLoadPartIntoBlank.CommandEnded += OnCommandEnded;
            if (!(fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandExe(cmdLoadPartIntoBlank)) || cmdLoadPartIntoBlank.CommandHasEnded)
            {
                OnCommandEnded(cmdLoadPartIntoBlank);
            }
        }

        //----------------------------------------------------------------------
        private void OnCommandEnded(Command which)
        {
            if (which == null) return;
            // Removing a handler that is no longer attached does nothing, so the second call from
            // StepBegin passes here without harm and then stops at HasEnded in StepEnd.
            which.CommandEnded -= OnCommandEnded;
            var loadCmd = which as StepCmd_LoadPartsIntoBlank;
            if (loadCmd == null) return;
            this.StepEnd(loadCmd.LoadStep);
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            // An external end is treated as None, so the parts loaded so far are removed.
            this.StepEnd(StepCmd_LoadPartsIntoBlank.LoadIntoBlankStep.None);
        }

        //----------------------------------------------------------------------
        public void StepEnd(StepCmd_LoadPartsIntoBlank.LoadIntoBlankStep loadStep)
        {
            if (HasEnded) return;
            HasEnded = true;
            switch (loadStep)
            {
                case StepCmd_LoadPartsIntoBlank.LoadIntoBlankStep.None:
                {
                    // None path: empties the tray model so that no partly loaded parts remain;
                    // null entries are skipped, and a missing view or model skips the removal.
                    var bModel = ModelViewHandler.Instance?.TraySceneView?.Model;
                    if (bModel != null)
                    {
                        NestedPart[] parts = bModel.GetParts();
                        if (parts != null && parts.Length > 0)
                        {
                            foreach (NestedPart part in parts)
                            {
                                if (part != null)
                                    bModel.DeleteNestedPart(part);
                            }
                        }
                    }

                    // Goes back to the step recorded in StepBegin, or to prepare collection if
                    // none was recorded.
                    if (mLastWizardStep != null)
                    {
                        WizardStepManager.Instance.SetToWizardStep(mLastWizardStep.StepID);
                    }
                    else
                    {
                        WizardStepManager.Instance.SetToWizardStep(WizardStep_PrepareCollection.ID);
                    }
                    break;
                }
                case StepCmd_LoadPartsIntoBlank.LoadIntoBlankStep.LoadComplete:
                {
                    // LoadComplete always moves on to prepare collection, no matter which step was
                    // recorded.
                    WizardStepManager.Instance.SetToWizardStep(WizardStep_PrepareCollection.ID);
                    // Waits for the step change to render before the views are invalidated and
                    // zoomed.
                    WindowUtil.WaitForRendering();
                    ModelViewHandler.Instance?.CheckUpSceneView?.ModelView?.Controller?.SceneInvalid();
                    // If the main window is not an fmHyperDentCompactWindow, app is null and the
                    // zoom-out is skipped.
                    var app = Globals.GetInstance().GetMainAppWindow() as fmHyperDentCompactWindow;
                    app?.ModelView?.Controller?.Scene?.ZoomOut();
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    CommandContext.CommandInfoText?.Update();
                    break;
                }
            }
        }

        //----------------------------------------------------------------------
        public static void EvaluatePartsNotLoaded(List<string> partNamesNotLoaded)
        {
            // An empty list shows nothing. The list itself must not be null, because Count is read
            // without a check.
            if (partNamesNotLoaded.Count > 0)
            {
                var sb = new System.Text.StringBuilder();
                // The translated header comes first; the second argument is the English text used
                // when no translation is found.
                sb.Append(MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadPart_PartsNotLoaded", "The following parts could not be loaded because the blank does not allow more parts."));

                foreach (string s in partNamesNotLoaded)
                {
                    // Null or empty names are skipped, and each other name goes on its own line
                    // indented by three spaces; for example, ["A", "", "B"] gives the header, then
                    // "   A", then "   B".
                    if (!string.IsNullOrEmpty(s))
                    {
                        sb.AppendLine();
                        sb.Append("   " + s);
                    }
                }

                // A warning box with only an OK button, titled with the translated application
                // name.
                CustomMessageBox.ShowMessageBox(sb.ToString(), Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Warning);
            }
        }
    }
}
