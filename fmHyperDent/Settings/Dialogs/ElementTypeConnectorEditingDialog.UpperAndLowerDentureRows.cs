/*
 * Lays out the upper-denture and lower-denture rows of ElementTypeConnectorEditingDialog: the bold
 * caption labels, the regular-weight unit labels, the check boxes, the drop-down lists and the
 * small table panels that hold them. Each private method only assigns properties to control fields
 * that must already hold instances. They have to run after those controls are constructed, or the
 * first property assignment throws a NullReferenceException. A typical row pairs a caption label
 * with a nested two-column panel. In that panel a flexible first column takes the leftover width
 * and a fixed second column shows the unit text, while flag rows instead put a check box in column
 * 0. Nothing here reads or writes setting values; the methods only shape the controls.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using FileStream = System.IO.FileStream;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;


using fmGraphics;
using fmSimulation;
using landaRex;
using fmInterfaceBase;

using fmHyperDent.Settings.OperationProcedure.ElementTypeConnectorEditing;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class ElementTypeConnectorEditingDialog : Form
    {
        #region Private Methods

        /// <summary>
        /// Sets up the upper-denture Diameter row: the bold caption, its panel and the "mm" unit
        /// label placed in the panel's second column.
        /// </summary>
        private void InitializeComponentUpperDentureDiameter()
        {
            // Anchoring to Left and Right with no Top or Bottom stretches the label across its
            // cell's width. Inside a table cell this also keeps it centred vertically, so it lines
            // up with the unit text beside it.
            this.labelUpperDentureDiameter.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureDiameter.AutoSize = true;
            // Every label in this file uses the same family and 8.25 point size from
            // ObjectCache.GetFont. Caption labels ask for Bold and unit labels ask for Regular, so
            // the style argument alone marks which kind a label is.
            this.labelUpperDentureDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureDiameter.Name = "labelUpperDentureDiameter";
            this.labelUpperDentureDiameter.TabIndex = 5;
            // Tag carries a string key next to the default English Text. Text is what shows until
            // something else replaces it, so both must stay set when a caption is renamed.
            this.labelUpperDentureDiameter.Tag = "Math_Diameter";
            this.labelUpperDentureDiameter.Text = "Diameter";
            // The panel has two columns. The first is sized as a percentage and the second has an
            // absolute width for the unit.
            this.CustomTableLayoutPanelUpperDentureDiameter.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDentureDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Absolute columns are sized first and percent columns share what is left. For
            // example, a panel 200 pixels wide with a unit column of 40 leaves 160 pixels for
            // column 0, which has 100 percent.
            this.CustomTableLayoutPanelUpperDentureDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // The unit label goes into column 1, row 0, the fixed-width cell, so "mm" keeps its
            // place however wide the dialog becomes.
            this.CustomTableLayoutPanelUpperDentureDiameter.Controls.Add(this.labelUpperDentureDiameterMM, 1, 0);
            // Dock Fill with zero margin makes the panel cover its whole host cell with no gap.
            // The unit column's right edge then meets the host's right edge.
            this.CustomTableLayoutPanelUpperDentureDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDentureDiameter.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDentureDiameter.Name = "CustomTableLayoutPanelUpperDentureDiameter";
            // A single row set to 100 percent takes the panel's full height, so the vertically
            // centred unit label sits in the middle of the row.
            this.CustomTableLayoutPanelUpperDentureDiameter.RowCount = 1;
            this.CustomTableLayoutPanelUpperDentureDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureDiameter.TabIndex = 10;

            this.labelUpperDentureDiameterMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureDiameterMM.AutoSize = true;
            // Regular weight sets the unit text apart from the bold caption beside it.
            this.labelUpperDentureDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureDiameterMM.Name = "labelUpperDentureDiameterMM";
            this.labelUpperDentureDiameterMM.TabIndex = 0;
            this.labelUpperDentureDiameterMM.Tag = "Math_Millimeter_Short";
            this.labelUpperDentureDiameterMM.Text = "mm";
            // Right alignment keeps "mm" flush with the right edge of the fixed unit column.
            this.labelUpperDentureDiameterMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets up the upper-denture "Dist to prep" row in the same pattern as the Diameter row: a
        /// bold caption, a two-column panel and an "mm" unit label in column 1.
        /// </summary>
        private void InitializeComponentUpperDentureDistToPrep()
        {
            this.labelUpperDentureDistToPrep.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureDistToPrep.AutoSize = true;
            this.labelUpperDentureDistToPrep.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureDistToPrep.Name = "labelUpperDentureDistToPrep";
            this.labelUpperDentureDistToPrep.TabIndex = 6;
            // This caption's Tag key differs from its Text, so a change to the wording needs both
            // strings kept in step.
            this.labelUpperDentureDistToPrep.Tag = "Form_Operation_SetConnectors_SupportPin_DistToPrep";
            this.labelUpperDentureDistToPrep.Text = "Dist to prep:";
            this.CustomTableLayoutPanelUpperDentureDistToPrep.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDentureDistToPrep.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // The unit column width comes from Globals.OperationPanelUnitColumnWidth, the same
            // value the other mm and degree rows use. Changing it moves every such unit column
            // together.
            this.CustomTableLayoutPanelUpperDentureDistToPrep.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // Only the unit label is added to this panel here, at column 1, row 0.
            this.CustomTableLayoutPanelUpperDentureDistToPrep.Controls.Add(this.labelUpperDentureDistToPrepMM, 1, 0);
            this.CustomTableLayoutPanelUpperDentureDistToPrep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDentureDistToPrep.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDentureDistToPrep.Name = "CustomTableLayoutPanelUpperDentureDistToPrep";
            this.CustomTableLayoutPanelUpperDentureDistToPrep.RowCount = 1;
            this.CustomTableLayoutPanelUpperDentureDistToPrep.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureDistToPrep.TabIndex = 11;

            this.labelUpperDentureDistToPrepMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureDistToPrepMM.AutoSize = true;
            this.labelUpperDentureDistToPrepMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureDistToPrepMM.Name = "labelUpperDentureDistToPrepMM";
            this.labelUpperDentureDistToPrepMM.TabIndex = 0;
            this.labelUpperDentureDistToPrepMM.Tag = "Math_Millimeter_Short";
            this.labelUpperDentureDistToPrepMM.Text = "mm";
            // Right alignment inside the fixed column lines this "mm" up under the other unit
            // labels in the dialog.
            this.labelUpperDentureDistToPrepMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets up the upper-denture flag row for connectors below the emergence profile: a bold
        /// caption and a panel that holds a check box instead of a unit label.
        /// </summary>
        private void InitializeComponentUpperDenturePinBelowEmergenceProfile()
        {
            this.labelUpperDenturePinBelowEmergenceProfile.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDenturePinBelowEmergenceProfile.AutoSize = true;
            this.labelUpperDenturePinBelowEmergenceProfile.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDenturePinBelowEmergenceProfile.Name = "labelUpperDenturePinBelowEmergenceProfile";
            this.labelUpperDenturePinBelowEmergenceProfile.TabIndex = 22;
            this.labelUpperDenturePinBelowEmergenceProfile.Tag = "Form_Settings_Connector_ConnectorsBelowEmergenceProfile";
            this.labelUpperDenturePinBelowEmergenceProfile.Text = "Connectors below emergence profile";
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // Unlike the measurement rows, the check box is placed in column 0, the percent-width
            // cell, so it starts at the panel's left edge. The fixed unit column stays empty.
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.Controls.Add(this.checkBoxUpperDenturePinBelowEmergenceProfile, 0, 0);
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.Name = "CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile";
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.RowCount = 1;
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDenturePinBelowEmergenceProfile.TabIndex = 23;
            
            this.checkBoxUpperDenturePinBelowEmergenceProfile.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            // BottomLeft places the check glyph at the lower-left of the control's bounds rather
            // than the default middle-left.
            this.checkBoxUpperDenturePinBelowEmergenceProfile.CheckAlign = ContentAlignment.BottomLeft;
            // The box starts enabled. Nothing in these methods sets Checked, so it keeps the
            // default of unchecked until something else assigns it.
            this.checkBoxUpperDenturePinBelowEmergenceProfile.Enabled = true;
            // A left margin of 5 pixels, against 3 on the other sides, shifts the box slightly
            // away from the panel's left border.
            this.checkBoxUpperDenturePinBelowEmergenceProfile.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxUpperDenturePinBelowEmergenceProfile.Name = "checkBoxUpperDenturePinBelowEmergenceProfile";
            this.checkBoxUpperDenturePinBelowEmergenceProfile.TabIndex = 25;
            // UseVisualStyleBackColor lets the check box draw its background from the current
            // visual style instead of a fixed colour.
            this.checkBoxUpperDenturePinBelowEmergenceProfile.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Sets up the upper-denture "Ignore equator" flag row, built the same way as the
        /// emergence-profile row: a bold caption and a check box in column 0 of a two-column panel.
        /// </summary>
        private void InitializeComponentUpperDentureIgnoreEquator()
        {
            this.labelUpperDentureIgnoreEquator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureIgnoreEquator.AutoSize = true;
            this.labelUpperDentureIgnoreEquator.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureIgnoreEquator.Name = "labelUpperDentureIgnoreEquator";
            this.labelUpperDentureIgnoreEquator.TabIndex = 22;
            this.labelUpperDentureIgnoreEquator.Tag = "Form_Settings_Connector_IgnoreEquator";
            this.labelUpperDentureIgnoreEquator.Text = "Ignore equator";
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // As in the other flag row, the check box sits in the flexible first column and the
            // unit column stays empty.
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.Controls.Add(this.checkBoxUpperDentureIgnoreEquator, 0, 0);
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.Name = "CustomTableLayoutPanelUpperDentureIgnoreEquator";
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.RowCount = 1;
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureIgnoreEquator.TabIndex = 23;

            this.checkBoxUpperDentureIgnoreEquator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            // Same glyph alignment and margins as the emergence-profile check box, so the two
            // flags line up vertically.
            this.checkBoxUpperDentureIgnoreEquator.CheckAlign = ContentAlignment.BottomLeft;
            this.checkBoxUpperDentureIgnoreEquator.Enabled = true;
            this.checkBoxUpperDentureIgnoreEquator.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxUpperDentureIgnoreEquator.Name = "checkBoxUpperDentureIgnoreEquator";
            this.checkBoxUpperDentureIgnoreEquator.TabIndex = 25;
            this.checkBoxUpperDentureIgnoreEquator.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Sets up the upper-denture arrangement-strategy row. It has a bold caption and a
        /// drop-down list, but no nested panel because there is no unit to show.
        /// </summary>
        private void InitializeComponentUpperDentureStrategyType()
        {
            this.labelUpperDentureStrategyType.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureStrategyType.AutoSize = true;
            this.labelUpperDentureStrategyType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDentureStrategyType.Name = "labelUpperDentureStrategyType";
            this.labelUpperDentureStrategyType.TabIndex = 1;
            this.labelUpperDentureStrategyType.Tag = "Form_Settings_Connector_ArrangementStrategy";
            this.labelUpperDentureStrategyType.Text = "Arrangement strategy";

            this.comboBoxUpperDentureStrategyType.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            // DropDownList stops free typing, so the user can only pick an entry from the list.
            // The combo box gets no Items here, so it opens empty until items are filled in
            // elsewhere.
            this.comboBoxUpperDentureStrategyType.DropDownStyle = ComboBoxStyle.DropDownList;
            // FormattingEnabled makes the combo box apply its Format settings when it turns each
            // item into display text.
            this.comboBoxUpperDentureStrategyType.FormattingEnabled = true;
            this.comboBoxUpperDentureStrategyType.Name = "comboBoxUpperDentureStrategyType";
            this.comboBoxUpperDentureStrategyType.TabIndex = 3;
        }

        /// <summary>
        /// Sets up the upper-denture group-size row. Unlike the other rows it gives literal pixel
        /// widths, locations and sizes, and its unit label reads "pieces" instead of a measurement
        /// unit.
        /// </summary>
        private void InitializeComponentUpperDentureGroupSize()
        {
            this.CustomTableLayoutPanelUpperDentureGroupSize.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDentureGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // This row does not use Globals.OperationPanelUnitColumnWidth; its unit column is a
            // literal 51 pixels, so changing the global value leaves it unchanged.
            this.CustomTableLayoutPanelUpperDentureGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 51F));
            this.CustomTableLayoutPanelUpperDentureGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            // The "pieces" label goes into column 1, row 0, the same cell the mm labels use in the
            // other panels.
            this.CustomTableLayoutPanelUpperDentureGroupSize.Controls.Add(this.labelUpperDentureGroupSizepcs, 1, 0);
            this.CustomTableLayoutPanelUpperDentureGroupSize.Dock = System.Windows.Forms.DockStyle.Fill;
            // Location and Size are starting bounds only. With Dock Fill the parent's layout
            // resizes the panel to its cell, so the 210 by 40 size holds only until layout runs.
            this.CustomTableLayoutPanelUpperDentureGroupSize.Location = new System.Drawing.Point(150, 105);
            this.CustomTableLayoutPanelUpperDentureGroupSize.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDentureGroupSize.Name = "CustomTableLayoutPanelUpperDentureGroupSize";
            this.CustomTableLayoutPanelUpperDentureGroupSize.RowCount = 1;
            this.CustomTableLayoutPanelUpperDentureGroupSize.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDentureGroupSize.Size = new System.Drawing.Size(210, 40);
            this.CustomTableLayoutPanelUpperDentureGroupSize.TabIndex = 15;

            // No Font is set on this unit label, so it takes its font from its parent container,
            // unlike the mm labels, which are given a Regular font explicitly.
            this.labelUpperDentureGroupSizepcs.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureGroupSizepcs.AutoSize = true;
            // With AutoSize on and the label placed in a table cell, the layout sets its final
            // position and size. The point (162, 13) and size 45 by 13 are only starting values.
            this.labelUpperDentureGroupSizepcs.Location = new System.Drawing.Point(162, 13);
            this.labelUpperDentureGroupSizepcs.Name = "labelUpperDentureGroupSizepcs";
            this.labelUpperDentureGroupSizepcs.Size = new System.Drawing.Size(45, 13);
            this.labelUpperDentureGroupSizepcs.TabIndex = 9;
            // Tag holds the key for the "pieces" text, matching the Text default below.
            this.labelUpperDentureGroupSizepcs.Tag = "General_pieces";
            this.labelUpperDentureGroupSizepcs.Text = "pieces";
            this.labelUpperDentureGroupSizepcs.TextAlign = ContentAlignment.MiddleRight;

            // The group-size caption is set up here, but this method does not add it to the panel
            // above, only the "pieces" label.
            this.labelUpperDentureGroupSize.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDentureGroupSize.AutoSize = true;
            this.labelUpperDentureGroupSize.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // An explicit starting location and size are given, as with the other controls in this
            // row. The Anchor and AutoSize above still govern its final bounds inside a layout.
            this.labelUpperDentureGroupSize.Location = new System.Drawing.Point(3, 118);
            this.labelUpperDentureGroupSize.Name = "labelUpperDentureGroupSize";
            this.labelUpperDentureGroupSize.Size = new System.Drawing.Size(144, 13);
            this.labelUpperDentureGroupSize.TabIndex = 14;
            this.labelUpperDentureGroupSize.Tag = "General_GroupSize";
            this.labelUpperDentureGroupSize.Text = "Group size";
        }

        /// <summary>
        /// Sets up the upper-denture pin-distance row in the standard measurement pattern: a bold
        /// caption, a two-column panel and an "mm" unit label in the fixed column.
        /// </summary>
        private void InitializeComponentUpperDenturePinDistance()
        {
            this.labelUpperDenturePinDistance.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDenturePinDistance.AutoSize = true;
            this.labelUpperDenturePinDistance.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDenturePinDistance.Name = "labelUpperDenturePinDistance";
            this.labelUpperDenturePinDistance.TabIndex = 5;
            // The Tag key ties this caption to the arrangement-strategy group, next to the
            // strategy drop-down set up earlier.
            this.labelUpperDenturePinDistance.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance";
            this.labelUpperDenturePinDistance.Text = "Distance";
            this.CustomTableLayoutPanelUpperDenturePinDistance.ColumnCount = 2;
            this.CustomTableLayoutPanelUpperDenturePinDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDenturePinDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // The mm label is placed at column 1, row 0, the fixed-width cell sized by the shared
            // unit width.
            this.CustomTableLayoutPanelUpperDenturePinDistance.Controls.Add(this.labelUpperDenturePinDistanceMM, 1, 0);
            this.CustomTableLayoutPanelUpperDenturePinDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelUpperDenturePinDistance.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelUpperDenturePinDistance.Name = "CustomTableLayoutPanelUpperDenturePinDistance";
            this.CustomTableLayoutPanelUpperDenturePinDistance.RowCount = 1;
            this.CustomTableLayoutPanelUpperDenturePinDistance.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelUpperDenturePinDistance.TabIndex = 10;

            this.labelUpperDenturePinDistanceMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelUpperDenturePinDistanceMM.AutoSize = true;
            this.labelUpperDenturePinDistanceMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpperDenturePinDistanceMM.Name = "labelUpperDenturePinDistanceMM";
            this.labelUpperDenturePinDistanceMM.TabIndex = 0;
            this.labelUpperDenturePinDistanceMM.Tag = "Math_Millimeter_Short";
            this.labelUpperDenturePinDistanceMM.Text = "mm";
            this.labelUpperDenturePinDistanceMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets up the lower-denture shape row: a bold "Shape" caption and a drop-down list, built
        /// like the upper-denture strategy row.
        /// </summary>
        private void InitializeComponentLowerDentureShapeType()
        {
            this.labelLowerDentureShapeType.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureShapeType.AutoSize = true;
            this.labelLowerDentureShapeType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureShapeType.Name = "labelLowerDentureShapeType";
            this.labelLowerDentureShapeType.TabIndex = 1;
            this.labelLowerDentureShapeType.Tag = "Form_Settings_Connector_ShapeType";
            this.labelLowerDentureShapeType.Text = "Shape";

            this.comboBoxLowerDentureShapeType.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            // DropDownList limits the choice to listed items. The list is left empty here, so it
            // shows nothing selectable until items are added.
            this.comboBoxLowerDentureShapeType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLowerDentureShapeType.FormattingEnabled = true;
            this.comboBoxLowerDentureShapeType.Name = "comboBoxLowerDentureShapeType";
            this.comboBoxLowerDentureShapeType.TabIndex = 3;
        }

        /// <summary>
        /// Sets up the lower-denture Width row: a bold caption, a two-column panel and an "mm" unit
        /// label in the fixed column.
        /// </summary>
        private void InitializeComponentLowerDentureWidth()
        {
            this.labelLowerDentureWidth.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureWidth.AutoSize = true;
            this.labelLowerDentureWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureWidth.Name = "labelLowerDentureWidth";
            this.labelLowerDentureWidth.TabIndex = 5;
            this.labelLowerDentureWidth.Tag = "Math_Width";
            this.labelLowerDentureWidth.Text = "Width";
            this.CustomTableLayoutPanelLowerDentureWidth.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureWidth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // The shared unit width keeps this "mm" column the same width as the upper-denture
            // rows.
            this.CustomTableLayoutPanelLowerDentureWidth.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelLowerDentureWidth.Controls.Add(this.labelLowerDentureWidthMM, 1, 0);
            this.CustomTableLayoutPanelLowerDentureWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDentureWidth.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelLowerDentureWidth.Name = "CustomTableLayoutPanelWidth";
            this.CustomTableLayoutPanelLowerDentureWidth.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureWidth.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureWidth.TabIndex = 10;
            
            this.labelLowerDentureWidthMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureWidthMM.AutoSize = true;
            // Regular weight for the unit, bold for the caption, as in every other measurement
            // row.
            this.labelLowerDentureWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureWidthMM.Name = "labelLowerDentureWidthMM";
            this.labelLowerDentureWidthMM.TabIndex = 0;
            this.labelLowerDentureWidthMM.Tag = "Math_Millimeter_Short";
            this.labelLowerDentureWidthMM.Text = "mm";
            this.labelLowerDentureWidthMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sets up the lower-denture Angle row. It follows the measurement pattern but shows "deg"
        /// in the unit column instead of "mm".
        /// </summary>
        private void InitializeComponentLowerDentureAngle()
        {
            this.labelLowerDentureAngle.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureAngle.AutoSize = true;
            this.labelLowerDentureAngle.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureAngle.Name = "labelLowerDentureAngle";
            this.labelLowerDentureAngle.TabIndex = 4;
            this.labelLowerDentureAngle.Tag = "Math_Angle";
            this.labelLowerDentureAngle.Text = "Angle";
            this.CustomTableLayoutPanelLowerDentureAngle.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // The degrees label goes into column 1, the fixed-width unit cell, so it lines up with
            // the mm labels in the other rows.
            this.CustomTableLayoutPanelLowerDentureAngle.Controls.Add(this.labelLowerDentureAngleDeg, 1, 0);
            this.CustomTableLayoutPanelLowerDentureAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDentureAngle.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelLowerDentureAngle.Name = "CustomTableLayoutPanelLowerDentureAngle";
            this.CustomTableLayoutPanelLowerDentureAngle.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureAngle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // This panel's TabIndex is 9, one below the Width panel's 10, so within the same
            // parent the Angle panel comes before the Width panel in tab order.
            this.CustomTableLayoutPanelLowerDentureAngle.TabIndex = 9;
            
            this.labelLowerDentureAngleDeg.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureAngleDeg.AutoSize = true;
            this.labelLowerDentureAngleDeg.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureAngleDeg.Name = "labelLowerDentureAngleDeg";
            this.labelLowerDentureAngleDeg.TabIndex = 0;
            // Tag holds the key for the short degrees text, with "deg" below as the default Text.
            this.labelLowerDentureAngleDeg.Tag = "Math_Degrees_Short";
            this.labelLowerDentureAngleDeg.Text = "deg";
            // Right alignment keeps "deg" flush against the right edge of the unit column, like
            // the mm labels.
            this.labelLowerDentureAngleDeg.TextAlign = ContentAlignment.MiddleRight;
        }
        #endregion
    }
}
