/*
 * Switches the display to the prepare-part view when the step begins and empties both the tray
 * model and the preview model when it ends. SetParts adds the given parts to the preview model,
 * passes the resulting nested parts to the operation control's view model as fixed parts, and
 * zooms to them after the control's next layout pass. StepEnd ends all running commands before
 * deleting any parts, and HasEnded limits that cleanup to once per begin.
 */
using Sylenix.Dental;
using fmHyperDentWPF;
using fmHyperDentWPF.AppLogic;
using fmInterfaceBase.Commands;

#pragma warning disable 169, 414
namespace rallaRix.Companion
{
    public class WizardStep_PrepareInqueue : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_PrepareInqueue mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "preparePartInqueue"; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_PrepareInqueue Instance
        {
            get
            {
                // Created on the first read and shared; the constructor is private.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_PrepareInqueue();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        private WizardStep_PrepareInqueue()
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
            // Cleared so that StepEnd can run its cleanup again after this new begin.
            HasEnded = false;
            ModelViewHandler.Instance.UsePreparePartView();
        }

        //----------------------------------------------------------------------
        public override void StepEnd()
        {
            if (HasEnded) return;
            HasEnded = true;
            // Commands are ended before any parts are deleted from the models.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();

            var blankModel = ModelViewHandler.Instance.TraySceneView.Model;
            var previewModel = ModelViewHandler.Instance.PreparePartSceneView.Model;

            // Both models are emptied the same way: a null model, a null array or a null entry is
            // skipped.
            if (blankModel != null)
            {
                NestedPart[] parts = blankModel.GetParts();
                if (parts != null)
                {
                    foreach (NestedPart nPart in parts)
                    {
                        if (nPart != null)
                            blankModel.DeleteNestedPart(nPart);
                    }
                }
            }
            if (previewModel != null)
            {
                NestedPart[] parts = previewModel.GetParts();
                if (parts != null)
                {
                    foreach (NestedPart nPart in parts)
                    {
                        if (nPart != null)
                            previewModel.DeleteNestedPart(nPart);
                    }
                }
            }
        }

        //----------------------------------------------------------------------
        public void SetParts(System.Collections.Generic.List<NestedPart> nParts)
        {
            // A null list changes nothing; SetParts itself removes no parts that earlier calls
            // added.
            if (nParts == null)
                return;
            
            if (ModelViewHandler.Instance.PreparePartSceneView != null 
             && ModelViewHandler.Instance.PreparePartSceneView.Model != null)
            {
                // Collects only the nested parts that the preview model returns as non-null, so
                // the list can be shorter than nParts.
                var previewParts = new System.Collections.Generic.List<NestedPart>(nParts.Count);
                foreach (NestedPart sourcePart in nParts)
                {
                    if (sourcePart != null)
                    {
                        NestedPart previewPart = ModelViewHandler.Instance.PreparePartSceneView.Model.AddPart(sourcePart.Part);
                        if(previewPart != null)
                        {
                            previewParts.Add(previewPart);
                        }
                    }
                }

                // If the operation view is not a PrepareInqueueOperationControl, the parts stay in
                // the preview model but no fixed parts are set and no zoom is scheduled.
                var control = ModelViewHandler.Instance.PreparePartSceneView.OperationView as Controls.PrepareInqueueOperationControl;
                if (control != null)
                {
                    control?.ViewModel?.SetFixedParts(previewParts);

                    // Declared as null first so the delegate can refer to itself and unsubscribe.
                    System.EventHandler onLayoutUpdated = null;
                    onLayoutUpdated = delegate
                    {
                        // Removed on its first run, so the zoom and refresh happen once, after the
                        // next layout pass.
                        control.LayoutUpdated -= onLayoutUpdated;
                        control.ViewModel.ZoomToParts(ModelViewHandler.Instance?.PreparePartSceneView?.ModelView);

                        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                        CommandContext.CommandInfoText?.Update();
                    };
                    // Subscribed after SetFixedParts, so the layout pass that runs the zoom comes
                    // after the fixed parts are set.
                    control.LayoutUpdated += onLayoutUpdated;
                }
            }
        }
    }
}
