/*
 * Builds the labeled-tag parameter section of a Windows Forms panel out of four group boxes (Font,
 * Text, Placement and General), each filled by a table that docks inside it. Each group table has
 * two columns: a fixed label column of Globals.OperationPanelLabelColumnWidth and a value column
 * taking the rest, with one 32-pixel row per setting. The value cells hold their own one-row
 * tables, configured by the per-row methods, with an input column at 100 percent and a fixed unit
 * column of Globals.OperationPanelUnitColumnWidth. Every method only sets properties on fields
 * that already exist, so those controls must be constructed before any of these methods runs.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;

using velteZo;

using landaRex;

using fmGeo;

using fmGraphics;

using fmCompute;

using fmPrintDocument;

using fmAppBase;

using fmInterfaceBase;

using fmIPC;

using InfoBox;

using fmHyperDentAPI;

using fmComputingInfo;


#endregion

namespace fmHyperDent.Operations.LaserSintering
{
  public partial class OperationSupportStructurePanel : OperationBasePanel
  {

    //
    // LabeledTag Panel, Font Elements
    //

    private void InitializeComponentLabeledTagPanelFont()
    {
      // The group box owns the font table, and the table's Dock = Fill below makes it take the
      // whole client area inside the box's frame.
      groupBoxFont.Controls.Add(CustomTableLayoutPanelFont);
      groupBoxFont.Dock = DockStyle.Fill;
      // The group box font comes from ObjectCache.GetFont rather than a newly constructed Font;
      // the labels inside set their own bold font explicitly.
      groupBoxFont.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      groupBoxFont.Name = "groupBoxFont";
      groupBoxFont.TabIndex = 0;
      groupBoxFont.TabStop = false;
      // Tag holds a key string separate from the displayed Text, and Text is only the literal
      // caption set here.
      groupBoxFont.Tag = "General_Font";
      groupBoxFont.Text = "Font";

      // The span is stored on the parent table for this control, so the box covers both columns of
      // CustomTableLayoutPanelLabeledTagParameters instead of only the label column.
      CustomTableLayoutPanelLabeledTagParameters.SetColumnSpan(groupBoxFont, 2);

      CustomTableLayoutPanelFont.Dock = DockStyle.Fill;
      CustomTableLayoutPanelFont.ColumnCount = 2;
      // The first column has a fixed width and the second uses Percent 100, so the value column
      // takes whatever remains; for example, with a 300-pixel table and a 120-pixel label width
      // the values get 180 pixels.
      CustomTableLayoutPanelFont.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
      CustomTableLayoutPanelFont.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      // Controls.Add takes (control, column, row): each label goes in column 0 and its value table
      // in column 1 of the same row, so rows 0 to 2 pair font type, text height and text depth.
      CustomTableLayoutPanelFont.Controls.Add(labelFontTypes, 0, 0);
      CustomTableLayoutPanelFont.Controls.Add(CustomTableLayoutPanelFontView, 1, 0);
      CustomTableLayoutPanelFont.Controls.Add(labelTextHeight, 0, 1);
      CustomTableLayoutPanelFont.Controls.Add(CustomTableLayoutPanelTextHeight, 1, 1);
      CustomTableLayoutPanelFont.Controls.Add(labelTextDepth, 0, 2);
      CustomTableLayoutPanelFont.Controls.Add(CustomTableLayoutPanelTextDepth, 1, 2);
      CustomTableLayoutPanelFont.Name = "CustomTableLayoutPanelFont";
      // A zero margin keeps the inner table flush with the group box so its label column lines up
      // with the other groups.
      CustomTableLayoutPanelFont.Margin = new Padding(0);
      // RowCount and the number of RowStyles added must stay equal; a row without its own RowStyle
      // falls back to the default style instead of the fixed 32 pixels.
      CustomTableLayoutPanelFont.RowCount = 3;
      CustomTableLayoutPanelFont.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelFont.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelFont.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
    }

    /// <summary>
    /// Lays out the Text group the same way as the Font group: rows for content type, content
    /// pattern and maximum length, each with a label on the left and a nested value table on the
    /// right.
    /// </summary>
    private void InitializeComponentLabeledTagPanelText()
    {
      groupBoxText.Controls.Add(CustomTableLayoutPanelText);
      groupBoxText.Dock = DockStyle.Fill;
      groupBoxText.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      groupBoxText.Name = "groupBoxText";
      groupBoxText.TabIndex = 0;
      groupBoxText.TabStop = false;
      groupBoxText.Tag = "General_Text";
      groupBoxText.Text = "Text";

      // Without this span the group box would occupy only one column of the parent parameters
      // table.
      CustomTableLayoutPanelLabeledTagParameters.SetColumnSpan(groupBoxText, 2);

      CustomTableLayoutPanelText.Dock = DockStyle.Fill;
      CustomTableLayoutPanelText.ColumnCount = 2;
      CustomTableLayoutPanelText.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
      CustomTableLayoutPanelText.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      // Row 0 pairs the text label with the content-type table, row 1 the pattern, row 2 the
      // maximum character count.
      CustomTableLayoutPanelText.Controls.Add(labelTaggingText, 0, 0);
      CustomTableLayoutPanelText.Controls.Add(CustomTableLayoutPanelContentType, 1, 0);
      CustomTableLayoutPanelText.Controls.Add(labelTextContentPattern, 0, 1);
      CustomTableLayoutPanelText.Controls.Add(CustomTableLayoutPanelTextContentPattern, 1, 1);
      CustomTableLayoutPanelText.Controls.Add(labelTextContentMaxChars, 0, 2);
      CustomTableLayoutPanelText.Controls.Add(CustomTableLayoutPanelTextContentMaxChars, 1, 2);
      CustomTableLayoutPanelText.Name = "CustomTableLayoutPanelText";
      CustomTableLayoutPanelText.Margin = new Padding(0);
      CustomTableLayoutPanelText.RowCount = 3;
      CustomTableLayoutPanelText.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelText.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelText.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
    }

    /// <summary>
    /// Builds the largest group, Placement, with six fixed rows: part distance, plane thickness,
    /// plane slope, connector count, connector radius and connector slope.
    /// </summary>
    private void InitializeComponentLabeledTagPanelPlacement()
    {
      groupBoxPlacement.Controls.Add(CustomTableLayoutPanelPlacement);
      groupBoxPlacement.Dock = DockStyle.Fill;
      groupBoxPlacement.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      groupBoxPlacement.Name = "groupBoxPlacement";
      groupBoxPlacement.TabIndex = 0;
      groupBoxPlacement.TabStop = false;
      groupBoxPlacement.Tag = "LaserSintering_LabeledTag_Placement";
      groupBoxPlacement.Text = "Placement";

      CustomTableLayoutPanelLabeledTagParameters.SetColumnSpan(groupBoxPlacement, 2);

      CustomTableLayoutPanelPlacement.Dock = DockStyle.Fill;
      CustomTableLayoutPanelPlacement.ColumnCount = 2;
      CustomTableLayoutPanelPlacement.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
      CustomTableLayoutPanelPlacement.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelPlacement.Controls.Add(labelPartDistance, 0, 0);
      CustomTableLayoutPanelPlacement.Controls.Add(CustomTableLayoutPanelPartDistance, 1, 0);
      CustomTableLayoutPanelPlacement.Controls.Add(labelPlaneThickness, 0, 1);
      CustomTableLayoutPanelPlacement.Controls.Add(CustomTableLayoutPanelPlaneThickness, 1, 1);
      CustomTableLayoutPanelPlacement.Controls.Add(labelPlaneSlope, 0, 2);
      CustomTableLayoutPanelPlacement.Controls.Add(CustomTableLayoutPanelPlaneSlope, 1, 2);
      // Rows 3 to 5 extend the grid past three rows; each Controls.Add row index must stay below
      // RowCount, which is why RowCount is 6 further down.
      CustomTableLayoutPanelPlacement.Controls.Add(labelConnectorCount, 0, 3);
      CustomTableLayoutPanelPlacement.Controls.Add(CustomTableLayoutPanelConnectorCount, 1, 3);
      CustomTableLayoutPanelPlacement.Controls.Add(labelConnectorRadius, 0, 4);
      CustomTableLayoutPanelPlacement.Controls.Add(CustomTableLayoutPanelConnectorRadius, 1, 4);
      CustomTableLayoutPanelPlacement.Controls.Add(labelConnectorSlope, 0, 5);
      CustomTableLayoutPanelPlacement.Controls.Add(CustomTableLayoutPanelConnectorSlope, 1, 5);
      CustomTableLayoutPanelPlacement.Name = "CustomTableLayoutPanelPlacement";
      CustomTableLayoutPanelPlacement.Margin = new Padding(0);
      // Six rows at 32 pixels give this table a content height of 192 pixels, against 96 for the
      // three-row groups.
      CustomTableLayoutPanelPlacement.RowCount = 6;
      CustomTableLayoutPanelPlacement.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelPlacement.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelPlacement.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelPlacement.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelPlacement.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelPlacement.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
    }

    /// <summary>
    /// Builds the General group with rows for maximum angle, offset and distance to preparation,
    /// using the same fixed-label, percent-value column pair as the other groups.
    /// </summary>
    private void InitializeComponentLabeledTagPanelGeneral()
    {
      groupBoxGeneral2.Controls.Add(CustomTableLayoutPanelGeneral2);
      groupBoxGeneral2.Dock = DockStyle.Fill;
      groupBoxGeneral2.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      groupBoxGeneral2.Name = "groupBoxGeneral2";
      groupBoxGeneral2.TabIndex = 0;
      groupBoxGeneral2.TabStop = false;
      // This Tag key is shared with a general settings key rather than a labeled-tag specific one,
      // while Text is set to the plain caption.
      groupBoxGeneral2.Tag = "Menu_Settings_General";
      groupBoxGeneral2.Text = "General";

      CustomTableLayoutPanelLabeledTagParameters.SetColumnSpan(groupBoxGeneral2, 2);

      CustomTableLayoutPanelGeneral2.Dock = DockStyle.Fill;
      CustomTableLayoutPanelGeneral2.ColumnCount = 2;
      CustomTableLayoutPanelGeneral2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
      CustomTableLayoutPanelGeneral2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      // Row 0 holds the maximum angle, row 1 the offset and row 2 the distance to preparation.
      CustomTableLayoutPanelGeneral2.Controls.Add(labelMaximumAngle2, 0, 0);
      CustomTableLayoutPanelGeneral2.Controls.Add(CustomTableLayoutPanelMaximumAngle2, 1, 0);
      CustomTableLayoutPanelGeneral2.Controls.Add(labelOffset, 0, 1);
      CustomTableLayoutPanelGeneral2.Controls.Add(CustomTableLayoutPanelOffset, 1, 1);
      CustomTableLayoutPanelGeneral2.Controls.Add(labelDistToPrep2, 0, 2);
      CustomTableLayoutPanelGeneral2.Controls.Add(CustomTableLayoutPanelDistToPrep2, 1, 2);
      CustomTableLayoutPanelGeneral2.Name = "CustomTableLayoutPanelGeneral2";
      CustomTableLayoutPanelGeneral2.Margin = new Padding(0);
      CustomTableLayoutPanelGeneral2.RowCount = 3;
      CustomTableLayoutPanelGeneral2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelGeneral2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
      CustomTableLayoutPanelGeneral2.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
    }

    /// <summary>
    /// Configures the content-type value cell and its label; the cell table keeps the unit column
    /// even though only the combo box, in column 0, is placed in it.
    /// </summary>
    private void InitializeComponentLabeledTagTextContentType()
    {
      CustomTableLayoutPanelContentType.Dock = DockStyle.Fill;
      CustomTableLayoutPanelContentType.ColumnCount = 2;
      // The input takes the percent column and the unit column keeps a fixed width, so inputs in
      // every row end at the same x position whether or not a unit is shown.
      CustomTableLayoutPanelContentType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelContentType.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      CustomTableLayoutPanelContentType.Controls.Add(comboBoxTextContent, 0, 0);
      CustomTableLayoutPanelContentType.Name = "CustomTableLayoutPanelContentType";
      CustomTableLayoutPanelContentType.Margin = new Padding(0);
      CustomTableLayoutPanelContentType.RowCount = 1;
      // A single row at Percent 100 lets the combo box use the full height of the outer 32-pixel
      // row.
      CustomTableLayoutPanelContentType.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

      // Anchoring left and right but not top or bottom stretches the label across its cell and
      // centers it vertically in the 32-pixel row.
      labelTaggingText.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelTaggingText.AutoSize = true;
      // Parameter labels use the bold variant; unit labels elsewhere in this file use the regular
      // one.
      labelTaggingText.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelTaggingText.Name = "labelTaggingText";
      labelTaggingText.TabIndex = 1;
      labelTaggingText.Tag = "General_Text";
      labelTaggingText.Text = "Text";
      comboBoxTextContent.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      // DropDown style lets the user type a value that is not in the list, unlike the pattern
      // combo box, which is limited to listed items.
      comboBoxTextContent.DropDownStyle = ComboBoxStyle.DropDown;
      comboBoxTextContent.FormattingEnabled = true;
      comboBoxTextContent.Name = "comboBoxTextContent";
      comboBoxTextContent.TabIndex = 3;
    }

    /// <summary>
    /// Configures the pattern row: a bold label and a combo box placed in column 0 of its own
    /// one-row table.
    /// </summary>
    private void InitializeComponentLabeledTagTextContentPattern()
    {
      labelTextContentPattern.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelTextContentPattern.AutoSize = true;
      labelTextContentPattern.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelTextContentPattern.Name = "labelTextContentPattern";
      labelTextContentPattern.TabIndex = 0;
      labelTextContentPattern.Tag = "General_Pattern";
      labelTextContentPattern.Text = "Pattern";
      comboBoxTextContentPattern.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      // DropDownList restricts the selection to the items in the list, so any text entry is
      // impossible here.
      comboBoxTextContentPattern.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBoxTextContentPattern.FormattingEnabled = true;
      comboBoxTextContentPattern.Name = "comboBoxTextContentPattern";
      comboBoxTextContentPattern.TabIndex = 11;

      CustomTableLayoutPanelTextContentPattern.ColumnCount = 2;
      CustomTableLayoutPanelTextContentPattern.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelTextContentPattern.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Only column 0 is filled; the fixed unit column on the right stays empty and serves as
      // spacing.
      CustomTableLayoutPanelTextContentPattern.Controls.Add(comboBoxTextContentPattern, 0, 0);
      CustomTableLayoutPanelTextContentPattern.Dock = DockStyle.Fill;
      CustomTableLayoutPanelTextContentPattern.Margin = new Padding(0);
      CustomTableLayoutPanelTextContentPattern.Name = "CustomTableLayoutPanelTextContentPattern";
      CustomTableLayoutPanelTextContentPattern.RowCount = 1;
      CustomTableLayoutPanelTextContentPattern.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelTextContentPattern.TabIndex = 8;
    }

    /// <summary>
    /// Configures the maximum text length row: the bold caption, a right-aligned count label, and
    /// the one-row table for the value cell.
    /// </summary>
    private void InitializeComponentLabeledTagTextContentMaxChars()
    {
      labelTextContentMaxChars.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelTextContentMaxChars.AutoSize = true;
      labelTextContentMaxChars.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelTextContentMaxChars.Name = "labelTextContentMaxChars";
      labelTextContentMaxChars.TabIndex = 0;
      labelTextContentMaxChars.Tag = "LaserSintering_LabeledTag_ContentMaxChars";
      labelTextContentMaxChars.Text = "Maximum text length";
      // This second label is formatted as a unit caption: regular default font, right-aligned
      // text, and a Tag key separate from the main label.
      labelTextContentMaxCharsCount.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelTextContentMaxCharsCount.AutoSize = true;
      labelTextContentMaxCharsCount.Name = "labelTextContentMaxCharsCount";
      labelTextContentMaxCharsCount.TabIndex = 9;
      labelTextContentMaxCharsCount.Tag = "Math_Count";
      labelTextContentMaxCharsCount.Text = "Count";
      // MiddleRight keeps the unit text against the input side of its area and centered
      // vertically.
      labelTextContentMaxCharsCount.TextAlign = ContentAlignment.MiddleRight;

      CustomTableLayoutPanelTextContentMaxChars.ColumnCount = 2;
      CustomTableLayoutPanelTextContentMaxChars.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelTextContentMaxChars.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // Docking fills the outer cell, and the zero margin stops the nested table from shrinking
      // the cell with extra spacing.
      CustomTableLayoutPanelTextContentMaxChars.Dock = DockStyle.Fill;
      CustomTableLayoutPanelTextContentMaxChars.Margin = new Padding(0);
      CustomTableLayoutPanelTextContentMaxChars.Name = "CustomTableLayoutPanelTextContentMaxChars";
      CustomTableLayoutPanelTextContentMaxChars.RowCount = 1;
      CustomTableLayoutPanelTextContentMaxChars.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelTextContentMaxChars.TabIndex = 8;
    }

    /// <summary>
    /// Configures the font type row: a button in the value cell and the bold label for the left
    /// column.
    /// </summary>
    private void InitializeComponentLabeledTagFontTypes()
    {
      buttonFontView.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      buttonFontView.AutoSize = true;
      // Padding(5, 3, 3, 3) gives the button a 5-pixel left margin and 3 pixels on the other
      // sides, pushing it slightly away from the label column.
      buttonFontView.Margin = new Padding(5, 3, 3, 3);
      buttonFontView.Name = "buttonFontView";
      buttonFontView.TabIndex = 29;
      buttonFontView.UseVisualStyleBackColor = true;
      // The handler is attached on every call, so running this method twice would attach
      // buttonFontView_Click twice and the click would run the handler twice.
      buttonFontView.Click += buttonFontView_Click;

      CustomTableLayoutPanelFontView.ColumnCount = 2;
      CustomTableLayoutPanelFontView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelFontView.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // The button sits in column 0, so AutoSize together with the left/right anchor widens it to
      // the percent column rather than its text width.
      CustomTableLayoutPanelFontView.Controls.Add(buttonFontView, 0, 0);
      CustomTableLayoutPanelFontView.Dock = DockStyle.Fill;
      CustomTableLayoutPanelFontView.Margin = new Padding(0);
      CustomTableLayoutPanelFontView.Name = "CustomTableLayoutPanelFontView";
      CustomTableLayoutPanelFontView.RowCount = 1;
      CustomTableLayoutPanelFontView.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelFontView.TabIndex = 28;

      labelFontTypes.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelFontTypes.AutoSize = true;
      labelFontTypes.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelFontTypes.Name = "labelFontTypes";
      labelFontTypes.TabIndex = 1;
      labelFontTypes.Tag = "LaserSintering_LabeledTag_FontType";
      labelFontTypes.Text = "Font type";
    }

    /// <summary>
    /// Configures the text height row's value table and the two labels it uses: the bold caption
    /// and the millimeter unit.
    /// </summary>
    private void InitializeComponentLabeledTagFontHeight()
    {
      CustomTableLayoutPanelTextHeight.Dock = DockStyle.Fill;
      CustomTableLayoutPanelTextHeight.ColumnCount = 2;
      CustomTableLayoutPanelTextHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelTextHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
      // The unit label goes into column 1, the fixed unit column, leaving column 0 for the input
      // of this row.
      CustomTableLayoutPanelTextHeight.Controls.Add(labelTextHeightMM, 1, 0);
      CustomTableLayoutPanelTextHeight.Name = "CustomTableLayoutPanelTextHeight";
      CustomTableLayoutPanelTextHeight.Margin = new Padding(0);
      CustomTableLayoutPanelTextHeight.RowCount = 1;
      CustomTableLayoutPanelTextHeight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

      labelTextHeight.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelTextHeight.AutoSize = true;
      labelTextHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      labelTextHeight.Name = "labelTextHeight";
      labelTextHeight.TabIndex = 0;
      labelTextHeight.Tag = "LaserSintering_LabeledTag_TextHeight";
      labelTextHeight.Text = "Text height";
      // The unit label uses the regular font and right alignment, the same treatment as the count
      // label in the maximum length row.
      labelTextHeightMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      labelTextHeightMM.AutoSize = true;
      labelTextHeightMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      labelTextHeightMM.Name = "labelTextHeightMM";
      labelTextHeightMM.TabIndex = 1;
      labelTextHeightMM.Tag = "Math_Millimeter_Short";
      labelTextHeightMM.Text = "mm";
      labelTextHeightMM.TextAlign = ContentAlignment.MiddleRight;
    }
  }
}
