/*
 * Rebuilds the selection so that it holds every sinter pin on the blank model's parts that have no
 * tool paths and are not locked by the system or the user. CanBeExecuted first rejects a selection
 * containing anything other than blanks, blank models, parts, part-info entities or sinter pins.
 * It then requires at least one eligible part that owns a pin. PreExecute reuses that check.
 * Execute gathers the pins from the same parts, replaces the selection with them and fires the end
 * event on every return path.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace fmHyperDent.Commands
{
    using Sylenix.Dental;
    using fmInterfaceBase.Commands;
    using fmInterfaceBase.CommandObjects.Selection;
    using Sylenix.Utils;
    using Sylenix.Graphics;

    [Obsolete("")]
    [Serializable]
    public sealed class SelectAllSinterPins : Command
    {
        /// <summary>
        /// Label shared by all instances, built lazily by GetLabel and reused afterwards.
        /// </summary>
        static private LocString mLabel;
        public SelectAllSinterPins()
            : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.Default;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SelectAllSinterPins", "Select all sintering pins");
            }
            return mLabel;
        }

        public static String GetIconName(CommandContext cc)
        {
            return "SelectAllSinterPins";
        }

        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> valid_commands = base.GetValidCommandsInContext(cc);

            // SelectedSinterPins is appended to the list the base class returns for this context.
            valid_commands.Add(typeof(SelectedSinterPins));

            return valid_commands;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // A null result skips the type loop, so only a selection with a foreign object type
            // blocks the command here. One connector among the selected objects returns false at
            // once.
            List<object> selected_objects = cc.AtLeastOneObjectSelected<object>();

            if (selected_objects != null)
            {
                foreach (object o in selected_objects)
                {
                    if (o is Blank ||
                        o is BlankModel ||
                        o is NestedPart ||
                        o is PartInfoEntity ||
                        o is SinterPin)
                        continue;
                    return false;
                }
            }

            BlankModel model = cc?.GetBlankModelFromContext(true);
            NestedPart[] parts = model?.GetParts();

            if (parts != null)
            {
                // The first part that has no tool paths, is unlocked and counts at least one
                // sinter pin makes the command available. Example: two parts, one with tool paths
                // and 4 pins, one free with 0 pins, give false.
                foreach (NestedPart p in parts)
                {
                    if (p == null)
                        continue;
                    if (p.GetToolPathsExist())
                        continue;
                    if (p.GetSystemLocked() || p.GetUserLocked())
                        continue;
                    if (p.CountSinterPins() == 0)
                        continue;
                    return true;
                }
            }
            return false;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
        }

        public override bool Execute(CommandContext cc)
        {
            if (cc == null || cc.Selection == null)
            {
                FireCommandEnded();
                return false;
            }

            // Kept outside the try so finally restores the caller's DisableChanges whatever
            // happens inside.
            bool disableOld;
            disableOld = cc.Selection.DisableChanges;
            try
            {
                List<SinterPin> elements_found = new List<SinterPin>();
                BlankModel model = cc?.GetBlankModelFromContext(true);
                NestedPart[] temp_parts = model?.GetParts();

                // Same part filter as CanBeExecuted without the pin count; a part with no pins
                // simply adds nothing.
                if (temp_parts != null)
                {
                    foreach (NestedPart p in temp_parts)
                    {
                        if (p == null)
                            continue;
                        if (p.GetToolPathsExist())
                            continue;
                        if (p.GetSystemLocked() || p.GetUserLocked())
                            continue;
                        SinterPin[] elements = p.GetSinterPins();
                        if (elements != null)
                            elements_found.AddRange(elements);
                    }
                }

                // The selection is made editable and its changed event is suppressed while it is
                // cleared and refilled pin by pin.
                cc.Selection.DisableChanges = false;
                cc.Selection.EnableSelectionChangedEvent = false;
                cc.Selection.Clear();
                foreach (SinterPin sp in elements_found)
                {
                    if (sp != null)
                        cc.Selection.Add(sp);
                }
            }
            catch (Exception e)
            {
                // The catch block runs before the finally block, which also restores both flags.
                // The error is shown in a message box and false is returned.
                cc.Selection.EnableSelectionChangedEvent = true;
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, new LocString("Msg_Title_Error", "Error").GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                FireCommandEnded();
                return false;
            }
            finally
            {
                cc.Selection.EnableSelectionChangedEvent = true;
                cc.Selection.DisableChanges = disableOld;
            }
            FireCommandEnded();
            return true;
        }
    }
}
