/*
 * Main window for merging calculations, laid out as nested split panes: the calculation list above
 * a selection detail view on one side, and merge info above the merge controls on the other. The
 * constructor hooks translation and global-setting handlers, creates the controls, then builds the
 * menu, toolbars, context menu and shortcuts from XML settings through a UIToolBuilder. Grid
 * events come back here: checking rows rebuilds the checked list, which is pushed to both merge
 * panels, and row formatting colours checked and invalid rows. Splitter ratios, window bounds and
 * the maximised flag are read from the global settings on load and written back in
 * CloseAllContents. While a command runs, the main menu stays disabled until the command handler
 * has no current command.
 */
namespace brasaRio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using InfoBox;

    using fmCalculationInfo;

    using brasaRio.Commands;
    using brasaRio.UserControls;

    using fmInterfaceBase;
    using fmInterfaceBase.AppLogic;
    using fmInterfaceBase.Commands;
    using fmInterfaceBase.Components;
    using fmInterfaceBase.Toolbars;
    using fmInterfaceBase.Windows.Dialogs;
    using fmInterfaceBase.Windows.Splash;

    using brasaRio.DataModels;

    public partial class brasaRioForm : fmInterfaceBaseForm
    {
        #region CommonData

        /// <summary>
        /// Main menu built from the "mainMenuCM" entry; CommandStarted disables it and CommandEnded
        /// re-enables it once no command is current.
        /// </summary>
        private MenuStrip hDCalcMergeMainMenuStrip;

        #endregion CommonData

        #region ChildControls

        /// <summary>
        /// The grid lives inside calcSourceView, so this returns null whenever that view is absent;
        /// every caller in this form checks for null before using it.
        /// </summary>
        public CalcDataGridView CalculationList
        {
            get
            {
                // Guards the period before InitializeComponent has created the source view.
                if (calcSourceView == null) return null;

                return calcSourceView.CalculationList;
            }
        }

        public CalcMergeInteraction MergeInteraction
        {
            get { return calcMergeInteraction; }
        }

        #endregion ChildControls

        #region DataGridView

        private Color DGV_BackColor = Color.Transparent;
        private Color DGV_SelectionBackColor = Color.Transparent;

        #endregion DataGridView

        #region Constructor

        /// <summary>
        /// Event handlers are attached before the controls exist, and the matching detach happens
        /// both in CloseAllContents and in Dispose.
        /// </summary>
        public brasaRioForm(string[] args)
        {
            try
            {
                TranslationHelperInfoBox.TranslationInfoBoxEvent +=
                    new TranslationHelperInfoBox.TranslationInfoBoxEventHandler(this.External_TranslationEvent);

                // Registers the assemblies into the shared project assembly list before any
                // controls are created.
                SetAssemblies();

                // Two separate handlers are attached to the same FieldChanged event, and each is
                // removed again under the same null check at shutdown.
                if (Sylenix.Dental.AppGlobals.Instance() != null)
                {
                    Sylenix.Dental.AppGlobals.Instance().FieldChanged += new Sylenix.Dental.FieldChangedHandler(globals_FieldChanged);
                }

                if (Sylenix.Dental.AppGlobals.Instance() != null)
                {
                    Sylenix.Dental.AppGlobals.Instance().FieldChanged += new Sylenix.Dental.FieldChangedHandler(globalsCalcMerge_FieldChanged);
                }

                this.Font = SystemFonts.MessageBoxFont;

                // InitializeComponent must run before InitializeUIComponent, which hands toolbars
                // and a context menu to calcSourceView and calcMergeInteraction and would skip
                // them if those were still null.
                InitializeComponent();
                // Runs between control creation and the menu and toolbar build.
                Sylenix.Dental.CalculationMergeApp.Instance.FinalizeInitialization();
                InitializeUIComponent();

                this.BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

                // Translation runs after the whole UI, including the generated menu, has been
                // built, so every control created above is covered.
                MultiLanguageUtil.TranslateCtrl(this);

                if (Sylenix.Dental.CalculationMergeApp.Instance != null)
                    Sylenix.Dental.CalculationMergeApp.Instance.AutoCleanup();
            }
            catch (Exception)
            {
                SplashScreen.EndSplashScreen(0, this);
                throw;
            }
        }

        /// <summary>
        /// Bridges translation requests from the message box library to this application's string
        /// table, falling back to the supplied default text.
        /// </summary>
        private string External_TranslationEvent(string stringID, string defaultText)
        {
            return MultiLanguageUtil.TranslateStringID(stringID, defaultText);
        }

        private void SetAssemblies()
        {
            // Collects three assemblies: the executing one, the one returned by GetAssembly, and
            // the one supplied by the other form's static getter.
            List<Assembly> lb = new List <Assembly > {
                Assembly.GetExecutingAssembly(),
                GetAssembly(),
                fmHyperDent.fmHyperDentForm.GetAssemblyHD()
            };

            fmInterfaceBase.Globals.ProjectAssemblies = lb;
        }

        /// <summary>
        /// Global property change handler.
        /// </summary>
        private void globals_FieldChanged(object sender, string name)
        {
            // Ignores notifications raised by any sender other than the global settings object.
            if (!(sender is Sylenix.Dental.AppGlobals))
            {
                return;
            }
            if (landaRex.StringUtil.EqualsNonCaseSensitive(name, "prop_name"))
            {
            }
        }

        /// <summary>
        /// Global property change handler.
        /// </summary>
        private void globalsCalcMerge_FieldChanged(object sender, string name)
        {
            // Only notifications from the global settings object are handled; other senders are
            // ignored.
            if (!(sender is Sylenix.Dental.AppGlobals))
            {
                return;
            }
            // Changing either the calculation filter or its time span (names compared
            // case-insensitively) forces the calculation list to be reloaded through the command
            // handler.
            if (landaRex.StringUtil.EqualsNonCaseSensitive(name, "calcdatafilter") ||
                landaRex.StringUtil.EqualsNonCaseSensitive(name, "calcdatafiltertimespan"))
            {
                if (CommandHandler.GetInstance() != null)
                    CommandHandler.GetInstance().CommandExeForce(new UpdateCalculationList());
            }
        }

        #endregion Constructor

        #region UI Element Init
        /// <summary>
        /// Builds the title, the icon, the main menu and the toolbars, and requires
        /// InitializeComponent to have run first.
        /// </summary>
        void InitializeUIComponent()
        {
            SetTitle();

            Icon = Globals.imBmpAppCalcMergeIcon;

            Sylenix.Utils.Logger l = new Sylenix.Utils.Logger("brasaRio.brasaRioForm.InitializeUIComponent");

            l.Log_Trace("Create UIToolBuilder object - begin", "brasaRioForm.cs", 159, "brasaRio.brasaRioForm.InitializeUIComponent()");

            // Menu layout and keyboard shortcuts each come from their own XML settings file; the
            // same builder is later used by ProcessCmdKey and by the command start and end hooks.
            uiToolBuilder = new UIToolBuilder("fmMenuSettingsCalcMerge.xml", "fmShortcutSettingsCalcMerge.xml");

            l.Log_Trace("Create UIToolBuilder object - end", "brasaRioForm.cs", 161, "brasaRio.brasaRioForm.InitializeUIComponent()");

            //build the menu
            hDCalcMergeMainMenuStrip = uiToolBuilder.GetMenuStrip("mainMenuCM");
            hDCalcMergeMainMenuStrip.Name = "InterfaceBaseMainToolStrip";
            MainMenuStrip = hDCalcMergeMainMenuStrip;

            // Walks the whole menu tree recursively, including every submenu.
            CheckMenuEntriesForLicence(hDCalcMergeMainMenuStrip.Items);

            this.Controls.Add(hDCalcMergeMainMenuStrip);

            Color mainMenuBackColor = fmInterfaceBaseForm.MainMenuBackgroundColor;
            // MainMenuStrip was assigned just above, so this check only guards against
            // GetMenuStrip returning null, in which case the Name assignment earlier would already
            // have thrown.
            if (MainMenuStrip != null)
            {
                MainMenuStrip.BackColor = mainMenuBackColor;
                MainMenuStrip.RenderMode = ToolStripRenderMode.Professional;
                MainMenuStrip.Renderer = new MenuRenderer();
            }

            // Each toolbar and the context menu are attached only when their target control
            // exists; a missing view leaves its toolbar unassigned without an error.
            if (calcSourceView != null)
            {
                calcSourceView.ToolbarCalcSource = uiToolBuilder.GetToolStrip("calcListToolbar");

                if (calcSourceView.CalculationList != null)
                {
                    calcSourceView.CalculationList.ContextMenuCalcGrid = uiToolBuilder.GetContextMenu("calcListContextMenu");
                }
            }

            if (calcMergeInteraction != null)
            {
                calcMergeInteraction.ToolbarCalcMerge = uiToolBuilder.GetToolStrip("calcMergeToolbar");
            }
        }

        #endregion UI Element Init

        #region Controls Init
        private void InitializeAdditionalControls()
        {
            InitializeProjectDGV();
        }

        /// <summary>
        /// Subscribes this form to the four grid events; the matching unsubscriptions and the save
        /// of the column display order happen in CloseAllContents.
        /// </summary>
        private void InitializeProjectDGV()
        {
            if (CalculationList == null)
                return;

            CalculationList.GridUpdateEvent += new CalcDataGridView.GridUpdateEventHandler(DGV_GridUpdateEvent);
            CalculationList.DGV_RowFormattingEvent += new CalcDataGridView.DGV_RowFormattingHandler(DGV_RowFormatting);
            CalculationList.DGV_DataRowCheckedEvent += new CalcDataGridView.DGV_DataRowCheckedHandler(DGV_DataRowChecked);
            CalculationList.BlankSelectedEvent += new CalcDataGridView.BlankSelectedEventHandler(DGV_BlankSelectedEvent);
        }

        /// <summary>
        /// Selection changes in the grid are passed on to both the source view and the selection
        /// detail view.
        /// </summary>
        void DGV_BlankSelectedEvent(List<CalculationInstance> selObj)
        {
            if (calcSourceView != null)
            {
                calcSourceView.ObjectsSelected(selObj);
            }

            if (calcSelectionInfo != null)
            {
                calcSelectionInfo.ObjectsSelected(selObj);
            }
        }

        /// <summary>
        /// Reads the current checked list from ProjectLogic and passes that same list to both merge
        /// panels, then refreshes the UI builder state.
        /// </summary>
        public void UpdateDataFromCheckedItems()
        {
            List<CalculationInstance> currentCheckList = ProjectLogic.GetCheckedProjectListObjects();

            if (calcMergeInfo != null)
            {
                calcMergeInfo.ObjectsChecked(currentCheckList);
            }

            if (calcMergeInteraction != null)
            {
                calcMergeInteraction.ObjectsChecked(currentCheckList);
            }

            UpdateUIBuilder();
        }

        /// <summary>
        /// Returns true when the grid should apply the supplied colours, and false to keep its
        /// defaults. Checked rows are tested first, so a checked row is always green even if it is
        /// also invalid. Valid unchecked rows return false. Every other row (invalid and unchecked)
        /// gets gray with light steel blue selection. A null row returns false with both colours
        /// transparent.
        /// </summary>
        private bool DGV_RowFormatting(DataGridViewRow row, out Color backColor, out Color selectionBackColor)
        {
            backColor = Color.Transparent;
            selectionBackColor = Color.Transparent;

            if (row == null)
                return false;

            if (this.CalculationList != null && this.CalculationList.IsObjectChecked(row.Index))
            {
                backColor = Color.PaleGreen;
                selectionBackColor = Color.MediumSeaGreen;
                return true;
            }

            if (ProjectLogic.IsProjectValidInCollection(row.Index))
                return false;

            backColor = Color.LightGray;
            selectionBackColor = Color.LightSteelBlue;
            return true;
        }

        /// <summary>
        /// currentCheckState is the state before the click, so the clicked row is set to its
        /// opposite. Every other selected, valid row is then set to that same new state. For
        /// example, clicking an unchecked row while three rows are selected checks all three valid
        /// ones together. An invalid clicked row stops the whole operation, and invalid rows in the
        /// selection are skipped.
        /// </summary>
        void DGV_DataRowChecked(bool currentCheckState, DataGridViewRow checkedRow, DataGridViewSelectedRowCollection selectedRows)
        {
            if (this.CalculationList == null || checkedRow == null)
                return;

            // invalid items cannot be checked
            if (!ProjectLogic.IsProjectValidInCollection(checkedRow.Index))
                return;

            CalculationList.CheckDataRow(checkedRow, !currentCheckState);

            // make the updated projects show up
            ProjectLogic.FilterProjectListData();

            if (selectedRows != null)
            {
                foreach (DataGridViewRow row in selectedRows)
                {
                    if (row != null && row != checkedRow && ProjectLogic.IsProjectValidInCollection(row.Index))
                    {
                        CalculationList.CheckDataRow(row, !currentCheckState);
                    }
                }
            }

            // make the updated projects show up
            ProjectLogic.FilterProjectListData();

            // Pushes the new checked set to the merge panels after the grid state has been
            // changed.
            UpdateDataFromCheckedItems();
        }

        /// <summary>
        /// Any grid update request reloads the project list data.
        /// </summary>
        void DGV_GridUpdateEvent()
        {
            ProjectLogic.UpdateProjectListData();
        }

        #endregion Controls Init

        #region UI Components Handling

        /// <summary>
        /// Set title.
        /// </summary>
        public void SetTitle()
        {
            string title = Globals.TranslatedAppName;
            // When this check returns false, the translated non-commercial suffix is appended to
            // the application name.
            if (!Sylenix.Dental.hyperDENT.cl("hyperDENTCommercial"))
            {
                title += " " + MultiLanguageUtil.TranslateStringID("General_NoComm", "(Non commercial version)");
            }

            this.Text = title;
        }

        /// <summary>
        /// Visits every ToolStripMenuItem at every depth by recursing into DropDownItems; items of
        /// other types are not descended into.
        /// </summary>
        void CheckMenuEntriesForLicence(System.Windows.Forms.ToolStripItemCollection itemCollection)
        {
            if (itemCollection == null)
                return;

            foreach (object item in itemCollection)
            {
                if (item == null)
                    continue;
                if (item is ToolStripMenuItem)
                {
                    ToolStripMenuItem item1 = item as ToolStripMenuItem;

                    // Checks that are not used at the moment.
                    if (item1 != null)
                    {
                        if (item1.Tag != null)
                        {
                            CommandEntry cmdEntry = item1.Tag as CommandEntry;
                            if (cmdEntry != null)
                            {
                                if (cmdEntry.CmdType != null)
                                {
                                }
                            }
                        }

                        // recursive call
                        CheckMenuEntriesForLicence(item1.DropDownItems);
                    }
                }
            }
        }
        #endregion UI Components Handling

        #region FmMainForm Called Events

        /// <summary>
        /// Order matters here: size and window state are restored first, so the splitter distances
        /// are computed from the resulting pane sizes.
        /// </summary>
        protected override void fmInterfaceBaseForm_Load(object sender, EventArgs e)
        {
            this.MinimumSize = new System.Drawing.Size(450, 320);

            // Restores bounds saved under "mainformDialog", with 1024 by 768 given as the size
            // arguments.
            DialogUtil.InitDialogPositionAndSize("mainformDialog", this, -1, -1, 1024, 768,
                Sylenix.Dental.AppGlobals.Instance(), false);

            // The form opens in the normal state unless the stored "mainformMaximised" value is
            // set; that value is unboxed directly as bool.
            bool maximized = false;
            if (Sylenix.Dental.AppGlobals.Instance() != null)
            {
                object value = Sylenix.Dental.AppGlobals.Instance().GetValue("mainformMaximised");
                if (value != null)
                    maximized = (bool)value;
            }

            this.WindowState = maximized ? FormWindowState.Maximized : FormWindowState.Normal;

            // Init on sizes
            InitSplitterDistance(splitContainerContent, "splitContainerRatio_Main");
            InitSplitterDistance(splitContainerData, "splitContainerRatio_CalcList");
            InitSplitterDistance(splitContainerMerge, "splitContainerRatio_MergeOutput");
            if (calcMergeInfo != null)
            {
                InitSplitterDistance(calcMergeInfo.MergeInfoSplitter, "splitContainerRatio_MergeCalc");
            }

            // These handlers are removed again in CloseAllContents.
            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandRunningEvent
                    += new CommandHandler.CommandRunning(this.CommandStarted);
                CommandHandler.GetInstance().CommandIdleEvent
                    += new CommandHandler.CommandIdle(this.CommandEnded);
            }

            // process all windows messages
            Application.DoEvents();

            // initialize project list
            ProjectLogic.UpdateProjectListData();
        }

        protected override void fmInterfaceBaseForm_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shutdown mirrors the load and constructor steps: it detaches every handler, lets the
        /// child panels close, and persists column order, splitter ratios, window bounds and the
        /// maximised flag.
        /// </summary>
        protected override void CloseAllContents()
        {
            TranslationHelperInfoBox.TranslationInfoBoxEvent -=
                new TranslationHelperInfoBox.TranslationInfoBoxEventHandler(this.External_TranslationEvent);

            if (Sylenix.Dental.AppGlobals.Instance() != null)
            {
                Sylenix.Dental.AppGlobals.Instance().FieldChanged -= new Sylenix.Dental.FieldChangedHandler(globals_FieldChanged);
            }

            if (Sylenix.Dental.AppGlobals.Instance() != null)
            {
                Sylenix.Dental.AppGlobals.Instance().FieldChanged -= new Sylenix.Dental.FieldChangedHandler(globalsCalcMerge_FieldChanged);
            }

            if (CalculationList != null)
            {
                CalculationList.GridUpdateEvent -= new CalcDataGridView.GridUpdateEventHandler(this.DGV_GridUpdateEvent);
                CalculationList.DGV_RowFormattingEvent -= new CalcDataGridView.DGV_RowFormattingHandler(this.DGV_RowFormatting);
                CalculationList.DGV_DataRowCheckedEvent -= new CalcDataGridView.DGV_DataRowCheckedHandler(this.DGV_DataRowChecked);
                CalculationList.BlankSelectedEvent -= new CalcDataGridView.BlankSelectedEventHandler(this.DGV_BlankSelectedEvent);

                // Column order is saved while the grid still exists.
                CalculationList.SaveColumnDisplayOrder();
            }

            if (calcSelectionInfo != null)
            {
                calcSelectionInfo.OnClosing();
            }

            if (calcMergeInfo != null)
            {
                calcMergeInfo.OnClosing();
            }

            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandRunningEvent
                    -= new CommandHandler.CommandRunning(this.CommandStarted);
                CommandHandler.GetInstance().CommandIdleEvent
                    -= new CommandHandler.CommandIdle(this.CommandEnded);
            }

            if (splitContainerContent != null)
            {
                splitContainerContent.MouseDoubleClick -= new MouseEventHandler(splitContainer_MouseDoubleClick);
            }
            if (splitContainerData != null)
            {
                splitContainerData.MouseDoubleClick -= new MouseEventHandler(splitContainer_MouseDoubleClick);
            }
            if (splitContainerMerge != null)
            {
                splitContainerMerge.MouseDoubleClick -= new MouseEventHandler(splitContainer_MouseDoubleClick);
            }
            if (calcMergeInfo != null && calcMergeInfo.MergeInfoSplitter != null)
            {
                calcMergeInfo.MergeInfoSplitter.MouseDoubleClick -= new MouseEventHandler(splitContainer_MouseDoubleClick);
            }

            // Ratios are computed from the current pane sizes.
            ReleaseSplitterDistance(splitContainerContent, "splitContainerRatio_Main");
            ReleaseSplitterDistance(splitContainerData, "splitContainerRatio_CalcList");
            ReleaseSplitterDistance(splitContainerMerge, "splitContainerRatio_MergeOutput");
            if (calcMergeInfo != null)
            {
                ReleaseSplitterDistance(calcMergeInfo.MergeInfoSplitter, "splitContainerRatio_MergeCalc");
            }

            DialogUtil.SaveDialogPositionAndSize("mainformDialog", this,
                Sylenix.Dental.AppGlobals.Instance());

            if (Sylenix.Dental.AppGlobals.Instance() != null)
            {
                // Stored as a bool, which matches the unboxing cast used on load.
                Sylenix.Dental.AppGlobals.Instance().SetValue("mainformMaximised",
                    this.WindowState == FormWindowState.Maximized);
            }
        }

        /// <summary>
        /// Shortcuts defined in the shortcut settings take priority. Returning true marks the key
        /// as handled, so the base form never sees it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (uiToolBuilder != null)
            {
                if (uiToolBuilder.CheckForShortcuts(keyData))
                {
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns true only when the user answers No; Yes or any other result returns false.
        /// </summary>
        protected override bool ShowFormClosingDialog()
        {
            if (fmInterfaceBase.Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("CalcMerge_Exit", "Are you sure you want to exit Calculation Merge?"),
                        Globals.TranslatedAppName, InformationBoxButtons.YesNo,
                        InformationBoxIcon.Question) != InformationBoxResult.No)
                return false;

            return true;
        }

        #endregion FmMainForm Called Events

        #region Splitter Init
        /// <summary>
        /// Init the ratio before dock resize
        /// </summary>
        /// <param name="splitContainer"></param>
        private void InitSplitterDistance(SplitContainer splitContainer, string propName)
        {
            // A null container or an empty key leaves the splitter unchanged and attaches no
            // double-click handler.
            if (splitContainer == null || propName == null || propName == String.Empty)
                return;

            double ratio = 0.5;

            if (Sylenix.Dental.AppGlobals.Instance() != null &&
                Sylenix.Dental.AppGlobals.Instance().GetValue(propName) != null)
            {
                // The stored value is unboxed directly as double.
                ratio = (double)Sylenix.Dental.AppGlobals.Instance().GetValue(propName);

                Sylenix.Dental.PropertyInfo info = Sylenix.Dental.AppGlobals.Instance().GetInfo(propName);
                if (info != null)
                    splitContainer.Tag = info.DefaultValue;
            }

            int size = (splitContainer.Orientation == System.Windows.Forms.Orientation.Horizontal) ? splitContainer.Height : splitContainer.Width;

            splitContainer.SplitterDistance = (int)(size * ratio);

            // Attached on each call; CloseAllContents detaches it from the same four containers.
            splitContainer.MouseDoubleClick += new MouseEventHandler(splitContainer_MouseDoubleClick);
        }

        /// <summary>
        /// The inverse of InitSplitterDistance: it stores distance divided by size. For example, a
        /// distance of 300 in a container 1000 pixels wide is saved as 0.3.
        /// </summary>
        private void ReleaseSplitterDistance(SplitContainer splitContainer, string propName)
        {
            if (splitContainer == null || propName == null || propName == String.Empty)
                return;

            int size = (splitContainer.Orientation == System.Windows.Forms.Orientation.Horizontal) ? splitContainer.Height : splitContainer.Width;
            // A collapsed container with zero or negative size is skipped, so no infinite or NaN
            // ratio is stored.
            if (size <= 0)
                return;

            double ratio = (double)splitContainer.SplitterDistance / size;

            if (Sylenix.Dental.AppGlobals.Instance() != null)
            {
                Sylenix.Dental.AppGlobals.Instance().SetValue(propName, ratio);
            }
        }

        /// <summary>
        /// Double-clicking a splitter resets it to the ratio held in Tag, or to 0.5 when Tag is
        /// empty. For example, a horizontal container 600 pixels tall with no Tag is reset to 300.
        /// </summary>
        void splitContainer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == null)
                return;

            SplitContainer splitContainer = sender as SplitContainer;
            if (splitContainer != null)
            {
                // Tag is unboxed as double.
                double distanceRatio = splitContainer.Tag != null ? (double)splitContainer.Tag : 0.5;
                int size = (splitContainer.Orientation == System.Windows.Forms.Orientation.Horizontal) ? splitContainer.Height : splitContainer.Width;
                splitContainer.SplitterDistance = (int)(size * distanceRatio);
            }
        }
        #endregion Splitter Init

        /// <summary>
        /// Commands marked DirectExec, and null commands, leave the menu and the toolbars
        /// untouched.
        /// </summary>
        private void CommandStarted(Command cmd)
        {
            if (cmd == null || cmd.DirectExec)
                return;

            if (hDCalcMergeMainMenuStrip != null && hDCalcMergeMainMenuStrip.Enabled)
                hDCalcMergeMainMenuStrip.Enabled = false;

            if (uiToolBuilder != null)
            {
                uiToolBuilder.CommandStarted(cmd);
            }
        }

        /// <summary>
        /// Re-enables the menu only once the handler reports no current command, so a command that
        /// follows directly keeps it disabled. The UI builder is notified on every end.
        /// </summary>
        private void CommandEnded(Command cmd)
        {
            if (CommandHandler.GetInstance() == null || CommandHandler.GetInstance().CurrentCommand == null)
            {
                if (hDCalcMergeMainMenuStrip != null && !hDCalcMergeMainMenuStrip.Enabled)
                    hDCalcMergeMainMenuStrip.Enabled = true;
            }


            if (uiToolBuilder != null)
            {
                uiToolBuilder.CommandEnded();
            }
        }

        #region Project Methods

        /// <summary>
        /// Locks all four panels for the length of a calculation.
        /// </summary>
        public void OnCalculationStarted()
        {
            EnableUIManipulation(false);
        }

        /// <summary>
        /// After unlocking, a list reload is issued, then the checked items are cleared and the
        /// project list is re-filtered.
        /// </summary>
        public void OnCalculationEnded()
        {
            EnableUIManipulation(true);

            if (CommandHandler.GetInstance() != null)
                CommandHandler.GetInstance().CommandExe(new UpdateCalculationList());

            ProjectLogic.ClearCheckedCalculationItems();

            ProjectLogic.FilterProjectListData();
        }

        /// <summary>
        /// Forwards the same flag to each panel that exists.
        /// </summary>
        private void EnableUIManipulation(bool enable)
        {
            if (calcSourceView != null)
            {
                calcSourceView.EnableUIManipulation(enable);
            }

            if (calcSelectionInfo != null)
            {
                calcSelectionInfo.EnableUIManipulation(enable);
            }

            if (calcMergeInfo != null)
            {
                calcMergeInfo.EnableUIManipulation(enable);
            }

            if (calcMergeInteraction != null)
            {
                calcMergeInteraction.EnableUIManipulation(enable);
            }
        }

        #endregion Project Methods

        #region IDisposable Support
        /// <summary>
        /// mHasBeenDisposed makes repeated calls return at once. PreDispose runs before the
        /// components and the global-setting handlers are released, and base.Dispose runs after
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;

            base.PreDispose(disposing);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (Sylenix.Dental.AppGlobals.Instance() != null)
                {
                    Sylenix.Dental.AppGlobals.Instance().FieldChanged -= new Sylenix.Dental.FieldChangedHandler(globals_FieldChanged);
                }

                if (Sylenix.Dental.AppGlobals.Instance() != null)
                {
                    Sylenix.Dental.AppGlobals.Instance().FieldChanged -= new Sylenix.Dental.FieldChangedHandler(globalsCalcMerge_FieldChanged);
                }
            }
            base.Dispose(disposing);

            mHasBeenDisposed = true;
        }
        #endregion

        #region Windows-Forms-Designer
        /// <summary>
        /// Datenelement für Designer erforderlich.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Root layout panel that fills the form and holds splitContainerContent as its only cell.
        /// </summary>
        fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        /// <summary>
        /// Vertical splitter: projects on the left, merge panes on the right; its ratio is stored
        /// under "splitContainerRatio_Main".
        /// </summary>
        fmInterfaceBase.Components.CustomSplitContainer splitContainerContent;
        fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelProjects;
        /// <summary>
        /// Horizontal splitter: the calculation list above the selection detail view.
        /// </summary>
        fmInterfaceBase.Components.CustomSplitContainer splitContainerData;
        /// <summary>
        /// Owns the calculation grid exposed through CalculationList.
        /// </summary>
        brasaRio.UserControls.CalcSourceView calcSourceView;
        brasaRio.UserControls.CalcSelectionInfo calcSelectionInfo;
        /// <summary>
        /// Horizontal splitter: merge info above the merge interaction controls.
        /// </summary>
        fmInterfaceBase.Components.CustomSplitContainer splitContainerMerge;
        brasaRio.UserControls.CalcMergeInfo calcMergeInfo;
        brasaRio.UserControls.CalcMergeInteraction calcMergeInteraction;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.splitContainerContent = new fmInterfaceBase.Components.CustomSplitContainer();
            this.CustomTableLayoutPanelProjects = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.splitContainerData = new fmInterfaceBase.Components.CustomSplitContainer();
            this.calcSourceView = new brasaRio.UserControls.CalcSourceView();
            this.calcSelectionInfo = new brasaRio.UserControls.CalcSelectionInfo();
            this.splitContainerMerge = new fmInterfaceBase.Components.CustomSplitContainer();
            this.calcMergeInfo = new brasaRio.UserControls.CalcMergeInfo();
            this.calcMergeInteraction = new brasaRio.UserControls.CalcMergeInteraction();
            this.CustomTableLayoutPanelProjects.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            // CustomTableLayoutPanelContent
            // 
            this.CustomTableLayoutPanelContent.ColumnCount = 1;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Controls.Add(this.splitContainerContent, 0, 0);
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 1;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.TabIndex = 0;
            // splitContainerContent
            // 
            this.splitContainerContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerContent.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainerContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerContent.SplitterWidth = 8;
            this.splitContainerContent.Panel1.Controls.Add(this.CustomTableLayoutPanelProjects);
            this.splitContainerContent.Panel1MinSize = 40;
            this.splitContainerContent.Panel2.Controls.Add(this.splitContainerMerge);
            this.splitContainerContent.Panel2MinSize = 40;
            this.splitContainerContent.FixedPanel = System.Windows.Forms.FixedPanel.None;
            // CustomTableLayoutPanelProjects
            // 
            this.CustomTableLayoutPanelProjects.ColumnCount = 1;
            this.CustomTableLayoutPanelProjects.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelProjects.Controls.Add(this.splitContainerData, 0, 0);
            this.CustomTableLayoutPanelProjects.Name = "CustomTableLayoutPanelProjects";
            this.CustomTableLayoutPanelProjects.RowCount = 1;
            this.CustomTableLayoutPanelProjects.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelProjects.TabIndex = 0;
            // 
            // splitContainerData
            // 
            this.splitContainerData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerData.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerData.SplitterWidth = 8;
            this.splitContainerData.Panel1.Controls.Add(this.calcSourceView);
            this.splitContainerData.Panel1MinSize = 40;
            this.splitContainerData.Panel2.Controls.Add(this.calcSelectionInfo);
            this.splitContainerData.Panel2MinSize = 40;
            this.splitContainerData.FixedPanel = System.Windows.Forms.FixedPanel.None;
            // 
            // calcSourceView
            // 
            this.calcSourceView.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // calcSelectionInfo
            // 
            this.calcSelectionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // splitContainerMerge
            // 
            this.splitContainerMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMerge.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerMerge.SplitterWidth = 8;
            this.splitContainerMerge.Panel1.Controls.Add(this.calcMergeInfo);
            this.splitContainerMerge.Panel1MinSize = 40;
            this.splitContainerMerge.Panel2.Controls.Add(this.calcMergeInteraction);
            this.splitContainerMerge.Panel2MinSize = 40;
            this.splitContainerMerge.FixedPanel = System.Windows.Forms.FixedPanel.None;
            // 
            // calcMergeInfo
            // 
            this.calcMergeInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // calcMergeInteraction
            // 
            this.calcMergeInteraction.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // InitializeAdditionalControls
            // 
            InitializeAdditionalControls();
            // 
            // brasaRioForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Clear();
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.Name = "brasaRioForm";
            this.Text = "Calculation Merge";
            this.CustomTableLayoutPanelProjects.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows-Forms-Designer
    }
}
