/*
 * Lays out four parameter areas of the connector operation panel: an ignore-equator checkbox row,
 * a "Single Objects" group with a group-size row, a "Bridges" group with a pontic checkbox row,
 * and a "Milling cut" group with cut-depth and safety-distance rows. Each method only sets
 * properties on controls held in fields and nests them in table layout panels, so every field must
 * already be instantiated before any of these methods runs. Each group box spans both columns of
 * CustomTableLayoutPanelConnectorParam. The milling-cut methods fill in controls that
 * InitializeComponentMillingCut places into its grid.
 */
using fmGeo;
using fmGraphics;
using fmGraphics.DirectX;
using fmGraphics.DirectX.RenderObjects.ProgramSpecial;
using fmHyperDentAPI;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using landaRex;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fmHyperDent
{
    public partial class OperationConnectorPanel : OperationBasePanel
    {
        #region "Windows Form Designer generated code "

        /// <summary>
        /// Sets up the ignore-equator label and the checkbox panel. Only the checkbox is added to
        /// CustomTableLayoutPanelIgnoreEquator here, so where labelIgnoreEquator is placed is
        /// decided outside this method.
        /// </summary>
        private void InitializeComponentGeneralIgnoreEquator()
        {
            // Anchoring left and right without top or bottom makes the label stretch across its
            // table cell and stay vertically centred in it; the other labels in this file use the
            // same pattern.
            labelIgnoreEquator.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelIgnoreEquator.AutoSize = true;
            labelIgnoreEquator.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelIgnoreEquator.Name = "labelIgnoreEquator";
            labelIgnoreEquator.TabIndex = 22;
            // Tag carries a string key next to the default English Text; the same Tag/Text pairing
            // is used on every label and group box below.
            labelIgnoreEquator.Tag = "Form_Settings_Connector_IgnoreEquator";
            labelIgnoreEquator.Text = "Ignore equator";

            CustomTableLayoutPanelIgnoreEquator.ColumnCount = 2;
            // Column 0 takes all width left over after column 1, which is fixed at the shared
            // unit-column width, so the checkbox row lines up with the unit columns of the other
            // rows.
            CustomTableLayoutPanelIgnoreEquator.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelIgnoreEquator.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelIgnoreEquator.Controls.Add(checkBoxIgnoreEquator, 0, 0);
            CustomTableLayoutPanelIgnoreEquator.Dock = DockStyle.Fill;
            CustomTableLayoutPanelIgnoreEquator.Margin = new Padding(0);
            CustomTableLayoutPanelIgnoreEquator.Name = "CustomTableLayoutPanelIgnoreEquator";
            CustomTableLayoutPanelIgnoreEquator.RowCount = 1;
            CustomTableLayoutPanelIgnoreEquator.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelIgnoreEquator.TabIndex = 23;

            checkBoxIgnoreEquator.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            checkBoxIgnoreEquator.AutoSize = true;
            checkBoxIgnoreEquator.CheckAlign = ContentAlignment.BottomLeft;
            checkBoxIgnoreEquator.Enabled = true;
            // The extra left margin of 5 pixels offsets the checkbox from the cell edge, where the
            // other margins are 3.
            checkBoxIgnoreEquator.Margin = new Padding(5, 3, 3, 3);
            checkBoxIgnoreEquator.Name = "checkBoxIgnoreEquator";
            checkBoxIgnoreEquator.TabIndex = 25;
            checkBoxIgnoreEquator.UseVisualStyleBackColor = true;
            // The handler is attached after the other properties are set. Because CheckedChanged
            // also fires when code sets Checked, any later change of the initial value raises the
            // handler. Calling this method twice would attach the handler twice, so it would run
            // twice per toggle.
            checkBoxIgnoreEquator.CheckedChanged += new System.EventHandler(this.checkBoxIgnoreEquator_CheckedChanged);
        }

        /// <summary>
        /// Builds the "Single Objects" group: a two-column grid with the bold "Group size" label on
        /// the left and a nested panel on the right that ends in a fixed-width "pieces" unit label.
        /// </summary>
        private void InitializeComponentSingleObjectsGroupSize()
        {
            // A span of 2 lets the group box cover both the label and value columns of the outer
            // panel. SetColumnSpan stores the span for the control even before it is added to that
            // panel.
            CustomTableLayoutPanelConnectorParam.SetColumnSpan(groupBoxSingleObjects, 2);
            groupBoxSingleObjects.Controls.Add(CustomTableLayoutPanelSingleObjects);
            groupBoxSingleObjects.Dock = DockStyle.Fill;
            groupBoxSingleObjects.Margin = new Padding(0);
            groupBoxSingleObjects.Name = "groupBoxSingleObjects";
            groupBoxSingleObjects.TabIndex = 21;
            // TabStop false skips the group box itself when tabbing, while its child controls stay
            // reachable.
            groupBoxSingleObjects.TabStop = false;
            groupBoxSingleObjects.Tag = "Form_Operation_SetConnectors_SupportPin_SingleObjects";
            groupBoxSingleObjects.Text = "Single Objects";

            CustomTableLayoutPanelSingleObjects.ColumnCount = 2;
            // The label column has the shared fixed width and the value column takes the rest, so
            // labels in different groups align vertically.
            CustomTableLayoutPanelSingleObjects.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
            CustomTableLayoutPanelSingleObjects.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjects.Controls.Add(labelGroupSize, 0, 0);
            CustomTableLayoutPanelSingleObjects.Controls.Add(CustomTableLayoutPanelGroupSize, 1, 0);
            CustomTableLayoutPanelSingleObjects.Dock = DockStyle.Fill;
            CustomTableLayoutPanelSingleObjects.Margin = new Padding(0);
            CustomTableLayoutPanelSingleObjects.Name = "CustomTableLayoutPanelSingleObjects";
            CustomTableLayoutPanelSingleObjects.RowCount = 2;
            // Row 0 is fixed at 32 pixels and holds the content, and row 1 soaks up any extra
            // height, so the row stays pinned to the top of the group however tall the group box
            // becomes.
            CustomTableLayoutPanelSingleObjects.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            CustomTableLayoutPanelSingleObjects.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelSingleObjects.TabIndex = 0;

            labelGroupSize.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelGroupSize.AutoSize = true;
            labelGroupSize.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelGroupSize.Name = "labelGroupSize";
            // TabIndex orders controls only within their own parent container, so reusing 22 and
            // 23 in several panels in this file does not clash.
            labelGroupSize.TabIndex = 22;
            labelGroupSize.Tag = "General_GroupSize";
            labelGroupSize.Text = "Group size";

            CustomTableLayoutPanelGroupSize.ColumnCount = 2;
            CustomTableLayoutPanelGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Unlike the other unit columns in this file, which use
            // Globals.OperationPanelUnitColumnWidth, this one is a literal 50 pixels, so it can
            // differ in width from them.
            CustomTableLayoutPanelGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            // Only column 1 is filled here; column 0 stretches to take the remaining width of the
            // value cell.
            CustomTableLayoutPanelGroupSize.Controls.Add(labelGroupSizePcs, 1, 0);
            CustomTableLayoutPanelGroupSize.Dock = DockStyle.Fill;
            CustomTableLayoutPanelGroupSize.Margin = new Padding(0);
            CustomTableLayoutPanelGroupSize.Name = "CustomTableLayoutPanelGroupSize";
            CustomTableLayoutPanelGroupSize.RowCount = 1;
            CustomTableLayoutPanelGroupSize.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelGroupSize.TabIndex = 23;

            labelGroupSizePcs.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelGroupSizePcs.AutoSize = true;
            labelGroupSizePcs.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelGroupSizePcs.Name = "labelGroupSizePcs";
            labelGroupSizePcs.TabIndex = 0;
            labelGroupSizePcs.Tag = "General_pieces";
            labelGroupSizePcs.Text = "pieces";
            // MiddleRight keeps the unit text against the right edge of its fixed column, next to
            // whatever fills column 0.
            labelGroupSizePcs.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Builds the "Bridges" group the same way as the single-objects group: a 32-pixel top row
        /// with the bold pontic label on the left and a nested panel holding the pontic checkbox on
        /// the right.
        /// </summary>
        private void InitializeComponentBridgesPontics()
        {
            CustomTableLayoutPanelConnectorParam.SetColumnSpan(groupBoxBridges, 2);
            groupBoxBridges.Controls.Add(CustomTableLayoutPanelBridges);
            groupBoxBridges.Dock = DockStyle.Fill;
            groupBoxBridges.Margin = new Padding(0);
            groupBoxBridges.Name = "groupBoxBridges";
            groupBoxBridges.TabIndex = 21;
            groupBoxBridges.TabStop = false;
            groupBoxBridges.Tag = "Form_Operation_SetConnectors_SupportPin_Bridges";
            groupBoxBridges.Text = "Bridges";

            CustomTableLayoutPanelBridges.ColumnCount = 2;
            CustomTableLayoutPanelBridges.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
            CustomTableLayoutPanelBridges.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelBridges.Controls.Add(labelPontics, 0, 0);
            CustomTableLayoutPanelBridges.Controls.Add(CustomTableLayoutPanelPontics, 1, 0);
            CustomTableLayoutPanelBridges.Dock = DockStyle.Fill;
            CustomTableLayoutPanelBridges.Margin = new Padding(0);
            CustomTableLayoutPanelBridges.Name = "CustomTableLayoutPanelBridges";
            CustomTableLayoutPanelBridges.RowCount = 2;
            // As in the single-objects group, the fixed first row plus a 100 percent filler row
            // keeps the checkbox row at the top.
            CustomTableLayoutPanelBridges.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            CustomTableLayoutPanelBridges.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelBridges.TabIndex = 0;

            labelPontics.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPontics.AutoSize = true;
            labelPontics.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelPontics.Name = "labelPontics";
            labelPontics.TabIndex = 22;
            labelPontics.Tag = "Form_Operation_SetConnectors_SupportPin_Pontics";
            labelPontics.Text = "Connectors at pontic position";

            CustomTableLayoutPanelPontics.ColumnCount = 2;
            CustomTableLayoutPanelPontics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Column 1 is the shared unit column and stays empty here, which keeps the checkbox in
            // line with value fields in rows that do show a unit.
            CustomTableLayoutPanelPontics.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelPontics.Controls.Add(checkBoxPontics, 0, 0);
            CustomTableLayoutPanelPontics.Dock = DockStyle.Fill;
            CustomTableLayoutPanelPontics.Margin = new Padding(0);
            CustomTableLayoutPanelPontics.Name = "CustomTableLayoutPanelPontics";
            CustomTableLayoutPanelPontics.RowCount = 1;
            CustomTableLayoutPanelPontics.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelPontics.TabIndex = 23;

            checkBoxPontics.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            checkBoxPontics.AutoSize = true;
            checkBoxPontics.CheckAlign = ContentAlignment.BottomLeft;
            checkBoxPontics.Enabled = true;
            checkBoxPontics.Margin = new Padding(5, 3, 3, 3);
            checkBoxPontics.Name = "checkBoxPontics";
            checkBoxPontics.TabIndex = 25;
            checkBoxPontics.UseVisualStyleBackColor = true;
            // The same handler rules apply as for the ignore-equator checkbox: setting Checked
            // from code raises it, and running this method more than once attaches it again.
            checkBoxPontics.CheckedChanged += new System.EventHandler(this.checkBoxPontics_CheckedChanged);
        }

        /// <summary>
        /// Being a private nested enum, its two values can only be used inside
        /// OperationConnectorPanel.
        /// </summary>
        private enum SetMode
        {
            Connector,
            SinterFrame
        }

        /// <summary>
        /// Places the milling-cut rows into a five-row grid. This method only positions
        /// labelCutDepth, CustomTableLayoutPanelCutDepth, labelCutSafetyDist and
        /// CustomTableLayoutPanelCutSafetyDist; their own properties are set by
        /// InitializeComponentMillingCutDepth and InitializeComponentMillingCutSafetyDist.
        /// </summary>
        private void InitializeComponentMillingCut()
        {
            CustomTableLayoutPanelConnectorParam.SetColumnSpan(groupBoxMillingCut, 2);
            groupBoxMillingCut.Controls.Add(CustomTableLayoutPanelMillingCut);
            groupBoxMillingCut.Dock = DockStyle.Fill;
            groupBoxMillingCut.Margin = new Padding(0);
            groupBoxMillingCut.Name = "groupBoxMillingCut";
            groupBoxMillingCut.TabIndex = 21;
            groupBoxMillingCut.TabStop = false;
            groupBoxMillingCut.Tag = "Form_Operation_SetConnectors_SupportPin_MillingCut";
            groupBoxMillingCut.Text = "Milling cut";

            CustomTableLayoutPanelMillingCut.ColumnCount = 2;
            CustomTableLayoutPanelMillingCut.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
            CustomTableLayoutPanelMillingCut.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Content goes into rows 1 to 3; rows 0 and 4 receive no controls and act as spacers.
            CustomTableLayoutPanelMillingCut.Controls.Add(labelCutDepth, 0, 1);
            CustomTableLayoutPanelMillingCut.Controls.Add(CustomTableLayoutPanelCutDepth, 1, 1);
            // labelSeparatorLine is placed in the value column only, in the 2-pixel row between
            // the depth and safety-distance rows.
            CustomTableLayoutPanelMillingCut.Controls.Add(labelSeparatorLine, 1, 2);
            CustomTableLayoutPanelMillingCut.Controls.Add(labelCutSafetyDist, 0, 3);
            CustomTableLayoutPanelMillingCut.Controls.Add(CustomTableLayoutPanelCutSafetyDist, 1, 3);
            CustomTableLayoutPanelMillingCut.Dock = DockStyle.Fill;
            CustomTableLayoutPanelMillingCut.Margin = new Padding(0);
            CustomTableLayoutPanelMillingCut.Name = "CustomTableLayoutPanelMillingCut";
            CustomTableLayoutPanelMillingCut.RowCount = 5;
            // The first and last rows are both 100 percent, so they split the leftover height
            // equally and the three fixed rows (32 + 2 + 32 = 66 pixels) stay vertically centred.
            // For example, at a height of 130 pixels, 64 pixels remain and each spacer row gets
            // 32.
            CustomTableLayoutPanelMillingCut.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelMillingCut.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            CustomTableLayoutPanelMillingCut.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            CustomTableLayoutPanelMillingCut.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            CustomTableLayoutPanelMillingCut.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelMillingCut.TabIndex = 0;
        }

        /// <summary>
        /// Configures the cut-depth label and its value panel, whose fixed right column shows a "%"
        /// unit, so the depth is entered as a percentage.
        /// </summary>
        private void InitializeComponentMillingCutDepth()
        {
            labelCutDepth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelCutDepth.AutoSize = true;
            labelCutDepth.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // A zero margin lets the label use the full cell, and MiddleLeft keeps its text
            // vertically centred inside it.
            labelCutDepth.Margin = new Padding(0);
            labelCutDepth.Name = "labelCutDepth";
            labelCutDepth.TabIndex = 8;
            labelCutDepth.Tag = "Form_Operation_SetConnectors_SupportPin_MillingCutDepth";
            labelCutDepth.Text = "Cut depth";
            labelCutDepth.TextAlign = ContentAlignment.MiddleLeft;

            CustomTableLayoutPanelCutDepth.ColumnCount = 2;
            CustomTableLayoutPanelCutDepth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // As in the other value rows, column 0 stretches and column 1 has the shared unit
            // width, so "%" lines up with "mm" in the safety-distance row below.
            CustomTableLayoutPanelCutDepth.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelCutDepth.Controls.Add(labelCutDepthPercentage, 1, 0);
            CustomTableLayoutPanelCutDepth.Dock = DockStyle.Fill;
            CustomTableLayoutPanelCutDepth.Margin = new Padding(0);
            CustomTableLayoutPanelCutDepth.Name = "CustomTableLayoutPanelCutDepth";
            CustomTableLayoutPanelCutDepth.RowCount = 1;
            CustomTableLayoutPanelCutDepth.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelCutDepth.TabIndex = 14;

            labelCutDepthPercentage.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelCutDepthPercentage.AutoSize = true;
            labelCutDepthPercentage.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelCutDepthPercentage.Name = "labelCutDepthPercentage";
            labelCutDepthPercentage.TabIndex = 0;
            labelCutDepthPercentage.Tag = "Math_Percentage_Sign";
            labelCutDepthPercentage.Text = "%";
            // Right alignment puts the sign against the panel's right edge.
            labelCutDepthPercentage.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Configures the safety-distance label and its value panel, whose fixed right column shows
        /// a "mm" unit, so the distance is given in millimetres.
        /// </summary>
        private void InitializeComponentMillingCutSafetyDist()
        {
            labelCutSafetyDist.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelCutSafetyDist.AutoSize = true;
            labelCutSafetyDist.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Zero margin matches labelCutDepth, so both bold labels start at the same x position
            // in the label column.
            labelCutSafetyDist.Margin = new Padding(0);
            labelCutSafetyDist.Name = "labelCutSafetyDist";
            labelCutSafetyDist.TabIndex = 17;
            labelCutSafetyDist.Tag = "Form_Operation_SetConnectors_SupportPin_MillingCutSafe";
            labelCutSafetyDist.Text = "Cut safety distance";

            CustomTableLayoutPanelCutSafetyDist.ColumnCount = 2;
            CustomTableLayoutPanelCutSafetyDist.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // Uses the same column split as CustomTableLayoutPanelCutDepth, so the "mm" and "%"
            // unit columns have the same width and align.
            CustomTableLayoutPanelCutSafetyDist.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelCutSafetyDist.Controls.Add(labelCutSafetyDistMM, 1, 0);
            CustomTableLayoutPanelCutSafetyDist.Dock = DockStyle.Fill;
            CustomTableLayoutPanelCutSafetyDist.Margin = new Padding(0);
            CustomTableLayoutPanelCutSafetyDist.Name = "CustomTableLayoutPanelCutSafetyDist";
            CustomTableLayoutPanelCutSafetyDist.RowCount = 1;
            CustomTableLayoutPanelCutSafetyDist.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelCutSafetyDist.TabIndex = 19;

            labelCutSafetyDistMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelCutSafetyDistMM.AutoSize = true;
            labelCutSafetyDistMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelCutSafetyDistMM.Name = "labelCutSafetyDistMM";
            labelCutSafetyDistMM.TabIndex = 0;
            labelCutSafetyDistMM.Tag = "Math_Millimeter_Short";
            labelCutSafetyDistMM.Text = "mm";
            // Right alignment keeps "mm" against the panel edge, matching the "%" label above.
            labelCutSafetyDistMM.TextAlign = ContentAlignment.MiddleRight;
        }

        #endregion
    }
}
