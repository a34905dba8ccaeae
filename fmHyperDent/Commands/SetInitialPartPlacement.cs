/*
 * Resets the chosen parts to their starting pose and has the nester place them again, one blank at
 * a time. CanBeExecuted and Execute both use GetValidParts, which gathers parts from the selection
 * and drops any part with tool paths or a lock. GetBlankModelMapping then groups those parts by
 * blank model. PreExecute stores the context and pushes a key handler that PostExecute pops again.
 * Execute subscribes to the nester's static events only while it runs, and uses them to fill the
 * success text. Failures set the message type, and that type decides the return value.
 */
#region Using directives

using System;
using System.Collections.Generic;
using fmHyperDent.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Interface;
using InfoBox;

#endregion

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Handles placement of parts according to the initial position
    /// </summary>
    public sealed class SetInitialPartPlacement : Command
    {
        #region Constructor
        /// <summary>
        /// MessageType starts at None and Execute only changes it to Error or Support.
        /// OnNestingResultOutput fills the [p1] in the success text with the number of nested
        /// parts.
        /// </summary>
        public SetInitialPartPlacement()
        {
            commandMessage.UpdateImmediately    = false;
            commandMessage.ErrorMessage         = MultiLanguageUtil.TranslateStringID("Command_NestPartsInBlank_ErrorMessage",     "Error while nesting Part(s).");
            commandMessage.SuccessMessage       = MultiLanguageUtil.TranslateStringID("Command_NestPartsInBlank_MainMessage",      "[p1] part(s) nested.");
            commandMessage.SupportMessage       = MultiLanguageUtil.TranslateStringID("Command_NestPartsInBlank_SupportMessage",    "Size of blank is too small.");
            commandMessage.MessageType          = CommandMessage.MessageTypeEnum.None;
        }
        #endregion

        #region Command - Label, status, etc
        /// <summary>
        /// PostExecute checks this field, so it pops the key handler only when PreExecute pushed
        /// one.
        /// </summary>
        private KeyEventHandler mKeyDownHandler;

        private static LocString mLabel;
        /// <summary>
        /// Creates the label on the first call and returns the same shared instance after that; the
        /// context is not used.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if(mLabel is null)
            {
                mLabel = new LocString("Form_Operation_PartNesting_Initial", "Set initial default placement");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "reset";
        }

        /// <summary>
        /// Returns null only for a null context; otherwise it returns a list that may be empty.
        /// Parts come from selected NestedPart objects and from the NestedPart behind each selected
        /// PartInfoEntity. A null selection result counts as none, and a part reached both ways
        /// stays in the list twice.
        /// </summary>
        internal static List<NestedPart> GetValidParts(CommandContext cc)
        {
            if(cc is null)
            {
                return null;
            }

            List<NestedPart> selNParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            List<PartInfoEntity> parties = cc.AtLeastOneFreeObjectSelected<PartInfoEntity>();
            List<NestedPart> allNParts = new List<NestedPart>();
            if(selNParts is not null)
            {
                allNParts.AddRange(selNParts);
            }
            if(parties is not null)
            {
                foreach(PartInfoEntity curParty in parties)
                {
                    if(curParty?.NestedPart is null)
                    {
                        continue;
                    }

                    allNParts.Add(curParty.NestedPart);
                }
            }

            List<NestedPart> nPartsValid = new List<NestedPart>();
            foreach(NestedPart curNP in allNParts)
            {
                if(curNP is null)
                {
                    continue;
                }

                // A part that already has tool paths, or is locked by the system or the user, is
                // left out so its placement is not changed.
                if(curNP.GetToolPathsExist() || curNP.GetSystemLocked() || curNP.GetUserLocked())
                {
                    continue;
                }

                nPartsValid.Add(curNP);
            }

            return nPartsValid;
        }
        /// <summary>
        /// Groups the parts by their Model, keeping the input order within each group, and drops
        /// parts without a model. For example, parts A and B on blank X and part C on blank Y give
        /// {X: [A, B], Y: [C]}. Returns null if either argument is null.
        /// </summary>
        internal static Dictionary<BlankModel, List<NestedPart>> GetBlankModelMapping(CommandContext cc, List<NestedPart> nPartsValid)
        {
            if(cc is null || nPartsValid is null)
            {
                return null;
            }

            Dictionary<BlankModel, List<NestedPart>> blank2Parts = new Dictionary<BlankModel, List<NestedPart>>();
            foreach(NestedPart curNP in nPartsValid)
            {
                if(curNP is null)
                {
                    continue;
                }

                BlankModel model = curNP.Model;
                if(model is null)
                {
                    continue;
                }

                if(blank2Parts.ContainsKey(model) && blank2Parts.TryGetValue(model, out List<NestedPart> partsForBlank))
                {
                    if(partsForBlank is null)
                    {
                        partsForBlank = new List<NestedPart>();
                    }
                    partsForBlank.Add(curNP);
                }
                else
                {
                    List<NestedPart> npts = new List<NestedPart>
                    {
                        curNP
                    };
                    blank2Parts.Add(model, npts);
                }
            }

            return blank2Parts;
        }

        /// <summary>
        /// Rule for enabling this option (flat)
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Returns false when the model or the selection is missing, or when no selected part
            // passes GetValidParts. This keeps the menu entry disabled when all selected parts are
            // locked or have tool paths.
            if(cc.Model is null || cc.Selection is null)
            {
                return false;
            }

            List<NestedPart> nPartsValid = GetValidParts(cc);
            if(nPartsValid.IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            // Repeats the menu rule, so the command cannot start on a selection that changed after
            // the entry was enabled.
            if(!CanBeExecuted(cc))
            {
                return false;
            }

            mCc = cc;

            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            if(cc is null)
            {
                return;
            }

            // Popping only when a handler was pushed keeps the navigation stack balanced, and
            // clearing the field makes a second call do nothing.
            if(mKeyDownHandler is not null)
            {
                cc.NavigationStack.PopKeyDownHandler();
            }
            mKeyDownHandler = null;
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press goes on to the controller; Escape is handled separately in
            // KeyStroke.
            if(mCc?.Controller is null)
            {
                return;
            }

            mCc.Controller.KeyDown(sender, e);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Escape asks a running worker to stop and counts as handled even when there is no
            // worker. All other keys return false and stay unhandled.
            if(key == Keys.Escape)
            {
                if(Worker is not null)
                {
                    Worker.CancelWorker(); // set flag für event-schleife!!
                }
                return true;
            }

            return false;
        }
        #endregion

        public override bool Execute(CommandContext cc)
        {
            List<NestedPart> nPartsValid = GetValidParts(cc);
            if(nPartsValid.IsNullOrEmpty())
            {
                return false;
            }
            // Both the part list and the grouping are rebuilt here from the current selection
            // rather than taken over from PreExecute.
            Dictionary<BlankModel, List<NestedPart>> blank2Parts = GetBlankModelMapping(cc, nPartsValid);
            if(blank2Parts.IsNullOrEmpty())
            {
                return false;
            }

            // get feedback from nesting
            AutoNester.NestingMessageOutputEvent += OnNestingMessageOutput;
            // These are static events, so the handlers are removed again after the loop; otherwise
            // this instance would go on receiving output from later nesting runs.
            AutoNester.NestingStatusChangedEvent += OnNestingStatusChanged;
            AutoNester.NestingResultOutputEvent += OnNestingResultOutput;

            foreach(BlankModel curBlankModel in blank2Parts.Keys)
            {
                // Blanks whose model returns no blank object are skipped, and their parts are left
                // unchanged.
                if(curBlankModel?.GetBlank() is null)
                {
                    continue;
                }

                try
                {
                    if(!blank2Parts.TryGetValue(curBlankModel, out List<NestedPart> matchedParts))
                    {
                        continue;
                    }
                    if(matchedParts.IsNullOrEmpty())
                    {
                        continue;
                    }

                    // Each part gets a default-constructed Matrix3d before nesting, so the new
                    // placement does not build on an earlier nesting result.
                    foreach(NestedPart curNP in matchedParts)
                    {
                        // Set the nesting transformation to identical
                        // See TFS work item 25679
                        curNP.NestingTransformation = new Matrix3d();
                    }

                    bool nState = AutoNester.NestPartsInBlank(curBlankModel, matchedParts,
                                                NestingLocation.Default,
                                                true,
                                                false);

                    // A false result from the nester marks the whole command as failed, but the
                    // loop still goes on to the remaining blanks.
                    if(!nState)
                    {
                        // If all parts can not be nested then inform and return
                        commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    }
                }
                catch(Exception ex)
                {
                    // An exception on one blank is shown to the user and sets the message type to
                    // Support; the loop then tries the next blank.
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Support;

                    LocString errorLS = new LocString("Msg_Title_Error", "Error");
                    Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
            }

            AutoNester.NestingMessageOutputEvent -= OnNestingMessageOutput;
            AutoNester.NestingStatusChangedEvent -= OnNestingStatusChanged;
            AutoNester.NestingResultOutputEvent -= OnNestingResultOutput;

            FireCommandEnded();

            // Returns true only when MessageType is Success, so any Error or Support set in the
            // loop makes the result false.
            return commandMessage.MessageType == CommandMessage.MessageTypeEnum.Success;
        }

        public delegate void NestingMessageHandler(object sender, string msg);
        /// <summary>
        /// Lets other code follow the nester's text output while this command runs; each such
        /// message also replaces the success text.
        /// </summary>
        public event NestingMessageHandler nestingMessageEvent;
        private void OnNestingMessageOutput(object sender, string msg)
        {
            commandMessage.SuccessMessage = msg;
            nestingMessageEvent?.Invoke(sender, msg);
        }

        void OnNestingStatusChanged(object sender, NestingStatus ns)
        {
            switch(ns)
            {
                case NestingStatus.Initial:
                break;

                case NestingStatus.Error:
                return;

                case NestingStatus.Nested:
                break;

                case NestingStatus.Running:
                break;

                case NestingStatus.Successful:
                break;

                case NestingStatus.Unsuccessful:
                break;

                default:
                break;
            }
        }

        /// <summary>
        /// Fills [p1] in the current success text with the nested part count. For example, "[p1]
        /// part(s) nested." with 3 parts becomes "3 part(s) nested.".
        /// </summary>
        void OnNestingResultOutput(object sender, double totalSheetArea, double totalCutArea, int totalPartsNested)
        {
            CommandContext.CommandInfoText.InsertInformation_NoStack("InsertInformationStatic");

            LocString successLS = new LocString(commandMessage.SuccessMessage);
            successLS.InsertParameter("p1", totalPartsNested);
            commandMessage.SuccessMessage = successLS.GetString();
        }
    }
}
