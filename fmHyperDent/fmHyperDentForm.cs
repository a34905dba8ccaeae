using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Toolbars;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;

namespace fmHyperDent
{
    /// <summary>
    /// The main window of hyperDENT: menu and tool strips built by the UIToolBuilder from the menu
    /// settings in config\, a dock panel with the model view as document, the part browser on the
    /// left and the operation window on the right, and the status strip at the bottom.
    /// </summary>
    public partial class fmHyperDentForm : fmInterfaceBaseForm
    {
        /// <summary>
        /// Menu and tool strip definitions of the main program, read from the config folder.
        /// </summary>
        public const string MenuSettingsFile = "fmMenuSettingsHyperDent.xml";

        private MenuStrip mMainMenuStrip;
        private ToolStripPanel mTopToolStripPanel;
        private DockPanel mDockPanel;
        private DockContent mModelViewWindow;
        private OperationWindow mOperationWindow;
        private fmPrintDocument.HDProjectPrintDocument mPrintDocument;

        public fmHyperDentForm(string[] args)
        {
            SetAssemblies();

            Font = SystemFonts.MessageBoxFont;
            Name = "fmHyperDentForm";
            Text = Globals.TranslatedAppName;
            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

            InitializeComponent();
            InitializeUIComponent();

            MultiLanguageUtil.TranslateCtrl(this);

            Shown += (s, e) => LoadPartFiles(args);
        }

        /// <summary>
        /// The assembly of the main program, searched for commands by other programs too.
        /// </summary>
        public static Assembly GetAssemblyHD()
        {
            return typeof(fmHyperDentForm).Assembly;
        }

        private void SetAssemblies()
        {
            fmInterfaceBase.Globals.ProjectAssemblies = new List<Assembly> { GetAssemblyHD(), GetAssembly() };
        }

        #region Child windows

        public OperationWindow OperationWindow => mOperationWindow;

        /// <summary>
        /// The print document of the project, created on first use.
        /// </summary>
        public fmPrintDocument.HDProjectPrintDocument PrintDocument => mPrintDocument ?? (mPrintDocument = new fmPrintDocument.HDProjectPrintDocument());

        /// <summary>
        /// The connection to an external controller (HyperFIT); null while the program is used
        /// by hand.
        /// </summary>
        public HFConnector HFConnector { get; private set; }

        public MenuStrip MainMenu => mMainMenuStrip;

        #endregion

        #region Layout

        private void InitializeComponent()
        {
            SuspendLayout();

            mDockPanel = new DockPanel();
            mDockPanel.Dock = DockStyle.Fill;
            mDockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            mDockPanel.Theme = new DockTheme();
            mDockPanel.Name = "dockPanel";

            mModelViewWindow = new DockContent();
            mModelViewWindow.Name = "modelViewWindow";
            mModelViewWindow.CloseButtonVisible = false;
            mModelViewWindow.Text = MultiLanguageUtil.TranslateStringID("Form_ModelView_Title", "Model");
            if (ModelView is Control viewControl)
            {
                viewControl.Dock = DockStyle.Fill;
                mModelViewWindow.Controls.Add(viewControl);
            }

            mOperationWindow = new OperationWindow();

            mTopToolStripPanel = new ToolStripPanel();
            mTopToolStripPanel.Dock = DockStyle.Top;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1024, 768);
            Controls.Add(mDockPanel);
            Controls.Add(mTopToolStripPanel);

            mModelViewWindow.Show(mDockPanel, DockState.Document);
            mOperationWindow.Show(mDockPanel, DockState.DockRight);
            InitializePartBrowser();
            InitializeStatusStrip();

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Builds the main menu from the menu settings.
        /// </summary>
        private void InitializeUIComponent()
        {
            uiToolBuilder = new UIToolBuilder(MenuSettingsFile);
            uiToolBuilder.Model = Model;

            mMainMenuStrip = uiToolBuilder.GetMenuStrip("mainMenu");
            if (mMainMenuStrip != null)
            {
                mMainMenuStrip.Name = "InterfaceBaseMainToolStrip";
                mMainMenuStrip.Dock = DockStyle.Top;
                mMainMenuStrip.BackColor = fmInterfaceBaseForm.MainMenuBackgroundColor;
                mMainMenuStrip.RenderMode = ToolStripRenderMode.Professional;
                mMainMenuStrip.Renderer = new MenuRenderer();
                MainMenuStrip = mMainMenuStrip;
                Controls.Add(mMainMenuStrip);
            }

            InitializeToolStrips();
            InitializeViewToolStrip();
            ConnectObjectDropping();
        }

        /// <summary>
        /// The tool strips, the part browser, the status strip and the handling of dropped parts
        /// are in partial files of their own (fmHyperDentForm.*.cs).
        /// </summary>
        partial void InitializePartBrowser();
        partial void InitializeStatusStrip();
        partial void InitializeToolStrips();
        partial void InitializeViewToolStrip();
        partial void ConnectObjectDropping();
        partial void ReleaseObjectDropping();
        partial void UpdatePartBrowser();

        #endregion

        #region Members used by commands and panels

        /// <summary>
        /// Shows the blanks of the model in the title: program name, then the blank names.
        /// </summary>
        public void UpdateBackgroundText()
        {
            string text = Globals.TranslatedAppName;
            if (Model != null)
            {
                List<string> names = new List<string>();
                for (uint n = 0; n < Model.CountBlankmodels(); ++n)
                {
                    string name = Model.GetBlankmodelAt(n)?.GetBlank()?.Name;
                    if (!string.IsNullOrEmpty(name))
                        names.Add(name);
                }
                if (names.Count > 0)
                    text += " - " + string.Join(", ", names);
            }
            Text = text;
        }

        /// <summary>
        /// Ends every running command, then closes the program.
        /// </summary>
        public void CancelCalcAndExit()
        {
            CommandHandler.GetInstance()?.EndAllCommands();
            DoExitMainForm();
        }

        #endregion

        #region fmInterfaceBaseForm

        /// <summary>
        /// The model view shows the dental scene.
        /// </summary>
        protected override Sylenix.Graphics.Scene CreateScene()
        {
            return new ModelScene3d();
        }

        protected override void fmInterfaceBaseForm_Load(object sender, EventArgs e)
        {
            MinimumSize = new Size(640, 480);

            DialogUtil.InitDialogPositionAndSize("mainformDialog", this, -1, -1, 1024, 768, AppGlobals.Instance(), false);

            object maximized = AppGlobals.Instance()?.GetValue("mainformMaximised");
            WindowState = (maximized is bool max && max) ? FormWindowState.Maximized : FormWindowState.Normal;

            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandRunningEvent += new CommandHandler.CommandRunning(CommandStarted);
                CommandHandler.GetInstance().CommandIdleEvent += new CommandHandler.CommandIdle(CommandEnded);
            }
            Commands.ShowOperation.ShowOperationWindowEvent += ShowOperationWindow;
            Commands.ShowOperation.ChangeOperationWindowEvent += ChangeOperationWindow;

            UpdateBackgroundText();
            UpdateUIBuilder();
        }

        protected override void CloseAllContents()
        {
            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandRunningEvent -= new CommandHandler.CommandRunning(CommandStarted);
                CommandHandler.GetInstance().CommandIdleEvent -= new CommandHandler.CommandIdle(CommandEnded);
            }
            Commands.ShowOperation.ShowOperationWindowEvent -= ShowOperationWindow;
            Commands.ShowOperation.ChangeOperationWindowEvent -= ChangeOperationWindow;

            ReleaseObjectDropping();

            DialogUtil.SaveDialogPositionAndSize("mainformDialog", this, AppGlobals.Instance());
            AppGlobals.Instance()?.SetValue("mainformMaximised", WindowState == FormWindowState.Maximized);
        }

        /// <summary>
        /// An operation command's panel replaces the one in the operation window.
        /// </summary>
        private void ShowOperationWindow(OperationBasePanel panel, bool saveRestoreView)
        {
            mOperationWindow.InsertPanel(panel, saveRestoreView);
        }

        private void ChangeOperationWindow(OperationBasePanel panel, bool saveRestoreView, Commands.ShowOperation.OperPanelHierarchy panelHier)
        {
            mOperationWindow.InsertPanel(panel, saveRestoreView);
        }

        /// <summary>
        /// While a command runs the main menu is locked, except for commands that run directly.
        /// </summary>
        private void CommandStarted(Command cmd)
        {
            if (cmd == null || cmd.DirectExec)
                return;

            if (mMainMenuStrip != null)
                mMainMenuStrip.Enabled = false;
        }

        private void CommandEnded(Command cmd)
        {
            if (mMainMenuStrip != null && CommandHandler.GetInstance()?.CurrentCommand == null)
                mMainMenuStrip.Enabled = true;

            uiToolBuilder?.ForceUpdate();
            UpdatePartBrowser();
        }

        #endregion
    }
}
