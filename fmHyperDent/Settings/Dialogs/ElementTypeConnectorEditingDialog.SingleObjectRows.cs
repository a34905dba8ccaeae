/*
 * Sets up the WinForms controls for the part-type selector and the single-object settings rows of
 * the connector editing dialog: shape, width, angle, diameter, distance to prep and pins below the
 * emergence profile. Layout_Suspend and Layout_Resume act as a matched pair around control
 * construction. The first suspends layout on every nested table panel, the main panel and the
 * form; the second resumes them in the same order and runs one layout pass at the end. Each
 * InitializeComponent method sets a bold caption label's anchor, font, name, tab index, Tag key
 * and default text. Numeric rows also build a one-row, two-column table panel whose fixed right
 * column holds a regular-weight unit label. When these methods run between the suspend and resume
 * calls, the many property changes do not each trigger a relayout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase;
using landaRex;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class ElementTypeConnectorEditingDialog : Form
    {
        #region Initialization

        /// <summary>
        /// Each SuspendLayout here must be matched by a ResumeLayout in Layout_Resume on the same
        /// control, because WinForms keeps a suspend count per control. A panel added here but not
        /// there would keep ignoring layout requests for its children. Leaf row panels come first,
        /// then the section panels (North, Middle, South, the four object groups), then the main
        /// panel, and the form itself is last.
        /// </summary>
        private void Layout_Suspend()
        {
            CustomTableLayoutPanelToolbar.SuspendLayout();
            CustomTableLayoutPanelSingleObjectWidth.SuspendLayout();
            CustomTableLayoutPanelSingleObjectAngle.SuspendLayout();
            CustomTableLayoutPanelSingleObjectDiameter.SuspendLayout();
            CustomTableLayoutPanelSingleObjectDistToPrep.SuspendLayout();
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.SuspendLayout();
            CustomTableLayoutPanelSingleObjectIgnoreEquator.SuspendLayout();
            CustomTableLayoutPanelSingleObjectGroupSize.SuspendLayout();
            CustomTableLayoutPanelSingleObjectPinDistance.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectWidth.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectAngle.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectDiameter.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectDistToPrep.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectIgnoreEquator.SuspendLayout();
            CustomTableLayoutPanelPontics.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectPinDistanceInner.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectPinDistanceOuter.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.SuspendLayout();
            CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.SuspendLayout();
            CustomTableLayoutPanelUpperDentureWidth.SuspendLayout();
            CustomTableLayoutPanelUpperDentureAngle.SuspendLayout();
            CustomTableLayoutPanelUpperDentureDiameter.SuspendLayout();
            CustomTableLayoutPanelUpperDentureDistToPrep.SuspendLayout();
            CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.SuspendLayout();
            CustomTableLayoutPanelUpperDentureIgnoreEquator.SuspendLayout();
            CustomTableLayoutPanelUpperDentureGroupSize.SuspendLayout();
            CustomTableLayoutPanelUpperDenturePinDistance.SuspendLayout();
            CustomTableLayoutPanelLowerDentureWidth.SuspendLayout();
            CustomTableLayoutPanelLowerDentureAngle.SuspendLayout();
            CustomTableLayoutPanelLowerDentureDiameter.SuspendLayout();
            CustomTableLayoutPanelLowerDentureDistToPrep.SuspendLayout();
            CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.SuspendLayout();
            CustomTableLayoutPanelLowerDentureIgnoreEquator.SuspendLayout();
            CustomTableLayoutPanelLowerDentureGroupSizeInner.SuspendLayout();
            CustomTableLayoutPanelLowerDentureGroupSize.SuspendLayout();
            CustomTableLayoutPanelLowerDenturePinDistanceInner.SuspendLayout();
            CustomTableLayoutPanelLowerDenturePinDistance.SuspendLayout();
            CustomTableLayoutPanelNorth.SuspendLayout();
            CustomTableLayoutPanelMiddle.SuspendLayout();
            CustomTableLayoutPanelSouth.SuspendLayout();
            CustomTableLayoutPanelSingleObject.SuspendLayout();
            CustomTableLayoutPanelBridgeObject.SuspendLayout();
            CustomTableLayoutPanelUpperDenture.SuspendLayout();
            CustomTableLayoutPanelLowerDenture.SuspendLayout();
            CustomTableLayoutPanelMain.SuspendLayout();
            // The form's own suspension comes after all child panels, so the whole tree is held
            // while properties are set.
            SuspendLayout();
        }

        /// <summary>
        /// Undoes Layout_Suspend control by control, in the same order. ResumeLayout(false) only
        /// lowers the suspend count and does not lay out the control. Passing true would make each
        /// panel lay out immediately. Inner rows would then be arranged again each time an
        /// enclosing panel was resumed and resized them.
        /// </summary>
        private void Layout_Resume()
        {
            // Resumed in the same leaf-to-container order as in Layout_Suspend, so every panel
            // that was suspended is released exactly once.
            CustomTableLayoutPanelToolbar.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectWidth.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectAngle.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectDiameter.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectDistToPrep.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectIgnoreEquator.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectGroupSize.ResumeLayout(false);
            CustomTableLayoutPanelSingleObjectPinDistance.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectWidth.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectAngle.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectDiameter.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectDistToPrep.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectIgnoreEquator.ResumeLayout(false);
            CustomTableLayoutPanelPontics.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectPinDistanceInner.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectPinDistanceOuter.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.ResumeLayout(false);
            CustomTableLayoutPanelUpperDentureWidth.ResumeLayout(false);
            CustomTableLayoutPanelUpperDentureAngle.ResumeLayout(false);
            CustomTableLayoutPanelUpperDentureDiameter.ResumeLayout(false);
            CustomTableLayoutPanelUpperDentureDistToPrep.ResumeLayout(false);
            CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.ResumeLayout(false);
            CustomTableLayoutPanelUpperDentureIgnoreEquator.ResumeLayout(false);
            CustomTableLayoutPanelUpperDentureGroupSize.ResumeLayout(false);
            CustomTableLayoutPanelUpperDenturePinDistance.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureWidth.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureAngle.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureDiameter.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureDistToPrep.ResumeLayout(false);
            CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureIgnoreEquator.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureGroupSizeInner.ResumeLayout(false);
            CustomTableLayoutPanelLowerDentureGroupSize.ResumeLayout(false);
            CustomTableLayoutPanelLowerDenturePinDistanceInner.ResumeLayout(false);
            CustomTableLayoutPanelLowerDenturePinDistance.ResumeLayout(false);
            CustomTableLayoutPanelNorth.ResumeLayout(false);
            CustomTableLayoutPanelMiddle.ResumeLayout(false);
            CustomTableLayoutPanelSouth.ResumeLayout(false);
            CustomTableLayoutPanelSingleObject.ResumeLayout(false);
            CustomTableLayoutPanelBridgeObject.ResumeLayout(false);
            CustomTableLayoutPanelUpperDenture.ResumeLayout(false);
            CustomTableLayoutPanelLowerDenture.ResumeLayout(false);
            CustomTableLayoutPanelMain.ResumeLayout(false);
            // The form is released last, after every panel inside it already accepts layout again.
            ResumeLayout(false);
            // A single layout pass over the whole form positions all rows once, now that no
            // control in the tree is suspended.
            PerformLayout();
        }

        /// <summary>
        /// Caption label and selector for the part type. The label gets TabIndex 1 and the combo
        /// box TabIndex 3, so the combo comes after the label in tab order within their shared
        /// container.
        /// </summary>
        private void InitializeComponentPartType()
        {
            labelPartType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPartType.AutoSize = true;
            // Caption labels in this file all use the same family and size in bold, while unit
            // labels use the regular style. Each font is obtained through ObjectCache.GetFont
            // rather than constructed here.
            labelPartType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPartType.Name = "labelPartType";
            labelPartType.TabIndex = 1;
            // The Tag holds a key string, while Text is the text shown until something replaces
            // it. A caption that comes out wrong should be traced through both values.
            labelPartType.Tag = "General_Type";
            labelPartType.Text = "Type";
            comboBoxPartType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // DropDownList lets the user pick only an existing entry and not type free text. No
            // items are added in this method, so the list is empty until it is filled elsewhere.
            comboBoxPartType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPartType.FormattingEnabled = true;
            comboBoxPartType.Name = "comboBoxPartType";
            comboBoxPartType.TabIndex = 3;
        }

        /// <summary>
        /// Same label-and-combo pattern as the part type, using its own Tag key and the default
        /// text "Shape".
        /// </summary>
        private void InitializeComponentSingleObjectShapeType()
        {
            labelSingleObjectShapeType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectShapeType.AutoSize = true;
            labelSingleObjectShapeType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSingleObjectShapeType.Name = "labelSingleObjectShapeType";
            labelSingleObjectShapeType.TabIndex = 1;
            labelSingleObjectShapeType.Tag = "Form_Settings_Connector_ShapeType";
            labelSingleObjectShapeType.Text = "Shape";
            comboBoxSingleObjectShapeType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBoxSingleObjectShapeType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSingleObjectShapeType.FormattingEnabled = true;
            comboBoxSingleObjectShapeType.Name = "comboBoxSingleObjectShapeType";
            comboBoxSingleObjectShapeType.TabIndex = 3;
        }

        /// <summary>
        /// Width row: a bold caption plus a nested panel that reserves a fixed-width cell on the
        /// right for the "mm" unit label.
        /// </summary>
        private void InitializeComponentSingleObjectWidth()
        {
            labelSingleObjectWidth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectWidth.AutoSize = true;
            labelSingleObjectWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSingleObjectWidth.Name = "labelSingleObjectWidth";
            labelSingleObjectWidth.TabIndex = 5;
            labelSingleObjectWidth.Tag = "Math_Width";
            labelSingleObjectWidth.Text = "Width";
            // Two columns: column 0 has SizeType.Percent 100 and takes all width left over, and
            // column 1 is fixed at Globals.OperationPanelUnitColumnWidth. If the panel is 200
            // pixels wide and the constant were 40, column 0 would get 160 and the unit label 40.
            CustomTableLayoutPanelSingleObjectWidth.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectWidth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectWidth.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // Controls.Add(control, column, row) places the unit label at column 1, row 0. This
            // method puts nothing into column 0.
            CustomTableLayoutPanelSingleObjectWidth.Controls.Add(labelSingleObjectWidthMM, 1, 0);
            // Fill docking makes the nested panel take the whole cell it is placed in. Without it
            // the two-column split would apply to the panel's default size, not the cell.
            CustomTableLayoutPanelSingleObjectWidth.Dock = DockStyle.Fill;
            // Zero margin keeps the nested panel flush with its parent cell, so its unit column
            // lines up with other rows built the same way.
            CustomTableLayoutPanelSingleObjectWidth.Margin = new Padding(0);
            CustomTableLayoutPanelSingleObjectWidth.Name = "CustomTableLayoutPanelSingleObjectWidth";
            CustomTableLayoutPanelSingleObjectWidth.RowCount = 1;
            // A single row at 100 percent gives the row the panel's full height, and Anchor
            // Left|Right on the unit label then centres it vertically in that row.
            CustomTableLayoutPanelSingleObjectWidth.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectWidth.TabIndex = 10;
            // With Anchor Left|Right the label stretches to the full unit column width.
            // MiddleRight then pushes "mm" against the panel's right edge.
            labelSingleObjectWidthMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectWidthMM.AutoSize = true;
            labelSingleObjectWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSingleObjectWidthMM.Name = "labelSingleObjectWidthMM";
            // TabIndex 0 is the label's order among the controls inside this nested panel, not in
            // the dialog as a whole.
            labelSingleObjectWidthMM.TabIndex = 0;
            labelSingleObjectWidthMM.Tag = "Math_Millimeter_Short";
            labelSingleObjectWidthMM.Text = "mm";
            labelSingleObjectWidthMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Angle row: same structure as the width row, but the unit label shows "deg" with a
        /// degrees key in its Tag.
        /// </summary>
        private void InitializeComponentSingleObjectAngle()
        {
            labelSingleObjectAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectAngle.AutoSize = true;
            labelSingleObjectAngle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSingleObjectAngle.Name = "labelSingleObjectAngle";
            labelSingleObjectAngle.TabIndex = 4;
            labelSingleObjectAngle.Tag = "Math_Angle";
            labelSingleObjectAngle.Text = "Angle";
            // The column layout matches the width row: a stretching column 0 and a fixed unit
            // column 1. Angle and width rows therefore line up when stacked in the same parent.
            CustomTableLayoutPanelSingleObjectAngle.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelSingleObjectAngle.Controls.Add(labelSingleObjectAngleDeg, 1, 0);
            CustomTableLayoutPanelSingleObjectAngle.Dock = DockStyle.Fill;
            CustomTableLayoutPanelSingleObjectAngle.Margin = new Padding(0);
            // The Name string here does not repeat the field name exactly, so code that finds this
            // control by Name must use the string set on this line.
            CustomTableLayoutPanelSingleObjectAngle.Name = "CustomTableLayoutPanelSingleAngle";
            CustomTableLayoutPanelSingleObjectAngle.RowCount = 1;
            CustomTableLayoutPanelSingleObjectAngle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectAngle.TabIndex = 9;
            // The degree label follows the same stretch-and-right-align rule as the millimetre
            // labels, so the units of all rows share a right edge.
            labelSingleObjectAngleDeg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectAngleDeg.AutoSize = true;
            labelSingleObjectAngleDeg.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSingleObjectAngleDeg.Name = "labelSingleObjectAngleDeg";
            labelSingleObjectAngleDeg.TabIndex = 0;
            labelSingleObjectAngleDeg.Tag = "Math_Degrees_Short";
            labelSingleObjectAngleDeg.Text = "deg";
            labelSingleObjectAngleDeg.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Diameter row: same caption plus nested panel with a millimetre unit label as the width
        /// row. Only the names, Tag key and default caption differ.
        /// </summary>
        private void InitializeComponentSingleObjectDiameter()
        {
            labelSingleObjectDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectDiameter.AutoSize = true;
            labelSingleObjectDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSingleObjectDiameter.Name = "labelSingleObjectDiameter";
            labelSingleObjectDiameter.TabIndex = 5;
            labelSingleObjectDiameter.Tag = "Math_Diameter";
            labelSingleObjectDiameter.Text = "Diameter";
            // The panel TabIndex 10 equals that of the width panel. Tab order between controls
            // with equal indices inside one container depends on their order in its Controls
            // collection.
            CustomTableLayoutPanelSingleObjectDiameter.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelSingleObjectDiameter.Controls.Add(labelSingleObjectDiameterMM, 1, 0);
            CustomTableLayoutPanelSingleObjectDiameter.Dock = DockStyle.Fill;
            CustomTableLayoutPanelSingleObjectDiameter.Margin = new Padding(0);
            CustomTableLayoutPanelSingleObjectDiameter.Name = "CustomTableLayoutPanelSingleObjectDiameter";
            CustomTableLayoutPanelSingleObjectDiameter.RowCount = 1;
            CustomTableLayoutPanelSingleObjectDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectDiameter.TabIndex = 10;
            labelSingleObjectDiameterMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectDiameterMM.AutoSize = true;
            labelSingleObjectDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSingleObjectDiameterMM.Name = "labelSingleObjectDiameterMM";
            labelSingleObjectDiameterMM.TabIndex = 0;
            labelSingleObjectDiameterMM.Tag = "Math_Millimeter_Short";
            labelSingleObjectDiameterMM.Text = "mm";
            labelSingleObjectDiameterMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Distance-to-prep row, built the same way as the width and diameter rows with a
        /// millimetre unit label. Its caption Tag uses a key from the set-connectors operation
        /// group, not the settings group.
        /// </summary>
        private void InitializeComponentSingleObjectDistToPrep()
        {
            labelSingleObjectDistToPrep.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectDistToPrep.AutoSize = true;
            labelSingleObjectDistToPrep.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSingleObjectDistToPrep.Name = "labelSingleObjectDistToPrep";
            labelSingleObjectDistToPrep.TabIndex = 6;
            labelSingleObjectDistToPrep.Tag = "Form_Operation_SetConnectors_SupportPin_DistToPrep";
            // The default caption includes a trailing colon, unlike the other captions in this
            // file.
            labelSingleObjectDistToPrep.Text = "Dist to prep:";
            CustomTableLayoutPanelSingleObjectDistToPrep.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectDistToPrep.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // The same fixed unit column width as the other rows keeps the "mm" labels in one
            // vertical line.
            CustomTableLayoutPanelSingleObjectDistToPrep.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelSingleObjectDistToPrep.Controls.Add(labelSingleObjectDistToPrepMM, 1, 0);
            CustomTableLayoutPanelSingleObjectDistToPrep.Dock = DockStyle.Fill;
            CustomTableLayoutPanelSingleObjectDistToPrep.Margin = new Padding(0);
            CustomTableLayoutPanelSingleObjectDistToPrep.Name = "CustomTableLayoutPanelSingleObjectDistToPrep";
            CustomTableLayoutPanelSingleObjectDistToPrep.RowCount = 1;
            CustomTableLayoutPanelSingleObjectDistToPrep.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectDistToPrep.TabIndex = 11;
            labelSingleObjectDistToPrepMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectDistToPrepMM.AutoSize = true;
            labelSingleObjectDistToPrepMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSingleObjectDistToPrepMM.Name = "labelSingleObjectDistToPrepMM";
            labelSingleObjectDistToPrepMM.TabIndex = 0;
            labelSingleObjectDistToPrepMM.Tag = "Math_Millimeter_Short";
            labelSingleObjectDistToPrepMM.Text = "mm";
            labelSingleObjectDistToPrepMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Row for the pins-below-emergence-profile option. It uses the same two-column panel as
        /// the numeric rows, but holds a check box instead of a unit label.
        /// </summary>
        private void InitializeComponentSingleObjectPinBelowEmergenceProfile()
        {
            labelSingleObjectPinBelowEmergenceProfile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelSingleObjectPinBelowEmergenceProfile.AutoSize = true;
            labelSingleObjectPinBelowEmergenceProfile.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelSingleObjectPinBelowEmergenceProfile.Name = "labelSingleObjectPinBelowEmergenceProfile";
            labelSingleObjectPinBelowEmergenceProfile.TabIndex = 22;
            // The caption is a long phrase, and AutoSize with Anchor Left|Right lets the label
            // grow to its text while stretching across its cell.
            labelSingleObjectPinBelowEmergenceProfile.Tag = "Form_Settings_Connector_ConnectorsBelowEmergenceProfile";
            labelSingleObjectPinBelowEmergenceProfile.Text = "Connectors below emergence profile";
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // The check box goes into column 0, the stretching column, at row 0. Column 1 keeps
            // the unit width but stays empty here, so the check box's right edge lines up with the
            // value area of the numeric rows.
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.Controls.Add(checkBoxSingleObjectPinBelowEmergenceProfile, 0, 0);
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.Dock = DockStyle.Fill;
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.Margin = new Padding(0);
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.Name = "CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile";
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.RowCount = 1;
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectPinBelowEmergenceProfile.TabIndex = 23;
            checkBoxSingleObjectPinBelowEmergenceProfile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // BottomLeft places the box itself at the lower left of the check box's bounds; no
            // Text is set on the check box in this method.
            checkBoxSingleObjectPinBelowEmergenceProfile.CheckAlign = ContentAlignment.BottomLeft;
            // Setting Enabled to true matches the WinForms default, so the check box starts
            // clickable whatever state the designer defaults might suggest.
            checkBoxSingleObjectPinBelowEmergenceProfile.Enabled = true;
            // The 5-pixel left margin, versus 3 on the other sides, moves the box slightly in from
            // the cell edge.
            checkBoxSingleObjectPinBelowEmergenceProfile.Margin = new Padding(5, 3, 3, 3);
            checkBoxSingleObjectPinBelowEmergenceProfile.Name = "checkBoxSingleObjectPinBelowEmergenceProfile";
            checkBoxSingleObjectPinBelowEmergenceProfile.TabIndex = 25;
            // UseVisualStyleBackColor lets the check box take its background from the current
            // visual style instead of a fixed colour.
            checkBoxSingleObjectPinBelowEmergenceProfile.UseVisualStyleBackColor = true;
        }

        #endregion
    }
}
