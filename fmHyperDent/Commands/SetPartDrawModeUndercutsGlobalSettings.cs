/*
 * Toggles undercut display for nested parts that are neither deleted nor already carry tool paths.
 * It picks the plain or the colored mode from the global "undercutvismode" value. CanBeExecuted
 * and Execute apply the same filter to the operation's focused objects and then to the selected
 * NestedPart objects. CanBeExecuted stops at the first match, while Execute collects every match
 * and skips selection entries already taken from the focus. When the static external event has
 * subscribers, they receive that list instead of the local handling; any exception inside Execute
 * is shown in an error box and the command still ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using fmInterfaceBase;
using Sylenix.Utils;
using Sylenix.Graphics;
using InfoBox;

namespace fmHyperDent.Commands
{
    public sealed class SetPartDrawModeUndercutsGlobalSettings : Command
    {
        #region Attributes

        public delegate void SetPartDrawModeUndercutsGlobalSettings_ExternalHandler(fmInterfaceBase.Commands.Command cmd, List<object> selObjs);

        /// <summary>
        /// Static and shared by all instances; while any handler is attached, Execute hands off the
        /// filtered list and does no drawing itself.
        /// </summary>
        public static event SetPartDrawModeUndercutsGlobalSettings_ExternalHandler SetPartDrawModeUndercutsGlobalSettings_External;

        /// <summary>
        /// Cached label shared by all instances; it is built on the first GetLabel call.
        /// </summary>
        private static LocString mLabel = null;

        #endregion

        #region Construction/Destruction

        public SetPartDrawModeUndercutsGlobalSettings()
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

        /// <summary>
        /// Returns true as soon as one focused or selected NestedPart is not deleted and has no
        /// tool paths; a null context gives false.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
            {
                return false;
            }

            // Where is the mouse?
            fmInterfaceBase.Interaction.Operation.IOperationInfo operationInfo = Globals.OperationInfo;

            if (operationInfo != null)
            {
                List<object> mouseObjs = operationInfo.FocusedObjectsInOperation;

                if (mouseObjs != null && mouseObjs.Count > 0)
                {
                    foreach (object mouseObj in mouseObjs)
                    {
                        NestedPart np;

                        // Focused objects that are not NestedPart are ignored; a deleted part or
                        // one with tool paths is skipped and the search goes on.
                        if ((np = mouseObj as NestedPart) != null)
                        {
                            if (np.IsDeleted())
                            {
                                continue;
                            }

                            if (np.GetToolPathsExist())
                            {
                                continue;
                            }
                            return true;
                        }
                    }
                }
            }

            // Selected parts are checked only if no focused part qualified; a null list means
            // nothing qualifies here, and the method returns false.
            List<NestedPart> selectedNestedParts = cc?.AtLeastOneObjectSelected<NestedPart>();

            if (selectedNestedParts != null)
            {
                foreach (NestedPart np in selectedNestedParts)
                {
                    if (np == null)
                    {
                        continue;
                    }
                    if (np.IsDeleted())
                    {
                        continue;
                    }

                    if (np.GetToolPathsExist())
                    {
                        continue;
                    }
                    return true;
                }
            }

            return false;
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
            // The try covers gathering, the external handler and drawing, so an exception in any
            // of them ends in the message box below instead of leaving Execute.
            try
            {
                List<object> objsToDo = new List<object>();

                // Where is the mouse?
                fmInterfaceBase.Interaction.Operation.IOperationInfo operationInfo = Globals.OperationInfo;

                if (operationInfo != null)
                {
                    List<object> mouseObjs = operationInfo.FocusedObjectsInOperation;

                    if (mouseObjs != null && mouseObjs.Count > 0)
                    {
                        // Same filter as CanBeExecuted, but every qualifying focused part is
                        // collected instead of stopping at the first one.
                        foreach (object mouseObj in mouseObjs)
                        {
                            NestedPart np;

                            if ((np = mouseObj as NestedPart) != null)
                            {
                                if (np.IsDeleted())
                                {
                                    continue;
                                }

                                if (np.GetToolPathsExist())
                                {
                                    continue;
                                }
                                objsToDo.Add(mouseObj);
                            }
                        }
                    }
                }

                // With a null context this yields null and only focused parts are collected; they
                // are then skipped in the loop below because no scene can be reached.
                List<NestedPart> selectedNestedParts = cc?.AtLeastOneObjectSelected<NestedPart>();

                if (selectedNestedParts != null)
                {
                    foreach (NestedPart np in selectedNestedParts)
                    {
                        if (np == null)
                        {
                            continue;
                        }
                        if (np.IsDeleted())
                        {
                            continue;
                        }

                        if (np.GetToolPathsExist())
                        {
                            continue;
                        }
                        // Avoid duplicates.
                        if (!objsToDo.Contains(np))
                            objsToDo.Add(np);
                    }
                }

                // The list passed here holds only NestedPart objects that are not deleted and have
                // no tool paths.
                if (SetPartDrawModeUndercutsGlobalSettings_External != null)
                {
                    SetPartDrawModeUndercutsGlobalSettings_External(this, objsToDo);

                    // We are already finished here.
                    this.FireCommandEnded();

                    return true;
                }

                // check global properties
                int undercutVis = 1;
                // The mode defaults to 1, which is the colored path. The stored value replaces it
                // only when it is a boxed int, so a null result or a value such as the string "0"
                // keeps the colored path.
                object objUndercutVis = AppGlobals.Instance()?.GetValue("undercutvismode");
                if (objUndercutVis != null && objUndercutVis is int)
                {
                    undercutVis = (int)objUndercutVis;
                }

                foreach (object obj in objsToDo)
                {
                    if (obj == null)
                    {
                        continue;
                    }

                    //get presentation
                    NestedPart nestedPart;
                    
                    if ((nestedPart = obj as NestedPart) == null)
                    {
                        continue;
                    }

                    // A null context or scene gives a null presentation, which fails the cast
                    // below and skips the part.
                    Presentation pres = cc?.Scene?.GetPresentation(nestedPart);
                    NestedPartPresentation nestedPartPres;

                    if ((nestedPartPres = pres as NestedPartPresentation) == null)
                    {
                        continue;
                    }

                    // Only exactly 0 selects the plain facet mode; values such as 1, 2 or -1 all
                    // take the colored branch.
                    if (undercutVis == 0)
                    {
                        nestedPartPres.ToggleDrawModeFacetVisibility();

                        // In the plain branch, automatic UDAs are toggled when PDM_UDAs and
                        // PDM_ColoredEngagings differ after the facet toggle, for example UDAs set
                        // with ColoredEngagings clear.
                        if (nestedPartPres.IsDrawModeSet(PartDrawMode.PDM_UDAs) != nestedPartPres.IsDrawModeSet(PartDrawMode.PDM_ColoredEngagings))
                        {
                            nestedPartPres.ToggleDrawModeAutomaticUDAs();
                        }
                    }
                    else
                    {
                        nestedPartPres.ToggleDrawModeColoredFacetVisibility();

                        // The colored branch uses the same rule with PDM_ColoredUDAs in place of
                        // PDM_UDAs.
                        if (nestedPartPres.IsDrawModeSet(PartDrawMode.PDM_ColoredUDAs) != nestedPartPres.IsDrawModeSet(PartDrawMode.PDM_ColoredEngagings))
                        {
                            nestedPartPres.ToggleDrawModeAutomaticUDAs();
                        }
                    }
                }

                // A single repaint after all parts; it is skipped when there is no context or
                // scene.
                cc?.Scene?.raise_ScenePaint();
            }
            catch (Exception e)
            {
                // The title is localized, and the message body is the exception's own text.
                LocString locMsgTitle = new LocString("Msg_Title_Error", "Error");

                Globals.ShowMessageBox(e.Message, new object[]{locMsgTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error});
            }

            // Also runs after a caught exception, so the command ends and returns true. The
            // exception is the external-handler path, which ends the command itself and returns
            // early.
            FireCommandEnded();

            return true;
        }

        #endregion
    }
}
