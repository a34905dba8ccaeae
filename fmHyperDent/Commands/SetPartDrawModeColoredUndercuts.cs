/*
 * Toggles the colored undercut display for nested parts under the mouse or in the selection, or
 * hands the job to an outside subscriber. Execute gathers targets with the focused objects first,
 * then the selected objects not already present. If any handler is attached to the static external
 * event, it receives the command and that list, and the command ends without touching any
 * presentation. Otherwise each NestedPart with a NestedPartPresentation has its colored facet
 * visibility toggled. Its automatic UDA mode is toggled when two draw-mode flags disagree, and the
 * scene is repainted once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase;
using Sylenix.Utils;
using Sylenix.Graphics;
using InfoBox;

namespace fmHyperDent.Commands
{
    public sealed class SetPartDrawModeColoredUndercuts : InstantCommand
    {
        #region Attributes

        /// <summary>
        /// Signature for the external event: the running command and the gathered target objects.
        /// </summary>
        public delegate void SetPartDrawModeColoredUndercuts_ExternalHandler(fmInterfaceBase.Commands.Command cmd, List<object> selObjs);

        /// <summary>
        /// Static, so while a subscriber is attached it replaces the built-in drawing for every
        /// instance of this command.
        /// </summary>
        public static event SetPartDrawModeColoredUndercuts_ExternalHandler SetPartDrawModeColoredUndercuts_External;

        /// <summary>
        /// Cached label shared by all instances; it is built on the first GetLabel call.
        /// </summary>
        private static LocString mLabel = null; 

        #endregion

        #region Construction/Destruction

        public SetPartDrawModeColoredUndercuts() 
        { 
            this.mCanInterrupt = true;
            this.mDirectExec = true;
        }
    
        #endregion
    
        #region Public methods

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetMillingDir_ShowUndercutAreas", "Show colored undercut areas");
            }

            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "undercutsOneSide";
        }

        public static bool CanAlwaysBeExecuted()
        {
            return true;
        }
        
        public override bool PreExecute(CommandContext cc)
        {
            // Do nothing
            return true;
        }
        
        public override void PostExecute(CommandContext cc)
        {
            // Do nothing
        }
        
        public override bool Execute(CommandContext cc)
        {
            // A missing context, scene or selection skips everything, including the external
            // event, but FireCommandEnded at the end still runs.
            if (cc != null && cc.Scene != null && cc.Selection != null)
            {
                List<object> objsToDo = new List<object>();

                // Where is the mouse?
                fmInterfaceBase.Interaction.Operation.IOperationInfo operationInfo = Globals.OperationInfo;

                if (operationInfo != null)
                {
                    List<object> mouseObjs = operationInfo.FocusedObjectsInOperation;

                    if (mouseObjs != null && mouseObjs.Count > 0)
                        objsToDo.AddRange(mouseObjs);
                }

                // Get the current selection
                object[] objects = cc.Selection.GetObjects();

                if (objects != null)
                {
                    for (int i = 0; i < objects.Length; i++)
                    {
                        if (objects[i] == null)
                        {
                            continue;
                        }

                        // Selection entries already gathered from the mouse list are not added
                        // again.
                        if (!objsToDo.Contains(objects[i]))
                            objsToDo.Add(objects[i]);
                    }
                }

                // The list handed over is unfiltered: it may still hold nulls and objects that are
                // not NestedPart, so filtering is left to the handler.
                if (SetPartDrawModeColoredUndercuts_External != null)
                {
                    SetPartDrawModeColoredUndercuts_External(this, objsToDo);

                    // We are already finished here.
                    FireCommandEnded();

                    // Returns before the local loop and the repaint, so the handler alone decides
                    // what is drawn.
                    return true;
                }

                // Entries that are null, are not NestedPart, or lack a NestedPartPresentation in
                // this scene are skipped.
                for (int i = 0; i < objsToDo.Count; i++)
                {
                    if (objsToDo[i] == null)
                    {
                        continue;
                    }

                    //get presentation
                    NestedPart nestedPart = objsToDo[i] as NestedPart;
                    
                    if (nestedPart == null)
                    {
                        continue;
                    }

                    Presentation pres = cc.Scene.GetPresentation(nestedPart);

                    if (pres == null)
                    {
                        continue;
                    }

                    NestedPartPresentation nestedPartPres = pres as NestedPartPresentation;
                    
                    if (nestedPartPres == null)
                    {
                        continue;
                    }
                    
                    // The flags are compared only after this toggle has run.
                    nestedPartPres.ToggleDrawModeColoredFacetVisibility();

                    // Automatic UDAs are toggled only when PDM_ColoredUDAs and
                    // PDM_ColoredEngagings differ. For example, ColoredUDAs set with
                    // ColoredEngagings clear calls the toggle, while both set or both clear leaves
                    // it alone.
                    if (nestedPartPres.IsDrawModeSet(PartDrawMode.PDM_ColoredUDAs) != nestedPartPres.IsDrawModeSet(PartDrawMode.PDM_ColoredEngagings))
                    {
                        nestedPartPres.ToggleDrawModeAutomaticUDAs();
                    }
                }

                // One repaint after all parts have been handled.
                cc.Scene.raise_ScenePaint();
            }

            FireCommandEnded();

            return true;
        }

        #endregion
    }
}
