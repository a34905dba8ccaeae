/*
 * Prints a list of tool magazines through a standard print dialog. Execute copies font and paper
 * settings from the dental print parameters. It converts the magazines with ToCalcInfos and hands
 * both to a tool magazine print document, which is printed only when the dialog returns OK. Errors
 * are shown in a message box, and the command ends and returns true either way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using fmCalculationInfo;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using fmPrintDocument;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmAppBase.Commands
{
    /// <summary>
    /// Prints the tool magazines with their tools, one after the other.
    /// </summary>
    public sealed class PrintDocToolMagazines : Command
    {
        private static LocString mLabel;
        private readonly List<ToolMagazine> mToolMagazines;

        public PrintDocToolMagazines(List<ToolMagazine> toolMagazines)
        {
            // A null list becomes an empty one, so Execute and ToCalcInfos need no null check on
            // it.
            mToolMagazines = toolMagazines ?? new List<ToolMagazine>();
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
                mLabel = new LocString("Form_Settings_ToolMagazine_Print", "Print tool magazines");
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                DentalPrintDataParams p = fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintDataParams();
                ToolMagazinePrintDataParams dataParams = new ToolMagazinePrintDataParams();
                // The tool magazine printout takes its font size and paper settings from the
                // dental print parameters.
                dataParams.FontSize = p.FontSize;
                dataParams.PaperName = p.PaperName;
                dataParams.PaperSource = p.PaperSource;
                dataParams.PaperLandscape = p.PaperLandscape;
                dataParams.PaperMargin = p.PaperMargin;

                // Document and dialog are both disposed after printing or when the dialog is
                // cancelled.
                using (ToolMagazinePrintDocument document = new ToolMagazinePrintDocument(ToCalcInfos(mToolMagazines), dataParams))
                using (PrintDialog dialog = new PrintDialog())
                {
                    dialog.Document = document;
                    if (DialogUtil.ShowModalDialog(dialog, fmHyperDent.Globals.GetApplicationForm()) == DialogResult.OK)
                        document.Print();
                }
            }
            catch (Exception ex)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            FireCommandEnded();
            // Returns true even after an error, which has already been shown to the user.
            return true;
        }

        /// <summary>
        /// The magazines as the print document takes them; empty places are left out.
        /// </summary>
        internal static List<ToolMagazineCalcInfo> ToCalcInfos(List<ToolMagazine> magazines)
        {
            List<ToolMagazineCalcInfo> infos = new List<ToolMagazineCalcInfo>();
            foreach (ToolMagazine magazine in magazines)
            {
                // Null magazines are skipped. A magazine whose Entries is null, or holds only
                // empty places, is still listed but with no tools.
                if (magazine == null)
                    continue;
                List<ToolCalcInfo> tools = new List<ToolCalcInfo>();
                // For example, entries at positions 1, 2 and 3, with position 2 empty, give two
                // tool infos, for positions 1 and 3.
                foreach (MagazineEntry entry in magazine.Entries ?? new List<MagazineEntry>())
                    if (entry != null && !entry.IsEmpty)
                        tools.Add(new ToolCalcInfo(entry.Position, entry.Id, entry.Type, entry.Name, entry.Radius, entry.Length));
                infos.Add(new ToolMagazineCalcInfo(magazine.Name, tools));
            }
            return infos;
        }
    }
}
