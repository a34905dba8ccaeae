/*
 * Forces undercut display on for nested parts under the mouse or in the current selection. Execute
 * merges the operation's focused objects with the selection. It keeps the objects that are
 * NestedPart and have a NestedPartPresentation in the scene. On each of those it calls the two
 * Ensure draw-mode methods, then repaints the scene once. The static label and icon name supply
 * the command's UI entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase;
using Sylenix.Utils;
using Sylenix.Graphics;

namespace fmHyperDent.Commands
{
    public sealed class EnsurePartDrawModeUndercuts : InstantCommand
    {
        #region Attributes

        /// <summary>
        /// Cached label shared by all instances; it is built on the first GetLabel call and reused
        /// afterwards.
        /// </summary>
        private static LocString mLabel = null;

        #endregion

        #region Construction/Destruction

        public EnsurePartDrawModeUndercuts() 
        {
            this.mCanInterrupt = true;
            this.mDirectExec = true;
        }

        #endregion
    
        #region Public methods

        /// <summary>
        /// The context argument is not consulted; every caller gets the same cached LocString.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetMillingDir_ShowUndercutAreas", "Show undercut areas");
            }

            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "undercutsOneSide";
        }

        /// <summary>
        /// Always true, so availability does not depend on the scene or the selection.
        /// </summary>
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
            // With no context, scene or selection, nothing is gathered or repainted, but the
            // command still ends below.
            if (cc != null && cc.Scene != null && cc.Selection != null)
            {
                List<object> objsToDo = new List<object>();

                // Where is the mouse?
                fmInterfaceBase.Interaction.Operation.IOperationInfo operationInfo = Globals.OperationInfo;

                if (operationInfo != null)
                {
                    // Objects under the mouse come first and are added as they are; nulls here are
                    // skipped later, and repeats within this list are not removed.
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

                        // Selection entries already taken from the mouse list are skipped, so a
                        // part that is both hovered and selected is processed once.
                        if (!objsToDo.Contains(objects[i]))
                            objsToDo.Add(objects[i]);
                    }
                }

                foreach (object obj in objsToDo)
                {
                    if (obj == null)
                    {
                        continue;
                    }

                    //get presentation
                    NestedPart nestedPart = obj as NestedPart;
                    
                    if (nestedPart == null)
                    {
                        continue;
                    }

                    // A part with no presentation in this scene, or with a presentation of another
                    // type, is skipped silently.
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

                    // Both Ensure calls run on each qualifying part, facet visibility first.
                    nestedPartPres.EnsureDrawModeFacetVisibility();

                    nestedPartPres.EnsureDrawModeAutomaticUDAs();
                }

                // One repaint after all parts rather than one per part.
                cc.Scene.raise_ScenePaint();
            }

            // Reached on every path, including when the context check failed, so the command
            // always finishes and reports success.
            this.FireCommandEnded();

            return true;
        }
        #endregion
    }
}
