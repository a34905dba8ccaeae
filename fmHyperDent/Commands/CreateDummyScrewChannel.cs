/*
 * Creates a default screw channel from selected margin prep lines that all belong to one nested
 * part, then autosaves that part. GetPrepLines collects the selected free prep lines and returns
 * them only when every line is found on the same part. CanBeExecuted additionally requires every
 * line to be a margin line. Execute searches the parts again for the part owning the first
 * selected line, stores it in mRelatedPart and calls CreateDummyScrewChannel on it. PostExecute
 * reads that field, so it relies on Execute having run first on the same instance.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Sylenix.Geo;
using Sylenix.Dental;
using Sylenix.Utils;
using fmAppBase.Events;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Commands.MenuBarCreator;
using fmInterfaceBase.Commands.ToolBarCreator;
using fmInterfaceBase.Events.EventMenuBarCreator;
using fmAppBase;
using fmAppBase.AppLogic;
using fmHyperDent.Commands;

namespace fmHyperDent.Commands
{
    public sealed class CreateDummyScrewChannel : Command
    {
        /// <summary>
        /// Written by Execute and read by PostExecute for the autosave. It stays null when no
        /// owning part is found, and DoAutoSave then does nothing.
        /// </summary>
        private NestedPart mRelatedPart = null;

        private static LocString mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Command_CreateDummyScrewChannel_Label", "Create default screw channel");
            }

            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;
            // Null here covers no selection, a selected line owned by no part, and lines spread
            // over more than one part.
            List<PrepLine> selectedPrepLines = GetPrepLines(cc);
            if (selectedPrepLines == null || selectedPrepLines.Count == 0)
                return false;

            foreach (var prepLine in selectedPrepLines)
            {
                if (prepLine == null)
                    return false;

                // A single non-margin line in the selection disables the command.
                if (prepLine.Type != PrepLineType.MarginLine)
                    return false;
            }

            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            //AutoSave
            DoAutoSave(mRelatedPart);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                List<PrepLine> selectedPrepLines = GetPrepLines(cc);
                if (selectedPrepLines == null || selectedPrepLines.Count == 0)
                {
                    FireCommandEnded();
                    return false;
                }

                // Falls back to the blank model's parts when there is no model or it returns no
                // array.
                NestedPart[] parts = cc?.Model?.GetParts();
                if (parts == null)
                {
                    parts = cc?.BlankModel?.GetParts();
                }

                // Reset first so a part found by an earlier run on this instance is never reused.
                mRelatedPart = null;
                foreach (var part in parts)
                {
                    if (part == null || part.Part == null)
                    {
                        continue;
                    }
                    PrepLine[] prepLines = part.Part.GetPrepLines();
                    if (prepLines == null || prepLines.Length == 0)
                    {
                        continue;
                    }
                    foreach (var prepLine in prepLines)
                    {
                        if (prepLine == null)
                        {
                            continue;
                        }
                        if (prepLine.Type != PrepLineType.MarginLine)
                        {
                            continue;
                        }
                        // Compared by reference. Only the first selected line is looked up,
                        // because GetPrepLines already guaranteed that all selected lines share
                        // one part. The break leaves only the inner loop, so the remaining parts
                        // are still scanned.
                        if (prepLine == selectedPrepLines[0])
                        {
                            mRelatedPart = part;
                            break;
                        }
                    }
                }

                if (mRelatedPart == null || mRelatedPart.Part == null)
                {
                    FireCommandEnded();
                    return false;
                }

                // The whole selection is passed, not only the first line used to find the part.
                mRelatedPart.CreateDummyScrewChannel(selectedPrepLines);

                FireCommandEnded();
                return true;
            }
            catch (Exception e)
            {
                // Any exception is shown with a localized title, and the command still ends and
                // returns true below.
                LocString titleStr = new LocString("Msg_Title_Error", "Error");

               fmInterfaceBase.Globals.ShowMessageBox(e.Message,
                                       new Object[] { titleStr.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
            }

            FireCommandEnded();
            return true;
        }

        static List<PrepLine> GetPrepLines(CommandContext cc)
        {
            // Only free PrepLine objects count, and at least one must be selected.
            List<PrepLine> prepLines = cc.AtLeastOneFreeObjectSelected<PrepLine>();
            if (prepLines == null || prepLines.Count == 0)
                return null;

            NestedPart[] parts = cc?.Model?.GetParts();
            if (parts == null)
            {
                parts = cc?.BlankModel?.GetParts();
            }
            NestedPart curPart = null;

            // For each selected line, finds its owning part and compares it with the first owner.
            // For example, lines A and B both on part P return the list, but with B on part Q the
            // method returns null.
            foreach (var prepLine in prepLines)
            {
                if (prepLine == null)
                    continue;

                NestedPart prep = null;
                foreach (var part in parts)
                {
                    if (part == null || part.Part == null)
                    {
                        continue;
                    }
                    PrepLine[] prepLines2 = part.Part.GetPrepLines();
                    if (prepLines2 == null || prepLines2.Length == 0)
                    {
                        continue;
                    }
                    foreach (var prepLine2 in prepLines2)
                    {
                        if (prepLine2 == null)
                        {
                            continue;
                        }
                        if (prepLine2 == prepLine)
                        {
                            prep = part;
                            break;
                        }
                    }
                }

                // A selected line that appears on no part makes the whole selection invalid.
                if (prep == null)
                    return null;

                if (curPart == null)
                    curPart = prep;
                else if (prep != curPart)
                    return null;
            }

            return prepLines;
        }


        /// <summary>
        /// Guards against the null part left when Execute failed before finding one.
        /// </summary>
        private void DoAutoSave(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null)
                return;
            PartSaver Saver = new PartSaver(nPart);
            Saver.DoAutosave();
        }
    }
}
