/*
 * Switches the application to the check-up view when the step begins and, when it ends, ends every
 * running command through the shared command handler. HasEnded makes the end run once per visit,
 * and Instance holds the single step object. SelectPartsForCalculation clears the current scene
 * selection, then adds unprocessed nested parts from the model's blank models and returns how many
 * it added.
 */
using Sylenix.Dental;
using Sylenix.Graphics;
using fmHyperDentWPF;
using fmHyperDentWPF.AppLogic;
using fmInterfaceBase.Commands;
using alroTia;

#pragma warning disable 169, 414
namespace rallaRix.Companion
{
    /// <summary>
    /// Step that switches to the check-up view. StepEnd ends every running command.
    /// </summary>
    public class WizardStep_CheckUp : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_CheckUp mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "checkup"; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_CheckUp Instance
        {
            get
            {
                // Created on first access. The constructor is private.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_CheckUp();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        private WizardStep_CheckUp()
        {
        }

        //----------------------------------------------------------------------
        private int SelectPartsForCalculation()
        {
            // With firstOnly true, the inner loop stops at the first qualifying part, so at most
            // one part is picked per blank model. For example, three blank models with two
            // qualifying parts each give three selected parts and a result of 3.
            bool firstOnly = true;
            SceneView sView = ModelViewHandler.Instance.CurrentSceneView;
            // Without a scene view or a selection, the method returns 0 and leaves the selection
            // untouched.
            if (sView == null) return 0;

            ObjectSelection bmSelected = sView.CommandContext.Selection;
            
            if (bmSelected == null) return 0;

            // The caller's flags are saved here so the finally block can put them back, even when
            // the loop throws.
            bool disableChanges = bmSelected.DisableChanges;
            bool enableSelectionChangedEvent = bmSelected.EnableSelectionChangedEvent;

            int firstPick = 0;
            try
            {
                // Changes are allowed and selection events are turned off while the selection is
                // cleared and refilled.
                bmSelected.DisableChanges = false;
                bmSelected.EnableSelectionChangedEvent = false;

                bmSelected.Clear();
                DomainModel model = sView.CommandContext.Model;
                // The selection is already cleared at this point. A missing model still returns 0,
                // and the finally block still restores the flags.
                if (model == null) return 0;

                uint blankCount;
                blankCount = model.CountBlankmodels();
                for (uint i = 0; i < blankCount; i++)
                {
                    var block = model.GetBlankmodelAt(i);
                    NestedPart[] parts = block.GetParts();
                    foreach (NestedPart nPart in parts)
                    {
                        // A part qualifies only if it has no tool paths yet, is not system locked
                        // and its status is not Finished.
                        if (nPart != null &&
                            nPart.GetToolPathsExist() == false &&
                            nPart.GetSystemLocked() == false &&
                            nPart.ProcessStatus !=  Sylenix.Dental.ProcessStatus.Finished)
                        {
                            bmSelected.Add(nPart);
                            firstPick++;
                            if (firstOnly == true) break;
                        }
                    }
                }
            }
            finally
            {
                bmSelected.EnableSelectionChangedEvent = true;
                // This restores the saved values after the temporary settings used during the
                // fill.
                bmSelected.DisableChanges = disableChanges;
                bmSelected.EnableSelectionChangedEvent = enableSelectionChangedEvent;
            }
            // This is the number of parts added to the selection, not the number of parts scanned.
            return firstPick;
        }

        //----------------------------------------------------------------------
        public override bool StepEndOnPrevious
        {
            get { return false; }
        }

        //----------------------------------------------------------------------
        public override void StepBegin()
        {
            // Cleared on every begin so that StepEnd runs once per visit.
            HasEnded = false;
            // Only the view is switched here. No command is started on entry.
            ModelViewHandler.Instance.UseCheckUpView();
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            // Repeated StepEnd calls after the first do nothing.
            if (HasEnded) return;
            // HasEnded is set before the commands are ended, so a StepEnd reached again during
            // that call returns early.
            HasEnded = true;
            // Ending the step ends all commands started in the check-up view, including ones this
            // step did not start.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();
        }
    }
}
