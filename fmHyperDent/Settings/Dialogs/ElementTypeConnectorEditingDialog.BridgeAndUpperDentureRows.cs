using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.Components;

using landaRex;

namespace fmHyperDent.Settings.Dialogs
{

    public partial class ElementTypeConnectorEditingDialog : Form
    {
        #region Utility Functions

        /// <summary>
        /// Sets up the ignore-equator row: a bold caption label and a two-column row table with the
        /// check box in column 0. The fixed right column stays empty, so the check box lines up
        /// with the value column of rows that carry a unit label.
        /// </summary>
        private void InitializeComponentBridgeObjectIgnoreEquator()
        {
            // Left|Right anchoring stretches the label across its cell. With neither Top nor
            // Bottom set, a table layout centres it vertically in the row.
            this.labelBridgeObjectIgnoreEquator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectIgnoreEquator.AutoSize = true;
            // Captions use the bold font and unit labels the regular one, both 8.25 pt, taken from
            // ObjectCache.
            this.labelBridgeObjectIgnoreEquator.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectIgnoreEquator.Name = "labelBridgeObjectIgnoreEquator";
            this.labelBridgeObjectIgnoreEquator.TabIndex = 22;
            // Tag carries the string id for the caption, in the same form as the ids passed to
            // TranslateStringID. Text holds the English wording.
            this.labelBridgeObjectIgnoreEquator.Tag = "Form_Settings_Connector_IgnoreEquator";
            this.labelBridgeObjectIgnoreEquator.Text = "Ignore equator";
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.ColumnCount = 2;
            // The percent column takes whatever width the fixed unit column leaves.
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.Controls.Add(this.checkBoxBridgeObjectIgnoreEquator, 0, 0);
            // Fill with zero margin makes the row table occupy its whole cell, so its columns line
            // up with those of the other rows.
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.Name = "CustomTableLayoutPanelBridgeObjectIgnoreEquator";
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.RowCount = 1;
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectIgnoreEquator.TabIndex = 23;
            this.checkBoxBridgeObjectIgnoreEquator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // The check box has no text of its own, because its caption is the separate bold
            // label. Only the box is drawn, at the bottom left of its bounds.
            this.checkBoxBridgeObjectIgnoreEquator.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxBridgeObjectIgnoreEquator.Enabled = true;
            this.checkBoxBridgeObjectIgnoreEquator.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxBridgeObjectIgnoreEquator.Name = "checkBoxBridgeObjectIgnoreEquator";
            // TabIndex counts within the row table that holds the check box, not within the
            // dialog.
            this.checkBoxBridgeObjectIgnoreEquator.TabIndex = 25;
            this.checkBoxBridgeObjectIgnoreEquator.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Sets up the pontics row like the ignore-equator row, but with fixed Location and Size
        /// values. Its right column is a fixed 51 pixels instead of
        /// Globals.OperationPanelUnitColumnWidth, so it does not follow a change to that shared
        /// width.
        /// </summary>
        private void InitializeComponentBridgeObjectPontics()
        {
            this.labelPontics.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelPontics.AutoSize = true;
            this.labelPontics.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Location and Size are starting values. Once the label sits in a table layout, its
            // cell decides where it goes.
            this.labelPontics.Location = new System.Drawing.Point(3, 260);
            this.labelPontics.Name = "labelPontics";
            this.labelPontics.Size = new System.Drawing.Size(142, 13);
            this.labelPontics.TabIndex = 22;
            this.labelPontics.Tag = "Form_Operation_SetConnectors_SupportPin_Pontics";
            this.labelPontics.Text = "Connectors at pontic position";
            this.checkBoxPontics.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxPontics.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxPontics.Enabled = true;
            // Inside the row table, the cell sets the position and Left|Right anchoring stretches
            // the width. Of Size, only the 14-pixel height stays.
            this.checkBoxPontics.Location = new System.Drawing.Point(5, 120);
            this.checkBoxPontics.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxPontics.Name = "checkBoxPontics";
            this.checkBoxPontics.Size = new System.Drawing.Size(72, 14);
            this.checkBoxPontics.TabIndex = 25;
            this.checkBoxPontics.UseVisualStyleBackColor = true;
            this.CustomTableLayoutPanelPontics.ColumnCount = 2;
            this.CustomTableLayoutPanelPontics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // At the starting width of 223 pixels set below, the percent column gets 223 - 51 =
            // 172 pixels for the check box. After docking, it gets the docked width minus 51.
            this.CustomTableLayoutPanelPontics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.CustomTableLayoutPanelPontics.Controls.Add(this.checkBoxPontics, 0, 0);
            // Dock Fill replaces the Location and Size below whenever the parent lays out the
            // table.
            this.CustomTableLayoutPanelPontics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelPontics.Location = new System.Drawing.Point(148, 251);
            this.CustomTableLayoutPanelPontics.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelPontics.Name = "CustomTableLayoutPanelPontics";
            this.CustomTableLayoutPanelPontics.RowCount = 1;
            // The single row takes the full table height, for example 32 pixels at the starting
            // size.
            this.CustomTableLayoutPanelPontics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPontics.Size = new System.Drawing.Size(223, 32);
            this.CustomTableLayoutPanelPontics.TabIndex = 23;
        }

        /// <summary>
        /// Sets up the inner-distance row: a bold caption and a row table whose fixed right column
        /// holds the regular "mm" unit label. The percent column to its left takes the rest of the
        /// width.
        /// </summary>
        private void InitializeComponentBridgeObjectPinDistanceInner()
        {
            this.labelBridgeObjectPinDistanceInner.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceInner.AutoSize = true;
            this.labelBridgeObjectPinDistanceInner.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceInner.Name = "labelBridgeObjectPinDistanceInner";
            this.labelBridgeObjectPinDistanceInner.TabIndex = 5;
            this.labelBridgeObjectPinDistanceInner.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance_Inner";
            this.labelBridgeObjectPinDistanceInner.Text = "Distance inner";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.ColumnCount = 2;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.Controls.Add(this.labelBridgeObjectPinDistanceInnerMM, 1, 0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.Name = "CustomTableLayoutPanelBridgeObjectPinDistanceInner";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.RowCount = 1;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInner.TabIndex = 10;
            this.labelBridgeObjectPinDistanceInnerMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceInnerMM.AutoSize = true;
            this.labelBridgeObjectPinDistanceInnerMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceInnerMM.Name = "labelBridgeObjectPinDistanceInnerMM";
            // The unit label's TabIndex 0 counts within its row table.
            this.labelBridgeObjectPinDistanceInnerMM.TabIndex = 0;
            this.labelBridgeObjectPinDistanceInnerMM.Tag = "Math_Millimeter_Short";
            this.labelBridgeObjectPinDistanceInnerMM.Text = "mm";
            // MiddleRight keeps "mm" against the right edge when the stretched label is wider than
            // its text.
            this.labelBridgeObjectPinDistanceInnerMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Same layout as the inner-distance row, with the outer-distance string id and caption.
        /// </summary>
        private void InitializeComponentBridgeObjectPinDistanceOuter()
        {
            this.labelBridgeObjectPinDistanceOuter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceOuter.AutoSize = true;
            this.labelBridgeObjectPinDistanceOuter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceOuter.Name = "labelBridgeObjectPinDistanceOuter";
            this.labelBridgeObjectPinDistanceOuter.TabIndex = 5;
            this.labelBridgeObjectPinDistanceOuter.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance_Outer";
            this.labelBridgeObjectPinDistanceOuter.Text = "Distance outer";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.ColumnCount = 2;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.Controls.Add(this.labelBridgeObjectPinDistanceOuterMM, 1, 0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.Name = "CustomTableLayoutPanelBridgeObjectPinDistanceOuter";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.RowCount = 1;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuter.TabIndex = 10;
            this.labelBridgeObjectPinDistanceOuterMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceOuterMM.AutoSize = true;
            this.labelBridgeObjectPinDistanceOuterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceOuterMM.Name = "labelBridgeObjectPinDistanceOuterMM";
            this.labelBridgeObjectPinDistanceOuterMM.TabIndex = 0;
            this.labelBridgeObjectPinDistanceOuterMM.Tag = "Math_Millimeter_Short";
            this.labelBridgeObjectPinDistanceOuterMM.Text = "mm";
            this.labelBridgeObjectPinDistanceOuterMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Same layout as the inner-distance row; only the names, string id and caption differ.
        /// </summary>
        private void InitializeComponentBridgeObjectPinDistanceInnerS()
        {
            this.labelBridgeObjectPinDistanceInnerS.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceInnerS.AutoSize = true;
            this.labelBridgeObjectPinDistanceInnerS.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceInnerS.Name = "labelBridgeObjectPinDistanceInnerS";
            this.labelBridgeObjectPinDistanceInnerS.TabIndex = 5;
            this.labelBridgeObjectPinDistanceInnerS.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance_InnerS";
            this.labelBridgeObjectPinDistanceInnerS.Text = "Distance inner at Sinterframe";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.ColumnCount = 2;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.Controls.Add(this.labelBridgeObjectPinDistanceInnerSMM, 1, 0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.Name = "CustomTableLayoutPanelBridgeObjectPinDistanceInnerS";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.RowCount = 1;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceInnerS.TabIndex = 10;
            this.labelBridgeObjectPinDistanceInnerSMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceInnerSMM.AutoSize = true;
            this.labelBridgeObjectPinDistanceInnerSMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceInnerSMM.Name = "labelBridgeObjectPinDistanceInnerSMM";
            this.labelBridgeObjectPinDistanceInnerSMM.TabIndex = 0;
            this.labelBridgeObjectPinDistanceInnerSMM.Tag = "Math_Millimeter_Short";
            this.labelBridgeObjectPinDistanceInnerSMM.Text = "mm";
            this.labelBridgeObjectPinDistanceInnerSMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Same layout as the outer-distance row; only the names, string id and caption differ.
        /// </summary>
        private void InitializeComponentBridgeObjectPinDistanceOuterS()
        {
            this.labelBridgeObjectPinDistanceOuterS.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceOuterS.AutoSize = true;
            this.labelBridgeObjectPinDistanceOuterS.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceOuterS.Name = "labelBridgeObjectPinDistanceOuterS";
            this.labelBridgeObjectPinDistanceOuterS.TabIndex = 5;
            this.labelBridgeObjectPinDistanceOuterS.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance_OuterS";
            this.labelBridgeObjectPinDistanceOuterS.Text = "Distance outer at Sinterframe";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.ColumnCount = 2;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.Controls.Add(this.labelBridgeObjectPinDistanceOuterSMM, 1, 0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.Name = "CustomTableLayoutPanelBridgeObjectPinDistanceOuterS";
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.RowCount = 1;
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelBridgeObjectPinDistanceOuterS.TabIndex = 10;
            this.labelBridgeObjectPinDistanceOuterSMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelBridgeObjectPinDistanceOuterSMM.AutoSize = true;
            this.labelBridgeObjectPinDistanceOuterSMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBridgeObjectPinDistanceOuterSMM.Name = "labelBridgeObjectPinDistanceOuterSMM";
            this.labelBridgeObjectPinDistanceOuterSMM.TabIndex = 0;
            this.labelBridgeObjectPinDistanceOuterSMM.Tag = "Math_Millimeter_Short";
            this.labelBridgeObjectPinDistanceOuterSMM.Text = "mm";
            this.labelBridgeObjectPinDistanceOuterSMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets up the upper-denture shape row: a bold caption and a combo box. This row has no
        /// unit column; the combo box is anchored to stretch across its cell.
        /// </summary>
        private void InitializeComponentUpperDentureShapeType()
        {
            this.labelUpperDentureShapeType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelUpperDentureShapeType.AutoSize = true;
            this.labelUpperDentureShapeType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureShapeType.Name = "labelUpperDentureShapeType";
            this.labelUpperDentureShapeType.TabIndex = 1;
            this.labelUpperDentureShapeType.Tag = "Form_Settings_Connector_ShapeType";
            this.labelUpperDentureShapeType.Text = "Shape";
            this.comboBoxUpperDentureShapeType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // DropDownList accepts only listed items, never typed text. No items are added here,
            // so SelectedIndex is -1 until the list is filled and an item is chosen.
            this.comboBoxUpperDentureShapeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUpperDentureShapeType.FormattingEnabled = true;
            // Name is "comboBoxShapeType", not the field name, so any lookup by control name must
            // use this string.
            this.comboBoxUpperDentureShapeType.Name = "comboBoxShapeType";
            this.comboBoxUpperDentureShapeType.TabIndex = 3;
        }

        /// <summary>
        /// Sets up the upper-denture width row, laid out like the distance rows with an "mm" unit
        /// label.
        /// </summary>
        private void InitializeComponentUpperDentureWidth()
        {
            this.labelUpperDentureWidth.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelUpperDentureWidth.AutoSize = true;
            this.labelUpperDentureWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureWidth.Name = "labelUpperDentureWidth";
            this.labelUpperDentureWidth.TabIndex = 5;
            this.labelUpperDentureWidth.Tag = "Math_Width";
            this.labelUpperDentureWidth.Text = "Width";
            this.CustomTableLayoutPanelUpperDentureWidth.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDentureWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelUpperDentureWidth.Controls.Add(this.labelUpperDentureWidthMM, 1, 0);
            this.CustomTableLayoutPanelUpperDentureWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDentureWidth.Margin = new System.Windows.Forms.Padding(0);
            // Name is "CustomTableLayoutPanelWidth", not the field name, so any lookup by control
            // name must use this string.
            this.CustomTableLayoutPanelUpperDentureWidth.Name = "CustomTableLayoutPanelWidth";
            this.CustomTableLayoutPanelUpperDentureWidth.RowCount = 1;
            this.CustomTableLayoutPanelUpperDentureWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureWidth.TabIndex = 10;
            this.labelUpperDentureWidthMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelUpperDentureWidthMM.AutoSize = true;
            this.labelUpperDentureWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureWidthMM.Name = "labelUpperDentureWidthMM";
            this.labelUpperDentureWidthMM.TabIndex = 0;
            this.labelUpperDentureWidthMM.Tag = "Math_Millimeter_Short";
            this.labelUpperDentureWidthMM.Text = "mm";
            this.labelUpperDentureWidthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets up the upper-denture angle row, laid out like the distance rows but with a degrees
        /// unit label.
        /// </summary>
        private void InitializeComponentUpperDentureAngle()
        {
            this.labelUpperDentureAngle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelUpperDentureAngle.AutoSize = true;
            this.labelUpperDentureAngle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureAngle.Name = "labelUpperDentureAngle";
            this.labelUpperDentureAngle.TabIndex = 4;
            this.labelUpperDentureAngle.Tag = "Math_Angle";
            this.labelUpperDentureAngle.Text = "Angle";
            this.CustomTableLayoutPanelUpperDentureAngle.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDentureAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelUpperDentureAngle.Controls.Add(this.labelUpperDentureAngleDeg, 1, 0);
            this.CustomTableLayoutPanelUpperDentureAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDentureAngle.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDentureAngle.Name = "CustomTableLayoutPanelUpperDentureAngle";
            this.CustomTableLayoutPanelUpperDentureAngle.RowCount = 1;
            this.CustomTableLayoutPanelUpperDentureAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // When both sit in the same parent, TabIndex 9 puts this row table before the width
            // row table, which has 10.
            this.CustomTableLayoutPanelUpperDentureAngle.TabIndex = 9;
            this.labelUpperDentureAngleDeg.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelUpperDentureAngleDeg.AutoSize = true;
            this.labelUpperDentureAngleDeg.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureAngleDeg.Name = "labelUpperDentureAngleDeg";
            this.labelUpperDentureAngleDeg.TabIndex = 0;
            // The unit label carries the degrees string id rather than the millimetre one, so the
            // angle is shown in degrees.
            this.labelUpperDentureAngleDeg.Tag = "Math_Degrees_Short";
            this.labelUpperDentureAngleDeg.Text = "deg";
            this.labelUpperDentureAngleDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        #endregion
    }
}
