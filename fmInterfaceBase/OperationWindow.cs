using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace fmInterfaceBase
{
    /// <summary>
    /// The docked window that shows the operation panel of the running operation; the panel
    /// leaves it when it closes down.
    /// </summary>
    public class OperationWindow : DockContent
    {
        public OperationWindow()
        {
            Name = "operationWindow";
            Text = AppLogic.MultiLanguageUtil.TranslateStringID("Form_Operation_Title", "Operation");
            CloseButtonVisible = false;
            HideOnClose = true;
        }

        public OperationBasePanel CurrentPanel { get; private set; }

        /// <summary>
        /// Shows the panel in place of the current one (which is closed down), bound to the
        /// main window's model view and selection. Returns false when the panel refuses the binding.
        /// </summary>
        public bool InsertPanel(OperationBasePanel panel, bool saveRestoreView)
        {
            RemovePanel();
            if (panel == null)
                return false;

            IAppWindow app = Globals.GetApplicationForm() as IAppWindow;
            if (!panel.InitializePartControl(DockPanel, app?.ModelView, app?.ObjectSelection, saveRestoreView))
            {
                panel.Dispose();
                return false;
            }

            panel.Dock = DockStyle.Fill;
            panel.PanelClosed += OnPanelClosed;
            CurrentPanel = panel;
            Text = panel.windowText != null
                ? AppLogic.MultiLanguageUtil.TranslateStringID(panel.Tag as string ?? string.Empty, panel.windowText)
                : AppLogic.MultiLanguageUtil.TranslateStringID("Form_Operation_Title", "Operation");
            Controls.Add(panel);
            AppLogic.MultiLanguageUtil.TranslateCtrl(panel);
            if (DockPanel != null)
                Show();
            return true;
        }

        /// <summary>
        /// A floating window takes the size of its panel (and the pane's caption).
        /// </summary>
        public void RefreshPanelSize()
        {
            OperationBasePanel panel = CurrentPanel;
            if (panel == null || !IsFloat || FloatPane?.FloatWindow == null)
                return;
            FloatPane.FloatWindow.ClientSize = new System.Drawing.Size(panel.Width, panel.Height + SystemInformation.ToolWindowCaptionHeight);
        }

        /// <summary>
        /// Closes down and removes the current panel.
        /// </summary>
        public void RemovePanel()
        {
            OperationBasePanel panel = CurrentPanel;
            if (panel == null)
                return;
            panel.PanelClosed -= OnPanelClosed;
            CurrentPanel = null;
            panel.CloseDown();
            Controls.Remove(panel);
            panel.Dispose();
        }

        private void OnPanelClosed(object sender, EventArgs e)
        {
            var panel = (OperationBasePanel)sender;
            panel.PanelClosed -= OnPanelClosed;
            if (CurrentPanel == panel)
            {
                CurrentPanel = null;
                Controls.Remove(panel);
                BeginInvokeDispose(panel);
            }
        }

        private void BeginInvokeDispose(Control panel)
        {
            if (IsHandleCreated)
                BeginInvoke(new Action(panel.Dispose));
            else
                panel.Dispose();
        }
    }
}
