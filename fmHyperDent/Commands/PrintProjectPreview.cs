/*
 * Shows a modal print preview of the project. It gathers print data and parameters, takes the
 * target blank models from the selection or else from the context, builds a calculation instance
 * from them, and loads the results into the print document inherited from the base class before
 * showing the dialog. The dialog's size is restored from two application-wide values, and the
 * closing handler writes the size back so the next preview opens at the same size. Errors are
 * shown in a message box, and the command always reports that it has ended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sylenix.Utils;
using Sylenix.Dental;
using velteZo;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using fmHyperDentBase.Properties;
using fmHyperDent.AppLogic;
using System.Windows.Forms;
using fmInterfaceBase;
using Sylenix.Utils.Geometry;
using fmAppBase;
using fmGraphics;
using System.Drawing.Printing;
using fmPrintDocument;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// PrintProjectPreview is the command for "Print project Preview...".
    /// </summary>
    public sealed class PrintProjectPreview : PrintBase
    {
        public PrintProjectPreview()
        {
            // The print document comes from the base class and may be null, in which case Execute
            // skips all work but still ends the command.
            if (mPrintDocument != null)
                mPrintDocument.PartMode = fmPrintDocument.DentalPrintData.PrintPartMode.Project;
        }

        /// <summary>
        /// Created on the first GetLabel call and then shared by every instance.
        /// </summary>
        static LocString mLabel;

        #region command functionality

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString ("Menu_File_PrintPreview", "Print project Preview...");
            }

            return mLabel;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                if (mPrintDocument != null)
                {
                    //get print infos
                    DentalPrintData printData = CalcInfoConverter.GetDentalPrintData();
                    DentalPrintDataParams printParams = CalcInfoConverter.GetDentalPrintDataParams();

                    //get the blank models out of the selection or the context
                    List<BlankModel> targetBlankModels = cc.GetBlankModelsFromSelection();
                    // The selection takes precedence, and the context is asked only when nothing
                    // is selected; if it also yields nothing, the empty list is passed on.
                    if (targetBlankModels.Count == 0)
                    {
                        BlankModel bm = cc.GetBlankModelFromContext(true);
                        if (bm != null)
                        {
                            targetBlankModels.Add(bm);
                        }
                    }
                    //create instance of a calculation
                    using (fmCalculationInfo.CalculationInstance calcInst = CalcInfoConverter.GetCalculationInstanceFromModel(printData, cc.Model, targetBlankModels, cc.Selection, mPrintDocument.PartMode, true))
                    {
                        //show printdialog
                        using (CustomPrintPreviewDialog printPrevDia = new CustomPrintPreviewDialog())
                        {
                            using (fmInterfaceBase.Globals.SetFormIcon(printPrevDia, "PrintProjectPreview"))
                            {
                                // The preview draws pages during the modal call below, which lies
                                // inside the using blocks, so the calculation instance is still
                                // alive while it is read.
                                mPrintDocument.Update(calcInst, printData, printParams, calcInst.Parts, calcInst.ProjectImages);
                                printPrevDia.Document = mPrintDocument;
                                // Uses the size saved by a previous close if there is one, else
                                // the dialog's default size. For example, a stored width of 1024
                                // and no stored height gives a width of 1024 and the default
                                // height. Position is never changed.
                                int width = AppGlobals.Instance().GetValue("printDialogWidth") != null ? (int)AppGlobals.Instance().GetValue("printDialogWidth") : printPrevDia.Bounds.Width;
                                int height = AppGlobals.Instance().GetValue("printDialogHeight") != null ? (int)AppGlobals.Instance().GetValue("printDialogHeight") : printPrevDia.Bounds.Height;
                                printPrevDia.Bounds = new System.Drawing.Rectangle(printPrevDia.Bounds.X, printPrevDia.Bounds.Y, width, height);
                                printPrevDia.FormClosing += new FormClosingEventHandler(printPrevDia_FormClosing);
                                // Blocks until the preview is closed, after which the dialog and
                                // calculation instance are disposed.
                                DialogUtil.ShowModalDialog (printPrevDia, Globals.GetApplicationForm());
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LocString caption = new LocString("Msg_Title_Error", "Error");
                // Any failure, including one during calculation, is reported only by its message
                // and is not rethrown.
                fmInterfaceBase.Globals.ShowMessageBox(err.Message, caption.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            FireCommandEnded();

            // Returns true even after an error was shown.
            return true;
        }

        private void printPrevDia_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (sender == null)
                return;
            PrintPreviewDialog dlg = sender as PrintPreviewDialog;
            if (dlg == null)
                return;

            // Detached here because each Execute call attaches the handler to a new dialog.
            dlg.FormClosing -= printPrevDia_FormClosing;
            // Stored as an int, which Execute reads back by casting.
            AppGlobals.Instance().SetValue("printDialogWidth", dlg.Bounds.Width);
            AppGlobals.Instance().SetValue("printDialogHeight", dlg.Bounds.Height);
        }

        #endregion
    }

}
