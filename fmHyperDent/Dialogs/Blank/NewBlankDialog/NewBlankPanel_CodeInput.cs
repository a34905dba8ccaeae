/*
 * Runs the new-blank panel where the user types a blank code, and optionally a case ID, and then a
 * blank name. The typed code is resolved to a BlankType, and that enables the naming controls. The
 * name is checked next, and the parent dialog's OK button is enabled only when both have been
 * accepted and the scaling input is valid. Text-changed, field-leave and key handlers share
 * re-entrancy flags and the last accepted code and name. The leave handlers are detached while
 * validation runs and attached again later, so focus changes made during validation do not start
 * it a second time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fmHyperDentAPI;
using fmCompute;
using fmHyperDent.Appsett.View;
using fmHyperDent.Dialogs.FreeForm;
using fmHyperDent.Development.Dialogs;
using fmHyperDent.Diagnostics;
using fmHyperDent.Displays.Window3D;
using fmHyperDent.Displays.Window3D.PanZoomCamera;
using fmHyperDent.Docking;
using fmHyperDent.ImportFormats;
using fmHyperDent.Preparation;
using fmIPC;
using fmPrintDocument;
using landaRex;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Design;
using fmInterfaceBase.Dialog;
using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Blank.NewBlankDialog 
{
    /// <summary>
    /// A panel for the new-blank dialog whose blank type comes from typed codes rather than from a
    /// list.
    /// </summary>
    public class NewBlankPanel_CodeInput : NewBlankPanel
    {
        /// <summary>
        /// Created only when the "newBlanks_CaseIDCodeInput_Layout" setting is true; otherwise it
        /// stays null, so every use checks it first.
        /// </summary>
        TextBox mCaseInputTextBox = null;
        TextBox mCodeInputTextBox = null;
        /// <summary>
        /// Either a panel of its own placed in the data group, or the selection panel's own scaling
        /// panel; see InitializeBlankIdentificationScaling.
        /// </summary>
        BlankScalingPanel blankIDScalingPanel = null;
        
        /// <summary>
        /// True only while ValidateCaseInput runs, so a nested call returns at once.
        /// </summary>
        bool mCaseIDValidationActive = false;
        /// <summary>
        /// These two are true while the matching text-change or code-validation handler runs;
        /// ValidateCaseInput returns early when either is set.
        /// </summary>
        bool mCaseInputEventRunning = false;
        bool mCodeInputEventRunning = false;
        /// <summary>
        /// Hold the last name and code text that passed validation, with null meaning not accepted.
        /// A text change that differs from the stored value clears it, and
        /// SetParentOKEnableNoSelection needs both before OK is enabled.
        /// </summary>
        string mLastValidName = null;
        string mLastValidCode = null;

        /// <summary>
        /// Set by ValidateCodeInput before the result is known, so it marks the current code text
        /// as checked whether it passed or not; later calls return true until a text change or
        /// Return/Tab clears it.
        /// </summary>
        bool mWasValidated = false;

        /// <summary>
        /// True when nothing is selected; otherwise Blank.NameValidationRequired decides from the
        /// selected type's Name. When it is false, no name is needed before OK is enabled.
        /// </summary>
        bool CodeInput_NameValidating {get {return Selected == null ? true : Sylenix.Dental.Blank.NameValidationRequired (Selected.Name);}}

        /// <summary>
        /// A missing setting counts as false; a setting that is present is cast straight to bool.
        /// </summary>
        protected override bool DisplayScalingInput { get { return (AppGlobals.Instance().GetValue ("newBlanks_DisplayScalingInput") != null ? (bool) AppGlobals.Instance().GetValue ("newBlanks_DisplayScalingInput") : false); } }
        protected override bool EnableScalingInput { get { return true; } }
        private bool DisplayAutoNaming { get { return (AppGlobals.Instance().GetValue ("newBlanks_DisplayAutoNaming") != null ? (bool) AppGlobals.Instance().GetValue ("newBlanks_DisplayAutoNaming") : false); } }

        /// <summary>
        /// Writes Visible only when it differs from the wanted state, and does nothing when there
        /// is no selection panel or scaling panel.
        /// </summary>
        private void ShowScalingInputControls (bool show)
        {
            if (SelectionPanel == null || SelectionPanel.BlankScalingPanel == null)
            return;

            if (SelectionPanel.BlankScalingPanel.Visible != show)
            SelectionPanel.BlankScalingPanel.Visible = show;
        }

        /// <summary>
        /// InitializeComponent calls InitializePanelControlsDerived, so the text boxes and the
        /// selection panel exist before the steps below use them. The name box and the generate
        /// button stay disabled until a code is accepted.
        /// </summary>
        public NewBlankPanel_CodeInput()
        {
            Font = SystemFonts.MessageBoxFont;

            InitializeComponent();

            Globals.SetLabelFont (this);
            textBoxName.TextChanged += new EventHandler (textBoxName_TextChanged);
            SetSelectedBlankTypeData (null);
            textBoxName.Enabled = false;
            buttonGenerate.Enabled = false;

            HideGroupBoxFiltering();
        }

        /// <summary>
        /// Focuses the code box and selects its whole text, so typing replaces any earlier input.
        /// </summary>
        public override void Shown()
        {
            base.Shown();

            if (!mCodeInputTextBox.Focused)
            mCodeInputTextBox.Focus();

            mCodeInputTextBox.Select();
            mCodeInputTextBox.SelectAll();
        }

        /// <summary>
        /// Builds the code-entry controls and hands both boxes to the selection panel; the case box
        /// may be null here. The selection panel must exist before
        /// InitializeBlankIdentificationScaling, which reads SelectionPanel.
        /// </summary>
        protected void InitializePanelControlsDerived ()
        {
            if (AppGlobals.Instance().GetValue ("newBlanks_CaseIDCodeInput_Layout") != null && (bool) AppGlobals.Instance().GetValue ("newBlanks_CaseIDCodeInput_Layout"))
            {
                mCaseInputTextBox = new TextBox();
            }

            mCodeInputTextBox = new TextBox();
            mSelectionPanel = new BlankSelectionPanel_CodeInput (mCaseInputTextBox, mCodeInputTextBox);
            groupBoxSelectBlankType.Tag = "Form_Dialog_NewBlank_EnterBlankID";
            groupBoxSelectBlankType.Text = MultiLanguageUtil.TranslateStringID ("Form_Dialog_NewBlank_EnterBlankID", "Enter blank ID");
            groupBoxSelectBlankType.Controls.Add (mSelectionPanel);
            mSelectionPanel.Dock = DockStyle.Fill;
            
            InitializeBlankIdentificationScaling();

            if (SelectionPanel.BlankScalingPanel != null)
            SelectionPanel.BlankScalingPanel.ValueChangedEvent += new BlankScalingPanel.ValueChangedEventHandler (mSelectionPanel_ValueChangedEvent);
            
            // The leave handlers attached here are later detached during validation and attached
            // again by the text-change handlers and ProcessCmdKey.
            SelectionPanel.CodeInputTextChangedEvent += new BlankSelectionPanel_CodeInput.CodeInputTextChangedEventHandler (mSelectionPanel_CodeInputTextChangedEvent);
            SelectionPanel.CodeInputFieldLeaveEvent += new BlankSelectionPanel_CodeInput.CodeInputFieldLeaveEventHandler (mSelectionPanel_CodeInputFieldLeaveEvent);

            SelectionPanel.CaseInputTextChangedEvent += new BlankSelectionPanel_CodeInput.CaseInputTextChangedEventHandler (mSelectionPanel_CaseInputTextChangedEvent);
            SelectionPanel.CaseInputFieldLeaveEvent += new BlankSelectionPanel_CodeInput.CaseInputFieldLeaveEventHandler (ValidateCaseInput);
            SelectionPanel.BlankTypeChangedEvent += new BlankSelectionPanel.BlankTypeChangedEventHandler (SelectionPanel_BlankTypeChangedEvent);
        }

        /// <summary>
        /// When "newBlanks_SwitchScalingInputToDataGroup" is true, a new scaling panel goes into
        /// row 4 of the data table, spanning two columns, and replaces the selection panel's own;
        /// otherwise the existing one is reused. In both cases it is made visible and its height
        /// changes are followed.
        /// </summary>
        private void InitializeBlankIdentificationScaling ()
        {
            if (AppGlobals.Instance().GetValue ("newBlanks_SwitchScalingInputToDataGroup") != null && (bool) AppGlobals.Instance().GetValue ("newBlanks_SwitchScalingInputToDataGroup"))
            {
                blankIDScalingPanel = new BlankScalingPanel();
                blankIDScalingPanel.Name = "BlankScalingPanel"; 
                blankIDScalingPanel.Dock = DockStyle.Fill;
                CustomTableLayoutPanelData.Controls.Add (blankIDScalingPanel, 0, 4);
                CustomTableLayoutPanelData.SetColumnSpan (blankIDScalingPanel, 2);   
                
                blankIDScalingPanel.Scaling_ShowFixed ();

                SelectionPanel.BlankScalingPanel = blankIDScalingPanel;
            }
            else
            {
                blankIDScalingPanel = SelectionPanel.BlankScalingPanel;
            }

            SelectionPanel.BlankScalingPanel.Visible = true;
            SelectionPanel.BlankScalingPanel.PanelHeightChangedEvent += new BlankScalingPanel.PanelHeightChangedEventHandler (mSelectionPanel_PanelHeightChangedEvent);
        }

        /// <summary>
        /// The getter rewrites the content table's row heights as it runs: row 0, the filtering
        /// group, gets 0; row 1 gets the selection group; row 2 gets the data group, or 0 when
        /// hidden; row 3 gets the naming group. When the scaling panel sits in the data group and
        /// is visible, its height is added to row 2. Layout is suspended while the rows change and
        /// resumed without an immediate layout pass, and the sum of the absolute row heights is
        /// returned.
        /// </summary>
        public override int PanelHeight 
        { 
            get 
            {
                CustomTableLayoutPanelContent.SuspendLayout();

                CustomTableLayoutPanelContent.RowStyles[0] = new RowStyle (SizeType.Absolute, 0F);
                CustomTableLayoutPanelContent.RowStyles[1] = new RowStyle (SizeType.Absolute, (float) (ControlUtil.GetGroupBoxHeight (groupBoxSelectBlankType) + mSelectionPanel.GetPanelHeight()));
                if (dataVisible)
                {
                    CustomTableLayoutPanelContent.RowStyles[2] = new RowStyle (SizeType.Absolute, ControlUtil.GetGroupBoxHeight (groupBoxData) + ControlUtil.GetTableAbsoluteHeight (CustomTableLayoutPanelData));
                }
                else
                {
                    CustomTableLayoutPanelContent.RowStyles[2] = new RowStyle (SizeType.Absolute, 0);
                }
                CustomTableLayoutPanelContent.RowStyles[3] = new RowStyle (SizeType.Absolute, ControlUtil.GetGroupBoxHeight (groupBoxBlankID) + ControlUtil.GetTableAbsoluteHeight (CustomTableLayoutPanelNaming));

                if (AppGlobals.Instance().GetValue ("newBlanks_SwitchScalingInputToDataGroup") != null && (bool) AppGlobals.Instance().GetValue ("newBlanks_SwitchScalingInputToDataGroup"))
                {
                    if (SelectionPanel.BlankScalingPanel != null && SelectionPanel.BlankScalingPanel.Visible)
                    CustomTableLayoutPanelContent.RowStyles[2].Height += SelectionPanel.BlankScalingPanel.GetPanelHeight();
                }

                CustomTableLayoutPanelContent.ResumeLayout (false);

                return (int) ControlUtil.GetTableAbsoluteHeight (CustomTableLayoutPanelContent);
            } 
        }

        /// <summary>
        /// Returns null when mSelectionPanel is missing or is some other BlankSelectionPanel type.
        /// </summary>
        private BlankSelectionPanel_CodeInput SelectionPanel
        { 
            get
            {
                if (mSelectionPanel != null && mSelectionPanel is BlankSelectionPanel_CodeInput)
                return mSelectionPanel as BlankSelectionPanel_CodeInput;
                else
                return null;
            }
        }

        /// <summary>
        /// A scaling value change re-evaluates the OK button, except while the panel is closing or
        /// a validation is running.
        /// </summary>
        protected void mSelectionPanel_ValueChangedEvent ()
        {
            if (IsClosing || IsEvaluation)
            return;

            SetParentOKEnable ();
        }

        /// <summary>
        /// Turns a case code into a type code and a name. Window redraw is locked for the duration,
        /// and the finally block unlocks it and clears the flag on every exit, the early returns
        /// included.
        /// </summary>
        protected void ValidateCaseInput ()
        {
            if (IsClosing || IsEvaluation || mCaseIDValidationActive || mCaseInputEventRunning|| mCodeInputEventRunning) 
            return;
            
            try
            {
                Globals.LockWindowUpdate (this.Handle);
                mCaseIDValidationActive = true;

                // Detaches itself so the leave event cannot run it again;
                // mSelectionPanel_CaseInputTextChangedEvent attaches it again when the case text
                // next changes.
                SelectionPanel.CaseInputFieldLeaveEvent -= new BlankSelectionPanel_CodeInput.CaseInputFieldLeaveEventHandler (ValidateCaseInput);

                if (mCaseInputTextBox == null)
                return;

                if (this.IsDisposed || IsClosing)
                return;

                // The BlankTypeSet is disposed when the using block ends.
                using (Sylenix.Dental.BlankTypeSet btSet = new Sylenix.Dental.BlankTypeSet())
                {
                    string typeCode = null;
                    string blankName = null;

                    // The type code from the case code is written to the code box and validated
                    // through the code leave handler. If that validation moved focus to the name
                    // box, meaning a type was accepted, the name is also taken from the case code
                    // and checked as if the name box had been left.
                    if (mCodeInputTextBox != null && btSet.GetExternalTypeCodeFromCaseCode (mCaseInputTextBox.Text, ref typeCode))
                    {
                        mCodeInputTextBox.Text = typeCode;
                        mSelectionPanel_CodeInputFieldLeaveEvent();

                        if (textBoxName != null && textBoxName.Focused && btSet.GetExternalIdCodeFromCaseCode (mCaseInputTextBox.Text, ref blankName))
                        {
                            textBoxName.Text = blankName;
                            textBoxName_Leave (null, new EventArgs());
                        }
                    }
                }
            }
            finally
            {
                Globals.LockWindowUpdate (System.IntPtr.Zero);
                mCaseIDValidationActive = false;
            }
        }

        /// <summary>
        /// Attaches the case leave handler again if ValidateCaseInput removed it, and marks the
        /// code as unchecked. Because IsEvaluation is set to false just before the check, only
        /// IsClosing can end the handler at that point.
        /// </summary>
        protected void mSelectionPanel_CaseInputTextChangedEvent ()
        {
            try
            {
                mCaseInputEventRunning = true;
                if (!SelectionPanel.HasCaseInputFieldLeaveEventMembers())
                SelectionPanel.CaseInputFieldLeaveEvent += new BlankSelectionPanel_CodeInput.CaseInputFieldLeaveEventHandler (ValidateCaseInput);
                IsEvaluation = false;

                mWasValidated = false;

                if (IsClosing || IsEvaluation)
                return;

                // Compares the stored code with the code box text. When they differ, the accepted
                // code and the selected type data are dropped and the OK button is re-evaluated,
                // which disables it.
                if (mLastValidCode != null && mLastValidCode != mCodeInputTextBox.Text)
                {
                    mLastValidCode = null;
                    SetSelectedBlankTypeData (null);
                    SetParentOKEnable();
                }
            }
            finally
            {
                mCaseInputEventRunning = false;
            }
        }

        /// <summary>
        /// Same pattern for the code box: the leave handler is attached again and mWasValidated is
        /// cleared, so the next ValidateCodeInput checks the new text.
        /// </summary>
        protected void mSelectionPanel_CodeInputTextChangedEvent ()
        {
            try
            {
                mCodeInputEventRunning = true;
                if (!SelectionPanel.HasCodeInputFieldLeaveEventMembers())
                SelectionPanel.CodeInputFieldLeaveEvent += new BlankSelectionPanel_CodeInput.CodeInputFieldLeaveEventHandler (mSelectionPanel_CodeInputFieldLeaveEvent);
                IsEvaluation = false;

                mWasValidated = false;

                if (IsClosing || IsEvaluation)
                return;

                if (mLastValidCode != null && mLastValidCode != mCodeInputTextBox.Text)
                {
                    mLastValidCode = null;
                    SetSelectedBlankTypeData (null);
                    SetParentOKEnable();
                }
            }
            finally
            {
                mCodeInputEventRunning = false;
            }
        }

        /// <summary>
        /// IsEvaluation stays true while ValidateCodeInput moves focus, so the name-leave and
        /// text-change handlers that fire meanwhile return early. The leave handler that
        /// ValidateCodeInput detached is attached again afterwards.
        /// </summary>
        protected void mSelectionPanel_CodeInputFieldLeaveEvent ()
        {
            try
            {
                mCodeInputEventRunning = true;

                if (IsClosing || IsEvaluation)
                return;

                IsEvaluation = true;

                bool retval = ValidateCodeInput();

                if (retval)
                SetParentOKFocusIfEnabled();

                IsEvaluation = false;
                if (!SelectionPanel.HasCodeInputFieldLeaveEventMembers())
                SelectionPanel.CodeInputFieldLeaveEvent += new BlankSelectionPanel_CodeInput.CodeInputFieldLeaveEventHandler (mSelectionPanel_CodeInputFieldLeaveEvent);
            }
            finally
            {
                mCodeInputEventRunning = false;
            }
        }

        /// <summary>
        /// A name edit that moves away from the accepted name drops it and updates OK. Nothing
        /// happens when the selected type needs no name validation.
        /// </summary>
        protected void textBoxName_TextChanged (object sender, EventArgs e)
        {
            if (IsClosing || IsEvaluation || !CodeInput_NameValidating)
            return;

            if (mLastValidName != null && mLastValidName != textBoxName.Text)
            {
                mLastValidName = null;
                SetParentOKEnableNoSelection();
            }
        }

        /// <summary>
        /// After a valid name, focus moves to OK if it is enabled.
        /// </summary>
        protected override void textBoxName_Leave (object sender, EventArgs e)
        {
            if (IsClosing || IsEvaluation)
            return;

            bool retval = ValidateNameInput();

            if (retval)
            SetParentOKFocusIfEnabled();
        }

        /// <summary>
        /// Follows a type chosen in the selection panel and updates the information, naming
        /// controls and OK state. When no type is selected, OK is forced off whatever
        /// SetParentOKEnable decided.
        /// </summary>
        protected void SelectionPanel_BlankTypeChangedEvent ()
        {   
            BlankType newSelection = SelectionPanel != null ? SelectionPanel.GetSelectedBlankType() : null;

            SetInformationFromData (newSelection);
            SetNamingControlsEnabled (newSelection);
            SetParentOKEnable();
            
            if (newSelection == null)
            {
                if (mParent.OkButton.Enabled)
                mParent.OkButton.Enabled = false;
            }
        }

        /// <summary>
        /// When the scaling input is hidden, the factor is derived from the code box and name box
        /// text by Blank.ScaleFactorXFromBlankCodes; otherwise the base value from the scaling
        /// input is used. RealScaleY and RealScaleZ follow the same rule.
        /// </summary>
        public override double RealScaleX
        { 
            get 
            {
                if (!DisplayScalingInput)
                return Sylenix.Dental.Blank.ScaleFactorXFromBlankCodes (mCodeInputTextBox.Text, textBoxName.Text);

                return base.RealScaleX;
            }
        }

        public override double RealScaleY
        {
            get 
            {
                if (!DisplayScalingInput)
                return Sylenix.Dental.Blank.ScaleFactorYFromBlankCodes (mCodeInputTextBox.Text, textBoxName.Text);
                    
                return base.RealScaleY;
            }
        }

        public override double RealScaleZ
        { 
            get
            {
                if (!DisplayScalingInput)
                return Sylenix.Dental.Blank.ScaleFactorZFromBlankCodes (mCodeInputTextBox.Text, textBoxName.Text);
                    
                return base.RealScaleZ;
            }
        }
        
        /// <summary>
        /// An explicit selection in the selection panel wins; otherwise the type is resolved from
        /// the typed code with the argument false, where ValidateCodeInput passes true.
        /// </summary>
        public override BlankType Selected 
        { 
            get
            {
                BlankType selBlankType = SelectionPanel.GetSelectedBlankType();

                if (selBlankType != null)
                return selBlankType;

                return SelectionPanel.GetBlankTypeFromCode (false);
            }
        }

        /// <summary>
        /// Hides row 0 of the content table, matching the zero height PanelHeight gives that row.
        /// </summary>
        protected void HideGroupBoxFiltering ()
        {
            ControlUtil.SetTableRowVisibility (CustomTableLayoutPanelContent, 0, 0F, false);
        }

        /// <summary>
        /// The generate button and the external ID and charge boxes start disabled;
        /// SetNamingControlsEnabled turns them on once a type is accepted.
        /// </summary>
        protected override void LoadSettings()
        {
            base.LoadSettings();

            ShowIDGenerator (DisplayAutoNaming);

            if (buttonGenerate != null)
            buttonGenerate.Enabled = false;

            if (textBoxExternalID != null)
            textBoxExternalID.Enabled = false;

            if (textBoxCharge != null)
            textBoxCharge.Enabled = false;
        }

        /// <summary>
        /// Detaches the code leave handler first so focus changes made here cannot start it again;
        /// callers attach it again. Returns true without checking when there is no selection panel
        /// or the text was already checked. Empty text, or text whose code is already accepted,
        /// returns false.
        /// </summary>
        private bool ValidateCodeInput()
        {
            SelectionPanel.CodeInputFieldLeaveEvent -= new BlankSelectionPanel_CodeInput.CodeInputFieldLeaveEventHandler (mSelectionPanel_CodeInputFieldLeaveEvent);
            bool retval = false;

            if (mSelectionPanel == null || mWasValidated)
            return true;

            // do we have an unvalidated input code?
            if (mLastValidCode == null && mCodeInputTextBox.Text != "")
            {
                mWasValidated = true;

                bool materialCode = false;
                BlankType bt = null;
                BlankTypeSet blankTypeSet = new BlankTypeSet();
                MaterialSet materialSet = new MaterialSet();

                // The text is first tried as a material code and otherwise resolved as a blank
                // code. A valid material code counts as success even when no type comes back. In
                // that case the code is accepted and locked, but SetNamingControlsEnabled(null)
                // keeps the naming controls disabled.
                if (materialSet.IsExternalCodeValid (mCodeInputTextBox.Text))
                {
                    materialCode = true;
                    bt = SelectionPanel.GetSelectedBlankTypeFromMaterialCode (true);
                }
                else
                {
                    bt = SelectionPanel.GetBlankTypeFromCode (true);
                }

                // On failure the naming controls are disabled and focus goes back to the code box
                // with its text selected, so the user can retype.
                if (bt == null && !materialCode)
                {
                    // not valid: return to ID textbox
                    if (textBoxName.Enabled)
                    {
                        textBoxName.Enabled = false;
                        buttonGenerate.Enabled = false;
                    }

                    if (!mCodeInputTextBox.Focused)
                    mCodeInputTextBox.Focus();

                    // focus and select textbox contents
                    if (mCodeInputTextBox.SelectionLength == 0)
                    {
                        mCodeInputTextBox.Select();
                        mCodeInputTextBox.SelectAll();
                    }
                }
                else
                {
                    // On success the naming and scaling controls are shown according to the
                    // settings and the height is recalculated. The code is recorded, and the code
                    // and case boxes are locked so the accepted code cannot be edited in place.
                    ShowIDGenerator (DisplayAutoNaming);
                    ShowScalingInputControls (DisplayScalingInput);
                    mSelectionPanel_PanelHeightChangedEvent();

                    mLastValidCode = mCodeInputTextBox.Text;
                    retval = true;
                     
                    SetInformationFromData (bt);

                    if (mCodeInputTextBox.Enabled)
                    mCodeInputTextBox.Enabled = false;

                    if (mCaseInputTextBox != null)
                    {
                        if (mCaseInputTextBox.Enabled)
                        mCaseInputTextBox.Enabled = false;
                    }

                    SetNamingControlsEnabled (bt);
                }
            }

            return retval;
        }

        /// <summary>
        /// A non-null type enables the naming controls, and null disables them. The comparison with
        /// !Enabled is true only when the state actually changes. Enabling moves focus into the
        /// name box, and when the type needs no name the OK state is updated at once.
        /// </summary>
        protected void SetNamingControlsEnabled (BlankType bType)
        {
            bool newState = (bType != null);

            if (newState == !textBoxName.Enabled)
            {
                textBoxName.Enabled = newState;
                buttonGenerate.Enabled = newState;
            }

            if (newState)
            {
                if (!textBoxName.Focused)
                textBoxName.Focus();
            
                if (textBoxName.SelectionLength == 0)
                {
                    textBoxName.Select();
                    textBoxName.SelectAll();
                }
            }

            if (newState == !textBoxExternalID.Enabled)
            textBoxExternalID.Enabled = newState;

            if (newState == !textBoxCharge.Enabled)
            textBoxCharge.Enabled = newState;

            if (!CodeInput_NameValidating)
            {
                SetParentOKEnable();
            }
        }

        /// <summary>
        /// Checks the name box text with Blank.IsBlankNameValid.
        /// </summary>
        protected bool IsBlankNameValid (string blankTypeCode)
        {
            return Sylenix.Dental.Blank.IsBlankNameValid (textBoxName.Text);
        }

        /// <summary>
        /// Returns true without checking when no name is needed, when the name was already
        /// accepted, or when the name box is empty. An invalid name refocuses the name box and
        /// returns false. A valid name is recorded; if no type is resolved yet, focus goes back to
        /// the code box, otherwise the code is recorded as accepted too and OK is updated.
        /// </summary>
        private bool ValidateNameInput()
        {
            bool retval = false;

            if (!CodeInput_NameValidating)
            return true;

            // do we have an unvalidated input name?
            if (mLastValidName == null && textBoxName.Text != "")
            {
                if (!IsBlankNameValid (mCodeInputTextBox.Text))
                {
                    if (!textBoxName.Focused)
                    textBoxName.Focus();

                    // focus and select textbox contents
                    if (textBoxName.SelectionLength == 0)
                    {
                        textBoxName.Select();
                        textBoxName.SelectAll();
                    }
                }
                else
                {
                    mLastValidName = textBoxName.Text;
                    retval = true;
            
                    if (Selected == null)
                    {
                        if (!mCodeInputTextBox.Focused)
                        mCodeInputTextBox.Focus();

                        if (mCodeInputTextBox.SelectionLength == 0)
                        {
                            mCodeInputTextBox.Select();
                            mCodeInputTextBox.SelectAll();
                        }    
                    }
                    else
                    {
                        mLastValidCode = mCodeInputTextBox.Text;
                        SetParentOKEnable();
                    }
                }
            }
            else
            return true;

            return retval;
        }

        /// <summary>
        /// After the base handler runs, the name box content is validated and focus moves to OK if
        /// it is enabled.
        /// </summary>
        protected override void buttonGenerate_Click (object sender, EventArgs e)
        {
            base.buttonGenerate_Click (sender, e);

            ValidateNameInput();
            SetParentOKFocusIfEnabled();
        }

        /// <summary>
        /// Return and Tab are handled here and consumed by returning true, so Tab does not move
        /// focus in the usual way. In the code box, they force a fresh check and clear the case
        /// box. In the name box, they validate the name and move to OK. Any other key goes to the
        /// base handler.
        /// </summary>
        protected override bool ProcessCmdKey (ref Message msg, Keys keyData)
        {
            try
            {
                mCodeInputEventRunning = true;
                if (keyData == Keys.Return || keyData == Keys.Tab)
                {
                    // enter ID and go to name
                    if (mCodeInputTextBox != null && mCodeInputTextBox.Focused)
                    {
                        mWasValidated = false;
                        ValidateCodeInput();
                        if (mCaseInputTextBox != null)
                        mCaseInputTextBox.Text = string.Empty;
                    }
                    // enter name
                    else if (textBoxName != null && textBoxName.Focused)
                    {
                        ValidateNameInput();
                        SetParentOKFocusIfEnabled();
                    }
                    else if (mCaseInputTextBox != null && mCaseInputTextBox.Focused)
                    {
                        // ValidateCaseInput refuses to run while mCodeInputEventRunning is set, so
                        // the flag is lowered around the call and raised again after it.
                        mCodeInputEventRunning = false;
                        ValidateCaseInput();
                        mCodeInputEventRunning = true;
                    }

                    // Validation may have detached the code leave handler, so it is attached again
                    // if the event has no handlers.
                    if (!SelectionPanel.HasCodeInputFieldLeaveEventMembers())
                    SelectionPanel.CodeInputFieldLeaveEvent += new BlankSelectionPanel_CodeInput.CodeInputFieldLeaveEventHandler (mSelectionPanel_CodeInputFieldLeaveEvent);

                    return true;
                }
            }
            finally
            {
                mCodeInputEventRunning = false;
            }

            return base.ProcessCmdKey (ref msg, keyData);
        }

        /// <summary>
        /// OK needs an accepted code and an accepted name, or a type that needs no name, and in
        /// every case valid scaling input. For example, an accepted code with no accepted name on a
        /// type that requires one gives false, and OK is disabled. When no name is needed, the
        /// accepted code is not checked here. Returns the resulting state.
        /// </summary>
        protected override bool SetParentOKEnableNoSelection()
        {
            if (mParent == null)
            return false;

            bool somethingSelected = (mLastValidCode != null && mLastValidName != null) || (!CodeInput_NameValidating);
            somethingSelected = somethingSelected && mSelectionPanel.BlankScalingPanel.ScalingInputValid();
            
            if (somethingSelected)
            {
                if (!mParent.OkButton.Enabled)
                {
                    mParent.OkButton.Enabled = true;
                }
                return true;
            }
            else
            {
                if (mParent.OkButton.Enabled)
                mParent.OkButton.Enabled = false;

                return false;
            }
        }

        protected override void SetSelectedBlankTypeData (BlankType selBlankType)
        {
            base.SetSelectedBlankTypeData (selBlankType);

            if (mCodeInputTextBox != null && mCodeInputTextBox.Text != null)
            {
                BlankTypeSet btSet = new BlankTypeSet();
                string exID = string.Empty;

                if (exID != null && !exID.Equals (string.Empty))
                textBoxExternalID.Text = exID;

                string charges = string.Empty;

                if (charges != null && !charges.Equals (string.Empty))
                textBoxCharge.Text = charges;
            }
        }

        /// <summary>
        /// Asks the selection panel, and returns false when there is none.
        /// </summary>
        public override bool BlankTypeWasUsed (BlankType blankType, string intendedName)
        {
            if (SelectionPanel != null)
            return SelectionPanel.BlankTypeWasUsed (blankType, intendedName);

            return false;
        }

        /// <summary>
        /// The case ID is stored only when it is non-empty; the code box text and the name text are
        /// always stored, as "code1" and "code2".
        /// </summary>
        public override void AttachAdditionalDataToBlank (Sylenix.Dental.Blank blank)
        {
            if (mCaseInputTextBox != null && mCaseInputTextBox.Text != null && mCaseInputTextBox.Text.Length != 0)
            blank.AddAdditionalData ("caseid", mCaseInputTextBox.Text);
            
            blank.AddAdditionalData ("code1", mCodeInputTextBox.Text);
            blank.AddAdditionalData ("code2", textBoxName.Text);
        }

        /// <summary>
        /// Dispose(false) skips detaching events and goes straight to the base cleanup.
        /// </summary>
        ~NewBlankPanel_CodeInput()
        {
            Dispose (false);
        }
        /// <summary>
        /// Detaches every handler attached in the constructor and InitializePanelControlsDerived.
        /// Removing with a new delegate instance works because delegates compare equal when their
        /// target and method match.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (mHasBeenDisposed)
            return;

            if (disposing)
            {
                if (textBoxName != null)
                {
                    textBoxName.TextChanged -= new EventHandler (textBoxName_TextChanged);
                }

                if (SelectionPanel != null)
                {
                    SelectionPanel.CaseInputFieldLeaveEvent -= new BlankSelectionPanel_CodeInput.CaseInputFieldLeaveEventHandler (ValidateCaseInput);
                    SelectionPanel.CodeInputFieldLeaveEvent -= new BlankSelectionPanel_CodeInput.CodeInputFieldLeaveEventHandler (mSelectionPanel_CodeInputFieldLeaveEvent);
                    SelectionPanel.CodeInputTextChangedEvent -= new BlankSelectionPanel_CodeInput.CodeInputTextChangedEventHandler (mSelectionPanel_CodeInputTextChangedEvent);
                    SelectionPanel.CaseInputTextChangedEvent -= new BlankSelectionPanel_CodeInput.CaseInputTextChangedEventHandler (mSelectionPanel_CaseInputTextChangedEvent);
                    SelectionPanel.BlankTypeChangedEvent -= new BlankSelectionPanel.BlankTypeChangedEventHandler (SelectionPanel_BlankTypeChangedEvent);

                    if (SelectionPanel.BlankScalingPanel != null)
                    {
                        SelectionPanel.BlankScalingPanel.ValueChangedEvent -= new BlankScalingPanel.ValueChangedEventHandler (mSelectionPanel_ValueChangedEvent);
                        SelectionPanel.BlankScalingPanel.PanelHeightChangedEvent -= new BlankScalingPanel.PanelHeightChangedEventHandler (mSelectionPanel_PanelHeightChangedEvent);
                    }
                }
            }

            base.Dispose (disposing);
        }
    

        /// <summary>
        /// Builds the derived controls inside the suspended layout, so they exist before the
        /// constructor continues.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            InitializePanelControlsDerived();
            // 
            // NewBlankPanel_CodeInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NewBlankPanel_CodeInput";
            this.ResumeLayout(false);
        }
    }
}
