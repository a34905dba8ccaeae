using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fmHyperDent
{
    /// <summary>
    /// Print preview of the project document, sizable and started at the standard big dialog
    /// size.
    /// </summary>
    public class CustomPrintPreviewDialog : PrintPreviewDialog
    {
        private PrintController mDocumentPrintController;

        public CustomPrintPreviewDialog()
        {
            Font = SystemFonts.MessageBoxFont;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(fmInterfaceBase.Globals.StandardBigDialogWidth, fmInterfaceBase.Globals.StandardBigDialogHeight);
            UseAntiAlias = true;
        }

        /// <summary>
        /// The preview renders the document through a print controller of its own; the document,
        /// which the print commands share, gets its own controller back when the preview closes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            mDocumentPrintController = Document?.PrintController;
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Document != null)
                Document.PrintController = mDocumentPrintController;
            base.OnFormClosed(e);
        }
    }
}
