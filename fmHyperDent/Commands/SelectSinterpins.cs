/*
 * Replaces the selection with sinter pins reached from the user's current picks. Candidate parts
 * are parts selected directly, the parts of selected part-info entities, and the owning parts of
 * selected sinter pins. Each candidate part without tool paths and without a system or user lock
 * contributes all of its pins, so a single picked pin expands to every pin on its part.
 * CanBeExecuted reports whether any candidate qualifies, PreExecute refuses to run otherwise, and
 * Execute gathers the pins and rebuilds the selection, calling FireCommandEnded on every return
 * path.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace fmHyperDent.Commands
{
    using Sylenix.Dental;
    using Sylenix.Utils;
    using fmInterfaceBase.Commands;
    using fmInterfaceBase.CommandObjects.Selection;
    using Sylenix.Graphics;

    [Obsolete("")]
    [Serializable]
    public sealed class SelectSinterPins : Command
    {
        /// <summary>
        /// Label shared by all instances, created lazily by GetLabel and then reused.
        /// </summary>
        static private LocString mLabel;

        public SelectSinterPins()
            : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.Default;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SelectSinterPins", "Select sintering pins");
            }
            return mLabel;
        }

        public static String GetIconName(CommandContext cc)
        {
            return "SelectSinterpins";
        }

        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> valid_commands = base.GetValidCommandsInContext(cc);

            // SelectedSinterPins is appended to the base class's list of valid commands for this
            // context.
            valid_commands.Add(typeof(SelectedSinterPins));

            return valid_commands;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            // Both lists are null-checked below, so parts and part-info entities may each be
            // absent from the selection.
            List<NestedPart> nested_parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            List<PartInfoEntity> part_info = cc.AtLeastOneFreeObjectSelected<PartInfoEntity>();
            List<NestedPart> temp_list = new List<NestedPart>();

            if (nested_parts != null)
            {
                temp_list.AddRange(nested_parts);
            }

            if (part_info != null)
            {
                foreach (PartInfoEntity e in part_info)
                {
                    if (e == null)
                        continue;
                    if (e.NestedPart == null)
                        continue;
                    temp_list.Add(e.NestedPart);
                }
            }

            if (temp_list != null)
            {
                // The pin count is tested before the tool-path and lock checks. The first part
                // passing all three returns true. Example: a free part with 0 pins is skipped, and
                // the sinter-pin loop below decides.
                foreach (NestedPart p in temp_list)
                {
                    if (p == null)
                        continue;
                    if (p.CountSinterPins() == 0)
                        continue;
                    if (p.GetToolPathsExist())
                        continue;
                    if (p.GetSystemLocked() || p.GetUserLocked())
                        continue;
                    return true;
                }
            }

            // Consulted only when no gathered part qualified. A selected pin qualifies through its
            // owning part; no count is needed, since the pin shows that the part has at least one.
            List<SinterPin> sinter_pins = cc.AtLeastOneFreeObjectSelected<SinterPin>();

            if (sinter_pins != null)
            {
                foreach (SinterPin p in sinter_pins)
                {
                    if (p == null)
                        continue;
                    if (p.NestedPart == null)
                        continue;
                    if (p.NestedPart.GetToolPathsExist())
                        continue;
                    if (p.NestedPart.GetSystemLocked() || p.NestedPart.GetUserLocked())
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

            // Read before the try so the finally block can restore the caller's value on every
            // path.
            bool disableOld = cc.Selection.DisableChanges;
            try
            {
                List<SinterPin> elements_found = new List<SinterPin>();
                // Parts selected directly are gathered here, together with the parts of selected
                // part-info entities, as in CanBeExecuted.
                List<NestedPart> nested_parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
                List<PartInfoEntity> part_info = cc.AtLeastOneFreeObjectSelected<PartInfoEntity>();
                if (part_info != null)
                {
                    // With part-info entities present, the direct parts are copied into a new
                    // list, or an empty list is made, before the entities' parts are appended, so
                    // the list returned by the context is not extended. With none, nested_parts
                    // stays as returned and may be null.
                    nested_parts = nested_parts == null ? new List<NestedPart>() : new List<NestedPart>(nested_parts);
                    foreach (PartInfoEntity pi in part_info)
                    {
                        if (pi != null && pi.NestedPart != null)
                            nested_parts.Add(pi.NestedPart);
                    }
                }
                List<SinterPin> sinter_pins = cc.AtLeastOneFreeObjectSelected<SinterPin>();

                // Only the tool-path and lock filter applies here; a part with no pins contributes
                // nothing.
                if (nested_parts != null && nested_parts.Count > 0)
                {
                    foreach (NestedPart n in nested_parts)
                    {
                        if (n == null)
                            continue;
                        if (n.GetToolPathsExist())
                            continue;
                        if (n.GetSystemLocked() || n.GetUserLocked())
                            continue;
                        SinterPin[] elements = n.GetSinterPins();
                        if (elements != null)
                            elements_found.AddRange(elements);
                    }
                }

                // Each selected pin is replaced by all pins of its part. Example: picking one of
                // four pins on an unlocked part without tool paths puts all four into
                // elements_found.
                if (sinter_pins != null && sinter_pins.Count > 0)
                {
                    foreach (SinterPin p in sinter_pins)
                    {
                        if (p == null)
                            continue;
                        NestedPart n = p.NestedPart;
                        if (n == null)
                            continue;
                        if (n.GetToolPathsExist())
                            continue;
                        if (n.GetSystemLocked() || n.GetUserLocked())
                            continue;
                        SinterPin[] elements = n.GetSinterPins();
                        if (elements != null)
                            elements_found.AddRange(elements);
                    }
                }
                // The selection is made editable and its changed event is suppressed while it is
                // cleared and refilled pin by pin.
                cc.Selection.DisableChanges = false;
                cc.Selection.EnableSelectionChangedEvent = false;
                cc.Selection.Clear();
                foreach (SinterPin e in elements_found)
                {
                    if (e != null)
                        cc.Selection.Add(e);
                }
            }
            catch (Exception e)
            {
                // The catch block runs before the finally block, which repeats this and restores
                // DisableChanges. The exception message is shown and false is returned.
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
