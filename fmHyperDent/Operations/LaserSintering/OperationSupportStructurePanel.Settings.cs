/*
 * Builds the numeric input controls for the support-structure parameters and wires them to one
 * shared change handler. It also computes the panel's height from the two parameter tables, and
 * wraps the labeled-tag inputs in properties that can be set from code without triggering a tag
 * update. When the part control is initialised, it picks the part to work on, starts the command
 * for the tab that is open, and then loads the profile settings. State lives in fields shared with
 * the rest of the partial class, chiefly mSupportParameters, mSelectedPart and the mCustomUpDown
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using fmAppBaseLib;
using fmCalculationInfoLib;
using fmCommandBase;
using velteZo;
using fmDevice;
using fmGeo3dLib;
using fmGraphics3dLib;
using fmHyperDentAPI;
using fmTimberLib;
using fmGlobalsLib;
using fmSupport;
using fmInterfaceBase.Components;
using static fmInterfaceBase.Components.CustomNumericUpDownControl;
using fmCommandBaseLib;
using fmInterfaceBase.Interaction.Graphics;
using WeifenLuo.WinFormsUI.Docking;
using fmInterfaceBase;
using WeifenLuo.WinFormsUI.Docking.assets;
using fmHyperDentAppLib.Dental;
using InfoBoxNS;
using ClippedGCode;
using fmInterfaceBase.Interaction;
using Console = System.Console;
using Size = System.Drawing.Size;
using ControlUtil = landaRex.ControlUtil;
using fmInterfaceBase.Interaction.Operation;
using fmHyperDent.Operations.Foundation;
using Sylenix.Dental;
using fmHyperDent.Operations.DialogConfigProject;
using static fmInterfaceBase.Interaction.OperationTypeInfo;

namespace fmHyperDent.Operations.LaserSintering
{
    public partial class OperationSupportStructurePanel : OperationBasePanel
    {
        #region Initialization methods

        /// <summary>
        /// Creates one CustomNumericUpDownControl per support-structure parameter and places each
        /// in cell (0, 0) of its own table layout panel. Every block follows the same order: size,
        /// add, anchor, range, step, precision, validation mode, initial value and finally the
        /// handler. Each initial value is read from mSupportParameters, so that object must be
        /// filled before this runs.
        /// </summary>
        private void InitializeNumericUpDownSupportStructure()
        {
            // Width is fixed at 100 and height is one pixel above the control's own default. The
            // Left|Right anchor then lets the control stretch with its table column.
            mCustomUpDownPinDiameter = new CustomNumericUpDownControl();
            mCustomUpDownPinDiameter.Size = new Size(100, mCustomUpDownPinDiameter.Size.Height + 1);
            CustomTableLayoutPanelPinDiameter.Controls.Add(mCustomUpDownPinDiameter, 0, 0);
            mCustomUpDownPinDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The distance and diameter fields share the range 0.01 to 50 in steps of 0.01 with
            // two decimals. Zero and negative values cannot be entered.
            mCustomUpDownPinDiameter.Minimum = (decimal)0.01d;
            mCustomUpDownPinDiameter.Maximum = (decimal)50.0d;
            mCustomUpDownPinDiameter.Increment = (decimal)0.01d;
            mCustomUpDownPinDiameter.DecimalPlaces = 2;
            mCustomUpDownPinDiameter.ValMode = ValidationMode.Digits;
            // The stored parameter is a double, so it is cast to decimal for display. It is
            // assigned after the range is set, so it is held against this field's limits.
            mCustomUpDownPinDiameter.Value = (decimal)mSupportParameters.PinDiameter;
            // The handler is attached only after the initial Value is assigned. Filling the
            // control therefore does not reach ValueChangedEvent. All the support-structure
            // spinners feed this same handler.
            mCustomUpDownPinDiameter.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownConDiameter = new CustomNumericUpDownControl();
            mCustomUpDownConDiameter.Size = new Size(100, mCustomUpDownConDiameter.Size.Height + 1);
            CustomTableLayoutPanelConDiameter.Controls.Add(mCustomUpDownConDiameter, 0, 0);
            mCustomUpDownConDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownConDiameter.Minimum = (decimal)0.01d;
            mCustomUpDownConDiameter.Maximum = (decimal)50.0d;
            mCustomUpDownConDiameter.Increment = (decimal)0.01d;
            mCustomUpDownConDiameter.DecimalPlaces = 2;
            mCustomUpDownConDiameter.ValMode = ValidationMode.Digits;
            mCustomUpDownConDiameter.Value = (decimal)mSupportParameters.ConDiameter;
            mCustomUpDownConDiameter.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownConHighness = new CustomNumericUpDownControl();
            mCustomUpDownConHighness.Size = new Size(100, mCustomUpDownConHighness.Size.Height + 1);
            CustomTableLayoutPanelConHighness.Controls.Add(mCustomUpDownConHighness, 0, 0);
            mCustomUpDownConHighness.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownConHighness.Minimum = (decimal)0.01d;
            mCustomUpDownConHighness.Maximum = (decimal)50.0d;
            mCustomUpDownConHighness.Increment = (decimal)0.01d;
            mCustomUpDownConHighness.DecimalPlaces = 2;
            mCustomUpDownConHighness.ValMode = ValidationMode.Digits;
            mCustomUpDownConHighness.Value = (decimal)mSupportParameters.ConHighness;
            mCustomUpDownConHighness.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownConGoInside = new CustomNumericUpDownControl();
            mCustomUpDownConGoInside.Size = new Size(100, mCustomUpDownConGoInside.Size.Height + 1);
            CustomTableLayoutPanelConGoInside.Controls.Add(mCustomUpDownConGoInside, 0, 0);
            mCustomUpDownConGoInside.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownConGoInside.Minimum = (decimal)0.01d;
            mCustomUpDownConGoInside.Maximum = (decimal)50.0d;
            mCustomUpDownConGoInside.Increment = (decimal)0.01d;
            mCustomUpDownConGoInside.DecimalPlaces = 2;
            mCustomUpDownConGoInside.ValMode = ValidationMode.Digits;
            mCustomUpDownConGoInside.Value = (decimal)mSupportParameters.ConGoInside;
            mCustomUpDownConGoInside.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownBarDiameter = new CustomNumericUpDownControl();
            mCustomUpDownBarDiameter.Size = new Size(100, mCustomUpDownBarDiameter.Size.Height + 1);
            CustomTableLayoutPanelBarDiameter.Controls.Add(mCustomUpDownBarDiameter, 0, 0);
            mCustomUpDownBarDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownBarDiameter.Minimum = (decimal)0.01d;
            mCustomUpDownBarDiameter.Maximum = (decimal)50.0d;
            mCustomUpDownBarDiameter.Increment = (decimal)0.01d;
            mCustomUpDownBarDiameter.DecimalPlaces = 2;
            mCustomUpDownBarDiameter.ValMode = ValidationMode.Digits;
            mCustomUpDownBarDiameter.Value = (decimal)mSupportParameters.BarDiameter;
            mCustomUpDownBarDiameter.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownBarDistance = new CustomNumericUpDownControl();
            mCustomUpDownBarDistance.Size = new Size(100, mCustomUpDownBarDistance.Size.Height + 1);
            CustomTableLayoutPanelBarDistance.Controls.Add(mCustomUpDownBarDistance, 0, 0);
            mCustomUpDownBarDistance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownBarDistance.Minimum = (decimal)0.01d;
            mCustomUpDownBarDistance.Maximum = (decimal)50.0d;
            mCustomUpDownBarDistance.Increment = (decimal)0.01d;
            mCustomUpDownBarDistance.DecimalPlaces = 2;
            mCustomUpDownBarDistance.ValMode = ValidationMode.Digits;
            mCustomUpDownBarDistance.Value = (decimal)mSupportParameters.BarDistance;
            mCustomUpDownBarDistance.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownBarZOffset = new CustomNumericUpDownControl();
            mCustomUpDownBarZOffset.Size = new Size(100, mCustomUpDownBarZOffset.Size.Height + 1);
            CustomTableLayoutPanelBarZOffset.Controls.Add(mCustomUpDownBarZOffset, 0, 0);
            mCustomUpDownBarZOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownBarZOffset.Minimum = (decimal)0.01d;
            mCustomUpDownBarZOffset.Maximum = (decimal)50.0d;
            mCustomUpDownBarZOffset.Increment = (decimal)0.01d;
            mCustomUpDownBarZOffset.DecimalPlaces = 2;
            mCustomUpDownBarZOffset.ValMode = ValidationMode.Digits;
            mCustomUpDownBarZOffset.Value = (decimal)mSupportParameters.BarZOffset;
            mCustomUpDownBarZOffset.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownMaximumAngle = new CustomNumericUpDownControl();
            mCustomUpDownMaximumAngle.Size = new Size(100, mCustomUpDownMaximumAngle.Size.Height + 1);
            CustomTableLayoutPanelMaximumAngle.Controls.Add(mCustomUpDownMaximumAngle, 0, 0);
            mCustomUpDownMaximumAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Unlike the length fields, the maximum angle may be zero and spans 0 to 360 in
            // whole-degree steps, with two decimals still shown.
            mCustomUpDownMaximumAngle.Minimum = (decimal)0.00d;
            mCustomUpDownMaximumAngle.Maximum = (decimal)360.0d;
            mCustomUpDownMaximumAngle.Increment = (decimal)1.00d;
            mCustomUpDownMaximumAngle.DecimalPlaces = 2;
            mCustomUpDownMaximumAngle.ValMode = ValidationMode.Digits;
            mCustomUpDownMaximumAngle.Value = (decimal)mSupportParameters.MaximumAngle;
            mCustomUpDownMaximumAngle.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownSafetyOffset = new CustomNumericUpDownControl();
            mCustomUpDownSafetyOffset.Size = new Size(100, mCustomUpDownSafetyOffset.Size.Height + 1);
            CustomTableLayoutPanelSafetyOffset.Controls.Add(mCustomUpDownSafetyOffset, 0, 0);
            mCustomUpDownSafetyOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownSafetyOffset.Minimum = (decimal)0.01d;
            mCustomUpDownSafetyOffset.Maximum = (decimal)50.0d;
            mCustomUpDownSafetyOffset.Increment = (decimal)0.01d;
            mCustomUpDownSafetyOffset.DecimalPlaces = 2;
            mCustomUpDownSafetyOffset.ValMode = ValidationMode.Digits;
            mCustomUpDownSafetyOffset.Value = (decimal)mSupportParameters.SafetyOffset;
            mCustomUpDownSafetyOffset.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownBorderLength = new CustomNumericUpDownControl();
            mCustomUpDownBorderLength.Size = new Size(100, mCustomUpDownBorderLength.Size.Height + 1);
            CustomTableLayoutPanelBorderLength.Controls.Add(mCustomUpDownBorderLength, 0, 0);
            mCustomUpDownBorderLength.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownBorderLength.Minimum = (decimal)0.01d;
            mCustomUpDownBorderLength.Maximum = (decimal)50.0d;
            mCustomUpDownBorderLength.Increment = (decimal)0.01d;
            mCustomUpDownBorderLength.DecimalPlaces = 2;
            mCustomUpDownBorderLength.ValMode = ValidationMode.Digits;
            mCustomUpDownBorderLength.Value = (decimal)mSupportParameters.BorderLength;
            mCustomUpDownBorderLength.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownInnerDistance = new CustomNumericUpDownControl();
            mCustomUpDownInnerDistance.Size = new Size(100, mCustomUpDownInnerDistance.Size.Height + 1);
            CustomTableLayoutPanelInnerDistance.Controls.Add(mCustomUpDownInnerDistance, 0, 0);
            mCustomUpDownInnerDistance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownInnerDistance.Minimum = (decimal)0.01d;
            mCustomUpDownInnerDistance.Maximum = (decimal)50.0d;
            mCustomUpDownInnerDistance.Increment = (decimal)0.01d;
            mCustomUpDownInnerDistance.DecimalPlaces = 2;
            mCustomUpDownInnerDistance.ValMode = ValidationMode.Digits;
            // This spinner sits in the InnerDistance table cell but reads and shows
            // mSupportParameters.GridDistance.
            mCustomUpDownInnerDistance.Value = (decimal)mSupportParameters.GridDistance;
            mCustomUpDownInnerDistance.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownMinimalDistance = new CustomNumericUpDownControl();
            mCustomUpDownMinimalDistance.Size = new Size(100, mCustomUpDownMinimalDistance.Size.Height + 1);
            CustomTableLayoutPanelMinimalDistance.Controls.Add(mCustomUpDownMinimalDistance, 0, 0);
            mCustomUpDownMinimalDistance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownMinimalDistance.Minimum = (decimal)0.01d;
            mCustomUpDownMinimalDistance.Maximum = (decimal)50.0d;
            mCustomUpDownMinimalDistance.Increment = (decimal)0.01d;
            mCustomUpDownMinimalDistance.DecimalPlaces = 2;
            mCustomUpDownMinimalDistance.ValMode = ValidationMode.Digits;
            mCustomUpDownMinimalDistance.Value = (decimal)mSupportParameters.MinimalDistance;
            mCustomUpDownMinimalDistance.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownDistToPrep = new CustomNumericUpDownControl();
            mCustomUpDownDistToPrep.Size = new Size(100, mCustomUpDownDistToPrep.Size.Height + 1);
            CustomTableLayoutPanelDistToPrep.Controls.Add(mCustomUpDownDistToPrep, 0, 0);
            mCustomUpDownDistToPrep.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownDistToPrep.Minimum = (decimal)0.01d;
            mCustomUpDownDistToPrep.Maximum = (decimal)50.0d;
            mCustomUpDownDistToPrep.Increment = (decimal)0.01d;
            mCustomUpDownDistToPrep.DecimalPlaces = 2;
            mCustomUpDownDistToPrep.ValMode = ValidationMode.Digits;
            mCustomUpDownDistToPrep.Value = (decimal)mSupportParameters.DistToPrep;
            mCustomUpDownDistToPrep.ValueChangedEvent += new ValueChanged(ValueChangedEvent);

            mCustomUpDownPinSegmentAngle = new CustomNumericUpDownControl();
            mCustomUpDownPinSegmentAngle.Size = new Size(100, mCustomUpDownPinSegmentAngle.Size.Height + 1);
            CustomTableLayoutPanelPinSegmentAngle.Controls.Add(mCustomUpDownPinSegmentAngle, 0, 0);
            mCustomUpDownPinSegmentAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The pin segment angle is limited to 1 through 120 with a step of 1, so zero cannot
            // be entered here.
            mCustomUpDownPinSegmentAngle.Minimum = (decimal)1;
            mCustomUpDownPinSegmentAngle.Maximum = (decimal)120;
            mCustomUpDownPinSegmentAngle.Increment = (decimal)1;
            mCustomUpDownPinSegmentAngle.DecimalPlaces = 2;
            mCustomUpDownPinSegmentAngle.ValMode = ValidationMode.Digits;
            mCustomUpDownPinSegmentAngle.Value = (decimal)mSupportParameters.PinSegmentAngle;
            mCustomUpDownPinSegmentAngle.ValueChangedEvent += new ValueChanged(ValueChangedEvent);
            
        }



        #endregion Initialization methods

        #region Properties
        /// <summary>
        /// Returns the panel height needed to show the taller of the two tab pages. As a side
        /// effect, it rewrites the row styles of both parameter tables.
        /// </summary>
        protected override int BasisHeight
        {
            get
            {
                // we simply rely on the fact that basis height is the one of the first tab page in this property and don't change it
                // when switching tabs.
                // therefore we have to make sure in OnLoad, that first tabPageSupportStructure is selected

                // adjust row heights in support structure table

                CustomTableLayoutPanelSupportStructureParameters.RowStyles[1] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxMode, false));
                // Rows 1 to 3 of the support table become absolute heights equal to their group
                // boxes (mode, shape, general). Row 0 keeps whatever style it already had. The
                // table's total height then reflects the current content of the group boxes.
                CustomTableLayoutPanelSupportStructureParameters.RowStyles[2] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxShape, false));
                CustomTableLayoutPanelSupportStructureParameters.RowStyles[3] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxGeneral, false));

                // adjust row heights in labeled tag table

                CustomTableLayoutPanelLabeledTagParameters.RowStyles[1] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxFont, false));
                // Rows 1 to 4 of the labeled-tag table are sized the same way from the font, text,
                // placement and second general group boxes.
                CustomTableLayoutPanelLabeledTagParameters.RowStyles[2] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxText, false));
                CustomTableLayoutPanelLabeledTagParameters.RowStyles[3] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxPlacement, false));
                CustomTableLayoutPanelLabeledTagParameters.RowStyles[4] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxGeneral2, false));

                // The height is the taller of the two tables, so switching tabs needs no resize.
                // For example, tables of 300 and 350 pixels give 350. The double result is
                // truncated to int.
                int valueHeight = (int)Math.Max(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelSupportStructureParameters),
                                                ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelLabeledTagParameters));

                // Adds the base panel height and the tab control's own height to the table height.
                // With a base of 120, tables of 350 and a tab control of 30, this returns 500.
                int basisHeight = base.BasisHeight +
                                  valueHeight +
                                  ControlUtil.GetTabControlHeight(tabControl);                                  
                return basisHeight;
            }
        }

        #endregion Properties

        #region Properties

        /// <summary>
        /// Setting the font type also copies it into the text of the font button. The null check
        /// lets the value be stored before the button exists.
        /// </summary>
        string FontType
        {
            get { return mFontType; }
            set
            {
                mFontType = value;
                if (buttonFontView != null)
                    buttonFontView.Text = mFontType;
            }
        }
        /// <summary>
        /// This is a plain wrapper around mOutlineClosed. No control is updated when it is set.
        /// </summary>
        bool OutlineClosed
        {
            get { return mOutlineClosed; }
            set { mOutlineClosed = value; }
        }
        /// <summary>
        /// This and the following numeric wrappers read straight from their spinners. Each setter
        /// first detaches OnLabeledTagValueChanged, then assigns, then reattaches it. As a result,
        /// a value set from code does not call UpdateLabeledTagParameters.
        /// </summary>
        decimal TextHeight
        {
            get { return mCustomUpDownTextHeight.Value; }
            set
            {
                // If the handler was not attached beforehand, the -= does nothing and the += below
                // attaches it. So after any set, exactly one more subscription from this path
                // exists.
                mCustomUpDownTextHeight.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownTextHeight.Value = value;
                mCustomUpDownTextHeight.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        decimal TextDepth
        {
            get { return mCustomUpDownTextDepth.Value; }
            set
            {
                mCustomUpDownTextDepth.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownTextDepth.Value = value;
                mCustomUpDownTextDepth.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        /// <summary>
        /// The combo box wrappers pass the selected item through directly. Unlike the spinner
        /// wrappers, they do not detach any handler while setting it.
        /// </summary>
        object ContentType
        {
            get { return comboBoxTextContent.SelectedItem; }
            set { comboBoxTextContent.SelectedItem = value; }
        }
        object ContentPattern
        {
            get { return comboBoxTextContentPattern.SelectedItem; }
            set { comboBoxTextContentPattern.SelectedItem = value; }
        }
        /// <summary>
        /// The spinner holds a decimal. Reading truncates toward zero to an int, for example 12.7
        /// becomes 12, and writing widens the int back to decimal.
        /// </summary>
        int ContentMaxChars
        {
            get { return (int)mCustomUpDownContentMaxChars.Value; }
            set
            {
                mCustomUpDownContentMaxChars.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownContentMaxChars.Value = (decimal)value;
                mCustomUpDownContentMaxChars.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        decimal PartDistance
        {
            get { return mCustomUpDownPartDistance.Value; }
            set
            {
                mCustomUpDownPartDistance.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownPartDistance.Value = value;
                mCustomUpDownPartDistance.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        decimal PlaneThickness
        {
            get { return mCustomUpDownPlaneThickness.Value; }
            set
            {
                mCustomUpDownPlaneThickness.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownPlaneThickness.Value = value;
                mCustomUpDownPlaneThickness.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        decimal PlaneSlope
        {
            get { return mCustomUpDownPlaneSlope.Value; }
            set
            {
                mCustomUpDownPlaneSlope.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownPlaneSlope.Value = value;
                mCustomUpDownPlaneSlope.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        /// <summary>
        /// The connector count is the combo box's selected index, not the selected item's value.
        /// Setting it selects the entry at that position, and -1 clears the selection.
        /// </summary>
        int ConnectorCount
        {
            get { return comboBoxConnectorCount.SelectedIndex; }
            set { comboBoxConnectorCount.SelectedIndex = value; }
        }
        decimal ConnectorRadius
        {
            get { return mCustomUpDownConnectorRadius.Value; }
            set
            {
                mCustomUpDownConnectorRadius.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownConnectorRadius.Value = value;
                mCustomUpDownConnectorRadius.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        decimal ConnectorSlope
        {
            get { return mCustomUpDownConnectorSlope.Value; }
            set
            {
                mCustomUpDownConnectorSlope.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownConnectorSlope.Value = value;
                mCustomUpDownConnectorSlope.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        /// <summary>
        /// This is the labeled-tag maximum angle spinner. It is separate from the support-structure
        /// mCustomUpDownMaximumAngle control and follows the same detach, set, reattach pattern as
        /// the other tag wrappers.
        /// </summary>
        decimal MaximumAngle2
        {
            get { return mCustomUpDownMaximumAngle2.Value; }
            set
            {
                mCustomUpDownMaximumAngle2.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownMaximumAngle2.Value = value;
                mCustomUpDownMaximumAngle2.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        decimal Offset
        {
            get { return mCustomUpDownOffset.Value; }
            set
            {
                mCustomUpDownOffset.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownOffset.Value = value;
                mCustomUpDownOffset.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }
        /// <summary>
        /// This is the labeled-tag distance spinner, separate from the support-structure
        /// mCustomUpDownDistToPrep control.
        /// </summary>
        decimal DistToPrep2
        {
            get { return mCustomUpDownDistToPrep2.Value; }
            set
            {
                mCustomUpDownDistToPrep2.ValueChangedEvent -= OnLabeledTagValueChanged;
                mCustomUpDownDistToPrep2.Value = value;
                mCustomUpDownDistToPrep2.ValueChangedEvent += OnLabeledTagValueChanged;
            }
        }

        #endregion

        #region Control event methods

        /// <summary>
        /// This is the shared handler attached to the labeled-tag spinners. A user edit in any of
        /// them rebuilds the tag parameters through UpdateLabeledTagParameters. The property
        /// setters above detach it so that values set from code do not do this.
        /// </summary>
        private void OnLabeledTagValueChanged()
        {
            UpdateLabeledTagParameters();
        }

        #endregion Control event methods

        #region Support methods

        private void LoadSettings()
        {
        }

        private void SaveSettings()
        {
        }

        #endregion Support methods

        #region Public interface methods

        /// <summary>
        /// Returns true only when the base initialisation succeeds and a model view with a scene is
        /// present. In that case it chooses mSelectedPart, starts the command for the open tab, and
        /// loads the profile settings. In all other cases it returns false without changing the
        /// selection or commands.
        /// </summary>
        public override bool InitializePartControl(DockPanel dockPanel, IModelView modelView, Sylenix.Dental.ObjectSelection selection,
                            bool saveRestoreView)
        {
            // The base call runs first, so none of the panel-specific setup happens if the base
            // rejects the view.
            if (base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
            {
                // A missing model view or scene makes the method fall through to return false,
                // even though the base call succeeded.
                if (modelView != null && modelView.Controller.Scene != null)
                {
                    // If the selection is empty, mSelectedPart keeps whatever value it already
                    // had. The fallback below runs only if that value is null.
                    if (selection.GetObjects().Length > 0)
                    {
                        // Only the first selected object is used. If it is not a NestedPart, the
                        // as-cast yields null and the blank-model fallback is tried.
                        mSelectedPart = selection.GetObjects()[0] as NestedPart;
                    }
                    // This falls back to the first part of the blank model from the command
                    // context when nothing usable was selected.
                    if (mSelectedPart == null)
                    {
                        // The blank model may be null, which the null-conditional call below
                        // handles. In that case parts is null and mSelectedPart stays null.
                        BlankModel blank = fmInterfaceBase.Globals.GetCommandContext().GetBlankModelFromContext(true);
                        NestedPart[] parts = blank?.GetParts();
                        // Both a null part array and an empty one leave mSelectedPart unchanged.
                        if (parts != null && parts.Length > 0)
                        {
                            // Only the first part of the blank model is taken, whatever the number
                            // of parts.
                            mSelectedPart = parts[0];
                        }
                    }
                    
                    // update CommandExe according currently selected tab

                    if (tabControl.SelectedTab.Name == tabPageSupportStructure.Name)
                    {
                        // allow current interactive commands to be used (here: profile line)
                        ShowSelectProfile(true);

                        // get/set profile and call CreateGeneric3dObject for support structure

                        SetSupportStructureCommandExe();
                    }

                    else if (tabControl.SelectedTab.Name == tabPageLabeledTag.Name)
                    {
                        // allow current interactive commands to be used (here: profile line)
                        ShowSelectProfile(true);

                        // get/set profile and call CreateGeneric3dObject for labeled tag

                        SetLabeledTagCommandExe();
                    }
                    
                    // try to load settings from different source + set up support profile
                    LoadProfileSettings();

                    // True is returned once the tab's command and the profile settings have been
                    // set up, even if mSelectedPart is still null.
                    return true;
                }
            }

            // Reached when the base initialisation fails or when there is no model view or scene.
            return false;
        }

        #endregion Public interface methods
    }
}
