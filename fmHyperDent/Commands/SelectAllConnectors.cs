/*
 * Rebuilds the selection so that it holds every connector on the blank model's parts that have no
 * tool paths and are neither system- nor user-locked. CanBeExecuted gates the command in two
 * steps: objects already selected must all be blanks, blank models, parts, part-info entities or
 * connectors, and at least one eligible part must carry a connector. PreExecute reuses that check.
 * Execute then walks the same parts, clears the selection and adds the gathered connectors, and it
 * calls FireCommandEnded on every return path.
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
    public sealed class SelectAllConnectors : Command
    {
        /// <summary>
        /// Label shared by all instances; GetLabel creates it on first use and returns the same
        /// object afterwards.
        /// </summary>
        static private LocString mLabel;
        public SelectAllConnectors()
            : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.Default;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SelectAllConnectors", "Select all connectors");
            }
            return mLabel;
        }

        public static String GetIconName(CommandContext cc)
        {
            return "SelectAllConnectors";
        }

        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> valid_commands = base.GetValidCommandsInContext(cc);

            // Adds SelectedConnectors to the command types the base class already allows in this
            // context.
            valid_commands.Add(typeof(SelectedConnectors));

            return valid_commands;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // When this yields null the type check is skipped. Otherwise one selected object of
            // another kind, such as a sinter pin, returns false before the model is looked at.
            List<object> selected_objects = cc.AtLeastOneObjectSelected<object>();

            if (selected_objects != null)
            {
                foreach (object o in selected_objects)
                {
                    if (o is Blank ||
                        o is BlankModel ||
                        o is NestedPart ||
                        o is PartInfoEntity ||
                        o is Connector)
                        continue;
                    return false;
                }
            }

            BlankModel model = cc?.GetBlankModelFromContext(true);
            NestedPart[] parts = model?.GetParts();

            // True on the first part with no tool paths, no lock and at least one connector.
            // Example: part A (user-locked, 3 connectors) and part B (free, 0 connectors) give
            // false; adding part C (free, 2 connectors) gives true.
            if (parts != null)
            {
                foreach (NestedPart p in parts)
                {
                    if (p == null)
                        continue;
                    if (p.GetToolPathsExist())
                        continue;
                    if (p.GetSystemLocked() || p.GetUserLocked())
                        continue;
                    if (p.CountConnectors() == 0)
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

            // Saved before the try so the finally block can put back the caller's value on success
            // and on error.
            bool disableOld;
            disableOld = cc.Selection.DisableChanges;
            try
            {
                List<Connector> elements_found = new List<Connector>();
                BlankModel model = cc?.GetBlankModelFromContext(true);
                NestedPart[] temp_parts = model?.GetParts();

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
                        Connector[] elements = p.GetConnectors();
                        if (elements != null)
                            elements_found.AddRange(elements);
                    }
                }

                // Changes are allowed and the selection-changed event is switched off while the
                // old selection is cleared and each gathered connector is added one by one.
                cc.Selection.DisableChanges = false;
                cc.Selection.EnableSelectionChangedEvent = false;
                cc.Selection.Clear();
                foreach (Connector c in elements_found)
                {
                    if (c != null)
                        cc.Selection.Add(c);
                }
            }
            catch (Exception e)
            {
                // The catch block runs before the finally block, which sets this flag again and
                // restores DisableChanges. The exception text is shown in a message box and false
                // is returned.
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
