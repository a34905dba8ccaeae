/*
 * A wizard step for preparing single parts. StepBegin switches to the prepare-part view. SetParts
 * adds each given part's Part to that view's model and passes the NestedParts it gets back to the
 * PrepareOperationControl. StepEnd ends all commands and then deletes every nested part from both
 * the tray model and the prepare model, so parts added by SetParts do not outlive the step.
 */
using System.Collections.Generic;
using System.Windows;
using Sylenix.Graphics;
using Sylenix.IO;
using fmHyperDentCompact.Controls;

namespace fmHyperDentCompact.Companion
{
    public class WizardStep_PreparePart : WizardStep
    {
        private static WizardStep_PreparePart mInstance;

        public override string StepID { get { return ID; } }

        public static string ID { get { return "preparePart"; } }
        /// <summary>
        /// Created on first access; the private constructor keeps it the only instance.
        /// </summary>
        public static WizardStep_PreparePart Instance
        {
            get
            {
                if (mInstance == null) mInstance = new WizardStep_PreparePart();
                return mInstance;
            }
        }

        private WizardStep_PreparePart()
        {

        }

        public override bool StepEndOnPrevious { get { return false; } }
        public override void StepBegin()
        {
            HasEnded = false;
            fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.UsePreparePartView();
        }
        public override void StepEnd()
        {
            // HasEnded makes repeated calls do nothing until StepBegin resets it, so the models
            // are emptied once per step run.
            if (HasEnded == true) return;
            HasEnded = true;

            // end all commands, dnd that should be connected to this step.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();

            //delete parts from tray and prepare view
            var trayModel = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.TraySceneView.Model;
            var prepareModel = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.PreparePartSceneView.Model;
            if (trayModel != null)
            {
                var parts = trayModel.GetParts();
                // Null entries are skipped; each remaining part is removed from the model it came
                // from.
                if(parts != null) foreach(var part in parts) if(part != null) trayModel.DeleteNestedPart(part);
            }
            if(prepareModel != null)
            {
                var parts = prepareModel.GetParts();
                if (parts != null) foreach (var part in parts) if (part != null) prepareModel.DeleteNestedPart(part);
            }
        }

        public void SetParts(List<Sylenix.Dental.NestedPart> nParts)
        {
            // A null list is ignored; without a prepare view or model nothing is added, and
            // commands are not refreshed either.
            if (nParts == null) return;

            var cView = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.PreparePartSceneView;
            if(cView != null && cView.Model != null) 
            {
                // set fixed parts
                List<Sylenix.Dental.NestedPart> wParts = new List<Sylenix.Dental.NestedPart>();
                foreach (var p in nParts)
                {
                    if (p == null) continue;
                    // Null inputs and null results from AddPart are dropped. For example, [P1,
                    // null, P2] with P2 rejected gives wParts [P1], so the operation control sees
                    // only the parts the model accepted.
                    var np = cView.Model.AddPart(p.Part);
                    if (np != null) wParts.Add(np);
                }           

                // set fixed parts into the viewmodel
                if (cView.OperationView != null)
                {
                    var oControl = cView.OperationView as PrepareOperationControl;
                    if (oControl != null) oControl.ViewModel.SetFixedParts(wParts);
                }

                // wait for op control rendering
                zalviNor.Utilities.WindowUtil.WaitForRendering();

                // set viewmodel into the partvisiblity item list and selection
                if (cView.OperationView != null)
                {
                    var oControl = cView.OperationView as PrepareOperationControl;
                    if (oControl != null) oControl.ViewModel.HandlePartVisiblity(fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.PreparePartSceneView?.ModelView);
                }

                System.Windows.Input.CommandManager.InvalidateRequerySuggested();

                if (fmInterfaceBase.Commands.CommandContext.CommandInfoText != null) fmInterfaceBase.Commands.CommandContext.CommandInfoText.Update();
            }
        }
    }
}
