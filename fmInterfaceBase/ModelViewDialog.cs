using System;
using System.Windows.Forms;
using Sylenix.Geo;
using fmInterfaceBase.Interaction.WinForms;

namespace fmInterfaceBase
{
    /// <summary>
    /// A dialog showing a mesh in a model view of its own (own scene, no model or selection),
    /// zoomed to its content when shown. The graphics kernel has no mesh drawable, so the
    /// mesh is kept by the dialog and the view shows its background only.
    /// </summary>
    public class ModelViewDialog : Form
    {
        private readonly WinFormsOpenGLModelView mModelView;

        /// <param name="mesh">The mesh to show.</param>
        /// <param name="showOkCancel">OK and Cancel buttons; else a Close button only.</param>
        /// <param name="resizable">The dialog can be resized (and maximized).</param>
        public ModelViewDialog(Mesh3d mesh, bool showOkCancel, bool resizable)
        {
            Mesh = mesh;
            Text = AppLogic.MultiLanguageUtil.TranslateStringID("Form_ModelView_Title", "View");
            FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            MaximizeBox = resizable;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(Globals.StandardGenericDialogWidth, Globals.StandardGenericDialogWidth);

            mModelView = new WinFormsOpenGLModelView(null, null, null) { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            if (showOkCancel)
            {
                var cancel = new Button { Text = "Cancel", Tag = "General_Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
                var ok = new Button { Text = "OK", Tag = "General_OK", DialogResult = DialogResult.OK, AutoSize = true };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                AcceptButton = ok;
                CancelButton = cancel;
            }
            else
            {
                var close = new Button { Text = "Close", Tag = "General_Close", DialogResult = DialogResult.Cancel, AutoSize = true };
                buttons.Controls.Add(close);
                CancelButton = close;
            }
            Controls.Add(mModelView);
            Controls.Add(buttons);
            AppLogic.MultiLanguageUtil.TranslateCtrl(this);
        }

        public Mesh3d Mesh { get; }

        public WinFormsOpenGLModelView ModelView => mModelView;

        public void SetFrameTitle(string title)
        {
            Text = title;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            mModelView.Controller.Scene?.ZoomAll();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            mModelView.OnClosing();
            base.OnFormClosing(e);
        }
    }
}
