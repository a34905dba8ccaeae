/*
 * Asks for an .hddb file and imports its contents, showing failures in an error box. The command
 * ends after one pass, whatever the outcome.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Imports settings (profiles exported by the settings panels as a hyperDENT database) from a
    /// file the user picks into the database.
    /// </summary>
    public sealed class ImportSettings : Command
    {
        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Settings_ImportSettings", "Import settings...");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        public override bool Execute(CommandContext cc)
        {
            // CheckFileExists makes the dialog reject names of missing files. Cancelling skips the
            // import but still ends the command.
            using (var dialog = new OpenFileDialog { Filter = "hyperDENT database (*.hddb)|*.hddb", CheckFileExists = true })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    LocString caption = new LocString("Msg_Title_Error", "Error");
                    try
                    {
                        using (var import = new HDDBImport(dialog.FileName))
                        {
                            // A false result shows a general failure message. An exception shows
                            // its own text in the catch below.
                            if (!import.ImportObjects(true, false))
                            {
                                LocString message = new LocString("Msg_ImportSettings_Failed", "The settings could not be imported.");
                                Globals.ShowMessageBox(message.GetString(), caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Globals.ShowMessageBox(ex.Message, caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                    }
                }
            }
            // This line is reached after OK, cancel and error alike, and Execute returns true in
            // every case, so failures appear only in the message box.
            FireCommandEnded();
            return true;
        }
    }
}
