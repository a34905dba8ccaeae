/*
 * Sets up the lower-denture rows of the connector editing form: a strategy selector plus rows for
 * diameter, distance to prep, inner pin distance, inner and outer group size, and two checkboxes.
 * Each InitializeComponent method only sets properties on controls the fields below already hold,
 * so the fields must be assigned before any of these methods runs, or a NullReferenceException
 * follows. Most rows pair a bold title label with a one-row table panel. That panel's right column
 * holds a unit or pieces label, or its left column holds a checkbox. The methods touch disjoint
 * fields, so they can run in any order. None of them adds its title label or panel to a parent.
 */
using fmHyperDent.Settings.Dialogs;

using fmHyperDentAPI;

using landaRex;
using fmIPC;

using fmCompute;

using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.Components;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class ElementTypeConnectorEditingDialog : Form
    {
        /// <summary>
        /// Title and selector for the arrangement strategy. Unlike the other rows, this pair has no
        /// table panel.
        /// </summary>
        private Label labelLowerDentureStrategyType;
        private ComboBox comboBoxLowerDentureStrategyType;

        /// <summary>
        /// Diameter row: a bold title, the panel that holds the row's cells, and a regular-weight
        /// millimetre label placed inside that panel.
        /// </summary>
        private Label labelLowerDentureDiameter;
        private Label labelLowerDentureDiameterMM;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDentureDiameter;

        private Label labelLowerDentureDistToPrep;
        private Label labelLowerDentureDistToPrepMM;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDentureDistToPrep;

        /// <summary>
        /// Checkbox rows have no unit label. The checkbox itself sits in the panel's first cell.
        /// </summary>
        private Label labelLowerDenturePinBelowEmergenceProfile;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile;
        private CheckBox checkBoxLowerDenturePinBelowEmergenceProfile;


        private Label labelLowerDentureIgnoreEquator;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDentureIgnoreEquator;
        private CheckBox checkBoxLowerDentureIgnoreEquator;

        /// <summary>
        /// Group size rows show a pieces label instead of a millimetre label. The inner and outer
        /// rows each have their own set of controls.
        /// </summary>
        private Label labelLowerDentureGroupSizeInner;
        private Label labelLowerDentureGroupSizeInnerpcs;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDentureGroupSizeInner;

        private Label labelLowerDentureGroupSize;
        private Label labelLowerDentureGroupSizepcs;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDentureGroupSize;

        /// <summary>
        /// The inner pin distance row repeats the diameter row's title, panel and millimetre-label
        /// layout.
        /// </summary>
        private Label labelLowerDenturePinDistanceInner;
        private Label labelLowerDenturePinDistanceInnerMM;
        private CustomTableLayoutPanel CustomTableLayoutPanelLowerDenturePinDistanceInner;

        /// <summary>
        /// Configures the diameter row. The title label is styled but not parented here. The unit
        /// label is pinned into column 1 of the row panel, which leaves column 0 empty in this
        /// method.
        /// </summary>
        void InitializeComponentLowerDentureDiameter()
        {
            // Anchoring left and right, but neither top nor bottom, makes a control in a
            // TableLayoutPanel cell span the cell's width and stay vertically centred.
            this.labelLowerDentureDiameter.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureDiameter.AutoSize = true;
            // Titles use bold 8.25-point text. The unit labels below use the same face and size in
            // regular weight, which sets captions apart from units.
            this.labelLowerDentureDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureDiameter.Name = "labelLowerDentureDiameter";
            this.labelLowerDentureDiameter.TabIndex = 5;
            // Tag holds a key string kept separate from the default English caption in Text. Every
            // label in this file follows this same Tag and Text pairing.
            this.labelLowerDentureDiameter.Tag = "Math_Diameter";
            this.labelLowerDentureDiameter.Text = "Diameter";

            // The percent column takes all width left after the fixed unit column. For example, in
            // a 200-pixel panel with a unit width of 40, the value column gets 160 pixels.
            this.CustomTableLayoutPanelLowerDentureDiameter.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // Passing a column and row to Controls.Add fixes the label in cell (1, 0). Without
            // them, the panel would flow it into the next free cell, which is column 0.
            this.CustomTableLayoutPanelLowerDentureDiameter.Controls.Add(this.labelLowerDentureDiameterMM, 1, 0);
            // Fill docking with zero margin lets the row panel fill its host cell edge to edge.
            // Its columns then line up with other rows that use the same unit width.
            this.CustomTableLayoutPanelLowerDentureDiameter.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDentureDiameter.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDentureDiameter.Name = "CustomTableLayoutPanelLowerDentureDiameter";
            // A single 100 percent row gives that row all of the panel's height. Together with the
            // anchors' vertical centring, this keeps the unit label level with the row's middle.
            this.CustomTableLayoutPanelLowerDentureDiameter.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureDiameter.TabIndex = 10;

            this.labelLowerDentureDiameterMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureDiameterMM.AutoSize = true;
            this.labelLowerDentureDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureDiameterMM.Name = "labelLowerDentureDiameterMM";
            this.labelLowerDentureDiameterMM.TabIndex = 0;
            this.labelLowerDentureDiameterMM.Tag = "Math_Millimeter_Short";
            this.labelLowerDentureDiameterMM.Text = "mm";
            // MiddleRight pushes the unit text against the right edge of its fixed-width column.
            this.labelLowerDentureDiameterMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Configures the distance-to-prep row exactly like the diameter row. Only the control
        /// names, key string, caption and tab indices differ.
        /// </summary>
        void InitializeComponentLowerDentureDistToPrep()
        {
            this.labelLowerDentureDistToPrep.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureDistToPrep.AutoSize = true;
            this.labelLowerDentureDistToPrep.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureDistToPrep.Name = "labelLowerDentureDistToPrep";
            this.labelLowerDentureDistToPrep.TabIndex = 6;
            // The key string and caption are the only text differences from the diameter row.
            // TabIndex 6 follows the diameter title's 5.
            this.labelLowerDentureDistToPrep.Tag = "Form_Operation_SetConnectors_SupportPin_DistToPrep";
            this.labelLowerDentureDistToPrep.Text = "Dist to prep:";

            this.CustomTableLayoutPanelLowerDentureDistToPrep.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureDistToPrep.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureDistToPrep.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelLowerDentureDistToPrep.Controls.Add(this.labelLowerDentureDistToPrepMM, 1, 0);
            this.CustomTableLayoutPanelLowerDentureDistToPrep.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDentureDistToPrep.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDentureDistToPrep.Name = "CustomTableLayoutPanelLowerDentureDistToPrep";
            this.CustomTableLayoutPanelLowerDentureDistToPrep.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureDistToPrep.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureDistToPrep.TabIndex = 11;

            this.labelLowerDentureDistToPrepMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureDistToPrepMM.AutoSize = true;
            this.labelLowerDentureDistToPrepMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureDistToPrepMM.Name = "labelLowerDentureDistToPrepMM";
            this.labelLowerDentureDistToPrepMM.TabIndex = 0;
            this.labelLowerDentureDistToPrepMM.Tag = "Math_Millimeter_Short";
            this.labelLowerDentureDistToPrepMM.Text = "mm";
            this.labelLowerDentureDistToPrepMM.TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Configures a checkbox row. The panel keeps the two-column layout of the unit rows, but
        /// the checkbox takes column 0 and the fixed-width column 1 stays empty. This lines the box
        /// up with the value column of the millimetre rows.
        /// </summary>
        void InitializeComponentLowerDenturePinBelowEmergenceProfile()
        {
            this.labelLowerDenturePinBelowEmergenceProfile.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDenturePinBelowEmergenceProfile.AutoSize = true;
            this.labelLowerDenturePinBelowEmergenceProfile.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDenturePinBelowEmergenceProfile.Name = "labelLowerDenturePinBelowEmergenceProfile";
            // TabIndex ranks focus only among sibling controls within one parent container.
            this.labelLowerDenturePinBelowEmergenceProfile.TabIndex = 22;
            this.labelLowerDenturePinBelowEmergenceProfile.Tag = "Form_Settings_Connector_ConnectorsBelowEmergenceProfile";
            this.labelLowerDenturePinBelowEmergenceProfile.Text = "Connectors below emergence profile";

            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // The checkbox goes in column 0, the wide percent column, whereas the unit rows fill
            // column 1.
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.Controls.Add(this.checkBoxLowerDenturePinBelowEmergenceProfile, 0, 0);
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.Name = "CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile";
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.RowCount = 1;
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDenturePinBelowEmergenceProfile.TabIndex = 23;

            // No Text is set on the checkbox, so only the box is drawn. The bold title label
            // supplies the wording.
            this.checkBoxLowerDenturePinBelowEmergenceProfile.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            // BottomLeft places the box at the lower left of the checkbox's own bounds rather than
            // its vertical middle.
            this.checkBoxLowerDenturePinBelowEmergenceProfile.CheckAlign = ContentAlignment.BottomLeft;
            // Enabled is set to true explicitly, so any disabling of this checkbox must happen
            // after this method runs, or this line will undo it.
            this.checkBoxLowerDenturePinBelowEmergenceProfile.Enabled = true;
            // A left margin of 5, against 3 on the other sides, moves the box slightly further
            // from the cell's left edge.
            this.checkBoxLowerDenturePinBelowEmergenceProfile.Margin = new Padding(5, 3, 3, 3);
            this.checkBoxLowerDenturePinBelowEmergenceProfile.Name = "checkBoxLowerDenturePinBelowEmergenceProfile";
            this.checkBoxLowerDenturePinBelowEmergenceProfile.TabIndex = 25;
            this.checkBoxLowerDenturePinBelowEmergenceProfile.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Configures the ignore-equator checkbox row with the same layout, margins, alignment and
        /// tab indices as the emergence-profile row. Only the names, key string and caption differ.
        /// </summary>
        void InitializeComponentLowerDentureIgnoreEquator()
        {
            this.labelLowerDentureIgnoreEquator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureIgnoreEquator.AutoSize = true;
            this.labelLowerDentureIgnoreEquator.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureIgnoreEquator.Name = "labelLowerDentureIgnoreEquator";
            this.labelLowerDentureIgnoreEquator.TabIndex = 22;
            this.labelLowerDentureIgnoreEquator.Tag = "Form_Settings_Connector_IgnoreEquator";
            this.labelLowerDentureIgnoreEquator.Text = "Ignore equator";

            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // As in the emergence-profile row, the checkbox sits in column 0 and the unit-width
            // column 1 stays empty.
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.Controls.Add(this.checkBoxLowerDentureIgnoreEquator, 0, 0);
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.Name = "CustomTableLayoutPanelLowerDentureIgnoreEquator";
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureIgnoreEquator.TabIndex = 23;

            this.checkBoxLowerDentureIgnoreEquator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.checkBoxLowerDentureIgnoreEquator.CheckAlign = ContentAlignment.BottomLeft;
            this.checkBoxLowerDentureIgnoreEquator.Enabled = true;
            this.checkBoxLowerDentureIgnoreEquator.Margin = new Padding(5, 3, 3, 3);
            this.checkBoxLowerDentureIgnoreEquator.Name = "checkBoxLowerDentureIgnoreEquator";
            this.checkBoxLowerDentureIgnoreEquator.TabIndex = 25;
            this.checkBoxLowerDentureIgnoreEquator.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Configures the strategy selector: just the bold title and the combo box, with no table
        /// panel and no unit label.
        /// </summary>
        void InitializeComponentLowerDentureStrategyType()
        {
            this.labelLowerDentureStrategyType.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureStrategyType.AutoSize = true;
            this.labelLowerDentureStrategyType.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureStrategyType.Name = "labelLowerDentureStrategyType";
            this.labelLowerDentureStrategyType.TabIndex = 1;
            this.labelLowerDentureStrategyType.Tag = "Form_Settings_Connector_ArrangementStrategy";
            this.labelLowerDentureStrategyType.Text = "Arrangement strategy";


            this.comboBoxLowerDentureStrategyType.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            // DropDownList lets the user only choose from the Items collection, never type free
            // text. Nothing is added to Items here, so the list stays empty and SelectedIndex
            // stays -1 until items are supplied.
            this.comboBoxLowerDentureStrategyType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLowerDentureStrategyType.FormattingEnabled = true;
            this.comboBoxLowerDentureStrategyType.Name = "comboBoxLowerDentureStrategyType";
            this.comboBoxLowerDentureStrategyType.TabIndex = 3;
        }

        /// <summary>
        /// Configures the inner group size row. Unlike the millimetre rows, it sets fixed Location
        /// and Size values and uses fixed pixel widths instead of the shared unit column width.
        /// </summary>
        void InitializeComponentLowerDentureGroupSizeInner()
        {
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            // The pieces column is a fixed 51 pixels rather than the shared unit width, so its
            // width does not follow changes to the millimetre rows' unit column.
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 51F));
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            // The pieces label is pinned to column 1, the 51-pixel column, so it sits at the right
            // of the row.
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.Controls.Add(this.labelLowerDentureGroupSizeInnerpcs, 1, 0);
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.Dock = DockStyle.Fill;
            // With Dock set to Fill, the hosting layout recomputes the bounds. This Location and
            // the Size below serve only as starting values.
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.Location = new Point(150, 105);
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.Name = "CustomTableLayoutPanelLowerDentureGroupSizeInner";
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.Size = new Size(210, 40);
            this.CustomTableLayoutPanelLowerDentureGroupSizeInner.TabIndex = 15;

            this.labelLowerDentureGroupSizeInnerpcs.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureGroupSizeInnerpcs.AutoSize = true;
            // The label's Location and Size are also only starting figures. AutoSize fits the
            // label to its text, and the cell's anchoring decides where it ends up.
            this.labelLowerDentureGroupSizeInnerpcs.Location = new Point(162, 13);
            this.labelLowerDentureGroupSizeInnerpcs.Name = "labelLowerDentureGroupSizeInnerpcs";
            this.labelLowerDentureGroupSizeInnerpcs.Size = new Size(45, 13);
            this.labelLowerDentureGroupSizeInnerpcs.TabIndex = 9;
            this.labelLowerDentureGroupSizeInnerpcs.Tag = "General_pieces";
            this.labelLowerDentureGroupSizeInnerpcs.Text = "pieces";
            // MiddleRight keeps the word against the right edge of the 51-pixel column.
            this.labelLowerDentureGroupSizeInnerpcs.TextAlign = ContentAlignment.MiddleRight;

            // The title label is styled here but, like the panel, never added to a parent in this
            // method.
            this.labelLowerDentureGroupSizeInner.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureGroupSizeInner.AutoSize = true;
            this.labelLowerDentureGroupSizeInner.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureGroupSizeInner.Location = new Point(3, 118);
            this.labelLowerDentureGroupSizeInner.Name = "labelLowerDentureGroupSizeInner";
            this.labelLowerDentureGroupSizeInner.Size = new Size(144, 13);
            this.labelLowerDentureGroupSizeInner.TabIndex = 14;
            this.labelLowerDentureGroupSizeInner.Tag = "Form_Settings_Connector_ArrangementStrategy_GroupSize_Inner";
            this.labelLowerDentureGroupSizeInner.Text = "Group size inner";
        }

        /// <summary>
        /// Configures the outer group size row. Every number matches the inner row, and only the
        /// names, key string and caption differ.
        /// </summary>
        void InitializeComponentLowerDentureGroupSize()
        {
            this.CustomTableLayoutPanelLowerDentureGroupSize.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDentureGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 51F));
            this.CustomTableLayoutPanelLowerDentureGroupSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            // As in the inner row, the pieces label is pinned to column 1 of a panel whose percent
            // column takes the remaining width.
            this.CustomTableLayoutPanelLowerDentureGroupSize.Controls.Add(this.labelLowerDentureGroupSizepcs, 1, 0);
            this.CustomTableLayoutPanelLowerDentureGroupSize.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDentureGroupSize.Location = new Point(150, 105);
            this.CustomTableLayoutPanelLowerDentureGroupSize.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDentureGroupSize.Name = "CustomTableLayoutPanelLowerDentureGroupSize";
            this.CustomTableLayoutPanelLowerDentureGroupSize.RowCount = 1;
            this.CustomTableLayoutPanelLowerDentureGroupSize.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDentureGroupSize.Size = new Size(210, 40);
            this.CustomTableLayoutPanelLowerDentureGroupSize.TabIndex = 15;

            this.labelLowerDentureGroupSizepcs.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureGroupSizepcs.AutoSize = true;
            this.labelLowerDentureGroupSizepcs.Location = new Point(162, 13);
            this.labelLowerDentureGroupSizepcs.Name = "labelLowerDentureGroupSizepcs";
            this.labelLowerDentureGroupSizepcs.Size = new Size(45, 13);
            this.labelLowerDentureGroupSizepcs.TabIndex = 9;
            this.labelLowerDentureGroupSizepcs.Tag = "General_pieces";
            this.labelLowerDentureGroupSizepcs.Text = "pieces";
            this.labelLowerDentureGroupSizepcs.TextAlign = ContentAlignment.MiddleRight;

            this.labelLowerDentureGroupSize.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDentureGroupSize.AutoSize = true;
            this.labelLowerDentureGroupSize.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDentureGroupSize.Location = new Point(3, 118);
            this.labelLowerDentureGroupSize.Name = "labelLowerDentureGroupSize";
            this.labelLowerDentureGroupSize.Size = new Size(144, 13);
            this.labelLowerDentureGroupSize.TabIndex = 14;
            this.labelLowerDentureGroupSize.Tag = "Form_Settings_Connector_ArrangementStrategy_GroupSize_Outer";
            this.labelLowerDentureGroupSize.Text = "Group size outer";
        }

        /// <summary>
        /// Configures the inner pin distance row with the diameter row's layout: a two-column
        /// panel, the shared unit width, and the millimetre label pinned to column 1.
        /// </summary>
        void InitializeComponentLowerDenturePinDistanceInner()
        {
            this.labelLowerDenturePinDistanceInner.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDenturePinDistanceInner.AutoSize = true;
            this.labelLowerDenturePinDistanceInner.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDenturePinDistanceInner.Name = "labelLowerDenturePinDistanceInner";
            this.labelLowerDenturePinDistanceInner.TabIndex = 5;
            this.labelLowerDenturePinDistanceInner.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance_Inner";
            this.labelLowerDenturePinDistanceInner.Text = "Distance inner";

            // With the same percent and unit-width columns as the diameter and distance-to-prep
            // rows, this row's unit column lines up with theirs.
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.ColumnCount = 2;
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.Controls.Add(this.labelLowerDenturePinDistanceInnerMM, 1, 0);
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.Margin = new Padding(0);
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.Name = "CustomTableLayoutPanelLowerDenturePinDistanceInner";
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.RowCount = 1;
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDenturePinDistanceInner.TabIndex = 10;

            // The millimetre label is styled after it has been added to the panel. Property
            // changes still apply to a control already placed in its cell, so this order works.
            this.labelLowerDenturePinDistanceInnerMM.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLowerDenturePinDistanceInnerMM.AutoSize = true;
            this.labelLowerDenturePinDistanceInnerMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDenturePinDistanceInnerMM.Name = "labelLowerDenturePinDistanceInnerMM";
            this.labelLowerDenturePinDistanceInnerMM.TabIndex = 0;
            this.labelLowerDenturePinDistanceInnerMM.Tag = "Math_Millimeter_Short";
            this.labelLowerDenturePinDistanceInnerMM.Text = "mm";
            this.labelLowerDenturePinDistanceInnerMM.TextAlign = ContentAlignment.MiddleRight;
        }
    }
}
