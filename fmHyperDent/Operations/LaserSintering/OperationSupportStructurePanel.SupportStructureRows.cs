/*
 * Builds the Windows Forms layout for the support-structure parameter rows and the labeled-tag
 * section of OperationSupportStructurePanel. Each InitializeComponentSupportStructure… method uses
 * the same recipe: a one-row, two-column table layout panel whose left column stretches and whose
 * right column has the fixed width Globals.OperationPanelUnitColumnWidth, a bold caption label,
 * and a regular-weight unit label placed in column 1. InitializeComponentLabeledTag sets up a
 * six-row table and then calls its sub-initializers in a fixed sequence. Every control field used
 * here must already be constructed before these methods run, or the first property access throws
 * NullReferenceException.
 */
using fmInterfaceBase;
using fmInterfaceBase.Components;
using System.Drawing;
using System.Windows.Forms;
using Utilities = landaRex;

namespace fmHyperDent.Operations.LaserSintering
{
  public partial class OperationSupportStructurePanel : OperationBasePanel
  {

    /// <summary>
    /// Add components for bar z-offset 
    /// </summary>
    void InitializeComponentSupportStructureBarZOffset()
    {
      // Sets up the bar z-offset row. Fill docking makes the row panel take the whole cell or
      // client area of its parent, so the row's width comes from the parent and the percent column
      // gets whatever the unit column leaves.
      CustomTableLayoutPanelBarZOffset.Dock = System.Windows.Forms.DockStyle.Fill;
      CustomTableLayoutPanelBarZOffset.ColumnCount = 2;
      // The column styles are added in order, so index 0 is the 100 % column and index 1 is the
      // fixed unit column. Example: a 300-pixel-wide row with a unit column width of 40 gives the
      // left column 260 pixels. Swapping these two lines would swap which column stretches.
      CustomTableLayoutPanelBarZOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      CustomTableLayoutPanelBarZOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Only the unit label is placed in this table, at column 1, row 0. The caption label below
      // is styled but is not added to any container by this method, so it appears only where other
      // code adds it.
      CustomTableLayoutPanelBarZOffset.Controls.Add(this.labelBarZOffsetMM, 1, 0);
      CustomTableLayoutPanelBarZOffset.Name = "CustomTableLayoutPanelBarZOffset";
      // Zero margin keeps the row panel flush with its parent cell, so nested rows do not add
      // extra spacing on top of the parent's own layout.
      CustomTableLayoutPanelBarZOffset.Margin = new Padding(0);
      CustomTableLayoutPanelBarZOffset.RowCount = 1;
      // A single row at 100 % lets the label cell take the full height of the row panel, whatever
      // height the parent gives it.
      CustomTableLayoutPanelBarZOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      labelBarZOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      labelBarZOffset.AutoSize = true;
      // The caption is bold and the unit label is regular weight, which is the only visual
      // difference between the two labels of a row. The fonts come from
      // Utilities.ObjectCache.GetFont instead of new Font.
      labelBarZOffset.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      labelBarZOffset.Name = "labelBarZOffset";
      labelBarZOffset.TabIndex = 0;
      // Tag holds a key string, kept apart from the English Text set on the next line. The unit
      // labels use shared keys such as Math_Millimeter_Short, while each caption has its own key.
      labelBarZOffset.Tag = "LaserSintering_SupportStructure_BarZOffset";
      labelBarZOffset.Text = "Bar z-offset";
      // 
      // labelBarZOffsetMM
      // 
      this.labelBarZOffsetMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelBarZOffsetMM.AutoSize = true;
      this.labelBarZOffsetMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelBarZOffsetMM.Name = "labelBarZOffsetMM";
      // The caption takes TabIndex 0 and the unit label takes 1, and every row in this file
      // follows that numbering.
      this.labelBarZOffsetMM.TabIndex = 1;
      this.labelBarZOffsetMM.Tag = "Math_Millimeter_Short";
      this.labelBarZOffsetMM.Text = "mm";
      // MiddleRight pushes the unit text against the right edge of the fixed column and centres it
      // vertically. Because AutoSize is on, this alignment only shows once the anchor stretches
      // the label wider than its text.
      this.labelBarZOffsetMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the maximum-angle row with the same two-column recipe as the bar z-offset row. Its
    /// unit label shows degrees even though the field name ends in MM.
    /// </summary>
    void InitializeComponentSupportStructureMaximumAngle()
    {
      // 
      // CustomTableLayoutPanelMaximumAngle
      // 
      this.CustomTableLayoutPanelMaximumAngle.Dock = System.Windows.Forms.DockStyle.Fill;
      // Same column and row setup as the other rows: a stretching column 0 and a unit column 1
      // with the shared fixed width.
      this.CustomTableLayoutPanelMaximumAngle.ColumnCount = 2;
      this.CustomTableLayoutPanelMaximumAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelMaximumAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Only the degree label is placed in the table here, at column 1.
      this.CustomTableLayoutPanelMaximumAngle.Controls.Add(this.labelMaximumAngleMM, 1, 0);
      this.CustomTableLayoutPanelMaximumAngle.Name = "CustomTableLayoutPanelMaximumAngle";
      this.CustomTableLayoutPanelMaximumAngle.Margin = new Padding(0);
      this.CustomTableLayoutPanelMaximumAngle.RowCount = 1;
      this.CustomTableLayoutPanelMaximumAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelMaximumAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelMaximumAngle.AutoSize = true;
      this.labelMaximumAngle.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      // The control's Name is "labelMaxAngle", not the field name labelMaximumAngle. Any lookup by
      // Name, for example through Controls.Find, has to use this string.
      this.labelMaximumAngle.Name = "labelMaxAngle";
      this.labelMaximumAngle.TabIndex = 0;
      // The caption key ends in MaxAnglePlane and differs from the field name, so search by this
      // exact key when tracing the caption text.
      this.labelMaximumAngle.Tag = "LaserSintering_SupportStructure_MaxAnglePlane";
      this.labelMaximumAngle.Text = "Maximum angle on tangent plane";
      // 
      // labelMaximumAngleMM
      // 
      this.labelMaximumAngleMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelMaximumAngleMM.AutoSize = true;
      this.labelMaximumAngleMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMaximumAngleMM.Name = "labelMaximumAngleMM";
      this.labelMaximumAngleMM.TabIndex = 1;
      // The degree key Math_Degrees_Short is reused by the pin segment angle row below.
      this.labelMaximumAngleMM.Tag = "Math_Degrees_Short";
      this.labelMaximumAngleMM.Text = "deg";
      this.labelMaximumAngleMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the safety-offset row: same layout as the bar z-offset row, with a millimetre unit
    /// label.
    /// </summary>
    void InitializeComponentSupportStructureSafetyOffset()
    {
      // 
      // CustomTableLayoutPanelSafetyOffset
      // 
      this.CustomTableLayoutPanelSafetyOffset.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelSafetyOffset.ColumnCount = 2;
      this.CustomTableLayoutPanelSafetyOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelSafetyOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // The millimetre label goes in column 1. The caption labelSafetyOffset is not placed in this
      // table.
      this.CustomTableLayoutPanelSafetyOffset.Controls.Add(this.labelSafetyOffsetMM, 1, 0);
      this.CustomTableLayoutPanelSafetyOffset.Name = "CustomTableLayoutPanelSafetyOffset";
      this.CustomTableLayoutPanelSafetyOffset.Margin = new Padding(0);
      this.CustomTableLayoutPanelSafetyOffset.RowCount = 1;
      this.CustomTableLayoutPanelSafetyOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelSafetyOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelSafetyOffset.AutoSize = true;
      this.labelSafetyOffset.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSafetyOffset.Name = "labelSafetyOffset";
      this.labelSafetyOffset.TabIndex = 0;
      // Each caption Tag uses the LaserSintering_SupportStructure_ prefix followed by the
      // parameter, here SafetyOffset.
      this.labelSafetyOffset.Tag = "LaserSintering_SupportStructure_SafetyOffset";
      this.labelSafetyOffset.Text = "Safety offset";
      // 
      // labelSafetyOffsetMM
      // 
      this.labelSafetyOffsetMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelSafetyOffsetMM.AutoSize = true;
      this.labelSafetyOffsetMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSafetyOffsetMM.Name = "labelSafetyOffsetMM";
      this.labelSafetyOffsetMM.TabIndex = 1;
      this.labelSafetyOffsetMM.Tag = "Math_Millimeter_Short";
      this.labelSafetyOffsetMM.Text = "mm";
      this.labelSafetyOffsetMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the border-length row, again a millimetre row with the shared two-column layout.
    /// </summary>
    void InitializeComponentSupportStructureBorderLength()
    {
      // 
      // CustomTableLayoutPanelBorderLength
      // 
      this.CustomTableLayoutPanelBorderLength.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelBorderLength.ColumnCount = 2;
      this.CustomTableLayoutPanelBorderLength.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelBorderLength.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Same placement rule as the other rows: only the unit label enters the table, at column 1,
      // row 0.
      this.CustomTableLayoutPanelBorderLength.Controls.Add(this.labelBorderLengthMM, 1, 0);
      this.CustomTableLayoutPanelBorderLength.Name = "CustomTableLayoutPanelBorderLength";
      this.CustomTableLayoutPanelBorderLength.Margin = new Padding(0);
      this.CustomTableLayoutPanelBorderLength.RowCount = 1;
      this.CustomTableLayoutPanelBorderLength.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelBorderLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelBorderLength.AutoSize = true;
      this.labelBorderLength.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelBorderLength.Name = "labelBorderLength";
      this.labelBorderLength.TabIndex = 0;
      // The caption key BorderLength matches the field's name suffix. Not every row keeps that
      // match, as the maximum-angle row shows.
      this.labelBorderLength.Tag = "LaserSintering_SupportStructure_BorderLength";
      this.labelBorderLength.Text = "Border length";
      // 
      // labelBorderLengthMM
      // 
      this.labelBorderLengthMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelBorderLengthMM.AutoSize = true;
      this.labelBorderLengthMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelBorderLengthMM.Name = "labelBorderLengthMM";
      this.labelBorderLengthMM.TabIndex = 1;
      this.labelBorderLengthMM.Tag = "Math_Millimeter_Short";
      this.labelBorderLengthMM.Text = "mm";
      this.labelBorderLengthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the inner-distance row with the millimetre unit and the same layout.
    /// </summary>
    void InitializeComponentSupportStructureInnerDistance()
    {
      // 
      // CustomTableLayoutPanelInnerDistance
      // 
      this.CustomTableLayoutPanelInnerDistance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelInnerDistance.ColumnCount = 2;
      this.CustomTableLayoutPanelInnerDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelInnerDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // The unit label labelInnerDistanceMM sits in column 1. Column 0 has no control assigned
      // here.
      this.CustomTableLayoutPanelInnerDistance.Controls.Add(this.labelInnerDistanceMM, 1, 0);
      this.CustomTableLayoutPanelInnerDistance.Name = "CustomTableLayoutPanelInnerDistance";
      this.CustomTableLayoutPanelInnerDistance.Margin = new Padding(0);
      this.CustomTableLayoutPanelInnerDistance.RowCount = 1;
      this.CustomTableLayoutPanelInnerDistance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelInnerDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelInnerDistance.AutoSize = true;
      this.labelInnerDistance.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInnerDistance.Name = "labelInnerDistance";
      this.labelInnerDistance.TabIndex = 0;
      this.labelInnerDistance.Tag = "LaserSintering_SupportStructure_InnerDistance";
      this.labelInnerDistance.Text = "Inner distance";
      // 
      // labelInnerDistanceMM
      // 
      this.labelInnerDistanceMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelInnerDistanceMM.AutoSize = true;
      this.labelInnerDistanceMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInnerDistanceMM.Name = "labelInnerDistanceMM";
      this.labelInnerDistanceMM.TabIndex = 1;
      this.labelInnerDistanceMM.Tag = "Math_Millimeter_Short";
      this.labelInnerDistanceMM.Text = "mm";
      this.labelInnerDistanceMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the minimal-distance row with the millimetre unit. Unlike the methods above, it has
    /// no header comment block, but its setup is identical.
    /// </summary>
    void InitializeComponentSupportStructureMinimalDistance()
    {
      this.CustomTableLayoutPanelMinimalDistance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelMinimalDistance.ColumnCount = 2;
      this.CustomTableLayoutPanelMinimalDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelMinimalDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Column 1 receives the millimetre label, matching the other rows.
      this.CustomTableLayoutPanelMinimalDistance.Controls.Add(this.labelMinimalDistanceMM, 1, 0);
      this.CustomTableLayoutPanelMinimalDistance.Name = "CustomTableLayoutPanelMinimalDistance";
      this.CustomTableLayoutPanelMinimalDistance.Margin = new Padding(0);
      this.CustomTableLayoutPanelMinimalDistance.RowCount = 1;
      this.CustomTableLayoutPanelMinimalDistance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelMinimalDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelMinimalDistance.AutoSize = true;
      this.labelMinimalDistance.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMinimalDistance.Name = "labelMinimalDistance";
      this.labelMinimalDistance.TabIndex = 0;
      this.labelMinimalDistance.Tag = "LaserSintering_SupportStructure_MinimalDistance";
      this.labelMinimalDistance.Text = "Minimal distance";
      // 
      // labelMinimalDistanceMM
      // 
      this.labelMinimalDistanceMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelMinimalDistanceMM.AutoSize = true;
      this.labelMinimalDistanceMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMinimalDistanceMM.Name = "labelMinimalDistanceMM";
      this.labelMinimalDistanceMM.TabIndex = 1;
      this.labelMinimalDistanceMM.Tag = "Math_Millimeter_Short";
      this.labelMinimalDistanceMM.Text = "mm";
      this.labelMinimalDistanceMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the distance-to-prepline row with the millimetre unit.
    /// </summary>
    void InitializeComponentSupportStructureDistToPrep()
    {
      this.CustomTableLayoutPanelDistToPrep.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelDistToPrep.ColumnCount = 2;
      this.CustomTableLayoutPanelDistToPrep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelDistToPrep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Only labelDistToPrepMM is added to this row's table.
      this.CustomTableLayoutPanelDistToPrep.Controls.Add(this.labelDistToPrepMM, 1, 0);
      this.CustomTableLayoutPanelDistToPrep.Name = "CustomTableLayoutPanelDistToPrep";
      this.CustomTableLayoutPanelDistToPrep.Margin = new Padding(0);
      this.CustomTableLayoutPanelDistToPrep.RowCount = 1;
      this.CustomTableLayoutPanelDistToPrep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelDistToPrep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelDistToPrep.AutoSize = true;
      this.labelDistToPrep.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDistToPrep.Name = "labelDistToPrep";
      this.labelDistToPrep.TabIndex = 0;
      this.labelDistToPrep.Tag = "LaserSintering_SupportStructure_DistToPrep";
      // The English caption spells out "Distance to prepline", while the field and key use the
      // short form DistToPrep.
      this.labelDistToPrep.Text = "Distance to prepline";
      // 
      // labelDistToPrepMM
      // 
      this.labelDistToPrepMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelDistToPrepMM.AutoSize = true;
      this.labelDistToPrepMM.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDistToPrepMM.Name = "labelDistToPrepMM";
      this.labelDistToPrepMM.TabIndex = 1;
      this.labelDistToPrepMM.Tag = "Math_Millimeter_Short";
      this.labelDistToPrepMM.Text = "mm";
      this.labelDistToPrepMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
    }

    /// <summary>
    /// Builds the pin segment angle row. It is a degree row like the maximum-angle row, but here
    /// the unit field's name ends in Deg.
    /// </summary>
    void InitializeComponentSupportStructurePinSegmentAngle()
    {
      this.CustomTableLayoutPanelPinSegmentAngle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelPinSegmentAngle.ColumnCount = 2;
      this.CustomTableLayoutPanelPinSegmentAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelPinSegmentAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // The degree label labelPinSegmentAngleDeg takes column 1. The caption labelPinSegmentAngle
      // is styled below but not added here.
      this.CustomTableLayoutPanelPinSegmentAngle.Controls.Add(this.labelPinSegmentAngleDeg, 1, 0);
      this.CustomTableLayoutPanelPinSegmentAngle.Name = "CustomTableLayoutPanelPinSegmentAngle";
      this.CustomTableLayoutPanelPinSegmentAngle.Margin = new Padding(0);
      this.CustomTableLayoutPanelPinSegmentAngle.RowCount = 1;
      this.CustomTableLayoutPanelPinSegmentAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

      // Left label
      this.labelPinSegmentAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelPinSegmentAngle.AutoSize = true;
      this.labelPinSegmentAngle.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelPinSegmentAngle.Name = "labelPinSegmentAngle";
      this.labelPinSegmentAngle.TabIndex = 0;
      // The caption key uses the PinSegmentAngle suffix, while the English Text reads only
      // "Segment angle".
      this.labelPinSegmentAngle.Tag = "LaserSintering_SupportStructure_PinSegmentAngle";
      this.labelPinSegmentAngle.Text = "Segment angle";
      // 
      // labelPinSegmentAngleDeg
      // 
      this.labelPinSegmentAngleDeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelPinSegmentAngleDeg.AutoSize = true;
      this.labelPinSegmentAngleDeg.Font = Utilities.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelPinSegmentAngleDeg.Name = "labelPinSegmentAngleDeg";
      this.labelPinSegmentAngleDeg.TabIndex = 1;
      // Shares the Math_Degrees_Short key with the maximum-angle row, so both degree rows show the
      // same unit text.
      this.labelPinSegmentAngleDeg.Tag = "Math_Degrees_Short";
      this.labelPinSegmentAngleDeg.Text = "deg";
      this.labelPinSegmentAngleDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

    }

    /// <summary>
    /// Initialize components of label tag
    /// </summary>
    void InitializeComponentLabeledTag()
    {
      // 
      // CustomTableLayoutPanelLabeledTagParameters
      // 
      this.CustomTableLayoutPanelLabeledTagParameters.ColumnCount = 2;
      // The column order is the reverse of the parameter rows: column 0 has the fixed
      // Globals.OperationPanelLabelColumnWidth and column 1 takes the remaining width at 100 %.
      this.CustomTableLayoutPanelLabeledTagParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
      this.CustomTableLayoutPanelLabeledTagParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      // The picture box is the only control placed in column 1. The four group boxes go to column
      // 0 in rows 1 to 4, in this order: font, text, placement, general.
      this.CustomTableLayoutPanelLabeledTagParameters.Controls.Add(pictureBoxLabeledTag, 1, 0);       // Image
      this.CustomTableLayoutPanelLabeledTagParameters.Controls.Add(groupBoxFont, 0, 1);               // Labeled tag font information group box
      this.CustomTableLayoutPanelLabeledTagParameters.Controls.Add(groupBoxText, 0, 2);               // Labeled tag text information group box
      this.CustomTableLayoutPanelLabeledTagParameters.Controls.Add(groupBoxPlacement, 0, 3);          // Labeled tag placement group box
      this.CustomTableLayoutPanelLabeledTagParameters.Controls.Add(groupBoxGeneral2, 0, 4);           // Labeled tag general workpiece parameters group box
      this.CustomTableLayoutPanelLabeledTagParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CustomTableLayoutPanelLabeledTagParameters.Name = "CustomTableLayoutPanelLabeledTagParameters";
      // Six rows are declared but only rows 0 to 4 receive controls. Row 5 stays empty and acts
      // only as bottom spacing.
      this.CustomTableLayoutPanelLabeledTagParameters.RowCount = 6;
      // The row styles are matched to rows by the order they are added: the first style applies to
      // row 0 (the image) and holds it at 90 pixels.
      this.CustomTableLayoutPanelLabeledTagParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F)); // Image
      // The four group-box rows are Absolute with height 0. As set here, the group boxes in rows 1
      // to 4 are laid out with zero height, so they do not show until these row styles are
      // changed.
      this.CustomTableLayoutPanelLabeledTagParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F)); // Font information group box
      this.CustomTableLayoutPanelLabeledTagParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F)); // Labeled tag text information group box
      this.CustomTableLayoutPanelLabeledTagParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F)); // Placement group box
      this.CustomTableLayoutPanelLabeledTagParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F)); // General workpiece parameters group box
      // The last row is a fixed 12-pixel gap below the group boxes.
      this.CustomTableLayoutPanelLabeledTagParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F)); // Spacing at the bottom
      this.CustomTableLayoutPanelLabeledTagParameters.TabIndex = 1;

      // The picture box and the four group panels are set up first, after the table itself. The
      // field-level initializers follow in blocks, in the same order as the group boxes occupy
      // rows 1 to 4.
      InitializeComponentLabeledTagPictureBox();
      InitializeComponentLabeledTagPanelFont();
      InitializeComponentLabeledTagPanelText();
      InitializeComponentLabeledTagPanelPlacement();
      InitializeComponentLabeledTagPanelGeneral();

      // Font-related fields, which fill groupBoxFont in row 1.
      InitializeComponentLabeledTagFontTypes();
      InitializeComponentLabeledTagFontHeight();
      InitializeComponentLabeledTagFontDepth();

      // Text-content fields, which fill groupBoxText in row 2.
      InitializeComponentLabeledTagTextContentType();
      InitializeComponentLabeledTagTextContentPattern();
      InitializeComponentLabeledTagTextContentMaxChars();

      // Placement fields, which fill groupBoxPlacement in row 3. This is the largest block, with
      // seven calls.
      InitializeComponentLabeledTagPlacementPartDistance();
      InitializeComponentLabeledTagPlacementPlaneThickness();
      InitializeComponentLabeledTagPlacementPlaneSlope();
      InitializeComponentLabeledTagPlacementConnectorCount();
      InitializeComponentLabeledTagPlacementConnectorRadius();
      InitializeComponentLabeledTagPlacementConnectorSlope();
      InitializeComponentLabeledTagPlacementSupportsOnPlatform();

      // General fields, which fill groupBoxGeneral2 in row 4.
      InitializeComponentLabeledTagGeneralMaximumAngle();
      InitializeComponentLabeledTagGeneralOffset();
      InitializeComponentLabeledTagGeneralDistToPrep();
    }

    /// <summary>
    /// Initialize components of picture box
    /// </summary>
    void InitializeComponentLabeledTagPictureBox()
    {
      // Anchored only to the left, so in its cell (row 0, column 1) the picture keeps its own
      // size, sits at the left edge and is centred vertically within the 90-pixel row.
      pictureBoxLabeledTag.Anchor = System.Windows.Forms.AnchorStyles.Left;
      // 
      // pictureBoxLabeledTag
      // 
      pictureBoxLabeledTag.Image = (Image)Globals.GetImage("operation_labeledtag");
      pictureBoxLabeledTag.Name = "pictureBoxLabeledTag";
      pictureBoxLabeledTag.TabIndex = 12;
    }
  }
}
