/*
 * Builds the control tree for the support-structure panel. InitializeComponent first creates every
 * control field and suspends layout on the containers. It then fills the inherited
 * panelDerivedEditable with a two-page tab control and hands each page to its own builder. Finally
 * it resumes layout once, after all children are added. The helper methods only configure and wire
 * fields that InitializeComponent has already created, so they must run after those constructors
 * and inside the suspended block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using landaRex;

namespace fmHyperDent.Operations.LaserSintering;

public partial class OperationSupportStructurePanel : OperationBasePanel
{
    /// <summary>
    /// panelDerivedEditable is not created here, so it must already exist when this runs. Every
    /// helper called below dereferences fields, which is why all constructors come first.
    /// ResumeLayout(false) clears the suspension without forcing an immediate layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(OperationTiltPartPanel));
        this.tabControl = new CustomTabControl();
        this.tabPageSupportStructure = new TabPage();
        this.tabPageLabeledTag = new TabPage();
        this.CustomTableLayoutPanelSupportStructureParameters = new CustomTableLayoutPanel();
        this.CustomTableLayoutPanelLabeledTagParameters = new CustomTableLayoutPanel();
        this.pictureBoxSupportStructure = new PictureBox();
        this.groupBoxMode = new GroupBox();
        this.groupBoxShape = new GroupBox();
        this.groupBoxGeneral = new GroupBox();
        this.CustomTableLayoutPanelMode = new CustomTableLayoutPanel();
        this.CustomTableLayoutPanelShape = new CustomTableLayoutPanel();
        this.CustomTableLayoutPanelGeneral = new CustomTableLayoutPanel();
        this.buttonSetAllSupports = new Button();
        this.CustomTableLayoutPanelSetAllSupports = new CustomTableLayoutPanel();
        this.labelPinDiameter = new Label();
        this.CustomTableLayoutPanelPinDiameter = new CustomTableLayoutPanel();
        this.labelPinDiameterMM = new Label();
        this.labelConDiameter = new Label();
        this.CustomTableLayoutPanelConDiameter = new CustomTableLayoutPanel();
        this.labelConDiameterMM = new Label();
        this.labelConHighness = new Label();
        this.CustomTableLayoutPanelConHighness = new CustomTableLayoutPanel();
        this.labelConHighnessMM = new Label();
        this.labelConGoInside = new Label();
        this.CustomTableLayoutPanelConGoInside = new CustomTableLayoutPanel();
        this.labelConGoInsideMM = new Label();
        this.labelBarDiameter = new Label();
        this.CustomTableLayoutPanelBarDiameter = new CustomTableLayoutPanel();
        this.labelBarDiameterMM = new Label();
        this.labelBarDistance = new Label();
        this.CustomTableLayoutPanelBarDistance = new CustomTableLayoutPanel();
        this.labelBarDistanceMM = new Label();
        this.labelBarZOffset = new Label();
        this.CustomTableLayoutPanelBarZOffset = new CustomTableLayoutPanel();
        this.labelBarZOffsetMM = new Label();
        this.labelMaximumAngle = new Label();
        this.CustomTableLayoutPanelMaximumAngle = new CustomTableLayoutPanel();
        this.labelMaximumAngleMM = new Label();
        this.labelSafetyOffset = new Label();
        this.CustomTableLayoutPanelSafetyOffset = new CustomTableLayoutPanel();
        this.labelSafetyOffsetMM = new Label();
        this.labelBorderLength = new Label();
        this.CustomTableLayoutPanelBorderLength = new CustomTableLayoutPanel();
        this.labelBorderLengthMM = new Label();
        this.labelInnerDistance = new Label();
        this.CustomTableLayoutPanelInnerDistance = new CustomTableLayoutPanel();
        this.labelInnerDistanceMM = new Label();
        this.labelMinimalDistance = new Label();
        this.CustomTableLayoutPanelMinimalDistance = new CustomTableLayoutPanel();
        this.labelMinimalDistanceMM = new Label();
        this.labelDistToPrep = new Label();
        this.CustomTableLayoutPanelDistToPrep = new CustomTableLayoutPanel();
        this.labelDistToPrepMM = new Label();
        this.labelPinSegmentAngle = new Label();
        this.CustomTableLayoutPanelPinSegmentAngle = new CustomTableLayoutPanel();
        this.labelPinSegmentAngleDeg = new Label();
        this.pictureBoxLabeledTag = new PictureBox();
        this.groupBoxFont = new GroupBox();
        this.groupBoxText = new GroupBox();
        this.groupBoxPlacement = new GroupBox();
        this.groupBoxGeneral2 = new GroupBox();
        this.CustomTableLayoutPanelFont = new CustomTableLayoutPanel();
        this.CustomTableLayoutPanelText = new CustomTableLayoutPanel();
        this.CustomTableLayoutPanelPlacement = new CustomTableLayoutPanel();
        this.CustomTableLayoutPanelGeneral2 = new CustomTableLayoutPanel();
        this.buttonFontView = new Button();
        this.CustomTableLayoutPanelFontView = new CustomTableLayoutPanel();
        this.labelFontTypes = new Label();
        this.labelTextHeight = new Label();
        this.CustomTableLayoutPanelTextHeight = new CustomTableLayoutPanel();
        this.labelTextHeightMM = new Label();
        this.labelTextDepth = new Label();
        this.CustomTableLayoutPanelTextDepth = new CustomTableLayoutPanel();
        this.labelTextDepthMM = new Label();
        this.labelTaggingText = new Label();
        this.CustomTableLayoutPanelContentType = new CustomTableLayoutPanel();
        this.comboBoxTextContent = new ComboBox();
        this.CustomTableLayoutPanelTextContentPattern = new CustomTableLayoutPanel();
        this.labelTextContentPattern = new Label();
        this.comboBoxTextContentPattern = new ComboBox();
        this.CustomTableLayoutPanelTextContentMaxChars = new CustomTableLayoutPanel();
        this.labelTextContentMaxChars = new Label();
        this.labelTextContentMaxCharsCount = new Label();
        this.labelPartDistance = new Label();
        this.CustomTableLayoutPanelPartDistance = new CustomTableLayoutPanel();
        this.labelPartDistanceMM = new Label();
        this.labelPlaneThickness = new Label();
        this.CustomTableLayoutPanelPlaneThickness = new CustomTableLayoutPanel();
        this.labelPlaneThicknessMM = new Label();
        this.labelPlaneSlope = new Label();
        this.CustomTableLayoutPanelPlaneSlope = new CustomTableLayoutPanel();
        this.labelPlaneSlopeDeg = new Label();
        this.labelConnectorCount = new Label();
        this.CustomTableLayoutPanelConnectorCount = new CustomTableLayoutPanel();
        this.comboBoxConnectorCount = new ComboBox();
        this.labelConnectorRadius = new Label();
        this.CustomTableLayoutPanelConnectorRadius = new CustomTableLayoutPanel();
        this.labelConnectorRadiusMM = new Label();
        this.labelConnectorSlope = new Label();
        this.CustomTableLayoutPanelConnectorSlope = new CustomTableLayoutPanel();
        this.labelConnectorSlopeDeg = new Label();
        this.labelMaximumAngle2 = new Label();
        this.CustomTableLayoutPanelMaximumAngle2 = new CustomTableLayoutPanel();
        this.labelMaximumAngleMM2 = new Label();
        this.labelOffset = new Label();
        this.CustomTableLayoutPanelOffset = new CustomTableLayoutPanel();
        this.labelOffsetMM = new Label();
        this.labelDistToPrep2 = new Label();
        this.CustomTableLayoutPanelDistToPrep2 = new CustomTableLayoutPanel();
        this.labelDistToPrepMM2 = new Label();
        this.panelDerivedEditable.SuspendLayout();
        this.groupBoxMode.SuspendLayout();
        this.groupBoxShape.SuspendLayout();
        this.groupBoxGeneral.SuspendLayout();
        this.CustomTableLayoutPanelMode.SuspendLayout();
        this.CustomTableLayoutPanelShape.SuspendLayout();
        this.CustomTableLayoutPanelGeneral.SuspendLayout();
        this.CustomTableLayoutPanelPinDiameter.SuspendLayout();
        this.CustomTableLayoutPanelConDiameter.SuspendLayout();
        this.CustomTableLayoutPanelConHighness.SuspendLayout();
        this.CustomTableLayoutPanelConGoInside.SuspendLayout();
        this.CustomTableLayoutPanelBarDiameter.SuspendLayout();
        this.CustomTableLayoutPanelBarDistance.SuspendLayout();
        this.CustomTableLayoutPanelBarZOffset.SuspendLayout();
        this.CustomTableLayoutPanelMaximumAngle.SuspendLayout();
        this.CustomTableLayoutPanelSafetyOffset.SuspendLayout();
        this.CustomTableLayoutPanelBorderLength.SuspendLayout();
        this.CustomTableLayoutPanelInnerDistance.SuspendLayout();
        this.CustomTableLayoutPanelMinimalDistance.SuspendLayout();
        this.CustomTableLayoutPanelDistToPrep.SuspendLayout();
        this.CustomTableLayoutPanelPinSegmentAngle.SuspendLayout();
        this.groupBoxFont.SuspendLayout();
        this.groupBoxText.SuspendLayout();
        this.groupBoxPlacement.SuspendLayout();
        this.groupBoxGeneral2.SuspendLayout();
        this.CustomTableLayoutPanelFont.SuspendLayout();
        this.CustomTableLayoutPanelText.SuspendLayout();
        this.CustomTableLayoutPanelPlacement.SuspendLayout();
        this.CustomTableLayoutPanelGeneral2.SuspendLayout();
        this.CustomTableLayoutPanelFontView.SuspendLayout();
        this.CustomTableLayoutPanelTextHeight.SuspendLayout();
        this.CustomTableLayoutPanelTextDepth.SuspendLayout();
        this.CustomTableLayoutPanelContentType.SuspendLayout();
        this.CustomTableLayoutPanelTextContentPattern.SuspendLayout();
        this.CustomTableLayoutPanelTextContentMaxChars.SuspendLayout();
        this.CustomTableLayoutPanelPartDistance.SuspendLayout();
        this.CustomTableLayoutPanelPlaneThickness.SuspendLayout();
        this.CustomTableLayoutPanelPlaneSlope.SuspendLayout();
        this.CustomTableLayoutPanelConnectorCount.SuspendLayout();
        this.CustomTableLayoutPanelConnectorRadius.SuspendLayout();
        this.CustomTableLayoutPanelConnectorSlope.SuspendLayout();
        this.CustomTableLayoutPanelMaximumAngle2.SuspendLayout();
        this.CustomTableLayoutPanelOffset.SuspendLayout();
        this.CustomTableLayoutPanelDistToPrep2.SuspendLayout();
        this.comboBoxTextContent.SuspendLayout();
        this.comboBoxConnectorCount.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelDerivedEditable
        // 
        this.panelDerivedEditable.Controls.Add(this.tabControl);
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageSupportStructure);
        this.tabControl.Controls.Add(this.tabPageLabeledTag);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Margin = new Padding(2);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.TabIndex = 1;
        // 
        // tabPageSupportStructure
        // 
        this.tabPageSupportStructure.Controls.Add(CustomTableLayoutPanelSupportStructureParameters);
        this.tabPageSupportStructure.Margin = new Padding(2);
        this.tabPageSupportStructure.Name = "tabPageSupportStructure";
        this.tabPageSupportStructure.TabIndex = 0;
        this.tabPageSupportStructure.Tag = "Form_Operation_SupportStructure_SupportStructure";
        this.tabPageSupportStructure.Text = "Support structure";
        this.tabPageSupportStructure.UseVisualStyleBackColor = true;
        // 
        // tabPageLabeledTag
        // 
        this.tabPageLabeledTag.Controls.Add(CustomTableLayoutPanelLabeledTagParameters);
        this.tabPageLabeledTag.Margin = new Padding(2);
        this.tabPageLabeledTag.Name = "tabPageLabeledTag";
        this.tabPageLabeledTag.TabIndex = 1;
        this.tabPageLabeledTag.Tag = "Form_Operation_LabeledTag_LabeledTag";
        this.tabPageLabeledTag.Text = "Labeled tag";
        this.tabPageLabeledTag.UseVisualStyleBackColor = true;
        this.InitializeComponentSupportStructure();
        this.InitializeComponentLabeledTag();
        // 
        // OperationSupportStructurePanel
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Name = "OperationSupportStructurePanel";
        this.Tag = "LaserSintering_SetSupportStructures";
        this.panelDerivedEditable.ResumeLayout(false);
        this.groupBoxMode.ResumeLayout(false);
        this.groupBoxShape.ResumeLayout(false);
        this.groupBoxGeneral.ResumeLayout(false);
        this.CustomTableLayoutPanelMode.ResumeLayout(false);
        this.CustomTableLayoutPanelShape.ResumeLayout(false);
        this.CustomTableLayoutPanelGeneral.ResumeLayout(false);
        this.CustomTableLayoutPanelPinDiameter.ResumeLayout(false);
        this.CustomTableLayoutPanelConDiameter.ResumeLayout(false);
        this.CustomTableLayoutPanelConHighness.ResumeLayout(false);
        this.CustomTableLayoutPanelConGoInside.ResumeLayout(false);
        this.CustomTableLayoutPanelBarDiameter.ResumeLayout(false);
        this.CustomTableLayoutPanelBarDistance.ResumeLayout(false);
        this.CustomTableLayoutPanelBarZOffset.ResumeLayout(false);
        this.CustomTableLayoutPanelMaximumAngle.ResumeLayout(false);
        this.CustomTableLayoutPanelSafetyOffset.ResumeLayout(false);
        this.CustomTableLayoutPanelBorderLength.ResumeLayout(false);
        this.CustomTableLayoutPanelInnerDistance.ResumeLayout(false);
        this.CustomTableLayoutPanelMinimalDistance.ResumeLayout(false);
        this.CustomTableLayoutPanelDistToPrep.ResumeLayout(false);
        this.CustomTableLayoutPanelPinSegmentAngle.ResumeLayout(false);
        this.groupBoxFont.ResumeLayout(false);
        this.groupBoxText.ResumeLayout(false);
        this.groupBoxPlacement.ResumeLayout(false);
        this.groupBoxGeneral2.ResumeLayout(false);
        this.CustomTableLayoutPanelFont.ResumeLayout(false);
        this.CustomTableLayoutPanelText.ResumeLayout(false);
        this.CustomTableLayoutPanelPlacement.ResumeLayout(false);
        this.CustomTableLayoutPanelGeneral2.ResumeLayout(false);
        this.CustomTableLayoutPanelFontView.ResumeLayout(false);
        this.CustomTableLayoutPanelTextHeight.ResumeLayout(false);
        this.CustomTableLayoutPanelTextDepth.ResumeLayout(false);
        this.CustomTableLayoutPanelContentType.ResumeLayout(false);
        this.CustomTableLayoutPanelTextContentPattern.ResumeLayout(false);
        this.CustomTableLayoutPanelTextContentMaxChars.ResumeLayout(false);
        this.CustomTableLayoutPanelPartDistance.ResumeLayout(false);
        this.CustomTableLayoutPanelPlaneThickness.ResumeLayout(false);
        this.CustomTableLayoutPanelPlaneSlope.ResumeLayout(false);
        this.CustomTableLayoutPanelConnectorCount.ResumeLayout(false);
        this.CustomTableLayoutPanelConnectorRadius.ResumeLayout(false);
        this.CustomTableLayoutPanelConnectorSlope.ResumeLayout(false);
        this.CustomTableLayoutPanelMaximumAngle2.ResumeLayout(false);
        this.CustomTableLayoutPanelOffset.ResumeLayout(false);
        this.CustomTableLayoutPanelDistToPrep2.ResumeLayout(false);
        this.comboBoxTextContent.ResumeLayout(false);
        this.comboBoxConnectorCount.ResumeLayout(false);
        this.CustomTableLayoutPanelSupportStructureParameters.ResumeLayout(false);
        this.CustomTableLayoutPanelLabeledTagParameters.ResumeLayout(false);
        this.ResumeLayout(false);
    }


    private void InitializeComponentSupportStructure()
    {
        // The two-column grid gives labels a fixed global width and lets the values column take
        // the remaining width.
        this.CustomTableLayoutPanelSupportStructureParameters.ColumnCount = 2;
        this.CustomTableLayoutPanelSupportStructureParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
        this.CustomTableLayoutPanelSupportStructureParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        // The picture goes in column 1 of row 0, which leaves the label column of that row empty.
        this.CustomTableLayoutPanelSupportStructureParameters.Controls.Add(this.pictureBoxSupportStructure, 1, 0);
        this.CustomTableLayoutPanelSupportStructureParameters.Controls.Add(this.groupBoxMode, 0, 1);
        this.CustomTableLayoutPanelSupportStructureParameters.Controls.Add(this.groupBoxShape, 0, 2);
        this.CustomTableLayoutPanelSupportStructureParameters.Controls.Add(this.groupBoxGeneral, 0, 3);
        this.CustomTableLayoutPanelSupportStructureParameters.Dock = DockStyle.Fill;
        this.CustomTableLayoutPanelSupportStructureParameters.Name = "CustomTableLayoutPanelSupportStructureParameters";
        // There are five rows: a 90-pixel picture row, three group-box rows and a 12-pixel
        // trailing row that holds no control.
        this.CustomTableLayoutPanelSupportStructureParameters.RowCount = 5;
        this.CustomTableLayoutPanelSupportStructureParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
        // The three group-box rows are Absolute with height 0, so as set here they take no space.
        this.CustomTableLayoutPanelSupportStructureParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
        this.CustomTableLayoutPanelSupportStructureParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
        this.CustomTableLayoutPanelSupportStructureParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
        this.CustomTableLayoutPanelSupportStructureParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 12F));
        this.CustomTableLayoutPanelSupportStructureParameters.TabIndex = 1;
        // The picture and the three group boxes are configured first, then each parameter row in
        // turn.
        this.InitializeComponentSupportStructurePictureBox();
        this.InitializeComponentSupportStructureMode();
        this.InitializeComponentSupportStructurePanelShape();
        this.InitializeComponentSupportStructurePanelGeneral();
        this.InitializeComponentSupportStructurePinDiameter();
        this.InitializeComponentSupportStructureConDiameter();
        this.InitializeComponentSupportStructureConHighness();
        this.InitializeComponentSupportStructureConGoInside();
        this.InitializeComponentSupportStructureBarDiameter();
        this.InitializeComponentSupportStructureBarDistance();
        this.InitializeComponentSupportStructureBarZOffset();
        this.InitializeComponentSupportStructureMaximumAngle();
        this.InitializeComponentSupportStructureSafetyOffset();
        this.InitializeComponentSupportStructureBorderLength();
        this.InitializeComponentSupportStructureInnerDistance();
        this.InitializeComponentSupportStructureMinimalDistance();
        this.InitializeComponentSupportStructureDistToPrep();
        this.InitializeComponentSupportStructurePinSegmentAngle();
    }

    private void InitializeComponentSupportStructurePictureBox()
    {
        this.pictureBoxSupportStructure.Anchor = AnchorStyles.Left;
        // The image is assigned only when the global bitmap exists; otherwise the PictureBox keeps
        // its default empty image.
        if (Globals.imBmpOperationSupportStructure != null)
            this.pictureBoxSupportStructure.Image = Globals.imBmpOperationSupportStructure;
        this.pictureBoxSupportStructure.Name = "pictureBoxSupportStructure";
        this.pictureBoxSupportStructure.TabIndex = 12;
    }

    /// <summary>
    /// Builds the Mode group box, which holds a nested grid and, inside that, the button that
    /// triggers buttonSetAllSupports_Click.
    /// </summary>
    private void InitializeComponentSupportStructureMode()
    {
        this.groupBoxMode.Controls.Add(this.CustomTableLayoutPanelMode);
        this.groupBoxMode.Dock = DockStyle.Fill;
        this.groupBoxMode.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(0));
        this.groupBoxMode.Name = "groupBoxMode";
        this.groupBoxMode.TabIndex = 21;
        this.groupBoxMode.TabStop = false;
        this.groupBoxMode.Tag = "General_Mode";
        this.groupBoxMode.Text = "Mode";
        // The group box spans both columns of the parameter grid, so it is as wide as the whole
        // tab.
        this.CustomTableLayoutPanelSupportStructureParameters.SetColumnSpan(this.groupBoxMode, 2);
        this.CustomTableLayoutPanelMode.ColumnCount = 2;
        this.CustomTableLayoutPanelMode.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
        this.CustomTableLayoutPanelMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        // The button's sub-grid sits in the values column, so it lines up with the value cells of
        // the other rows.
        this.CustomTableLayoutPanelMode.Controls.Add(this.CustomTableLayoutPanelSetAllSupports, 1, 0);
        this.CustomTableLayoutPanelMode.Dock = DockStyle.Fill;
        this.CustomTableLayoutPanelMode.Name = "CustomTableLayoutPanelMode";
        this.CustomTableLayoutPanelMode.RowCount = 1;
        this.CustomTableLayoutPanelMode.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
        this.CustomTableLayoutPanelMode.TabIndex = 20;
        // Anchoring to both left and right stretches the auto-sized button across its cell instead
        // of keeping its natural width.
        this.buttonSetAllSupports.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
        this.buttonSetAllSupports.AutoSize = true;
        // The 5-pixel left margin moves the button slightly right within its cell.
        this.buttonSetAllSupports.Margin = new Padding(5, 3, 3, 3);
        this.buttonSetAllSupports.Name = "buttonSetAllSupports";
        this.buttonSetAllSupports.TabIndex = 29;
        this.buttonSetAllSupports.UseVisualStyleBackColor = true;
        this.buttonSetAllSupports.Click += new EventHandler(this.buttonSetAllSupports_Click);
        this.buttonSetAllSupports.Tag = "Form_Operation_SetConnectors_TAPIA";
        this.buttonSetAllSupports.Text = "take ALL parts into account";
        // The percent column holds the button, and the fixed unit-width column to its right stays
        // empty.
        this.CustomTableLayoutPanelSetAllSupports.ColumnCount = 2;
        this.CustomTableLayoutPanelSetAllSupports.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.CustomTableLayoutPanelSetAllSupports.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
        this.CustomTableLayoutPanelSetAllSupports.Controls.Add(this.buttonSetAllSupports, 0, 0);
        this.CustomTableLayoutPanelSetAllSupports.Dock = DockStyle.Fill;
        // A zero margin keeps the nested grid flush with the cell of the enclosing Mode grid.
        this.CustomTableLayoutPanelSetAllSupports.Margin = new Padding(0);
        this.CustomTableLayoutPanelSetAllSupports.Name = "CustomTableLayoutPanelSetAllSupports";
        this.CustomTableLayoutPanelSetAllSupports.RowCount = 1;
        this.CustomTableLayoutPanelSetAllSupports.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.CustomTableLayoutPanelSetAllSupports.TabIndex = 28;
    }
}
