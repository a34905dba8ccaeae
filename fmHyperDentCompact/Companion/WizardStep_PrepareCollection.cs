/*
 * A wizard step that snapshots the blanks holding the parts being worked on, and later renests any
 * blank whose snapshot shows a tilt change. StepBegin calls BeginComparable. BeginComparable fills
 * mPartsInMode, either from FeatureDataObjects mapped to their parts or from the single selected
 * free NestedPart. It then stores one BlankModelComparable per blank index in mComparablesBefore.
 * EndComparable builds a matching list from the model as it is now and compares the two lists
 * index by index. It then disposes both lists and clears the part list. StepEnd clears
 * FeatureDataObjects, so they must be set again before the next StepBegin.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using Sylenix.Graphics;
using Sylenix.IO;
using fmHyperDentCompact.Controls;

namespace fmHyperDentCompact.Companion
{
    public class WizardStep_PrepareCollection : WizardStep
    {
        /// <summary>
        /// Created on first access to Instance; the private constructor means no other instance can
        /// exist.
        /// </summary>
        private static WizardStep_PrepareCollection mInstance;

        /// <summary>
        /// Parts the step works on, filled by BeginComparable and cleared at the end of
        /// EndComparable.
        /// </summary>
        private List<Sylenix.Dental.NestedPart> mPartsInMode;
        /// <summary>
        /// Indexed like the model's blanks: entry i is the snapshot of blank i, or null when that
        /// blank held none of mPartsInMode.
        /// </summary>
        private List<Sylenix.Dental.BlankModelComparable> mComparablesBefore;

        public override string StepID { get { return ID; } }

        public static string ID { get { return "prepareCollection"; } }
        public static WizardStep_PrepareCollection Instance
        {
            get
            {
                if (mInstance == null) mInstance = new WizardStep_PrepareCollection();
                return mInstance;
            }
        }

        private WizardStep_PrepareCollection()
        {

        }

        /// <summary>
        /// False while a calculation or a running machine connection is active. Otherwise true when
        /// the prepare collection view already has feature data objects, or when at least one free
        /// NestedPart is selected.
        /// </summary>
        public override bool CanBeExecuted
        {
            get 
            {
                var calcHandler = fmHyperDentWPF.AppLogic.CalculationHandler.Instance;
                if (calcHandler != null)
                {
                    if (calcHandler.IsCalculating()) return false;
                    if (calcHandler.MachineConnect != null && calcHandler.MachineConnect.IsRunning) return false;
                }
                var siView = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.PrepareCollectionSceneView;
                if (siView?.FeatureDataObjects != null) return true;
                var commandContext = alroTia.Globals.GetInstance().GetCommandContext();
                if (commandContext == null) return false;
                return commandContext.IsAtLeastOneFreeObjectSelected<Sylenix.Dental.NestedPart>();
            }
        }

        public override bool StepEndOnPrevious { get { return false; } }
        public override void StepBegin()
        {
            // Runs before UsePrepareCollectionView so the snapshot is taken from the model of the
            // scene view that is current when the step begins.
            BeginComparable();

            HasEnded = false;
            fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.UsePrepareCollectionView(this.FeatureDataObjects);
        }
        public override void StepEnd()
        {
            // HasEnded makes repeated calls do nothing until StepBegin resets it.
            if (HasEnded == true) return;
            HasEnded = true;

            // end all commands, dnd that should be connected to this step.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();
            fmHyperDentWPF.Controls.PartMessagesViewModel.InvalidatePartMessagesSuggested();
            // With this cleared, the next BeginComparable takes its parts from the current
            // selection unless FeatureDataObjects is set again first.
            this.FeatureDataObjects = null;
        }

        public void SetParts(List<Sylenix.Dental.NestedPart> nParts)
        {
            // A null list is ignored; an empty list still reaches SetFixedParts.
            if (nParts == null) return;

            var cView = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.PrepareCollectionSceneView;
            if (cView != null && cView.OperationView != null)
            {
                // set fixed parts into the viewmodel
                var oControl = cView.OperationView as PrepareCollectionOperationControl;
                if (oControl != null) oControl.ViewModel.SetFixedParts(nParts);

                // wait for op control rendering
                zalviNor.Utilities.WindowUtil.WaitForRendering();

                // set viewmodel into the partvisiblity item list and selection
                if (oControl != null) oControl.ViewModel.HandlePartVisiblity(fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.PrepareCollectionSceneView?.ModelView);
            }

            // Runs even when the view or its operation control is missing, so command CanExecute
            // states are refreshed in every case.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();

            if(fmInterfaceBase.Commands.CommandContext.CommandInfoText != null) fmInterfaceBase.Commands.CommandContext.CommandInfoText.Update();
        }

        public List<object> FeatureDataObjects { get; set; }

        private void BeginComparable()
        {
            // Any link in this chain may be null; a null model keeps the part list but produces no
            // snapshots.
            var model = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.CurrentSceneView?.ModelView?.Model;

            if(this.FeatureDataObjects != null)
            {
                if (this.mPartsInMode == null) this.mPartsInMode = new List<Sylenix.Dental.NestedPart>();
                else this.mPartsInMode.Clear();

                // Entries that are not DomainObjects, or whose part the model cannot find, are
                // skipped, so mPartsInMode may end up shorter than FeatureDataObjects or empty.
                foreach (var o in this.FeatureDataObjects)
                {
                    if (o == null) continue;
                    var dp = o as Sylenix.Dental.DomainObject;
                    if (dp == null) continue;

                    var part = model?.FindPartOf(dp);
                    if(part != null) this.mPartsInMode.Add(part);
                }
            }
            else
            {
                var commandContext = Globals.GetInstance() != null ? alroTia.Globals.GetInstance().GetCommandContext() : null;
                if (commandContext != null)
                {
                    if (this.mPartsInMode == null) this.mPartsInMode = new List<Sylenix.Dental.NestedPart>();
                    else this.mPartsInMode.Clear();
                    // Adds nothing unless ExactlyOneFreeObjectSelected returns a part.
                    var part = commandContext.ExactlyOneFreeObjectSelected<Sylenix.Dental.NestedPart>();
                    if (part != null) this.mPartsInMode.Add(part);
                }
            }

            if (mComparablesBefore == null) mComparablesBefore = new List<Sylenix.Dental.BlankModelComparable>();

            // Snapshots from an earlier run are disposed before new ones are taken, because the
            // list is reused across StepBegin calls.
            foreach (var bmc in mComparablesBefore)
            {
                if (bmc != null) bmc.Dispose();
            }
            mComparablesBefore.Clear();

            if (model != null)
            {
                for (uint i = 0; i < model.CountBlankmodels(); i++)
                {
                    var block = model.GetBlankmodelAt(i);
                    if (block != null)
                    {
                        // The first pass counts matches so the array can be sized exactly, and the
                        // second pass fills it in the same order. For example, with mPartsInMode
                        // [A, B, C] and a blank holding B, C and D, the count is 2 and
                        // blockedParts is [B, C]. The break makes each part of mPartsInMode count
                        // at most once per blank.
                        int cntPartBlocked = 0;

                        //mill dru is blocked in block?
                        var partsExist = block.GetParts();
                        foreach (var blockPart in this.mPartsInMode)
                        {
                            foreach (var existsPart in partsExist)
                            {
                                //block is blocked, so add it to the list
                                if (blockPart == existsPart)
                                {
                                    cntPartBlocked++;
                                    break;
                                }
                            }
                        }
                        //collect all this parts:block is blocked
                        if (cntPartBlocked > 0)
                        {
                            int cnt = 0;
                            Sylenix.Dental.NestedPart[] blockedParts = new Sylenix.Dental.NestedPart[cntPartBlocked];
                            foreach (var blockPart in this.mPartsInMode)
                            {
                                foreach (var existsPart in partsExist)
                                {
                                    //block is blocked, so add it to the list
                                    if (blockPart == existsPart)
                                    {
                                        blockedParts[cnt++] = existsPart;
                                        break;
                                    }
                                }
                            }
                            // Blanks without any of the parts get a null entry, so list indexes
                            // match blank indexes.
                            mComparablesBefore.Add(Sylenix.Dental.BlankModelComparable.CreateComparableFromBlankModel(block, blockedParts));
                        }//if PartDru is blocked
                    }//if block
                    // Example: blank 0 holds a part and gets a snapshot, so Count is 1. Blank 1
                    // holds none, so at i = 1 Count is still 1, a null is added, and Count becomes
                    // 2.
                    if (mComparablesBefore.Count <= i) mComparablesBefore.Add(null);
                }//for blockcount
            }//if model
        }
        public void EndComparable()
        {
            bool mNestAgain = false;
            List<Sylenix.Dental.NestedPart> mPartsToNest = null;
            if (mComparablesBefore == null) mComparablesBefore = new List<Sylenix.Dental.BlankModelComparable>();
            // Local list built exactly like mComparablesBefore, so index i in both lists refers to
            // blank i.
            List<Sylenix.Dental.BlankModelComparable> mComparablesAfter = new List<Sylenix.Dental.BlankModelComparable>();

            var model = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.CurrentSceneView?.ModelView?.Model;
            if (model != null)
            {
                #region collect after comparable
                for (uint i = 0; i < model.CountBlankmodels(); i++)
                {
                    var block = model.GetBlankmodelAt(i);
                    if (block != null)
                    {
                        int cntPartBlocked = 0;

                        //PartDru is blocked in block?
                        var partsExist = block.GetParts();
                        foreach (var blockPart in this.mPartsInMode)
                        {
                            foreach (var existsPart in partsExist)
                            {
                                //block is blocked, so add it to the list
                                if (blockPart == existsPart)
                                {
                                    cntPartBlocked++;
                                    break;
                                }
                            }
                        }
                        //collect all this parts:block is blocked
                        if (cntPartBlocked > 0)
                        {
                            int cnt = 0;
                            Sylenix.Dental.NestedPart[] blockedParts = new Sylenix.Dental.NestedPart[cntPartBlocked];
                            foreach (var blockPart in this.mPartsInMode)
                            {
                                foreach (var existsPart in partsExist)
                                {
                                    //block is blocked, so add it to the list
                                    if (blockPart == existsPart)
                                    {
                                        blockedParts[cnt++] = existsPart;
                                        break;
                                    }
                                }
                            }
                            mComparablesAfter.Add(Sylenix.Dental.BlankModelComparable.CreateComparableFromBlankModel(block, blockedParts));
                        }//if PartDru is blocked
                    }//if block
                    if (mComparablesAfter.Count <= i) mComparablesAfter.Add(null);
                }//for blockcount
                #endregion

                //compare before and after comparables to find blocks that have to be nested again
                for (uint i = 0; i < model.CountBlankmodels(); i++)
                {
                    // The blank count may differ from the count when the before list was taken.
                    // Indexes beyond either list read as null, and those blanks are skipped.
                    Sylenix.Dental.BlankModelComparable compBefore = i < this.mComparablesBefore.Count ? this.mComparablesBefore[(int)i] : null;
                    Sylenix.Dental.BlankModelComparable compAfter = i < mComparablesAfter.Count ? mComparablesAfter[(int)i] : null;
                    // Only blanks that held parts both at step begin and now are compared; a blank
                    // that gained or lost all of the parts is never renested here.
                    if (compBefore != null && compAfter != null && Sylenix.Dental.BlankModelComparable.TiltChangeRequired(compBefore, compAfter))
                    {
                        mNestAgain = true;
                        var block = model.GetBlankmodelAt(i);
                        if (block != null)
                        {
                            // Renests only the tracked parts that sit in this blank, or every part
                            // of the blank when mPartsInMode is empty. The variable is overwritten
                            // for each renested blank.
                            mPartsToNest = this.mPartsInMode != null && this.mPartsInMode.Count > 0 ? this.mPartsInMode.FindAll(p => System.Linq.Enumerable.Contains(block.GetParts(), p)) : new List<Sylenix.Dental.NestedPart>(block.GetParts());
                            //Self tilt has changed, so free space and rotation values will be not up to date anymore
                            //Generate new cuts, free space

                            //wait dialog
                            var window = Globals.GetInstance().GetMainAppWindow();
                            // The wait panel is attached to the main window's operation container
                            // when there is one, and null is passed otherwise.
                            var dWindow = window != null ? window as fmHyperDentWPF.fmHyperDentWPFWindow : null;
                            var opCont = dWindow == null ? null : dWindow.GetOperationContainer();
                            // The using block disposes the panel as soon as NestPartsInBlank
                            // returns.
                            using (new zalviNor.Process.ProcessPanel(opCont != null ? opCont as FrameworkElement : null))
                            {
                                fmHyperDent.AppLogic.AutoNester.NestPartsInBlank(block, mPartsToNest, Sylenix.Dental.NestingLocation.NESTING_LOCATION_PER_OPTIMIZATION_COLLECTION, true, false);
                            }
                        }
                    }
                } //for compIdentify 
            } //if model

            // Cleanup runs whether or not a model was found, so every snapshot from both lists is
            // disposed.
            if (this.mPartsInMode != null) this.mPartsInMode.Clear();
            foreach (var bmc in mComparablesBefore)
            {
                if (bmc != null) bmc.Dispose();
            }
            foreach (var bmc in mComparablesAfter)
            {
                if (bmc != null) bmc.Dispose();
            }
            mComparablesBefore.Clear();

            // mPartsToNest is set only when a blank was found for a renest, so the view zooms out
            // only after at least one NestPartsInBlank call.
            if (mNestAgain == true && mPartsToNest != null)
            {                
                var cSceneView = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.CurrentSceneView;
                var curModelView = cSceneView != null ? cSceneView.ModelView : null;
                var controller = curModelView != null ? curModelView.Controller : null;
                var scene = controller != null ? controller.Scene : null;
                if(scene != null) scene.ZoomOut();
            }
        }
    }
}
