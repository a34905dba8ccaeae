/*
 * Wraps OpenFileDialogEx for geometry files and adds a GeometryPreviewPanel that fills the dialog.
 * InitializeComponent calls InitializePanelControls, which creates the panel and subscribes to the
 * dialog's file, folder and closing events. A new file name is passed to the panel for preview, a
 * folder change previews an empty name, and closing clears the preview graphic. The Load handler,
 * which needs the panel that InitializeComponent has already built, sets the dialog height from
 * the panel. FileOK reports whether the inner dialog raised FileOk.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using fmInterfaceBase;
using CustomControls.Controls;
using fmInterfaceBase.AppLogic;
using System.Drawing.Drawing2D;
using fmHyperDent.BaseAppLogic;
using Sylenix.Dental;

using fmInterfaceBase.Controls.TreeView;
using Sylenix.Dental.Controls;
using fmInterfaceBase.Windows.Dialogs;

namespace fmHyperDent {
    public class OpenFileDialogGeometry : OpenFileDialogEx {
        #region variables
        private GeometryPreviewPanel mPreviewPanel = null;
        /// <summary>
        /// Last name passed to the preview; an empty string after a folder change.
        /// </summary>
        private string mCurrentFileName = "";

        private bool mHasBeenDisposed = false;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region properties
        public bool FileOK { get { return fileOK; } }
        #endregion
        #region constructors
        public OpenFileDialogGeometry()
            : base(FilterIndex.all_geometry) {

            // The font is set before InitializeComponent, so the Font-based auto scaling in
            // InitializeComponent uses the message box font.
            this.Font = SystemFonts.MessageBoxFont;

            InitializeComponent();
            Globals.SetLabelFont(this);
            MultiLanguageUtil.TranslateCtrl(this);

            this.Load += new EventHandler(OpenFileDialogGeometry_Load);
        }

        private void InitializePanelControls() {
            mPreviewPanel = new GeometryPreviewPanel();
            mPreviewPanel.Dock = DockStyle.Fill;
            this.Controls.Add(mPreviewPanel);

            this.OpenDialog.FileOk += new System.ComponentModel.CancelEventHandler(OpenFileDialogObject_FileOk);
            this.FileNameChanged += new OpenFileDialogEx.FileNameChangedHandler(OpenFileDialogObject_FileNameChanged);
            this.ClosingDialog += new EventHandler(OpenFileDialogObject_ClosingDialog);
            this.FolderNameChanged += new OpenFileDialogEx.FileNameChangedHandler(OpenFileDialogObject_FolderNameChanged);

            this.ContextMenu = new ContextMenu();
        }

        private void OpenFileDialogGeometry_Load(object sender, EventArgs e) {
            // The dialog height is taken from the panel's AbsoluteHeight, rounded to whole pixels,
            // and then used as a screen-checked minimum size.
            float previewHeight = mPreviewPanel.AbsoluteHeight;
            this.Height = (int)Math.Round(previewHeight);
            DialogUtil.SetScreenCheckedMinimumSize(this, this.Width, this.Height);
        }

        #endregion
        #region methods
        ~OpenFileDialogGeometry() {
            Dispose(false);
        }

        public new void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set only by the FileOk handler and never reset, so after the first FileOk it stays true
        /// for this instance.
        /// </summary>
        private bool fileOK = false;

        private void OpenFileDialogObject_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
            fileOK = true;
        }

        private void OpenFileDialogObject_FileNameChanged(OpenFileDialogEx ctrl, string fileName) {
            mCurrentFileName = fileName;
            mPreviewPanel.InsertPreviewData(mCurrentFileName);
        }

        private void OpenFileDialogObject_FolderNameChanged(OpenFileDialogEx ctrl, string fileName) {
            mCurrentFileName = "";
            mPreviewPanel.InsertPreviewData(mCurrentFileName);
        }


        private void OpenFileDialogObject_ClosingDialog(object sender, EventArgs e) {
            mPreviewPanel.ClearPreviewGraphic();
        }

        protected override void Dispose(bool disposing) {
            // The flag makes a second call a no-op, so handlers are not removed twice and the
            // preview panel is not disposed twice.
            if(mHasBeenDisposed) return;
            if(disposing) {
                this.Load -= new EventHandler(OpenFileDialogGeometry_Load);
                this.OpenDialog.FileOk -= new System.ComponentModel.CancelEventHandler(OpenFileDialogObject_FileOk);
                this.FileNameChanged -= new OpenFileDialogEx.FileNameChangedHandler(OpenFileDialogObject_FileNameChanged);
                this.ClosingDialog -= new EventHandler(OpenFileDialogObject_ClosingDialog);
                this.FolderNameChanged -= new OpenFileDialogEx.FileNameChangedHandler(OpenFileDialogObject_FolderNameChanged);

                if(components != null)
                    components.Dispose();

                if(mPreviewPanel != null) {
                    mPreviewPanel.Dispose();
                    mPreviewPanel = null;
                }
            }
            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            InitializePanelControls();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Name = "OpenFileDialogObject";
            this.Size = new Size(330, 459);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
