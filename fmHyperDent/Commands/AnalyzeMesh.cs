/*
 * Runs a mesh analysis on the single selected free NestedPart and shows the results as nine
 * read-only true/false rows in a modal dialog, each coloured green or red. CanBeExecuted is the
 * gate for both the command's availability and PreExecute. Execute looks up the selection again,
 * fills a CMESHAnalyserAttributes through MeshAnalyse.AnalyseMesh, reads its flags and builds one
 * dialog row per flag. The commandMessage set up in the constructor is changed by Execute: Error
 * when no part is found, Exception when something throws, and the success text gets the part name
 * inserted after the dialog closes with OK. FireCommandEnded is called before each return.
 */
using System;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Loaders;
using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Controls;
using fmInterfaceBase.Windows.Dialogs;
using WeifenLuo.WinFormsUI.Docking;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{
    public sealed class AnalyzeMesh : Command
    {
        /// <summary>
        /// Cached label shared by all instances, created on the first GetLabel call and then
        /// reused.
        /// </summary>
        static LocString mLabel;

        /// <summary>
        /// Fills commandMessage with translated lock, error and success texts and starts as Info;
        /// Execute later switches the type to Error or Exception and rewrites SuccessMessage, so
        /// these values hold only until the first run.
        /// </summary>
        public AnalyzeMesh()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_AnalyzeMesh_ErrorMessage", "Could not analyze mesh.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_AnalyzeMesh_MainMessage", "Analyze mesh.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Info;
        }

        /// <summary>
        /// The context is ignored; every call after the first returns the same LocString instance.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
                mLabel = new LocString("Command_AnalyzeMesh_MainMessage", "Analyze mesh");

            return mLabel;
        }

        /// <summary>
        /// The grouping makes a null context fail in the first test, so ModelView is never read on
        /// null. The method also needs a model view and exactly one free NestedPart selected; zero
        /// or several selected parts give false.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (!(cc != null && cc.Model != null) || cc.ModelView == null)
                return false;
            if (!cc.IsExactlyOneFreeObjectSelected<NestedPart>())
                return false;
            return true;
        }

        /// <summary>
        /// Has no checks of its own; it just repeats the availability test so a stale invocation is
        /// refused before Execute.
        /// </summary>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }

        /// <summary>
        /// Returns false only when no usable part is found. The dialog path and the exception path
        /// both return true, and the outcome shows up only in commandMessage.MessageType and
        /// SuccessMessage.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The selection is read again here rather than kept from PreExecute, so a part
                // without an inner Part is caught here and reported as Error.
                NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();
                if (part == null || part.Part == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }
                string orientMsg = "mesh is oriented";
                string connectMsg = "mesh is connected component";
                string closeMsg = "mesh is closed, i.e. has no borders";
                string invalidMsg = "mesh has degenerated edges or triangles";
                string singularMsg = "mesh has singular edges or triangles";
                string precisDuplicateMsg = "mesh has precise duplicated points, edges or triangles";
                string epsilonDuplicateMsg = "mesh has epsilon duplicated points, edges or triangles";
                string selfIntersectMsg = "mesh has self intersecting triangles";
                string inclusionMsg = "mesh is an inclusion";
                // AnalyseMesh fills the analyser in place; the flags below are only valid after
                // this call.
                CMESHAnalyserAttributes analyser = new CMESHAnalyserAttributes();
                MeshAnalyse.AnalyseMesh(analyser, part.Part.Mesh);
                bool isOriented = false;
                bool isConnected = false;
                bool isClosed = false;
                bool isInvalid = true;
                bool isSingular = true;
                bool hasPrecis = true;
                bool hasEpsilon = false;
                bool hasSelf = false;
                bool isIncl = true;
                isOriented = analyser.isOriented();
                isConnected = analyser.isConnected();
                isClosed = analyser.isClosed();
                isInvalid = analyser.isInvalid();
                isSingular = analyser.isSingular();
                hasPrecis = analyser.hasPreciseDuplicates();
                hasEpsilon = analyser.hasEpsilonDuplicates();
                hasSelf = analyser.hasSelfIntersections();
                isIncl = analyser.isInclusion();

                // Width is the standard data panel width rounded to int, and the label column is
                // twice the standard label width so the long English descriptions fit; the using
                // disposes the dialog after it closes.
                using (GenericDataDialog dlg = new GenericDataDialog(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Title", "Mesh Analyzer"), (int)Math.Round(Globals.StandardDataPanelWidth),
                    (int)(Globals.StandardDataPanelLabelColumnWidth * 2f),
                    0))
                {
                    // The object returned by SetFormIcon is disposed when this block ends, which
                    // is after the modal dialog has closed.
                    using (Globals.SetFormIcon(dlg, "EditPartName.png"))
                    {
                        // Flags become the literal strings "true" and "false", which are not
                        // translated, unlike the row labels.
                        string orientResult = isOriented ? "true" : "false";
                        string connectResult = isConnected ? "true" : "false";
                        string closeResult = isClosed ? "true" : "false";
                        string invalidResult = isInvalid ? "true" : "false";
                        string singularResult = isSingular ? "true" : "false";
                        string precisResult = hasPrecis ? "true" : "false";
                        string epsilonResult = hasEpsilon ? "true" : "false";
                        string selfResult = hasSelf ? "true" : "false";
                        string inclusionResult = isIncl ? "true" : "false";
                        // Each label is looked up by string ID, with the English text above as the
                        // fallback. The result is cast to TextBox because typeof(TextBox) is
                        // passed; if another control came back, the cast would throw and the catch
                        // below would report it.
                        var tbOrient = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Oriented", orientMsg), "", typeof(TextBox), orientResult,
                  Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbConnect = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Connected", connectMsg), "", typeof(TextBox), connectResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbClose = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Closed", closeMsg), "", typeof(TextBox), closeResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbInvalid = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Invalid", invalidMsg), "", typeof(TextBox), invalidResult,
                       Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbSingular = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Singular", singularMsg), "", typeof(TextBox), singularResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbPrecis = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_precise_Duplicates", precisDuplicateMsg), "", typeof(TextBox), precisResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbEpsilon = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_epsilon_Duplicates", epsilonDuplicateMsg), "", typeof(TextBox), epsilonResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbSelf = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_SelfIntersections", selfIntersectMsg), "", typeof(TextBox), selfResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        var tbInclusion = (TextBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("MeshAnalyzer_Inclusion", inclusionMsg), "", typeof(TextBox), inclusionResult,
                      Globals.CustomTableLayoutPanelRowHeight, true);
                        // For oriented, connected, closed and inclusion, true is the good state
                        // and shows green. For the next five checks true marks a defect and shows
                        // red. For example, a closed mesh with self-intersections shows the closed
                        // row green and the self-intersection row red.
                        if (isOriented)
                        {
                            tbOrient.BackColor = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            tbOrient.BackColor = System.Drawing.Color.Red;
                        }
                        if (isConnected)
                        {
                            tbConnect.BackColor = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            tbConnect.BackColor = System.Drawing.Color.Red;
                        }
                        if (isClosed)
                        {
                            tbClose.BackColor = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            tbClose.BackColor = System.Drawing.Color.Red;
                        }
                        // From here to the self-intersection row the colours are reversed: a true
                        // result is red and false is green.
                        if (isInvalid)
                        {
                            tbInvalid.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            tbInvalid.BackColor = System.Drawing.Color.LightGreen;
                        }
                        if (isSingular)
                        {
                            tbSingular.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            tbSingular.BackColor = System.Drawing.Color.LightGreen;
                        }
                        if (hasPrecis)
                        {
                            tbPrecis.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            tbPrecis.BackColor = System.Drawing.Color.LightGreen;
                        }
                        if (hasEpsilon)
                        {
                            tbEpsilon.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            tbEpsilon.BackColor = System.Drawing.Color.LightGreen;
                        }
                        if (hasSelf)
                        {
                            tbSelf.BackColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            tbSelf.BackColor = System.Drawing.Color.LightGreen;
                        }
                        // Inclusion goes back to the first rule, where true is green.
                        if (isIncl)
                        {
                            tbInclusion.BackColor = System.Drawing.Color.LightGreen;
                        }
                        else
                        {
                            tbInclusion.BackColor = System.Drawing.Color.Red;
                        }


                        // Disabling the boxes makes them display-only, so the user cannot edit the
                        // results; the background colours set above are what carry the result
                        // visually.
                        tbOrient.Enabled = false;
                        tbConnect.Enabled = false;
                        tbClose.Enabled = false;
                        tbInvalid.Enabled = false;
                        tbSingular.Enabled = false;
                        tbPrecis.Enabled = false;
                        tbEpsilon.Enabled = false;
                        tbSelf.Enabled = false;
                        tbInclusion.Enabled = false;

                        if (tbOrient != null && tbConnect != null && tbClose != null && tbInvalid != null && tbSingular != null && tbPrecis != null && tbEpsilon != null && tbSelf != null && tbInclusion != null)
                        {
                            // Sets the dialog's position and size before it is shown. The width
                            // matches the one used to build the dialog, and the height argument is
                            // half the standard label column width.
                            DialogUtil.InitDialogPositionAndSize("...", dlg, -1, -1, (int)Math.Round(Globals.StandardDataPanelWidth),
                                (int)((Globals.StandardDataPanelLabelColumnWidth) / 2.0f));

                            // Blocks until the user closes the dialog, which is owned by the main
                            // application form.
                            DialogResult dlgResult = DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());

                            // Only OK changes the success text. Cancel or closing the window
                            // leaves the constructor's message, and the command still ends and
                            // returns true.
                            if (dlgResult == DialogResult.OK)
                            {
                                // The current SuccessMessage is used as a template whose p1
                                // parameter is replaced with the part name. Because the result is
                                // written back to the same field, a second run on this instance
                                // starts from the already filled text.
                                LocString logMsg = new LocString(commandMessage.SuccessMessage);
                                logMsg.InsertParameter("p1", part.Part.Name);
                                commandMessage.SuccessMessage = logMsg.GetString();

                            }
                        }
                    }
                }

                FireCommandEnded();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, from the analysis, a row cast or the dialog, is shown to the user
                // as an error box with the exception text. It is not rethrown, and control falls
                // through to the common ending below.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Exception;
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(e.Message, title.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            // Reached only after an exception; it still signals the end of the command and reports
            // true, leaving the Exception message type as the sign of failure.
            FireCommandEnded();
            return true;
        }
    }
}
