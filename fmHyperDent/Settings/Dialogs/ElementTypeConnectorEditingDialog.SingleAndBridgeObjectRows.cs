/*
 * Sets the layout and appearance properties of already-created controls for the rows of the
 * connector editing dialog that hold single-object and bridge-object settings. Every method here
 * starts with a bold caption label. Most rows then configure a nested two-column
 * CustomTableLayoutPanel, which holds either a fixed-width unit label ("mm", "deg", "pieces") or a
 * check box. The other rows pair the caption with a drop-down-only combo box. None of the methods
 * creates a control or calls another method, so all referenced fields must hold instances before
 * any of them runs, or the first property access throws a NullReferenceException.
 */
using System.Drawing;

using System.Windows.Forms;

using fmAppBase;
using fmAppBase.Controls;
using fmInterfaceBase;

using fmHyperDentAPI;

using landaRex;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class ElementTypeConnectorEditingDialog : Form
    { 		
        /// <summary>
        /// Prepares the "Ignore equator" row: a bold caption label plus a nested panel whose first
        /// cell holds the check box. The check box itself has no Text, so the caption label is its
        /// only visible description.
        /// </summary>
        private void InitializeComponentSingleObjectIgnoreEquator()
        {
            labelSingleObjectIgnoreEquator.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelSingleObjectIgnoreEquator.AutoSize = true;
            // Caption labels use 8.25-point bold through ObjectCache.GetFont, which takes the same
            // arguments as the Font constructor; the final 0 is the GDI character set argument,
            // which corresponds to ANSI.
            labelSingleObjectIgnoreEquator.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSingleObjectIgnoreEquator.Name = "labelSingleObjectIgnoreEquator";
            labelSingleObjectIgnoreEquator.TabIndex = 22;
            // Tag carries a key string separate from the English Text below, so the two can differ
            // without affecting each other.
            labelSingleObjectIgnoreEquator.Tag = "Form_Settings_Connector_IgnoreEquator";
            labelSingleObjectIgnoreEquator.Text = "Ignore equator";

             // Column 0 takes 100% of the remaining width and column 1 has the fixed width
             // Globals.OperationPanelUnitColumnWidth, the same value most other rows use, so their
             // unit columns line up. Column 1 is left empty in this row.
             CustomTableLayoutPanelSingleObjectIgnoreEquator.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectIgnoreEquator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectIgnoreEquator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // The check box goes into column 0, row 0, the stretching cell, rather than the fixed
            // unit column used by the measurement rows.
            CustomTableLayoutPanelSingleObjectIgnoreEquator.Controls.Add(checkBoxSingleObjectIgnoreEquator, 0, 0);
            CustomTableLayoutPanelSingleObjectIgnoreEquator.Dock = System.Windows.Forms.DockStyle.Fill;
            // A zero margin plus DockStyle.Fill makes the nested panel cover its host cell
            // exactly, so its columns line up with the other nested panels.
            CustomTableLayoutPanelSingleObjectIgnoreEquator.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelSingleObjectIgnoreEquator.Name = "CustomTableLayoutPanelSingleObjectIgnoreEquator";
            CustomTableLayoutPanelSingleObjectIgnoreEquator.RowCount = 1;
            CustomTableLayoutPanelSingleObjectIgnoreEquator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectIgnoreEquator.TabIndex = 23;

            // Anchoring left and right without top or bottom stretches the control across its
            // table cell and centers it vertically.
            checkBoxSingleObjectIgnoreEquator.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            // BottomLeft puts the check mark at the left edge of the control's area and low within
            // its height.
            checkBoxSingleObjectIgnoreEquator.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            checkBoxSingleObjectIgnoreEquator.Enabled = true;
            // The 5-pixel left margin, instead of the default 3, moves the check box slightly
            // inward from the cell edge. The other sides stay at 3.
            checkBoxSingleObjectIgnoreEquator.Margin = new Padding(5, 3, 3, 3);
            checkBoxSingleObjectIgnoreEquator.Name = "checkBoxSingleObjectIgnoreEquator"; 
            // TabIndex only orders the control among siblings in the same parent, so 25 here is
            // compared only with other controls inside the nested panel, not with the caption's
            // 22.
            checkBoxSingleObjectIgnoreEquator.TabIndex = 25;
            checkBoxSingleObjectIgnoreEquator.UseVisualStyleBackColor = true; 
        }


        /// <summary>
        /// Prepares the arrangement strategy row: a bold caption and a combo box placed directly in
        /// the row, with no nested panel or unit column. No items are added here, so the combo box
        /// is empty when this method returns.
        /// </summary>
        private void InitializeComponentSingleObjectStrategyType()
        {
            labelSingleObjectStrategyType.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelSingleObjectStrategyType.AutoSize = true;
            labelSingleObjectStrategyType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSingleObjectStrategyType.Name = "labelSingleObjectStrategyType";
            labelSingleObjectStrategyType.TabIndex = 1;
            labelSingleObjectStrategyType.Tag = "Form_Settings_Connector_ArrangementStrategy";
            labelSingleObjectStrategyType.Text = "Arrangement strategy";

            comboBoxSingleObjectStrategyType.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            // DropDownList lets the user pick only from existing items and blocks typed text, so
            // the selection can only be one of the items the list is filled with.
            comboBoxSingleObjectStrategyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxSingleObjectStrategyType.FormattingEnabled = true;
            comboBoxSingleObjectStrategyType.Name = "comboBoxSingleObjectStrategyType";
            comboBoxSingleObjectStrategyType.TabIndex = 3;
        }

        /// <summary>
        /// Prepares the group size row: a nested panel with the "pieces" unit label and a bold
        /// caption. Unlike the other measurement rows, this one does not use the shared Globals
        /// width for its unit column.
        /// </summary>
        private void InitializeComponentSingleObjectGroupSize()
        {
            CustomTableLayoutPanelSingleObjectGroupSize.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectGroupSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // Column 1 is a fixed 51 pixels, where the other rows use
            // Globals.OperationPanelUnitColumnWidth, so the "pieces" text gets its own set width.
            CustomTableLayoutPanelSingleObjectGroupSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            CustomTableLayoutPanelSingleObjectGroupSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            // The unit label sits in column 1, row 0. Column 0, the stretching cell, gets no
            // control in this method.
            CustomTableLayoutPanelSingleObjectGroupSize.Controls.Add(labelSingleObjectGroupSizepcs, 1, 0);
            CustomTableLayoutPanelSingleObjectGroupSize.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelSingleObjectGroupSize.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelSingleObjectGroupSize.Name = "CustomTableLayoutPanelSingleObjectGroupSize";
            CustomTableLayoutPanelSingleObjectGroupSize.RowCount = 1;
            CustomTableLayoutPanelSingleObjectGroupSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectGroupSize.TabIndex = 15;
            
            // No Font is assigned to the unit label. Font is an ambient property in Windows Forms,
            // so the label takes its parent's font and not the regular 8.25-point font set
            // explicitly on the "mm" and "deg" labels.
            labelSingleObjectGroupSizepcs.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelSingleObjectGroupSizepcs.AutoSize = true; 
            labelSingleObjectGroupSizepcs.Name = "labelSingleObjectGroupSizepcs";
            labelSingleObjectGroupSizepcs.TabIndex = 9;
            labelSingleObjectGroupSizepcs.Tag = "General_pieces";
            labelSingleObjectGroupSizepcs.Text = "pieces";
            // MiddleRight keeps the unit text flush with the right edge of its column and
            // vertically centered.
            labelSingleObjectGroupSizepcs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            labelSingleObjectGroupSize.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelSingleObjectGroupSize.AutoSize = true;
            labelSingleObjectGroupSize.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // This caption alone gets an explicit Location and Size. With AutoSize true, the label
            // resizes itself to fit its text, so the 144 by 13 size holds only until that happens.
            labelSingleObjectGroupSize.Location = new System.Drawing.Point(3, 118);
            labelSingleObjectGroupSize.Name = "labelSingleObjectGroupSize";
            labelSingleObjectGroupSize.Size = new System.Drawing.Size(144, 13);
            labelSingleObjectGroupSize.TabIndex = 14;
            labelSingleObjectGroupSize.Tag = "General_GroupSize";
            labelSingleObjectGroupSize.Text = "Group size";
        }
         
        /// <summary>
        /// Prepares the pin distance row: a bold caption and a nested panel that puts an "mm" unit
        /// label in its fixed-width right column. The Bridge width, diameter and distance-to-prep
        /// rows repeat this pattern with their own controls.
        /// </summary>
        private void InitializeComponentSingleObjectPinDistance()
        {
            labelSingleObjectPinDistance.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelSingleObjectPinDistance.AutoSize = true;
            labelSingleObjectPinDistance.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSingleObjectPinDistance.Name = "labelSingleObjectPinDistance";
            labelSingleObjectPinDistance.TabIndex = 5;
            labelSingleObjectPinDistance.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance";
            labelSingleObjectPinDistance.Text = "Distance";

             CustomTableLayoutPanelSingleObjectPinDistance.ColumnCount = 2;
            CustomTableLayoutPanelSingleObjectPinDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // Using the shared Globals width keeps this "mm" column as wide as the unit columns of
            // the other rows that use it. Changing that value moves all of them together.
            CustomTableLayoutPanelSingleObjectPinDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelSingleObjectPinDistance.Controls.Add(labelSingleObjectPinDistanceMM, 1, 0);
            CustomTableLayoutPanelSingleObjectPinDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelSingleObjectPinDistance.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelSingleObjectPinDistance.Name = "CustomTableLayoutPanelSingleObjectPinDistance";
            CustomTableLayoutPanelSingleObjectPinDistance.RowCount = 1;
            CustomTableLayoutPanelSingleObjectPinDistance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjectPinDistance.TabIndex = 10;

             // Unit labels use the same face and size as captions but a regular style, so units
             // look lighter than the bold captions.
             labelSingleObjectPinDistanceMM.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelSingleObjectPinDistanceMM.AutoSize = true;
            labelSingleObjectPinDistanceMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSingleObjectPinDistanceMM.Name = "labelSingleObjectPinDistanceMM";
            // TabIndex 0 sets only this label's place among its siblings in the nested panel.
            // Labels do not take focus by default, so the value has little effect on keyboard
            // navigation.
            labelSingleObjectPinDistanceMM.TabIndex = 0;
            // Every millimeter label in these rows uses the key "Math_Millimeter_Short". Changing
            // it in one place and not the others would make those labels disagree.
            labelSingleObjectPinDistanceMM.Tag = "Math_Millimeter_Short";
            labelSingleObjectPinDistanceMM.Text = "mm";
            labelSingleObjectPinDistanceMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; 
        }

          
        /// <summary>
        /// Prepares the bridge shape row, with the same structure as the arrangement strategy row:
        /// a bold caption and an empty drop-down-only combo box. It reuses TabIndex values 1 and 3,
        /// which only matter among siblings in the same parent.
        /// </summary>
        private void InitializeComponentBridgeObjectShapeType()
        {
            labelBridgeObjectShapeType.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectShapeType.AutoSize = true;
            labelBridgeObjectShapeType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectShapeType.Name = "labelBridgeObjectShapeType";
            labelBridgeObjectShapeType.TabIndex = 1;
            labelBridgeObjectShapeType.Tag = "Form_Settings_Connector_ShapeType";
            labelBridgeObjectShapeType.Text = "Shape";

            comboBoxBridgeObjectShapeType.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            comboBoxBridgeObjectShapeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxBridgeObjectShapeType.FormattingEnabled = true;
            comboBoxBridgeObjectShapeType.Name = "comboBoxBridgeObjectShapeType";
            comboBoxBridgeObjectShapeType.TabIndex = 3;
        }
        /// <summary>
        /// Prepares the bridge width row with the caption, nested panel and "mm" unit pattern. The
        /// caption's TabIndex 5 and the panel's 10 match the pin distance row, which only matters
        /// if both rows share a parent.
        /// </summary>
        private void InitializeComponentBridgeObjectWidth()
        {
            labelBridgeObjectWidth.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectWidth.AutoSize = true;
            labelBridgeObjectWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectWidth.Name = "labelBridgeObjectWidth";
            labelBridgeObjectWidth.TabIndex = 5;
            labelBridgeObjectWidth.Tag = "Math_Width";
            labelBridgeObjectWidth.Text = "Width";

             // The layout steps match the other unit rows: two columns, a single full-height row,
             // docked fill with zero margin, and the unit label in column 1.
             CustomTableLayoutPanelBridgeObjectWidth.ColumnCount = 2;
            CustomTableLayoutPanelBridgeObjectWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,  Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelBridgeObjectWidth.Controls.Add(labelBridgeObjectWidthMM, 1, 0);
            CustomTableLayoutPanelBridgeObjectWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelBridgeObjectWidth.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelBridgeObjectWidth.Name = "CustomTableLayoutPanelBridgeObjectWidth";
            CustomTableLayoutPanelBridgeObjectWidth.RowCount = 1;
            CustomTableLayoutPanelBridgeObjectWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectWidth.TabIndex = 10;

             labelBridgeObjectWidthMM.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectWidthMM.AutoSize = true;
            labelBridgeObjectWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectWidthMM.Name = "labelBridgeObjectWidthMM";
            labelBridgeObjectWidthMM.TabIndex = 0;
            labelBridgeObjectWidthMM.Tag = "Math_Millimeter_Short";
            labelBridgeObjectWidthMM.Text = "mm";
            labelBridgeObjectWidthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; 
        }
        /// <summary>
        /// Prepares the bridge angle row. It follows the unit-row pattern but uses a "deg" label,
        /// and its caption and panel use TabIndex 4 and 9 instead of the 5 and 10 used by the width
        /// and diameter rows.
        /// </summary>
        private void InitializeComponentBridgeObjectAngle()
        {
            labelBridgeObjectAngle.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectAngle.AutoSize = true;
            labelBridgeObjectAngle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectAngle.Name = "labelBridgeObjectAngle";
            labelBridgeObjectAngle.TabIndex = 4;
            labelBridgeObjectAngle.Tag = "Math_Angle";
            labelBridgeObjectAngle.Text = "Angle";

             CustomTableLayoutPanelBridgeObjectAngle.ColumnCount = 2;
            CustomTableLayoutPanelBridgeObjectAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,  Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelBridgeObjectAngle.Controls.Add(labelBridgeObjectAngleDeg, 1, 0);
            CustomTableLayoutPanelBridgeObjectAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelBridgeObjectAngle.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelBridgeObjectAngle.Name = "CustomTableLayoutPanelBridgeObjectAngle";
            CustomTableLayoutPanelBridgeObjectAngle.RowCount = 1;
            CustomTableLayoutPanelBridgeObjectAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectAngle.TabIndex = 9;

             labelBridgeObjectAngleDeg.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectAngleDeg.AutoSize = true;
            labelBridgeObjectAngleDeg.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectAngleDeg.Name = "labelBridgeObjectAngleDeg";
            labelBridgeObjectAngleDeg.TabIndex = 0;
            // The degree label has its own key, "Math_Degrees_Short", so it can be changed without
            // affecting the millimeter labels.
            labelBridgeObjectAngleDeg.Tag = "Math_Degrees_Short";
            labelBridgeObjectAngleDeg.Text = "deg";
            labelBridgeObjectAngleDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight; 
        }
        /// <summary>
        /// Prepares the bridge diameter row with the same caption, nested panel and "mm" structure
        /// as the width row, including the same TabIndex values 5 and 10.
        /// </summary>
        private void InitializeComponentBridgeObjectDiameter()
        {
            labelBridgeObjectDiameter.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectDiameter.AutoSize = true;
            labelBridgeObjectDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectDiameter.Name = "labelBridgeObjectDiameter";
            labelBridgeObjectDiameter.TabIndex = 5;
            labelBridgeObjectDiameter.Tag = "Math_Diameter";
            labelBridgeObjectDiameter.Text = "Diameter";

             CustomTableLayoutPanelBridgeObjectDiameter.ColumnCount = 2;
            CustomTableLayoutPanelBridgeObjectDiameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // The fixed column again uses Globals.OperationPanelUnitColumnWidth, so the diameter
            // unit lines up with the width and angle units above it.
            CustomTableLayoutPanelBridgeObjectDiameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,   Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelBridgeObjectDiameter.Controls.Add(labelBridgeObjectDiameterMM, 1, 0);
            CustomTableLayoutPanelBridgeObjectDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelBridgeObjectDiameter.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelBridgeObjectDiameter.Name = "CustomTableLayoutPanelBridgeObjectDiameter";
            CustomTableLayoutPanelBridgeObjectDiameter.RowCount = 1;
            CustomTableLayoutPanelBridgeObjectDiameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectDiameter.TabIndex = 10;

             labelBridgeObjectDiameterMM.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectDiameterMM.AutoSize = true;
            labelBridgeObjectDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectDiameterMM.Name = "labelBridgeObjectDiameterMM";
            labelBridgeObjectDiameterMM.TabIndex = 0;
            labelBridgeObjectDiameterMM.Tag = "Math_Millimeter_Short";
            labelBridgeObjectDiameterMM.Text = "mm";
            labelBridgeObjectDiameterMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; 
        }
        /// <summary>
        /// Prepares the bridge distance-to-prep row: a bold caption and a nested panel with an "mm"
        /// unit label. Its TabIndex values of 6 and 11 place it just after the width and diameter
        /// rows if they share a parent.
        /// </summary>
        private void InitializeComponentBridgeObjectDistToPrep()
        {
            labelBridgeObjectDistToPrep.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectDistToPrep.AutoSize = true;
            labelBridgeObjectDistToPrep.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectDistToPrep.Name = "labelBridgeObjectDistToPrep";
            labelBridgeObjectDistToPrep.TabIndex = 6;
            // This Tag key starts with "Form_Operation_SetConnectors" instead of the
            // "Form_Settings_Connector" prefix used by other captions here, so changes to either
            // key set should be checked against this label.
            labelBridgeObjectDistToPrep.Tag = "Form_Operation_SetConnectors_SupportPin_DistToPrep";
            // This default Text ends with a colon, unlike the other captions in this file.
            labelBridgeObjectDistToPrep.Text = "Dist to prep:";

             CustomTableLayoutPanelBridgeObjectDistToPrep.ColumnCount = 2;
            CustomTableLayoutPanelBridgeObjectDistToPrep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectDistToPrep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute,   Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelBridgeObjectDistToPrep.Controls.Add(labelBridgeObjectDistToPrepMM, 1, 0);
            CustomTableLayoutPanelBridgeObjectDistToPrep.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelBridgeObjectDistToPrep.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelBridgeObjectDistToPrep.Name = "CustomTableLayoutPanelBridgeObjectDistToPrep";
            CustomTableLayoutPanelBridgeObjectDistToPrep.RowCount = 1;
            CustomTableLayoutPanelBridgeObjectDistToPrep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectDistToPrep.TabIndex = 11;

             labelBridgeObjectDistToPrepMM.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectDistToPrepMM.AutoSize = true;
            labelBridgeObjectDistToPrepMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectDistToPrepMM.Name = "labelBridgeObjectDistToPrepMM";
            labelBridgeObjectDistToPrepMM.TabIndex = 0;
            labelBridgeObjectDistToPrepMM.Tag = "Math_Millimeter_Short";
            labelBridgeObjectDistToPrepMM.Text = "mm";
            labelBridgeObjectDistToPrepMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; 
        }

        /// <summary>
        /// Prepares the "connectors below emergence profile" row, which has the same structure as
        /// the "Ignore equator" row: a bold caption, a nested two-column panel and a check box in
        /// column 0. It reuses the same TabIndex values 22, 23 and 25, which only matter among
        /// siblings in the same parent.
        /// </summary>
        private void InitializeComponentBridgeObjectPinBelowEmergenceProfile()
        {
            labelBridgeObjectPinBelowEmergenceProfile.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            labelBridgeObjectPinBelowEmergenceProfile.AutoSize = true;
            labelBridgeObjectPinBelowEmergenceProfile.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelBridgeObjectPinBelowEmergenceProfile.Name = "labelBridgeObjectPinBelowEmergenceProfile";
            labelBridgeObjectPinBelowEmergenceProfile.TabIndex = 22;
            labelBridgeObjectPinBelowEmergenceProfile.Tag = "Form_Settings_Connector_ConnectorsBelowEmergenceProfile";
            labelBridgeObjectPinBelowEmergenceProfile.Text = "Connectors below emergence profile";

             CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.ColumnCount = 2;
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // As in the "Ignore equator" row, the check box goes into the stretching column 0 and
            // the fixed Globals-width column 1 stays empty, so the box lines up with the value
            // cells of the measurement rows.
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.Controls.Add(checkBoxBridgeObjectPinBelowEmergenceProfile, 0, 0);
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.Margin = new System.Windows.Forms.Padding(0);
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.Name = "CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile";
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.RowCount = 1;
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelBridgeObjectPinBelowEmergenceProfile.TabIndex = 23;

            // The check box settings match the "Ignore equator" box: stretched across the cell,
            // check mark bottom-left, 5-pixel left margin, and no Text, so the caption label
            // describes it.
            checkBoxBridgeObjectPinBelowEmergenceProfile.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            checkBoxBridgeObjectPinBelowEmergenceProfile.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            // Enabled is set to true explicitly here, which is also the default for a new control.
            checkBoxBridgeObjectPinBelowEmergenceProfile.Enabled = true;
            checkBoxBridgeObjectPinBelowEmergenceProfile.Margin = new Padding(5, 3, 3, 3);
            checkBoxBridgeObjectPinBelowEmergenceProfile.Name = "checkBoxBridgeObjectPinBelowEmergenceProfile"; 
            checkBoxBridgeObjectPinBelowEmergenceProfile.TabIndex = 25;
            checkBoxBridgeObjectPinBelowEmergenceProfile.UseVisualStyleBackColor = true; 
        } 
    }    
}
