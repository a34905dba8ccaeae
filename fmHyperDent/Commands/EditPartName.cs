/*
 * Lets the user rename the one selected free nested part through a modal dialog. CanBeExecuted
 * requires a context with a model and a view and exactly one free NestedPart selected, and
 * PreExecute only repeats that check. Execute fetches the part again and builds a one-row dialog
 * prefilled with the current name. It restores the dialog's position and size under a stored key
 * and saves them back afterwards. On OK it writes the new name, autosaves the part through
 * PartSaver and puts the name into the success message. Each return from Execute is preceded by
 * FireCommandEnded, and exceptions show an error box and set the message type to Error.
 */
using System;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>Edit name of part in current model.</summary>
    public sealed class EditPartName
        : Command
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="EditPartName"/> class.</summary>
        public EditPartName()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID(
                "Command_General_Locked",
                "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID(
                "Command_EditPartName_ErrorMessage",
                "Could not change part name.");
            // The [p1] placeholder stays in this text until a rename is confirmed, when Execute
            // replaces it with the new name.
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID(
                "Command_EditPartName_MainMessage",
                "Changed part name to '[p1]'.");
            // Success is the starting type; Execute switches it to NotAvailable or Error only on
            // those paths.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
        }
        #endregion constructors

        #region Public

        /// <summary>Gets the label.</summary>
        /// <param name="cc">A <see cref="fmInterfaceBase.Commands.CommandContext" />.</param>
        /// <returns>A <see cref="LocString" />.</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            // The label is built on the first call and cached in the static field, so all
            // instances and calls share one LocString.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_EditPartName", "Edit part name");
            }

            return mLabel;
        }

        /// <summary>Determines whether this instance can be executed.</summary>
        /// <param name="cc">A <see cref="fmInterfaceBase.Commands.CommandContext"/>.</param>
        public static bool CanBeExecuted(CommandContext cc)
        {            
            // A null context, model or view is rejected before the selection check reads from the
            // context.
            if (cc == null || cc.Model == null || cc.ModelView == null) return false;

            // needs exactly one free object select
            if (!cc.IsExactlyOneFreeObjectSelected<NestedPart>()) return false;

            return true;
        }

        /// <summary>
        /// Performs tasks prior to command execution.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext"/>.</param>
        /// <returns>True if the post execution should continue, false if the command
        /// should not be executed.</returns>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) return false;

            return true;
        }

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext"/>.</param>
        /// <returns>False if no part is selected, otherwise true.</returns>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                // Execute re-reads the selection rather than relying on the PreExecute check; a
                // missing part, or one without Part data, ends the command with NotAvailable.
                NestedPart nestedPart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
                if (nestedPart == null || nestedPart.Part == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.NotAvailable;
                    FireCommandEnded();
                    return false;
                }

                // The dialog width is the standard panel width rounded, and the label column is
                // half the standard label width truncated. For example, 300.4 and 121.0 give 300
                // and 60.
                using (GenericDataDialog dialog = new GenericDataDialog(
                    MultiLanguageUtil.TranslateStringID("Menu_Part_EditPartName", "Edit part name"),
                    (int)Math.Round(Globals.StandardDataPanelWidth),
                    (int)(Globals.StandardDataPanelLabelColumnWidth / 2.0F),
                    0,
                    false,
                    true))
                {
                    using (Globals.SetFormIcon(dialog, "EditPartName.png"))
                    {
                        // create dialog data for the part name
                        TextBox txtPartName = (TextBox)dialog.DataPanel.CreateDataRow(
                            MultiLanguageUtil.TranslateStringID("General_Name", "Name"), "", typeof(TextBox), nestedPart.Part.Name,
                            Globals.CustomTableLayoutPanelRowHeight, true);
                        if (txtPartName != null)
                        {
                            // The same key is used when saving below, so the dialog's geometry
                            // carries over between runs; the width values here mirror those given
                            // to the constructor.
                            DialogUtil.InitDialogPositionAndSize(
                                @"changeObjectNameDialog",
                                dialog,
                                -1,
                                -1,
                                (int)Math.Round(Globals.StandardDataPanelWidth),
                                (int)(Globals.StandardDataPanelLabelColumnWidth / 2.0F));

                            DialogResult dr = DialogUtil.ShowModalDialog(dialog, Globals.GetApplicationForm());

                            // Geometry is saved whatever the dialog result, so a cancelled dialog
                            // also keeps its last position.
                            DialogUtil.SaveDialogPositionAndSize(@"changeObjectNameDialog", dialog);

                            if (dr == DialogResult.OK)
                            {
                                // The text is taken as typed, including an empty string, with no
                                // checks.
                                nestedPart.Part.Name = txtPartName.Text;

                                // The rename is written out at once through an autosave for this
                                // nested part.
                                PartSaver ps = new PartSaver(nestedPart);
                                ps.DoAutosave();

                                // A fresh LocString is built from the translated text so [p1] can
                                // be replaced. For example, the name Crown turns the message into
                                // "Changed part name to 'Crown'.", which then overwrites
                                // SuccessMessage.
                                LocString successMessage = new LocString(commandMessage.SuccessMessage);
                                successMessage.InsertParameter("p1", nestedPart.Part.Name);
                                commandMessage.SuccessMessage = successMessage.GetString();
                            }
                        }
                    }
                }

                FireCommandEnded();
                return true;
            }
            catch (System.Exception ex)
            {
                // Exceptions from the dialog, the rename or the autosave set the Error type and
                // show the exception text, then fall through to the shared end.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;

                LocString msg = new LocString("Msg_Title_Error", "Error");

                Globals.ShowMessageBox(ex.Message, msg.GetString(), InfoBox.InformationBoxButtons.OK,
                                       InfoBox.InformationBoxIcon.Error);
            }

            // cleanup
            FireCommandEnded();
            // True is returned even after an exception; only the missing-part path returns false.
            return true;
        }
        #endregion members
        static LocString mLabel;
    }}
