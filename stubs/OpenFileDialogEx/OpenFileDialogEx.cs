// Stand-in for the OpenFileDialogEx component (an open-file dialog with an add-on panel beside
// it), which no package registry serves. Only the members the project calls: a form holding the
// add-on controls that shows the system OpenFileDialog when it is shown, reports the chosen file
// and closes with the dialog's result. The system dialog cannot host the add-on here, so the
// file-name events are raised for the chosen file only.
using System;
using System.Windows.Forms;
using CustomControls.OS;

namespace CustomControls.OS
{
    public enum FolderViewMode
    {
        Default = 0,
        Details = 4,
    }
}

namespace CustomControls.Controls
{
    /// <summary>
    /// Where the add-on window stands beside the file dialog.
    /// </summary>
    public enum AddonWindowLocation
    {
        Right = 0,
        ParentFormCenter = 2,
    }

    /// <summary>
    /// The filter the dialog starts with (its 1-based place in the filter list).
    /// </summary>
    public enum FilterIndex
    {
        all_geometry = 0,
    }

    public class OpenFileDialogEx : Form
    {
        public delegate void FileNameChangedHandler(OpenFileDialogEx sender, string filePath);

        public event FileNameChangedHandler FileNameChanged;
        public event FileNameChangedHandler FolderNameChanged;
        public event EventHandler ClosingDialog;

        public OpenFileDialog OpenDialog { get; } = new OpenFileDialog();

        public AddonWindowLocation StartLocation { get; set; } = AddonWindowLocation.Right;

        public FolderViewMode DefaultViewMode { get; set; } = FolderViewMode.Default;

        public OpenFileDialogEx()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public OpenFileDialogEx(FilterIndex filterIndex)
            : this()
        {
            OpenDialog.FilterIndex = (int)filterIndex + 1;
        }

        /// <summary>
        /// Shown, the form shows the file dialog, reports the folder and the chosen file, and
        /// closes with the dialog's result.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            DialogResult result = OpenDialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                FolderNameChanged?.Invoke(this, System.IO.Path.GetDirectoryName(OpenDialog.FileName));
                FileNameChanged?.Invoke(this, OpenDialog.FileName);
            }
            ClosingDialog?.Invoke(this, EventArgs.Empty);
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
