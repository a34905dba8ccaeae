using System;
using System.Windows.Forms;

namespace fmInterfaceBase.External.CustomControls.Controls
{
    /// <summary>
    /// The open-file dialog of geometry files; FileOK tells whether a file was chosen.
    /// </summary>
    public class OpenFilePreviewDialog : Form
    {
        public OpenFileDialog OpenDialog { get; } = new OpenFileDialog();

        public bool FileOK { get; private set; }

        public OpenFilePreviewDialog()
        {
            ShowInTaskbar = false;
            Opacity = 0;
            FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Shown (modally), the form shows the file dialog and closes with its result.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DialogResult result = OpenDialog.ShowDialog(Owner);
            FileOK = result == DialogResult.OK;
            DialogResult = result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                OpenDialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
