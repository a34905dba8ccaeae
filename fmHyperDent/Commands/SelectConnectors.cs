/*
 * Replaces the selection with connectors reached from what the user has already picked. Parts come
 * from three routes: parts selected directly, the parts behind selected part-info entities, and
 * the owning parts of selected connectors. Every such part that has no tool paths and is not
 * locked contributes all of its connectors, so picking one connector widens the selection to every
 * connector on that part. CanBeExecuted reports whether any route leads to such a part, PreExecute
 * refuses to run otherwise, and Execute gathers the connectors and rebuilds the selection, firing
 * the end event on every return path.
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
    public sealed class SelectConnectors : Command
    {
        /// <summary>
        /// Cached label shared by all instances, created on the first GetLabel call.
        /// </summary>
        static private LocString mLabel;
        public SelectConnectors()
            : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.Default;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SelectConnectors", "Select Connectors");
            }
            return mLabel;
        }

        public static String GetIconName(CommandContext cc)
        {
            return "SelectConnectors";
        }

        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> valid_commands = base.GetValidCommandsInContext(cc);

            // SelectedConnectors is added to the command types the base class returns for this
            // context.
            valid_commands.Add(typeof(SelectedConnectors));

            return valid_commands;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            // Either list may be null; both are checked before use, so any mix of parts and
            // part-info entities can be selected.
            List<NestedPart> nested_parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            List<PartInfoEntity> part_info = cc.AtLeastOneFreeObjectSelected<PartInfoEntity>();
            List<NestedPart> temp_list = new List<NestedPart>();

            if (nested_parts != null)
            {
                temp_list.AddRange(nested_parts);
            }

            if (part_info != null)
            {
                // A part-info entity counts through its NestedPart; entries that are null or have
                // no part are skipped.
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
                // The connector count is checked first here. The first gathered part with
                // connectors, no tool paths and no lock returns true. Example: one selected part
                // with 2 connectors that is user-locked is skipped, and the connector check below
                // decides.
                foreach (NestedPart p in temp_list)
                {
                    if (p == null)
                        continue;
                    if (p.CountConnectors() == 0)
                        continue;
                    if (p.GetToolPathsExist())
                        continue;
                    if (p.GetSystemLocked() || p.GetUserLocked())
                        continue;
                    return true;
                }
            }

            // Reached only when no gathered part qualified. A selected connector qualifies through
            // its owning part, with no count check, because the connector itself shows that the
            // part has one.
            List<Connector> conns = cc.AtLeastOneFreeObjectSelected<Connector>();

            if (conns != null)
            {
                foreach (Connector p in conns)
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

            // Saved before the try so the finally block restores it after success or failure.
            bool disableOld = cc.Selection.DisableChanges;
            try
            {
                List<Connector> elements_found = new List<Connector>();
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

                // Same filter as CanBeExecuted, except that the connector count is not checked; a
                // part without connectors adds nothing.
                if (temp_list != null && temp_list.Count > 0)
                {
                    foreach (NestedPart n in temp_list)
                    {
                        if (n == null)
                            continue;
                        if (n.GetToolPathsExist())
                            continue;
                        if (n.GetSystemLocked() || n.GetUserLocked())
                            continue;
                        Connector[] elements = n.GetConnectors();
                        if (elements != null)
                            elements_found.AddRange(elements);
                    }
                }

                // Each selected connector is expanded to all connectors of its part. Example: one
                // of three connectors on an unlocked part without tool paths is selected, so all
                // three land in elements_found.
                List<Connector> connectors = cc.AtLeastOneFreeObjectSelected<Connector>();

                if (connectors != null && connectors.Count > 0)
                {
                    foreach (Connector p in connectors)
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
                        Connector[] elements = n.GetConnectors();
                        if (elements != null)
                            elements_found.AddRange(n.GetConnectors());
                    }
                }
                // The selection is made editable and its changed event is suppressed while it is
                // cleared and refilled one connector at a time.
                cc.Selection.DisableChanges = false;
                cc.Selection.EnableSelectionChangedEvent = false;
                cc.Selection.Clear();
                foreach (Connector e in elements_found)
                {
                    if (e != null)
                        cc.Selection.Add(e);
                }
            }
            catch (Exception e)
            {
                // The catch block runs before the finally block, which sets this flag again and
                // restores DisableChanges. The exception message is shown and false is returned.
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
