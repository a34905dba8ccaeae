using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Operation;
using Sylenix.Geo;

namespace fmInterfaceBase
{
    /// <summary>
    /// Base of the operation panels shown in the operation window: a content area above an
    /// Accept and a Close button. The panel is bound to the model view and selection by
    /// InitializePartControl and released by CloseDown. As operation info it names the objects
    /// the operation works on (none by default).
    /// </summary>
    public class OperationBasePanel : UserControl, IOperationInfo
    {
        protected IModelView mModelView = null;
        protected ObjectSelection mSelection = null;
        protected DockPanel mDockPanel = null;
        protected bool mSaveRestoreView = false;

        protected Button buttonAccept;
        protected Button buttonClose;
        private readonly FlowLayoutPanel mButtonRow;

        /// <summary>
        /// Raised when the panel is closed (Close button or CloseDown).
        /// </summary>
        public event EventHandler PanelClosed;

        public OperationBasePanel()
        {
            buttonAccept = new Button { Name = "buttonAccept", Text = "OK", Tag = "General_OK", AutoSize = true };
            buttonClose = new Button { Name = "buttonClose", Text = "Close", Tag = "General_Close", AutoSize = true };
            buttonAccept.Click += (s, e) => OnAccept_Click(s, e);
            buttonClose.Click += (s, e) => buttonClose_Click(s, e);
            mButtonRow = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            mButtonRow.Controls.Add(buttonClose);
            mButtonRow.Controls.Add(buttonAccept);
            Controls.Add(mButtonRow);
        }

        /// <summary>
        /// Height of the panel without its content: the button row and the margins.
        /// </summary>
        protected virtual int BasisHeight
        {
            get { return Globals.StandardDialogButtonAndMarginSize + 2 * Globals.StandardControlMarginSize; }
        }

        public IModelView ModelView => mModelView;

        /// <summary>
        /// Binds the panel to the view and selection; false when there is no view.
        /// </summary>
        public virtual bool InitializePartControl(DockPanel dockPanel, IModelView modelView, ObjectSelection selection, bool saveRestoreView)
        {
            mDockPanel = dockPanel;
            mModelView = modelView;
            mSelection = selection;
            mSaveRestoreView = saveRestoreView;
            return modelView != null;
        }

        /// <summary>
        /// Releases the view and selection and reports the panel closed.
        /// </summary>
        public virtual void CloseDown()
        {
            mModelView = null;
            mSelection = null;
            PanelClosed?.Invoke(this, EventArgs.Empty);
        }

        public virtual List<object> FocusedObjectsInOperation
        {
            get { return new List<object>(); }
        }

        /// <summary>
        /// Transformation the operation adds to its objects while it runs; the identity by default.
        /// </summary>
        public virtual Matrix3d AdditionalTrafoInOperation
        {
            get { return new Matrix3d(); }
        }

        protected void EnableAcceptButton(bool enable)
        {
            buttonAccept.Enabled = enable;
        }

        protected virtual void OnAccept_Click(object sender, EventArgs e)
        {
        }

        protected virtual void buttonClose_Click(object sender, EventArgs e)
        {
            CommandHandler.GetInstance().EndAllCommands();
            CloseDown();
        }

        /// <summary>
        /// The panel's "automatic profile" check box changed.
        /// </summary>
        protected virtual void OnProfileAutoCheckedChanged(object sender, EventArgs e)
        {
        }

        protected virtual bool SaveProfile()
        {
            return true;
        }

        protected virtual void SelectProfile()
        {
        }
    }
}
