/*
 * Exports tool magazines to a text file. Execute asks for a file name with a save dialog. ToText
 * turns the magazine list given to the constructor into semicolon-separated lines, and the result
 * is written as UTF-8. Cancelling the dialog writes nothing. An exception is shown in a message
 * box and the command still ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmAppBase.Commands
{
    /// <summary>
    /// Writes the tool magazines with their places to a text file with one line per place
    /// (magazine; position; tool number; type; name; radius; length).
    /// </summary>
    public sealed class ExportDocToolMagazines : Command
    {
        private static LocString mLabel;
        /// <summary>
        /// A null argument becomes an empty list, which exports as an empty file.
        /// </summary>
        private readonly List<ToolMagazine> mToolMagazines;

        public ExportDocToolMagazines(List<ToolMagazine> toolMagazines)
        {
            mToolMagazines = toolMagazines ?? new List<ToolMagazine>();
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
                mLabel = new LocString("Form_Settings_ToolMagazine_Export", "Export tool magazines");
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Always enabled, even with no magazines.
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = MultiLanguageUtil.TranslateStringID("General_FileFilter_Csv", "Text (*.csv)") + "|*.csv";
                    dialog.RestoreDirectory = true;
                    // Only OK writes. File.WriteAllText replaces an existing file of that name.
                    if (DialogUtil.ShowModalDialog(dialog, fmHyperDent.Globals.GetApplicationForm()) == DialogResult.OK)
                        File.WriteAllText(dialog.FileName, ToText(mToolMagazines), Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // Ends the command after saving, cancelling or an error; no MessageType is set on any
            // path.
            FireCommandEnded();
            return true;
        }

        /// <summary>
        /// Null magazines, null entry lists and null entries are skipped. Numbers use the invariant
        /// culture, so a radius of 1.5 is written "1.5" whatever the user's locale. Example:
        /// magazine "M1", position 3, id 12 gives a line starting "M1;3;12;".
        /// </summary>
        internal static string ToText(List<ToolMagazine> magazines)
        {
            StringBuilder text = new StringBuilder();
            foreach (ToolMagazine magazine in magazines)
            {
                if (magazine == null)
                    continue;
                // A null Entries list is treated as empty, so that magazine adds no line.
                foreach (MagazineEntry e in magazine.Entries ?? new List<MagazineEntry>())
                    if (e != null)
                        text.AppendLine(string.Join(";", magazine.Name, e.Position.ToString(CultureInfo.InvariantCulture), e.Id.ToString(CultureInfo.InvariantCulture),
                            e.Type.ToString(CultureInfo.InvariantCulture), e.Name, e.Radius.ToString(CultureInfo.InvariantCulture), e.Length.ToString(CultureInfo.InvariantCulture)));
            }
            return text.ToString();
        }
    }
}
