using System.Drawing;
using System.Windows.Forms;

namespace fmHyperDent
{
    /// <summary>
    /// Print preview of the project document, sizable and started at the standard big dialog
    /// size.
    /// </summary>
    public class CustomPrintPreviewDialog : PrintPreviewDialog
    {
        public CustomPrintPreviewDialog()
        {
            Font = SystemFonts.MessageBoxFont;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(fmInterfaceBase.Globals.StandardBigDialogWidth, fmInterfaceBase.Globals.StandardBigDialogHeight);
            UseAntiAlias = true;
        }
    }
}
