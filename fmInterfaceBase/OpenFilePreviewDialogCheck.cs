/*
 * Adds a group box with a "show preview" check box, ticked by default, to an open-file dialog, and
 * records through the inner dialog's FileOk event whether a file was confirmed. The handler is
 * attached in the constructor and detached on disposal.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CustomControls.Controls;
using fmInterfaceBase.AppLogic;

namespace fmInterfaceBase
{
    /// <summary>
    /// Open-file dialog whose add-on panel holds the choice whether the opened file is previewed.
    /// </summary>
    public class OpenFilePreviewDialogCheck : OpenFileDialogEx
    {
        private readonly CheckBox mPreviewCheckBox;
        /// <summary>
        /// Only ever set to true, so once a file is confirmed, the flag stays true for later
        /// showings of the same instance.
        /// </summary>
        private bool mFileOK;

        public OpenFilePreviewDialogCheck()
        {
            Font = System.Drawing.SystemFonts.MessageBoxFont;
            GroupBox previewGroupBox = new GroupBox { Text = "Preview", Tag = "General_Preview", Dock = DockStyle.Fill };
            mPreviewCheckBox = new CheckBox { Text = "Show preview", Tag = "General_ShowPreview", AutoSize = true, Dock = DockStyle.Top, Checked = true };
            previewGroupBox.Controls.Add(mPreviewCheckBox);
            Controls.Add(previewGroupBox);
            // The handler leaves e.Cancel as it is, so the confirmation goes through.
            OpenDialog.FileOk += OpenDialog_FileOk;
            MultiLanguageUtil.TranslateCtrl(this);
        }

        /// <summary>
        /// True only after the file dialog confirmed a file.
        /// </summary>
        public bool FileOK
        {
            get { return mFileOK; }
        }

        public bool GroupBoxPreviewChecked
        {
            get { return mPreviewCheckBox.Checked; }
            set { mPreviewCheckBox.Checked = value; }
        }

        private void OpenDialog_FileOk(object sender, CancelEventArgs e)
        {
            mFileOK = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OpenDialog.FileOk -= OpenDialog_FileOk;
            }
            base.Dispose(disposing);
        }
    }
}
