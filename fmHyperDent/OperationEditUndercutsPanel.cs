/*
 * Provides the docked operation panel for editing the UDAs of a nested part, in one of two modes:
 * generating them automatically from undercuts, or picking them from an undercut area. The
 * designer setup builds nested table layouts, and the code here adds the mode toolbar, the numeric
 * inputs and, where a physical category mapping exists, category combo boxes. A mode switch goes
 * from buttonInitMode_CheckedChanged through UpdateInitMode and UpdatePanelSize to UpdateLayout,
 * whose BasisHeight getter shows or hides table rows for that mode and returns the new height.
 * Each button hands its work to the current EditUndercuts command, which is looked up anew on
 * every access, and then refreshes the count and selection labels from the command's AutoGenUDAs
 * list. Parameter values are read from and written back to application-global properties, and
 * CloseDown detaches the command and selection handlers before the base close-down runs.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Toolbars;
using fmPrintDocument;
using landaRex;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Size = System.Drawing.Size;

namespace fmHyperDent
{
    /// <summary>
    /// This panel enables the user to edit undercuts.
    /// User can choose between manual and automatic predefinition of UDAs.
    /// </summary>
    public partial class OperationEditUndercutsPanel : fmInterfaceBase.OperationBasePanel
    {
        #region Event Handling

        /// <summary>
        /// Called when the InitMode is changed
        /// </summary>
        public delegate void InitModeChangedHandler(object sender, Sylenix.Dental.SurfaceInitMode initMode);

        /// <summary>
        /// Called when the InitMode is changed
        /// </summary>
        public event InitModeChangedHandler InitModeChanged;

        /// <summary>
        /// Signature of the AcceptButtonClicked event. It takes no arguments because the listener
        /// is only told that the accept button was pressed.
        /// </summary>
        public delegate void AcceptButtonClickedHandler();

        /// <summary>
        /// Raised by OnAccept_Click, which replaces the base accept handling completely, so accept
        /// logic lives with whoever subscribes here.
        /// </summary>
        public event AcceptButtonClickedHandler AcceptButtonClicked;

        #endregion Event Handling

        #region Control Variables - Standard Constructions

        /// <summary>
        /// Hosts radioButtonToolbarInit and sits in cell (1,0) of CustomTableLayoutPanelContents,
        /// beside the initialization mode label.
        /// </summary>
        private ToolbarPanel toolbarPanelInit;
        /// <summary>
        /// Holds the two mode buttons. Its CheckedButton value is the Name of the checked button,
        /// which UpdateInitMode compares against string literals.
        /// </summary>
        private RadioButtonToolbar radioButtonToolbarInit;

        /// <summary>
        /// Both buttons share buttonInitMode_CheckedChanged. Their Name values "buttonAuto" and
        /// "buttonPick" are matched literally in UpdateInitMode, so renaming them breaks the mode
        /// switch.
        /// </summary>
        private RadioButton buttonPick, buttonAuto;
        /// <summary>
        /// One tooltip is shared by all buttons that get hints. It is created in
        /// InitializeAdditionalButtons or InitializeButtonImages, whichever runs first, and is
        /// cleared and disposed in Dispose.
        /// </summary>
        private ToolTip mToolTip;
        /// <summary>
        /// These inputs are built in InitializePanelControls rather than in the designer setup. The
        /// category lower and higher inputs are taken out of the layout again by SetCategoryLayout
        /// when a physical category mapping exists.
        /// </summary>
        private CustomNumericUpDownControl numericUpDown_MaxDeviation, numericUpDown_MinArea, numericUpDown_MinDepth, numericUpDown_Fuzzyness,
                                            numericUpDown_CategoryLower, numericUpDown_CategoryThreshold, numericUpDown_CategoryHigher;

        #endregion Control Variables - Standard Constructions

        #region Other member variables

        /// <summary>
        /// Set in InitializeUserActionRecordings. When it is false, the axis checkboxes are
        /// disabled and ReleaseUserActionRecordings leaves the stored tilting axis keys untouched.
        /// </summary>
        private bool tiltingEnabled = false;
        /// <summary>
        /// False shows the one-row summary labels of the Setup group, true shows the editable
        /// parameter rows. Toggled by OnExpanderSetupClick.
        /// </summary>
        private bool mExpandedSetup = false;
        /// <summary>
        /// Same role as mExpandedSetup, for the Category group box.
        /// </summary>
        private bool mExpandedCategory = false;
        /// <summary>
        /// The prep line whose details fill the selection labels. Only UpdateFromSelectedPrepLine
        /// assigns it, and NavigatePrepLineSelection uses its ID to find where to step from.
        /// </summary>
        private Sylenix.Dental.PrepLine mSelectedPrepLine = null;
        /// <summary>
        /// Makes Dispose(bool) run its body once, whether it is reached through Dispose(), the
        /// finalizer or the base class.
        /// </summary>
        private bool mHasBeenDisposed = false;

        #endregion Other member variables

        #region Constructor + Auto Generated Code

        /// <summary>
        /// Public ctor
        /// </summary>
        public OperationEditUndercutsPanel()
        {
            // Builds every control. InitializeComponent calls InitializeAdditionalButtons, then
            // InitializeAutomaticControls, and the latter ends with InitializePanelControls.
            InitializeComponent();
        }

        /// <summary>
        /// Ctor for the part whose undercuts are edited
        /// </summary>
        public OperationEditUndercutsPanel(NestedPart part)
            : this()
        {
            // The controls are fully built by this() before the part is stored, so nothing during
            // construction can read NPart.
            CurrentBaseObject = part;
        }

        /// <summary>
        /// The object the panel works on
        /// </summary>
        public object CurrentBaseObject { get; private set; }

        #endregion Constructor + Auto Generated Code

        /// <summary>
        /// Return the nested part that is processed
        /// </summary>
        public NestedPart NPart => (NestedPart)CurrentBaseObject;

        #region Initialize additional controls

        /// <summary>
        /// Create the additional toolbars and menus
        /// </summary>
        private void InitializeAdditionalButtons()
        {
            // The tooltip must exist before IntializeInitModeButtons, which attaches hints to the
            // mode buttons.
            mToolTip = CustomToolTip.CreateCommonToolTip();

            // Create the unique toolbars
            IntializeInitModeButtons();
        }

        /// <summary>
        /// Builds the horizontal two-button mode toolbar, with the automatic button first and the
        /// pick button second, and places it to the right of labelInitializationMode.
        /// </summary>
        private void IntializeInitModeButtons()
        {
            // Create the toolbarpanel
            toolbarPanelInit = new ToolbarPanel();
            toolbarPanelInit.Dock = System.Windows.Forms.DockStyle.Fill;
            toolbarPanelInit.Name = "toolbarPanelInit";

            // Create the horizontal radiobuttontoolbar
            radioButtonToolbarInit = new RadioButtonToolbar(Orientation.Horizontal);
            radioButtonToolbarInit.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonToolbarInit.Margin = new System.Windows.Forms.Padding(0);
            radioButtonToolbarInit.Name = "radioButtonToolbarInit";

            // Create the automatic button
            buttonAuto = new RadioButton();
            buttonAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonAuto.Margin = new System.Windows.Forms.Padding(0);
            buttonAuto.Name = "buttonAuto";
            buttonAuto.UseVisualStyleBackColor = true;
            buttonAuto.Appearance = Appearance.Button;
            // The image key is passed to Globals.GetImage; the button has no text, so the tooltip
            // is its only label.
            ControlUtil.InsertButtonImage(buttonAuto, Globals.GetImage("automatic"));
            mToolTip.SetToolTip(buttonAuto, MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_AutoUDAFromUndercuts", "Create automatic UDAs from undercuts"));
            radioButtonToolbarInit.AddRadioButton(buttonAuto);

            // Create the selection button
            buttonPick = new RadioButton();
            buttonPick.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonPick.Margin = new System.Windows.Forms.Padding(0);
            buttonPick.Name = "buttonPick";
            buttonPick.UseVisualStyleBackColor = true;
            buttonPick.Appearance = Appearance.Button;
            ControlUtil.InsertButtonImage(buttonPick, Globals.GetImage("undercutSelect"));
            mToolTip.SetToolTip(buttonPick, MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_InitMode_PickUndercut", "Select from undercut area"));
            radioButtonToolbarInit.AddRadioButton(buttonPick);

            // Close the radiobuttontoolbar and add it to the toolbarpanel
            radioButtonToolbarInit.CloseControl();
            // The toolbar is closed before it is added, so the width passed here is its final
            // PanelSize.
            toolbarPanelInit.AddCustomControl(radioButtonToolbarInit, 0, 0, radioButtonToolbarInit.PanelSize.Width);
            toolbarPanelInit.CloseControl();

            // CustomTableLayoutPanelContents has two columns; column 0 holds
            // labelInitializationMode, so the toolbar fills the wider percent column.
            CustomTableLayoutPanelContents.Controls.Add(toolbarPanelInit, 1, 0);

            // Automatic mode is the default. The CheckedChanged handlers are attached only on the
            // next lines, so choosing this default does not reach UpdateInitMode while the
            // designer setup is still running.
            radioButtonToolbarInit.CheckedButton = buttonAuto.Name;
            buttonAuto.CheckedChanged += new EventHandler(buttonInitMode_CheckedChanged);
            buttonPick.CheckedChanged += new EventHandler(buttonInitMode_CheckedChanged);
        }

        /// <summary>
        /// Sizes the three prep line buttons as squares, one side being the selection label height
        /// plus 2, then sets their images and tooltips.
        /// </summary>
        private void InitializeButtonImages()
        {
            // General images
            buttonPrepLinePrev.MinimumSize = new Size(labelContentPrepLinesSelected.Height + 2, labelContentPrepLinesSelected.Height + 2);
            // Minimum and maximum are set to the same size, which fixes each button at that
            // square. For a label 23 pixels high the buttons become 25 by 25, inside the 28-pixel
            // columns of CustomTableLayoutPanelCount.
            buttonPrepLinePrev.MaximumSize = new Size(labelContentPrepLinesSelected.Height + 2, labelContentPrepLinesSelected.Height + 2);
            buttonPrepLineNext.MinimumSize = new Size(labelContentPrepLinesSelected.Height + 2, labelContentPrepLinesSelected.Height + 2);
            buttonPrepLineNext.MaximumSize = new Size(labelContentPrepLinesSelected.Height + 2, labelContentPrepLinesSelected.Height + 2);
            buttonPrepLineDelete.MinimumSize = new Size(labelContentPrepLinesSelected.Height + 2, labelContentPrepLinesSelected.Height + 2);
            buttonPrepLineDelete.MaximumSize = new Size(labelContentPrepLinesSelected.Height + 2, labelContentPrepLinesSelected.Height + 2);
            ControlUtil.InsertButtonImage(buttonPrepLinePrev, Globals.GetImage("previous_24px"));
            ControlUtil.InsertButtonImage(buttonPrepLineNext, Globals.GetImage("next_24px"));
            ControlUtil.InsertButtonImage(buttonPrepLineDelete, Globals.GetImage("minus_24"));

            // Create tooltips
            if (mToolTip == null)
                mToolTip = CustomToolTip.CreateCommonToolTip();

            mToolTip.SetToolTip(buttonPrepLinePrev, MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_SelPrevPrep", "Select previous preparation line"));
            mToolTip.SetToolTip(buttonPrepLineNext, MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_SelNextPrep", "Select next preparation line"));
            mToolTip.SetToolTip(buttonPrepLineDelete, MultiLanguageUtil.TranslateStringID("General_Delete", "Delete"));
        }

        /// <summary>
        /// Each mode switch raises CheckedChanged on two buttons: the one that becomes unchecked
        /// and the one that becomes checked.
        /// </summary>
        private void buttonInitMode_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton b = sender as RadioButton;

            // The unchecked button returns here, so UpdateInitMode runs once per switch, triggered
            // by the newly checked button.
            if (!b.Checked)
                return;

            UpdateInitMode();
        }

        #endregion Initialize additional controls

        #region Calculate template heights

        /// <summary>
        /// The height of the template + margins
        /// </summary>
        protected override int BasisHeight
        {
            // This getter changes the layout as a side effect. It shows or hides rows of
            // CustomTableLayoutPanelMain for the current InitMode, resizes the contents row to
            // match, and then measures the result.
            get
            {
                int panelHeight;

                // Every mode other than AutoNew, including the initial Off, gets the pick layout:
                // selection row, prep category row and pick buttons, with setup, category and
                // generate/reset rows hidden.
                if (InitMode != Sylenix.Dental.SurfaceInitMode.AutoNew)
                {
                    // Row 0 is sized to the selection group box frame plus its inner table. Both
                    // layouts keep this row, so the selection group always shows.
                    CustomTableLayoutPanelMain.RowStyles[0] = new RowStyle(SizeType.Absolute, (float)(ControlUtil.GetGroupBoxHeight(groupBoxSelectedPrepLine) + (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelCount)));
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 1, 0, false);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 2, 0, false);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 3, ControlUtil.GetGroupBoxHeight(groupBoxPrepCategory) + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelPrepCategory), true);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 4, 0, false);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 5, (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelPickButtons), true);
                    // After rows 1 to 5 are set, the total height of the main table plus its
                    // vertical margin becomes the height of the contents row that holds it.
                    float oldHeightPickMode = this.CustomTableLayoutPanelMain.Margin.Vertical + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelMain);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 1, oldHeightPickMode, true);
                }
                else
                {
                    // AutoNew layout: selection, setup parameters, category and generate/reset
                    // buttons are shown; the prep category and pick accept/cancel rows are hidden.
                    CustomTableLayoutPanelMain.RowStyles[0] = new RowStyle(SizeType.Absolute, (float)(ControlUtil.GetGroupBoxHeight(groupBoxSelectedPrepLine) + (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelCount)));
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 1, ControlUtil.GetGroupBoxHeight(groupBoxParams) + (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelParams), true);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 2, ControlUtil.GetGroupBoxHeight(groupBoxCategory) + (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelCategory), true);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 3, 0, false);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 4, (int)ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelButtons), true);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelMain, 5, 0, false);
                    float oldHeightAutoMode = this.CustomTableLayoutPanelMain.Margin.Vertical + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelMain);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelContents, 1, oldHeightAutoMode, true);
                }

                // The contents table height includes the mode toolbar row and the main table row
                // just set. The base class adds its own part through base.BasisHeight.
                panelHeight = (int)(CustomTableLayoutPanelContents.Margin.Vertical + ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContents));
                return base.BasisHeight + panelHeight;
            }
        }

        #endregion Calculate template heights

        #region Base class overload

        /// <summary>
        /// Succeeds only if the base initializer succeeds and the model view controller has a
        /// scene. Nothing panel-specific is set up here.
        /// </summary>
        public override bool InitializePartControl(DockPanel dockPanel, IModelView modelView, Sylenix.Dental.ObjectSelection selection, bool saveRestoreView)
        {
            // First call base initializer
            if (!base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
                return false;

            // Check .. required controllers
            if (modelView.Controller.Scene == null)
                return false;

            return true;
        }

        /// <summary>
        /// Init mode
        /// </summary>
        private Sylenix.Dental.SurfaceInitMode InitMode { get; set; } = SurfaceInitMode.Off;

        /// <summary>
        /// Update the initialization mode
        /// </summary>
        public void UpdateInitMode()
        {
            try
            {
                // Freezes drawing of the panel while rows are shown and hidden, and is released in
                // the finally block even if a handler throws.
                Globals.LockWindowUpdate(this.Handle);

                // Maps the checked button's Name to a mode. Any other value leaves InitMode
                // unchanged, but the event below is still raised with the current mode.
                switch (radioButtonToolbarInit.CheckedButton)
                {
                    case "buttonPick":
                        UpdatePanelSize(Sylenix.Dental.SurfaceInitMode.PickNew);
                        break;

                    case "buttonAuto":
                        UpdatePanelSize(Sylenix.Dental.SurfaceInitMode.AutoNew);
                        break;
                }

                // Listeners receive InitMode as it is after UpdatePanelSize, so they see the new
                // mode.
                InitModeChanged?.Invoke(this, this.InitMode);

                // The selection may be null when there is no command context. In that case no
                // selection handler is attached and OnSelectionChanged never runs.
                ObjectSelection sel = Globals.GetCommandContext()?.Selection;
                //For performance reasons, we need to unsubscribe and subscribe afterwards so that changes while 
                //  performing operations won't get reacted to.
                if (sel != null)
                    sel.Changed -= OnSelectionChanged;

                // Removing the handler before adding it keeps OnSelectionChanged attached at most
                // once, however many times the mode switches.
                switch (radioButtonToolbarInit.CheckedButton)
                {
                    case "buttonPick":
                        if (sel != null)
                            sel.Changed += OnSelectionChanged;

                        // In pick mode, accept and cancel start disabled and are turned on only
                        // when the command raises PickAcceptable and OnPickAcceptable passes the
                        // flag along.
                        buttonPickAccept.Enabled = false;
                        buttonPickCancel.Enabled = false;
                        break;

                    case "buttonAuto":
                        // The command loads any UDAs it already holds before the count label is
                        // refreshed, so returning to automatic mode shows the existing results
                        // rather than zero.
                        CurCmd?.InitExistingAutoGenUDAs();
                        UpdatePreplineCollection(CurCmd?.AutoGenUDAs);
                        if (sel != null)
                            sel.Changed += OnSelectionChanged;
                        break;
                }

            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Update the panel size when the initialization mode changes
        /// </summary>
        /// <param name="surfaceInitMode"></param>
        private void UpdatePanelSize(Sylenix.Dental.SurfaceInitMode surfaceInitMode)
        {
            // Decides whether to take the new mode and rebuild the layout. Starting from Off and
            // asking for AutoNew, the first test passes through the last clause, InitMode becomes
            // AutoNew, and the second block is skipped. Starting from AutoNew and asking for
            // PickNew, the middle clause passes.
            if (surfaceInitMode == SurfaceInitMode.PickExist || (surfaceInitMode == SurfaceInitMode.PickNew && InitMode != SurfaceInitMode.PickExist) ||
                InitMode != SurfaceInitMode.PickNew)
            {
                this.InitMode = surfaceInitMode;
                UpdateLayout();
            }

            // Covers the case the first block skips. Starting from PickNew and asking for AutoNew,
            // all three clauses above fail, and this block switches the mode and relays out.
            if (surfaceInitMode == SurfaceInitMode.AutoNew && InitMode != SurfaceInitMode.AutoNew)
            {
                this.InitMode = surfaceInitMode;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Update visible controls and size of the panel
        /// </summary>
        private void UpdateLayout()
        {
            // Locks window updates itself, since it is reached both from the mode switch and from
            // the expander handlers.
            try
            {
                // Reduce flickering by locking window
                Globals.LockWindowUpdate(this.Handle);

                // Clears any earlier float window size and locked size first, so the new size is
                // set from the recomputed height rather than limited by the old one.
                ResetFloatWindowSize();
                ResetLockedSize();

                // Width is always the global minimum operation panel width, rounded. The height
                // comes from BasisHeight, which also applies the row layout for the current mode.
                int newWidth = (int)Math.Round(Globals.OperationPanelMinWidth),
                    newHeight = BasisHeight;
                SetLockedSize(newWidth, newHeight);

                // Only a hosting OperationWindow is told to resize. Any other parent keeps its
                // size until it lays out again.
                OperationWindow ow = this.Parent as OperationWindow;
                if (ow != null)
                    ow.RefreshPanelSize();
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Called when the accepted button is pressed to acknowledge the operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnAccept_Click(object sender, EventArgs e)
        {
            // No base call, so the base accept behaviour does not run. If nobody subscribes,
            // pressing accept does nothing.
            AcceptButtonClicked?.Invoke();
        }

        /// <summary>
        /// Close down the operation
        /// </summary>
        public override void CloseDown()
        {
            //For performance reasons, must be done before command is reset
            ObjectSelection sel = Globals.GetCommandContext()?.Selection;
            // The handler is removed before the command's events are detached and the draw mode is
            // removed, so selection changes caused by that teardown do not reach this panel.
            if (sel != null)
                sel.Changed -= OnSelectionChanged;

            //Disconnect eventhandlers
            if (CurCmd != null)
            {
                // The panel subscribes to these command events elsewhere. They are detached here,
                // so a command that outlives the panel no longer calls into it.
                CurCmd.UDAAdded -= OnUDAAdded;
                CurCmd.UDARemoved -= OnUDARemoved;
                CurCmd.PickAcceptable -= OnPickAcceptable;
            }

            // Stores the current parameter values before base.CloseDown disposes anything, while
            // the controls can still be read.
            ReleaseUserActionRecordings();
            Sylenix.Dental.AppGlobals g = Sylenix.Dental.AppGlobals.Instance();
            // Resets the "ucdcm_iscanmode" property to false. This is skipped if the global
            // instance does not exist.
            if (g != null)
                ((Sylenix.Dental.Properties)g).SetValue("ucdcm_iscanmode", false);
            // The command is given to the command handler only if a handler instance exists.
            CommandHandler.GetInstance()?.CommandExe(new RemovePartDrawModeUndercuts());

            // Removes this panel as provider of the current operation info. Removing a handler
            // that is not attached does nothing.
            Globals.GetOperationInfo -= this.OnGetOperationInfo;

            // Call widget base close down
            base.CloseDown();
        }

        /// <summary>
        /// Return the current information object in operation
        /// </summary>
        /// <returns></returns>
        private fmInterfaceBase.Interaction.Operation.IOperationInfo OnGetOperationInfo()
        {
            // The panel itself is returned as the operation info object.
            return this;
        }

        /// <summary>
        /// List of objects that may be focused
        /// </summary>
        public override List<object> FocusedObjectsInOperation
        {
            // A new list is built on every read, and it holds NPart even when no part was given,
            // in which case the single entry is null.
            get { return new List<object>() { NPart }; }
        }

        #endregion Base class overload

        /// <summary>
        /// The category for picked UDAs. When the combo box is in the layout, the result is the
        /// selected mapping's Number or a boxed int item; otherwise the up-down value is truncated
        /// to an int. It falls back to 1 if nothing is selected.
        /// </summary>
        public int PrepCategory
        {
            get
            {
                // The combo box is in this table only after SetCategoryLayout has swapped it in,
                // so checking the table tells which control is live.
                if (CustomTableLayoutPanelPrepCategory.Controls.Contains(comboBoxPrepCategory))
                {
                    var item = comboBoxPrepCategory.SelectedItem;
                    CategoryMapping catMapping;
                    if ((catMapping = item as CategoryMapping) != null)
                    {
                        return catMapping.Number;
                    }
                    if (item is int)
                    {
                        return (int)item;
                    }
                }
                else
                {
                    if (customUpDownPrepCategory != null)
                        return (int)customUpDownPrepCategory.Value;
                }
                // Reached when the combo box is live but has no usable selection. For example, an
                // empty mapping list yields category 1.
                return 1;
            }
        }


        /// <summary>
        /// Runs only when a physical category mapping exists. It fills all three combo boxes from
        /// the same mappings and puts them in place of the numeric inputs, so categories are picked
        /// by name instead of typed as numbers.
        /// </summary>
        private void SetCategoryLayout()
        {

            // A new mapping set is built on every call, so the call must happen once; a second
            // call would add every mapping to the combo boxes again.
            CategoryMappingSet catMappingSet = new CategoryMappingSet();
            if (catMappingSet.HasMapping(CategoryMappingType.Physical))
            {
                CategoryMapping[] catMappings = catMappingSet.GetAll(CategoryMappingType.Physical);
                if (catMappings != null)
                {
                    foreach (CategoryMapping c in catMappings)
                    {
                        comboBoxCategoryLower.Items.Add(c);
                        comboBoxCategoryHigher.Items.Add(c);
                        comboBoxPrepCategory.Items.Add(c);
                    }
                    // Default selections: lower takes the first mapping. Higher takes the second
                    // when there are at least two, so with mappings [A, B, C] the pair starts as A
                    // and B, and with only [A] both are A.
                    if (comboBoxCategoryLower.Items.Count > 0)
                    {
                        comboBoxCategoryLower.SelectedIndex = 0;
                    }
                    if (comboBoxCategoryHigher.Items.Count > 1)
                    {
                        comboBoxCategoryHigher.SelectedIndex = 1;
                    }
                    else if (comboBoxCategoryHigher.Items.Count > 0)
                    {
                        comboBoxCategoryHigher.SelectedIndex = 0;
                    }
                    if (comboBoxPrepCategory.Items.Count > 0)
                    {
                        comboBoxPrepCategory.SelectedIndex = 0;
                    }
                }
                
                // This needs InitializePanelControls to have added the numeric inputs first. The
                // swap happens even when GetAll returns null, which leaves empty combo boxes whose
                // getters then return 1.
                CustomTableLayoutPanelCategoryEdit.Controls.Remove(numericUpDown_CategoryLower);
                CustomTableLayoutPanelCategoryEdit.Controls.Add(comboBoxCategoryLower, 1, 0);
                CustomTableLayoutPanelCategoryEdit.SetColumnSpan(comboBoxCategoryLower, 2);

                CustomTableLayoutPanelCategoryEdit.Controls.Remove(numericUpDown_CategoryHigher);
                CustomTableLayoutPanelCategoryEdit.Controls.Add(comboBoxCategoryHigher, 1, 2);
                CustomTableLayoutPanelCategoryEdit.SetColumnSpan(comboBoxCategoryHigher, 2);

                CustomTableLayoutPanelPrepCategory.Controls.Remove(customUpDownPrepCategory);
                CustomTableLayoutPanelPrepCategory.Controls.Add(comboBoxPrepCategory, 1, 0);
            }

        }

        #region Functionalities

        /// <summary>
        /// Looked up again on every access and null whenever the current command is not an
        /// EditUndercuts, which is why callers use ?. or copy it into a local first.
        /// </summary>
        public Commands.EditUndercuts CurCmd => CommandHandler.GetInstance()?.CurrentCommand as EditUndercuts;

        /// <summary>
        /// Creates the seven numeric inputs and places each in column 1 beside its label: parameter
        /// rows 1 to 4 for deviation, area, depth and fuzzyness, and category rows 0 to 2. It then
        /// calls SetCategoryLayout, which depends on these inputs already being in the tables.
        /// </summary>
        private void InitializePanelControls()
        {
            numericUpDown_MaxDeviation = new CustomNumericUpDownControl();
            numericUpDown_MaxDeviation.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_MaxDeviation.Minimum = (Decimal)0;
            // 90 is only the first upper limit. InitializeUserActionRecordings replaces it with
            // the stored upper bound when that is positive.
            numericUpDown_MaxDeviation.Maximum = new decimal(90);
            numericUpDown_MaxDeviation.Increment = (Decimal)1;
            numericUpDown_MaxDeviation.DecimalPlaces = Globals.NrDecimalDigits();
            numericUpDown_MaxDeviation.ValMode = CustomNumericUpDownControl.ValidationMode.Limit;
            CustomTableLayoutPanelParamsEdit.Controls.Add(numericUpDown_MaxDeviation, 1, 1);

            numericUpDown_MinArea = new CustomNumericUpDownControl();
            numericUpDown_MinArea.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_MinArea.Minimum = (Decimal)0;
            numericUpDown_MinArea.Maximum = new decimal(1000);
            // Area, depth and fuzzyness share the range 0 to 1000 with step 0.01 and show three
            // decimals, so smaller values such as the 0.005 depth default can still be entered.
            numericUpDown_MinArea.Increment = new decimal(0.01);
            numericUpDown_MinArea.DecimalPlaces = 3;
            numericUpDown_MinArea.ValMode = CustomNumericUpDownControl.ValidationMode.Limit;
            CustomTableLayoutPanelParamsEdit.Controls.Add(numericUpDown_MinArea, 1, 2);

            numericUpDown_MinDepth = new CustomNumericUpDownControl();
            numericUpDown_MinDepth.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_MinDepth.Minimum = (Decimal)0;
            numericUpDown_MinDepth.Maximum = new decimal(1000);
            numericUpDown_MinDepth.Increment = new decimal(0.01);
            numericUpDown_MinDepth.DecimalPlaces = 3;
            numericUpDown_MinDepth.ValMode = CustomNumericUpDownControl.ValidationMode.Limit;
            CustomTableLayoutPanelParamsEdit.Controls.Add(numericUpDown_MinDepth, 1, 3);

            numericUpDown_Fuzzyness = new CustomNumericUpDownControl();
            numericUpDown_Fuzzyness.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_Fuzzyness.Minimum = (Decimal)0;
            numericUpDown_Fuzzyness.Maximum = new decimal(1000);
            numericUpDown_Fuzzyness.Increment = new decimal(0.01);
            numericUpDown_Fuzzyness.DecimalPlaces = 3;
            numericUpDown_Fuzzyness.ValMode = CustomNumericUpDownControl.ValidationMode.Limit;
            CustomTableLayoutPanelParamsEdit.Controls.Add(numericUpDown_Fuzzyness, 1, 4);

            // The category inputs take whole numbers only. With a physical mapping they are
            // removed from the layout and the combo boxes are used instead.
            numericUpDown_CategoryLower = new CustomNumericUpDownControl();
            numericUpDown_CategoryLower.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_CategoryLower.Minimum = (Decimal)0;
            numericUpDown_CategoryLower.Maximum = new decimal(1000000);
            numericUpDown_CategoryLower.Increment = new decimal(1);
            numericUpDown_CategoryLower.DecimalPlaces = 0;
            numericUpDown_CategoryLower.ValMode = CustomNumericUpDownControl.ValidationMode.LimitPositive;
            CustomTableLayoutPanelCategoryEdit.Controls.Add(numericUpDown_CategoryLower, 1, 0);

            numericUpDown_CategoryThreshold = new CustomNumericUpDownControl();
            numericUpDown_CategoryThreshold.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_CategoryThreshold.Minimum = (Decimal)0;
            numericUpDown_CategoryThreshold.Maximum = new decimal(1000);
            numericUpDown_CategoryThreshold.Increment = new decimal(1);
            numericUpDown_CategoryThreshold.DecimalPlaces = 2;
            numericUpDown_CategoryThreshold.ValMode = CustomNumericUpDownControl.ValidationMode.Limit;
            CustomTableLayoutPanelCategoryEdit.Controls.Add(numericUpDown_CategoryThreshold, 1, 1);

            numericUpDown_CategoryHigher = new CustomNumericUpDownControl();
            numericUpDown_CategoryHigher.Anchor = ((AnchorStyles.Left | AnchorStyles.Right));
            numericUpDown_CategoryHigher.Minimum = (Decimal)0;
            numericUpDown_CategoryHigher.Maximum = new decimal(1000000);
            numericUpDown_CategoryHigher.Increment = new decimal(1);
            numericUpDown_CategoryHigher.DecimalPlaces = 0;
            numericUpDown_CategoryHigher.ValMode = CustomNumericUpDownControl.ValidationMode.LimitPositive;
            CustomTableLayoutPanelCategoryEdit.Controls.Add(numericUpDown_CategoryHigher, 1, 2);

            // Must come last, because it removes the category inputs that were just added.
            SetCategoryLayout();
        }

        /// <summary>
        /// At most one axis is checked, because the CheckedChanged handlers clear the other box. X
        /// is tested first, and both boxes unchecked means AxisId.None.
        /// </summary>
        protected AxisId RotationAxis
        {
            get
            {
                if (checkBoxRotationAxisX.Checked)
                    return AxisId.X;
                else if (checkBoxRotationAxisY.Checked)
                    return AxisId.Y;
                else
                    return AxisId.None;
            }
            // Each box is checked only when the value names its axis, so assigning None or any
            // other value clears both.
            set
            {
                checkBoxRotationAxisX.Checked = value == AxisId.X;
                checkBoxRotationAxisY.Checked = value == AxisId.Y;
            }
        }

        /// <summary>
        /// This and the other numeric properties convert between the control's decimal Value and
        /// double in both directions. Setting a value goes through the control, so its range check
        /// applies.
        /// </summary>
        protected double MaxDeviation
        {
            get { return (double)numericUpDown_MaxDeviation.Value; }
            set { numericUpDown_MaxDeviation.Value = (decimal)value; }
        }

        protected double MinArea
        {
            get { return (double)numericUpDown_MinArea.Value; }
            set { numericUpDown_MinArea.Value = (decimal)value; }
        }

        protected double MinDepth
        {
            get { return (double)numericUpDown_MinDepth.Value; }
            set { numericUpDown_MinDepth.Value = (decimal)value; }
        }

        protected double Fuzzyness
        {
           get { return (double)numericUpDown_Fuzzyness.Value; }
           set { numericUpDown_Fuzzyness.Value = (decimal)value; }
        }

        protected double CategoryThreshold
        {
            get { return (double)numericUpDown_CategoryThreshold.Value; }
            set { numericUpDown_CategoryThreshold.Value = (decimal)value; }
        }

        /// <summary>
        /// Same rules as PrepCategory, but for comboBoxCategoryLower: the mapping number if the
        /// combo box is live and has a selection, otherwise the up-down value truncated to an int.
        /// </summary>
        protected int CategoryLower
        {
            get
            {
                // A null SelectedItem skips the inner block and ends at the fallback of 1 below.
                if (CustomTableLayoutPanelCategoryEdit.Controls.Contains(comboBoxCategoryLower))
                {
                    CategoryMapping m;
                    if ((m = comboBoxCategoryLower.SelectedItem as CategoryMapping) != null)
                    {
                        return m.Number;
                    }
                }
                else
                {
                    return (int)numericUpDown_CategoryLower.Value;
                }
                return 1;
            }
            // With the combo box live, the mapping whose Number equals the value is selected. For
            // example, with no mapping numbered 7, setting 7 falls back to the first item.
            set
            {
                if (CustomTableLayoutPanelCategoryEdit.Controls.Contains(comboBoxCategoryLower))
                {
                    foreach (object o in comboBoxCategoryLower.Items)
                    {
                        CategoryMapping m;
                        if ((m = o as CategoryMapping) != null)
                        {
                            if (m.Number == value)
                            {
                                comboBoxCategoryLower.SelectedItem = o;
                                return;
                            }
                        }
                    }
                    // An empty combo box keeps its current state and the value is dropped without
                    // notice.
                    if (comboBoxCategoryLower.Items.Count > 0)
                    {
                        comboBoxCategoryLower.SelectedIndex = 0;
                    }
                }
                else
                {
                    numericUpDown_CategoryLower.Value = (decimal)value;
                }
            }
        }

        /// <summary>
        /// The text shown in the collapsed category summary: the mapping's ToString when the combo
        /// box is live, otherwise the up-down value as text, and "1" when nothing is selected.
        /// </summary>
        protected string CategoryLowerText
        {
            get
            {
                if (CustomTableLayoutPanelCategoryEdit.Controls.Contains(comboBoxCategoryLower))
                {
                    CategoryMapping m;
                    if ((m = comboBoxCategoryLower.SelectedItem as CategoryMapping) != null)
                    {
                        return m.ToString();
                    }
                }
                else
                {
                    return numericUpDown_CategoryLower.Value.ToString();
                }
                return 1.ToString();
            }
        }

        /// <summary>
        /// Mirrors CategoryLower for comboBoxCategoryHigher and numericUpDown_CategoryHigher, with
        /// the same fallback to 1 and to the first item.
        /// </summary>
        protected int CategoryHigher
        {
            get
            {
                if (CustomTableLayoutPanelCategoryEdit.Controls.Contains(comboBoxCategoryHigher))
                {
                    CategoryMapping m;
                    if ((m = comboBoxCategoryHigher.SelectedItem as CategoryMapping) != null)
                    {
                        return m.Number;
                    }
                }
                else
                {
                    return (int)numericUpDown_CategoryHigher.Value;
                }
                return 1;
            }
            set
            {
                if (CustomTableLayoutPanelCategoryEdit.Controls.Contains(comboBoxCategoryHigher))
                {
                    foreach (object o in comboBoxCategoryHigher.Items)
                    {
                        CategoryMapping m;
                        if ((m = o as CategoryMapping) != null)
                        {
                            if (m.Number == value)
                            {
                                comboBoxCategoryHigher.SelectedItem = o;
                                return;
                            }
                        }
                    }
                    if (comboBoxCategoryHigher.Items.Count > 0)
                    {
                        comboBoxCategoryHigher.SelectedIndex = 0;
                    }
                }
                else
                {
                    numericUpDown_CategoryHigher.Value = (decimal)value;
                }
            }
        }

        /// <summary>
        /// Mirrors CategoryLowerText for the higher category.
        /// </summary>
        protected string CategoryHigherText
        {
            get
            {
                if (CustomTableLayoutPanelCategoryEdit.Controls.Contains(comboBoxCategoryHigher))
                {
                    CategoryMapping m;
                    if ((m = comboBoxCategoryHigher.SelectedItem as CategoryMapping) != null)
                    {
                        return m.ToString();
                    }
                }
                else
                {
                    return numericUpDown_CategoryHigher.Value.ToString();
                }
                return 1.ToString();
            }
        }

        #region Record user actions

        /// <summary>
        /// Loads the initial parameter values. The rotation axis comes from the selected fixture or
        /// the global tilting settings; the maximum deviation comes from the machine or the last
        /// entered value; the other fields fall back to fixed defaults when no global value is
        /// stored.
        /// </summary>
        private void InitializeUserActionRecordings()
        {
            // Load user actions from a hashtable
            object val;
            double d;
            Sylenix.Dental.AppGlobals ag = Sylenix.Dental.AppGlobals.Instance();
            if (ag == null)
                return;

            // A selected fixture takes precedence. Its type's "ptiltaxis" property checks X for
            // "xonly" or "xpref", Y for "yonly" or "ypref", and leaves both unchecked for any
            // other value.
            Sylenix.Dental.Fixture fix = Globals.GetCommandContext()?.Fixture_Selected();
            if (fix != null)
            {
                Sylenix.Dental.Properties p = fix == null || fix.Type == null ? null : fix.Type.Properties;
                object tiltAxis = p == null ? null : p.GetValue("ptiltaxis");
                if (tiltAxis != null)
                {
                    string s = (string)tiltAxis;
                    if (s == "xonly" || s == "xpref")
                    {
                        checkBoxRotationAxisX.Checked = true;
                    }
                    else if (s == "yonly" || s == "ypref")
                    {
                        checkBoxRotationAxisY.Checked = true;
                    }
                }
            }
            else
            {
                // Without a fixture, the stored axis lock decides. When locked, "tiltingUseYAxis"
                // picks Y if true and X otherwise; when not locked, both boxes stay as they are.
                object settingValue = Sylenix.Dental.AppGlobals.Instance().GetValue("tiltingLockToAxis");
                if ((bool)settingValue)
                {
                    settingValue = Sylenix.Dental.AppGlobals.Instance().GetValue("tiltingUseYAxis");
                    if ((bool)settingValue)
                        checkBoxRotationAxisY.Checked = true;
                    else
                        checkBoxRotationAxisX.Checked = true;
                }
            }

            // The two results are combined so tilting is enabled when either is true. When neither
            // is, the whole axis row is disabled, though any check set above stays.
            bool homAx = Sylenix.Dental.hyperDENT.cl("heightmin");
            bool inclAx = Sylenix.Dental.hyperDENT.cl("inclinationmin");
            tiltingEnabled = homAx ? true : inclAx;
            if (!tiltingEnabled)
            {
                CustomTableLayoutPanelRotationAxis.Enabled = false;
            }

            //numericUpDown_MaxDeviation
            d = (double)Sylenix.Dental.AppGlobals.Instance().GetValue("tiltingMaxAngleUpperBound");
            // The stored upper bound replaces the input's maximum only when it is positive;
            // otherwise the 90 from InitializePanelControls remains.
            if (d > 0)
            {
                numericUpDown_MaxDeviation.Maximum = (decimal)d;
            }
            // A selected machine's "maxtiltangle" takes precedence over the last entered value.
            // When the machine has no such property, the deviation is left unchanged.
            Sylenix.Dental.Machinetool m = Globals.GetCommandContext()?.Machine_Selected();
            if (m != null)
            {
                object machineMaxAngle = ((Sylenix.Dental.Properties)m.Properties)?.GetValue("maxtiltangle");
                if (machineMaxAngle != null)
                {
                    d = (double)machineMaxAngle;
                    // Clamped to the maximum set just above. For example, a stored bound of 30 and
                    // a machine angle of 45 give 30.
                    MaxDeviation = Math.Min(d, (double)numericUpDown_MaxDeviation.Maximum);
                }
            }
            else
            {
                // Used only without a machine, and only when positive. Values above the input's
                // maximum are lowered to it, so 120 with a maximum of 90 gives 90.
                d = (double)Sylenix.Dental.AppGlobals.Instance().GetValue("tiltingMaxAngleLastEntered");
                if (d > 0)
                {
                    if (d <= (double)numericUpDown_MaxDeviation.Maximum)
                        MaxDeviation = d;
                    else
                        MaxDeviation = (double)numericUpDown_MaxDeviation.Maximum;
                }
            }

            //numericUpDown_MinArea
            val = ((Sylenix.Dental.Properties)ag).GetValue("autoUDAMinArea");
            // Each stored value is used as it is when present. The defaults are 0.01 for area,
            // 0.005 for depth, 0 for fuzzyness and 0.5 for the threshold.
            MinArea = val != null ? (double)val : (double)0.01;

            //numericUpDown_MinDepth
            val = ((Sylenix.Dental.Properties)ag).GetValue("autoUDAMinDepth");
            MinDepth = val != null ? (double)val : (double)0.005;

            //Fuzzyness
            val = ((Sylenix.Dental.Properties)ag).GetValue("ucdcm_fuzzyness");
            Fuzzyness = val != null ? (double)val : (double)0.0;

            //numericUpDown_CategoryThreshold
            val = ((Sylenix.Dental.Properties)ag).GetValue("autoUDACategoryThreshold");
            CategoryThreshold = val != null ? (double)val : (double)0.5;

            //numericUpDown_CategoryLower
            val = ((Sylenix.Dental.Properties)ag).GetValue("autoUDACategoryLower");
            // Goes through the CategoryLower setter, so with combo boxes live an unknown number
            // selects the first mapping. The defaults 1 and 2 give lower category 1 and higher
            // category 2.
            CategoryLower = val != null ? (int)val : 1;

            //numericUpDown_CategoryHigher
            val = ((Sylenix.Dental.Properties)ag).GetValue("autoUDACategoryHigher");
            CategoryHigher = val != null ? (int)val : 2;
        }

        /// <summary>
        /// Writes the current values back to the global properties that
        /// InitializeUserActionRecordings reads, so the next panel starts from them. It is called
        /// from CloseDown.
        /// </summary>
        private void ReleaseUserActionRecordings()
        {
            // Save user actions to a hashtable
            Sylenix.Dental.AppGlobals ag = Sylenix.Dental.AppGlobals.Instance();
            if (ag == null)
                return;

            // The axis keys are written only when tilting is enabled; otherwise their stored
            // values are kept.
            if (tiltingEnabled)
            {
                if (checkBoxRotationAxisX.Checked || checkBoxRotationAxisY.Checked)
                {
                    ((Sylenix.Dental.Properties)ag).SetValue("tiltingLockToAxis", true);
                    // Y is stored as true only when the Y box is checked. Clearing both boxes also
                    // resets "tiltingUseNegAxis", which nothing else here sets.
                    if (checkBoxRotationAxisY.Checked)
                        ((Sylenix.Dental.Properties)ag).SetValue("tiltingUseYAxis", true);
                    else
                        ((Sylenix.Dental.Properties)ag).SetValue("tiltingUseYAxis", false);
                }
                else
                {
                    ((Sylenix.Dental.Properties)ag).SetValue("tiltingLockToAxis", false);
                    ((Sylenix.Dental.Properties)ag).SetValue("tiltingUseYAxis", false);
                    ((Sylenix.Dental.Properties)ag).SetValue("tiltingUseNegAxis", false);
                }
            }
            ((Sylenix.Dental.Properties)ag).SetValue("tiltingMaxAngleLastEntered", MaxDeviation);
            ((Sylenix.Dental.Properties)ag).SetValue("autoUDAMinArea", MinArea);
            ((Sylenix.Dental.Properties)ag).SetValue("autoUDAMinDepth", MinDepth);
            ((Sylenix.Dental.Properties)ag).SetValue("ucdcm_fuzzyness", Fuzzyness);
            ((Sylenix.Dental.Properties)ag).SetValue("autoUDACategoryThreshold", CategoryThreshold);
            ((Sylenix.Dental.Properties)ag).SetValue("autoUDACategoryLower", CategoryLower);
            ((Sylenix.Dental.Properties)ag).SetValue("autoUDACategoryHigher", CategoryHigher);
        }

        #endregion Record user actions

        #region Events

        /// <summary>
        /// Runs generation from the current field values, after first force-deleting the previous
        /// results, then refreshes the count and clears the selection.
        /// </summary>
        private void OnAutoGenerateClick(object sender, EventArgs e)
        {
            // The forced delete runs first, so a new generation does not add to earlier results.
            ResetAutoUDA(true);

            using (WaitCursor.Show()) 
            {
                // Arguments are passed by position, and fuzzyness comes last after the three
                // category values. The wait cursor is shown only while generating.
                CurCmd?.GenerateAutoUDA(RotationAxis, MaxDeviation, MinArea, MinDepth, CategoryThreshold, CategoryLower, CategoryHigher, Fuzzyness);
            }
            UpdatePreplineCollection(CurCmd?.AutoGenUDAs);
        }

        /// <summary>
        /// Same delete as before generating, but not forced. The command's result decides whether
        /// anything was removed.
        /// </summary>
        private void OnAutoResetClick(object sender, EventArgs e)
        {
            ResetAutoUDA(false);
        }

        /// <summary>
        /// Both pick buttons only forward to the command. OnPickAcceptable controls whether they
        /// can be pressed.
        /// </summary>
        private void OnPickAcceptClick(object sender, EventArgs e)
        {
            CurCmd?.PickUDAAccept();
        }

        private void OnPickCancelClick(object sender, EventArgs e)
        {
            CurCmd?.PickUDACancel();
        }

        /// <summary>
        /// Refreshes the labels only when the command reports success. A missing command counts as
        /// failure through the ?? false.
        /// </summary>
        private void ResetAutoUDA(bool force)
        {
            bool success = false;
            using (WaitCursor.Show())
            {
                success = CurCmd?.DeleteResultPrepLines(force) ?? false;
            }
            if (success) { UpdatePreplineCollection(CurCmd?.AutoGenUDAs); }
        }

        private void buttonPrepLinePrev_Click(object sender, EventArgs e)
        {
            NavigatePrepLineSelection(false);
        }

        private void buttonPrepLineNext_Click(object sender, EventArgs e)
        {
            NavigatePrepLineSelection(true);
        }

        /// <summary>
        /// When the command reports success, the whole collection is refreshed, which also clears
        /// the selection labels and disables the delete button.
        /// </summary>
        private void buttonPrepLineDelete_Click(object sender, EventArgs e)
        {
            bool success = CurCmd?.DeleteSelectedPrepLine() ?? false;
            if (success)
            {
                UpdatePreplineCollection(CurCmd.AutoGenUDAs);
            }
        }

        /// <summary>
        /// Shows the details of a prep line picked in the scene, or clears the display when the
        /// selection holds no prep line.
        /// </summary>
        private void OnSelectionChanged(object sender)
        {
            ObjectSelection sel = sender as ObjectSelection;
            if (sel == null)
                return;

            // When several prep lines are selected, the loop keeps the last one in selection
            // order. Null entries and objects of other types are skipped.
            PrepLine selectedUDA = null;
            object[] selObjs = sel.GetObjects();
            if (selObjs != null && selObjs.Length > 0)
            {
                foreach (object o in selObjs)
                {
                    if (o == null)
                        continue;

                    PrepLine p = o as PrepLine;
                    if (p == null)
                        continue;

                    selectedUDA = p;
                }
            }
            // Called even with null, so choosing something other than a prep line clears the
            // selection labels.
            UpdateFromSelectedPrepLine(selectedUDA);
        }

        /// <summary>
        /// Each click flips the state and rebuilds the group's content and height.
        /// </summary>
        private void OnExpanderSetupClick(object sender, EventArgs e)
        {
            mExpandedSetup = !mExpandedSetup;
            HandleExpandingSetup();
        }

        /// <summary>
        /// Switches the Setup group box between its editable rows and a one-row summary, then
        /// resizes the panel, because BasisHeight measures these row heights.
        /// </summary>
        private void HandleExpandingSetup()
        {
            ControlUtil.InsertButtonImage(buttonExpanderSetup, Globals.GetImage(mExpandedSetup ? "up" : "down"));
            // The expander is taken out and added again after the rows change. Removing it when it
            // is not yet in the group box does nothing, so the first call also works.
            groupBoxParams.Controls.Remove(buttonExpanderSetup);
            if (mExpandedSetup)
            {
                // Expanded: row 0 gets the full height of the edit table and row 1, the summary,
                // shrinks to zero.
                CustomTableLayoutPanelParams.RowStyles[0].Height = ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelParamsEdit);
                CustomTableLayoutPanelParams.RowStyles[1].Height = 0;
            }
            else
            {
                // Collapsed: the summary labels are refreshed from the current values, so edits
                // made while the group was open show up.
                CustomTableLayoutPanelParams.RowStyles[0].Height = 0;
                CustomTableLayoutPanelParams.RowStyles[1].Height = ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelParamsLabels);
                // The default branch handles any axis value other than None, X and Y.
                switch (RotationAxis)
                {
                    case Sylenix.Dental.AxisId.None:
                        labelParamLabels_RotationAxisValue.Text = MultiLanguageUtil.TranslateStringID("Form_Operation_TiltPart_NotRestricted", "Not restricted");
                        break;
                    case Sylenix.Dental.AxisId.X:
                        labelParamLabels_RotationAxisValue.Text = MultiLanguageUtil.TranslateStringID("Math_XAxis", "X-axis");
                        break;
                    case Sylenix.Dental.AxisId.Y:
                        labelParamLabels_RotationAxisValue.Text = MultiLanguageUtil.TranslateStringID("Math_YAxis", "Y-axis");
                        break;
                    default:
                        labelParamLabels_RotationAxisValue.Text = MultiLanguageUtil.TranslateStringID("General_None", "None");
                        break;
                }
                // Formatted with the same decimal count as the deviation input and followed by the
                // translated degrees short form.
                labelParamLabels_MaxDeviationValue.Text = $"{MultiLanguageUtil.FormatDecimalNumber(MaxDeviation, Globals.NrDecimalDigits())} {MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg")}";
            }
            groupBoxParams.Controls.Add(buttonExpanderSetup);
            // The group's inner height has changed, so the panel's locked size must be recomputed.
            UpdateLayout();
        }

        private void OnExpanderCategoryClick(object sender, EventArgs e)
        {
            mExpandedCategory = !mExpandedCategory;
            HandleExpandingCategory();
        }

        /// <summary>
        /// Same mechanism as HandleExpandingSetup, for the category group. The collapsed summary
        /// shows the lower and higher category texts and the threshold in millimetres.
        /// </summary>
        private void HandleExpandingCategory()
        {
            ControlUtil.InsertButtonImage(buttonExpanderCategory, Globals.GetImage(mExpandedCategory ? "up" : "down"));
            groupBoxCategory.Controls.Remove(buttonExpanderCategory);
            if (mExpandedCategory)
            {
                CustomTableLayoutPanelCategory.RowStyles[0].Height = ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelCategoryEdit);
                CustomTableLayoutPanelCategory.RowStyles[1].Height = 0;
            }
            else
            {
                CustomTableLayoutPanelCategory.RowStyles[0].Height = 0;
                CustomTableLayoutPanelCategory.RowStyles[1].Height = ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelCategoryLabels);
                // These use the Text properties, so a live combo box shows the mapping name rather
                // than its number.
                labelCategoryLabels_lowerValue.Text = CategoryLowerText;
                labelCategoryLabels_ThresholdValue.Text = $"{MultiLanguageUtil.FormatDecimalNumber(CategoryThreshold, Globals.NrDecimalDigits())} {MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm")}";
                labelCategoryLabels_higherValue.Text = CategoryHigherText;
            }
            groupBoxCategory.Controls.Add(buttonExpanderCategory);
            UpdateLayout();
        }

        /// <summary>
        /// Keeps the axes mutually exclusive. Clearing Y here raises its handler, which then finds
        /// Y unchecked and does nothing, so the calls do not loop.
        /// </summary>
        private void OnRotationAxisX_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRotationAxisX.Checked && checkBoxRotationAxisY.Checked)
                checkBoxRotationAxisY.Checked = false;
        }

        private void OnRotationAxisY_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRotationAxisY.Checked && checkBoxRotationAxisX.Checked)
                checkBoxRotationAxisX.Checked = false;
        }

        #endregion Events

        #region Prepline navigation

        /// <summary>
        /// Steps through the command's AutoGenUDAs list from the current selection. For [A, B, C]
        /// with B selected, forward selects C. Stepping past either end selects nothing, and the
        /// next step from nothing wraps: forward to A, backward to C. It returns false when there
        /// is no command or no list.
        /// </summary>
        private bool NavigatePrepLineSelection(bool navigateForward)
        {
            EditUndercuts cmd = CurCmd;
            if (cmd == null)
                return false;

            List<PrepLine> autoGenUDAs = cmd.AutoGenUDAs;
            if (autoGenUDAs != null && autoGenUDAs.Count > 0)
            {
                PrepLine newPrepLine = null;
                try
                {
                    // While this flag is on, the selection made here is allowed to move the view;
                    // the finally block turns it off again.
                    cmd.IsSetViewToUDAEnabled = true;
                    if (mSelectedPrepLine != null)
                    {
                        // The current line is found by ID. A selected line that is no longer in
                        // the list leaves newPrepLine null and is handled like having no
                        // selection.
                        for (int i = 0; i < autoGenUDAs.Count; i++)
                        {
                            if (autoGenUDAs[i].ID == mSelectedPrepLine.ID)
                            {
                                if (navigateForward)
                                {
                                    // Last one is selected already
                                    if (i == (autoGenUDAs.Count - 1))
                                    {
                                        // Selecting null clears the scene selection, so the next
                                        // forward step starts again at the first line.
                                        cmd.SelectPrepLine(null);
                                        return true;
                                    }
                                    newPrepLine = autoGenUDAs[i + 1];
                                }
                                else // Backwards navigation
                                {
                                    // First one is selected already
                                    if (i == 0)
                                    {
                                        cmd.SelectPrepLine(null);
                                        return true;
                                    }
                                    newPrepLine = autoGenUDAs[i - 1];
                                }
                                break;
                            }
                        }
                    }
                    // With no next or previous line found, including when nothing was selected,
                    // forward goes to the first line and backward to the last.
                    if (newPrepLine != null)
                    {
                        cmd.SelectPrepLine(newPrepLine);
                        return true;
                    }
                    else if (navigateForward)
                        cmd.SelectPrepLine(autoGenUDAs[0]);
                    else
                        cmd.SelectPrepLine(autoGenUDAs[autoGenUDAs.Count - 1]);
                    return true;
                }
                finally
                {
                    // Reset even when an early return or an exception leaves the loop, so later
                    // selections do not move the view.
                    cmd.IsSetViewToUDAEnabled = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Both command callbacks ignore the line they are given and rebuild from the whole list.
        /// </summary>
        private void OnUDAAdded(PrepLine autoGenUDA)
        {
            UpdatePreplineCollection(CurCmd?.AutoGenUDAs);
        }

        private void OnUDARemoved(PrepLine autoGenUDA)
        {
            UpdatePreplineCollection(CurCmd?.AutoGenUDAs);
        }

        /// <summary>
        /// The same flag enables both accept and cancel.
        /// </summary>
        private void OnPickAcceptable(object sender, bool accept)
        {
            buttonPickAccept.Enabled = accept;
            buttonPickCancel.Enabled = accept;
        }

        /// <summary>
        /// Refreshes the "of N" count and clears the selected line. Reset, previous and next are
        /// enabled only when there is at least one line; the delete button waits until a line is
        /// selected.
        /// </summary>
        private void UpdatePreplineCollection(List<PrepLine> udaResults)
        {
            // A null list counts as zero, which disables the navigation buttons.
            int numberOfPrepLines = udaResults != null ? udaResults.Count : 0;
            if (labelContentPrepLinesCount != null)
            {
                // The [count] placeholder is filled in; with the default text, 3 lines show as "of
                // 3".
                LocString lsOf = new LocString("Form_Operation_FeatureDetect_OfCount", "of [count]");
                lsOf.InsertParameter("count", numberOfPrepLines);
                labelContentPrepLinesCount.Text = lsOf.GetString();
            }

            // Every refresh drops the current selection from the labels, since the old index may
            // no longer be valid.
            UpdateFromSelectedPrepLine(null);

            // Reset stays disabled with zero lines, even though the generate click still
            // force-deletes results.
            bool res = numberOfPrepLines > 0;
            buttonAutoReset.Enabled = res;
            buttonPrepLinePrev.Enabled = res;
            buttonPrepLineNext.Enabled = res;
        }

        /// <summary>
        /// Fills the selection labels for the given line, or clears them and disables delete when
        /// it is null.
        /// </summary>
        private void UpdateFromSelectedPrepLine(PrepLine prepLine)
        {
            try
            {
                Globals.LockWindowUpdate(this.Handle);
                // Stored before the labels change, so NavigatePrepLineSelection steps from this
                // line even if it is not found in the list below.
                mSelectedPrepLine = prepLine;
                if (prepLine == null)
                {
                    // The index label shows the translated "none" text, "-" by default.
                    labelContentPrepLinesSelected.Text = "";
                    labelContentPrepLinesSelectedIdx.Text = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
                    buttonPrepLineDelete.Enabled = false;
                }
                else
                {
                    EditUndercuts c = CurCmd;
                    List<PrepLine> autoGenUDAs = c?.AutoGenUDAs;
                    if (autoGenUDAs != null && autoGenUDAs.Count > 0)
                    {
                        // The shown index is 1-based and counts only non-null entries before the
                        // match. For [A, null, B] with B selected, the label shows 2.
                        int count = 1;
                        foreach (PrepLine p in autoGenUDAs)
                        {
                            if (p == null)
                                continue;

                            // Matched by reference here, whereas navigation matches by ID. A line
                            // not found in the list leaves the detail labels as they were, but
                            // delete is still enabled.
                            if (p == prepLine)
                            {
                                // With the default texts, the result reads like "Area: 0.123 mm²
                                // Depth: 0.050 mm", with each value replaced by "-" when the line
                                // does not have it.
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                sb.Append(MultiLanguageUtil.TranslateStringID("Math_Area", "Area"));
                                sb.Append(": ");
                                if (p.HasArea)
                                {
                                    sb.Append(CultureUtil.FormatDecimalNumber(p.Area, 3));
                                    sb.Append(" ");
                                    sb.Append(MultiLanguageUtil.TranslateStringID("Math_SquareMillimeter_Short", "mm²"));
                                }
                                else
                                {
                                    sb.Append(MultiLanguageUtil.TranslateStringID("General_Filter_None", "-"));
                                }
                                sb.Append("   ");
                                sb.Append(MultiLanguageUtil.TranslateStringID("Math_Depth", "Depth"));
                                sb.Append(": ");
                                if (p.HasMaxDepth)
                                {
                                    sb.Append(CultureUtil.FormatDecimalNumber(p.MaxDepth, 3));
                                    sb.Append(" ");
                                    sb.Append(MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm"));
                                }
                                else
                                {
                                    sb.Append(MultiLanguageUtil.TranslateStringID("General_Filter_None", "-"));
                                }
                                labelContentPrepLinesSelected.Text = sb.ToString();
                                labelContentPrepLinesSelectedIdx.Text = count.ToString();
                                break;
                            }
                            else count++;
                        }
                    }
                    // Any non-null line enables delete, whether or not it was found in the list.
                    buttonPrepLineDelete.Enabled = true;
                }
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        #endregion Prepline navigation

        #endregion Functionalities

        #region Dispose

        /// <summary>
        /// Dtor
        /// </summary>
        ~OperationEditUndercutsPanel()
        {
            // The finalizer passes false, which skips disposing components and detaching handlers
            // and only marks the object disposed and calls the base.
            Dispose(false);
        }

        /// <summary>
        /// Public dispose method to release all resource allocations
        /// </summary>
        public void Dispose()
        {
            // Runs the full disposing path, then stops the finalizer from running it a second
            // time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridable dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, so handlers are not removed twice and the base
            // dispose runs only once.
            if (mHasBeenDisposed)
                return;

            // Managed cleanup: releases the components container and the shared tooltip, and
            // detaches every handler the designer and IntializeInitModeButtons attached.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (mToolTip != null)
                {
                    mToolTip.RemoveAll();
                    mToolTip.Dispose();
                }

                if (buttonPick != null)
                    buttonPick.CheckedChanged -= buttonInitMode_CheckedChanged;
                if (buttonAuto != null)
                    buttonAuto.CheckedChanged -= buttonInitMode_CheckedChanged;
                if (checkBoxRotationAxisX != null)
                    checkBoxRotationAxisX.CheckedChanged -= OnRotationAxisX_CheckedChanged;
                if (checkBoxRotationAxisY != null)
                    checkBoxRotationAxisY.CheckedChanged -= OnRotationAxisY_CheckedChanged;
                buttonAutoGenerate.Click -= OnAutoGenerateClick;
                buttonAutoReset.Click -= OnAutoResetClick;
                buttonPickAccept.Click -= OnPickAcceptClick;
                buttonPickCancel.Click -= OnPickCancelClick;

                if (buttonPrepLinePrev != null)
                    buttonPrepLinePrev.Click -= buttonPrepLinePrev_Click;
                if (buttonPrepLineNext != null)
                    buttonPrepLineNext.Click -= buttonPrepLineNext_Click;
                if (buttonPrepLineDelete != null)
                    buttonPrepLineDelete.Click -= buttonPrepLineDelete_Click;
                if (buttonExpanderSetup != null)
                    buttonExpanderSetup.Click -= OnExpanderSetupClick;
                if (buttonExpanderCategory != null)
                    buttonExpanderCategory.Click -= OnExpanderCategoryClick;
            }
            // Marked before the base call, so a call back into this method from the base dispose
            // returns at the guard.
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }

        #endregion Dispose
    }
}
