using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase;
namespace fmHyperDent
{
	namespace Operations
	{

    namespace LaserSintering
    {
        public partial class OperationSupportStructurePanel : OperationBasePanel {

        private void InitializeComponentLabeledTagFontDepth()
        {
            CustomTableLayoutPanelTextDepth.Dock = DockStyle.Fill;
            CustomTableLayoutPanelTextDepth.ColumnCount = 2;
            CustomTableLayoutPanelTextDepth.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelTextDepth.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelTextDepth.Controls.Add(labelTextDepthMM, 1, 0);
            CustomTableLayoutPanelTextDepth.Name = "CustomTableLayoutPanelTextDepth";
            CustomTableLayoutPanelTextDepth.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelTextDepth.RowCount = 1;
            CustomTableLayoutPanelTextDepth.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelTextDepth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelTextDepth.AutoSize = true;
            labelTextDepth.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTextDepth.Name = "labelTextDepth";
            labelTextDepth.TabIndex = 0;
            labelTextDepth.Tag = "LaserSintering_LabeledTag_TextDepth";
            labelTextDepth.Text = "Text depth";
            labelTextDepthMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelTextDepthMM.AutoSize = true;
            labelTextDepthMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTextDepthMM.Name = "labelTextDepthMM";
            labelTextDepthMM.TabIndex = 1;
            labelTextDepthMM.Tag = "Math_Millimeter_Short";
            labelTextDepthMM.Text = "mm";
            labelTextDepthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }


            private void InitializeComponentLabeledTagPlacementPartDistance()
        {
            CustomTableLayoutPanelPartDistance.Dock = DockStyle.Fill;
            CustomTableLayoutPanelPartDistance.ColumnCount = 2;
            CustomTableLayoutPanelPartDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelPartDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelPartDistance.Controls.Add(labelPartDistanceMM, 1, 0);
            CustomTableLayoutPanelPartDistance.Name = "CustomTableLayoutPanelPartDistance";
            CustomTableLayoutPanelPartDistance.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelPartDistance.RowCount = 1;
            CustomTableLayoutPanelPartDistance.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelPartDistance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPartDistance.AutoSize = true;
            labelPartDistance.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPartDistance.Name = "labelPartDistance";
            labelPartDistance.TabIndex = 0;
            labelPartDistance.Tag = "LaserSintering_LabeledTag_PartDistance";
            labelPartDistance.Text = "Part distance";
            labelPartDistanceMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPartDistanceMM.AutoSize = true;
            labelPartDistanceMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPartDistanceMM.Name = "labelPartDistanceMM";
            labelPartDistanceMM.TabIndex = 1;
            labelPartDistanceMM.Tag = "Math_Millimeter_Short";
            labelPartDistanceMM.Text = "mm";
            labelPartDistanceMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }


            private void InitializeComponentLabeledTagPlacementPlaneThickness()
        {
            CustomTableLayoutPanelPlaneThickness.Dock = DockStyle.Fill;
            CustomTableLayoutPanelPlaneThickness.ColumnCount = 2;
            CustomTableLayoutPanelPlaneThickness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelPlaneThickness.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelPlaneThickness.Controls.Add(labelPlaneThicknessMM, 1, 0);
            CustomTableLayoutPanelPlaneThickness.Name = "CustomTableLayoutPanelPlaneThickness";
            CustomTableLayoutPanelPlaneThickness.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelPlaneThickness.RowCount = 1;
            CustomTableLayoutPanelPlaneThickness.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelPlaneThickness.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPlaneThickness.AutoSize = true;
            labelPlaneThickness.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPlaneThickness.Name = "labelPlaneThickness";
            labelPlaneThickness.TabIndex = 0;
            labelPlaneThickness.Tag = "LaserSintering_LabeledTag_PlaneThickness";
            labelPlaneThickness.Text = "Plane thickness";
            labelPlaneThicknessMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPlaneThicknessMM.AutoSize = true;
            labelPlaneThicknessMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPlaneThicknessMM.Name = "labelPlaneThicknessMM";
            labelPlaneThicknessMM.TabIndex = 1;
            labelPlaneThicknessMM.Tag = "Math_Millimeter_Short";
            labelPlaneThicknessMM.Text = "mm";
            labelPlaneThicknessMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }


            private void InitializeComponentLabeledTagPlacementPlaneSlope()
        {
            CustomTableLayoutPanelPlaneSlope.Dock = DockStyle.Fill;
            CustomTableLayoutPanelPlaneSlope.ColumnCount = 2;
            CustomTableLayoutPanelPlaneSlope.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelPlaneSlope.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelPlaneSlope.Controls.Add(labelPlaneSlopeDeg, 1, 0);
            CustomTableLayoutPanelPlaneSlope.Name = "CustomTableLayoutPanelPlaneSlope";
            CustomTableLayoutPanelPlaneSlope.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelPlaneSlope.RowCount = 1;
            CustomTableLayoutPanelPlaneSlope.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelPlaneSlope.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPlaneSlope.AutoSize = true;
            labelPlaneSlope.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelPlaneSlope.Name = "labelPlaneSlope";
            labelPlaneSlope.TabIndex = 0;
            labelPlaneSlope.Tag = "LaserSintering_LabeledTag_PlaneSlope";
            labelPlaneSlope.Text = "Plane slope";
            labelPlaneSlopeDeg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelPlaneSlopeDeg.AutoSize = true;
            labelPlaneSlopeDeg.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPlaneSlopeDeg.Name = "labelPlaneSlopeDeg";
            labelPlaneSlopeDeg.TabIndex = 1;
            labelPlaneSlopeDeg.Tag = "Math_Degrees_Short";
            labelPlaneSlopeDeg.Text = "deg";
            labelPlaneSlopeDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }


            private void InitializeComponentLabeledTagPlacementConnectorCount()
        {
            CustomTableLayoutPanelConnectorCount.Dock = DockStyle.Fill;
            CustomTableLayoutPanelConnectorCount.ColumnCount = 2;
            CustomTableLayoutPanelConnectorCount.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelConnectorCount.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelConnectorCount.Controls.Add(comboBoxConnectorCount, 0, 0);
            CustomTableLayoutPanelConnectorCount.Name = "CustomTableLayoutPanelConnectorCount";
            CustomTableLayoutPanelConnectorCount.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelConnectorCount.RowCount = 1;
            CustomTableLayoutPanelConnectorCount.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // labelConnectorCount
            labelConnectorCount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelConnectorCount.AutoSize = true;
            labelConnectorCount.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelConnectorCount.Name = "labelConnectorCount";
            labelConnectorCount.TabIndex = 1;
            labelConnectorCount.Tag = "LaserSintering_LabeledTag_ConnectorCount";
            labelConnectorCount.Text = "Connector count";
            // comboBoxConnectorCount
            comboBoxConnectorCount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBoxConnectorCount.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxConnectorCount.FormattingEnabled = true;
            comboBoxConnectorCount.Name = "comboBoxConnectorCount";
            comboBoxConnectorCount.TabIndex = 3;
        }


        private void InitializeComponentLabeledTagPlacementConnectorRadius()
        {
            CustomTableLayoutPanelConnectorRadius.Dock = DockStyle.Fill;
            CustomTableLayoutPanelConnectorRadius.ColumnCount = 2;
            CustomTableLayoutPanelConnectorRadius.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelConnectorRadius.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelConnectorRadius.Controls.Add(labelConnectorRadiusMM, 1, 0);
            CustomTableLayoutPanelConnectorRadius.Name = "CustomTableLayoutPanelConnectorRadius";
            CustomTableLayoutPanelConnectorRadius.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelConnectorRadius.RowCount = 1;
            CustomTableLayoutPanelConnectorRadius.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelConnectorRadius.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelConnectorRadius.AutoSize = true;
            labelConnectorRadius.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelConnectorRadius.Name = "labelConnectorRadius";
            labelConnectorRadius.TabIndex = 0;
            labelConnectorRadius.Tag = "LaserSintering_LabeledTag_ConnectorRadius";
            labelConnectorRadius.Text = "Connector radius";
            labelConnectorRadiusMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelConnectorRadiusMM.AutoSize = true;
            labelConnectorRadiusMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelConnectorRadiusMM.Name = "labelConnectorRadiusMM";
            labelConnectorRadiusMM.TabIndex = 1;
            labelConnectorRadiusMM.Tag = "Math_Millimeter_Short";
            labelConnectorRadiusMM.Text = "mm";
            labelConnectorRadiusMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }


            private void InitializeComponentLabeledTagPlacementConnectorSlope()
        {
            CustomTableLayoutPanelConnectorSlope.Dock = DockStyle.Fill;
            CustomTableLayoutPanelConnectorSlope.ColumnCount = 2;
            CustomTableLayoutPanelConnectorSlope.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelConnectorSlope.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelConnectorSlope.Controls.Add(labelConnectorSlopeDeg, 1, 0);
            CustomTableLayoutPanelConnectorSlope.Name = "CustomTableLayoutPanelConnectorSlope";
            CustomTableLayoutPanelConnectorSlope.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelConnectorSlope.RowCount = 1;
            CustomTableLayoutPanelConnectorSlope.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelConnectorSlope.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelConnectorSlope.AutoSize = true;
            labelConnectorSlope.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelConnectorSlope.Name = "labelConnectorSlope";
            labelConnectorSlope.TabIndex = 0;
            labelConnectorSlope.Tag = "LaserSintering_LabeledTag_ConnectorSlope";
            labelConnectorSlope.Text = "Connector slope";
            labelConnectorSlopeDeg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelConnectorSlopeDeg.AutoSize = true;
            labelConnectorSlopeDeg.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelConnectorSlopeDeg.Name = "labelConnectorSlopeDeg";
            labelConnectorSlopeDeg.TabIndex = 1;
            labelConnectorSlopeDeg.Tag = "Math_Degrees_Short";
            labelConnectorSlopeDeg.Text = "deg";
            labelConnectorSlopeDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }


        private void InitializeComponentLabeledTagPlacementSupportsOnPlatform()
        {
            }
            
            
            private void InitializeComponentLabeledTagGeneralMaximumAngle()
        {
            CustomTableLayoutPanelMaximumAngle2.Dock = DockStyle.Fill;
            CustomTableLayoutPanelMaximumAngle2.ColumnCount = 2;
            CustomTableLayoutPanelMaximumAngle2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelMaximumAngle2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelMaximumAngle2.Controls.Add(labelMaximumAngleMM2, 1, 0);
            CustomTableLayoutPanelMaximumAngle2.Name = "CustomTableLayoutPanelMaximumAngle2";
            CustomTableLayoutPanelMaximumAngle2.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelMaximumAngle2.RowCount = 1;
            CustomTableLayoutPanelMaximumAngle2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelMaximumAngle2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelMaximumAngle2.AutoSize = true;
            labelMaximumAngle2.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelMaximumAngle2.Name = "labelMaximumAngle2";
            labelMaximumAngle2.TabIndex = 0;
            labelMaximumAngle2.Tag = "LaserSintering_SupportStructure_MaxAnglePlane";
            labelMaximumAngle2.Text = "Maximum angle on tangent plane";
            labelMaximumAngleMM2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelMaximumAngleMM2.AutoSize = true;
            labelMaximumAngleMM2.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelMaximumAngleMM2.Name = "labelMaximumAngleMM2";
            labelMaximumAngleMM2.TabIndex = 1;
            labelMaximumAngleMM2.Tag = "Math_Degrees_Short";
            labelMaximumAngleMM2.Text = "deg";
            labelMaximumAngleMM2.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }
            
            private void InitializeComponentLabeledTagGeneralOffset()
        {
            CustomTableLayoutPanelOffset.Dock = DockStyle.Fill;
            CustomTableLayoutPanelOffset.ColumnCount = 2;
            CustomTableLayoutPanelOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelOffset.Controls.Add(labelOffsetMM, 1, 0);
            CustomTableLayoutPanelOffset.Name = "CustomTableLayoutPanelOffset";
            CustomTableLayoutPanelOffset.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelOffset.RowCount = 1;
            CustomTableLayoutPanelOffset.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelOffset.AutoSize = true;
            labelOffset.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelOffset.Name = "labelSafetyOffset";
            labelOffset.TabIndex = 0;
            labelOffset.Tag = "LaserSintering_SupportStructure_SafetyOffset";
            labelOffset.Text = "Safety offset";
            labelOffsetMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelOffsetMM.AutoSize = true;
            labelOffsetMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelOffsetMM.Name = "labelOffsetMM";
            labelOffsetMM.TabIndex = 1;
            labelOffsetMM.Tag = "Math_Millimeter_Short";
            labelOffsetMM.Text = "mm";
            labelOffsetMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }
 
            
            private void InitializeComponentLabeledTagGeneralDistToPrep()
        {
            CustomTableLayoutPanelDistToPrep2.Dock = DockStyle.Fill;
            CustomTableLayoutPanelDistToPrep2.ColumnCount = 2;
            CustomTableLayoutPanelDistToPrep2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            CustomTableLayoutPanelDistToPrep2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            CustomTableLayoutPanelDistToPrep2.Controls.Add(labelDistToPrepMM2, 1, 0);
            CustomTableLayoutPanelDistToPrep2.Name = "CustomTableLayoutPanelDistToPrep2";
            CustomTableLayoutPanelDistToPrep2.Margin = new Padding(0, 0, 0, 0);
            CustomTableLayoutPanelDistToPrep2.RowCount = 1;
            CustomTableLayoutPanelDistToPrep2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            labelDistToPrep2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelDistToPrep2.AutoSize = true;
            labelDistToPrep2.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDistToPrep2.Name = "labelDistToPrep2";
            labelDistToPrep2.TabIndex = 0;
            labelDistToPrep2.Tag = "LaserSintering_SupportStructure_DistToPrep";
            labelDistToPrep2.Text = "Distance to prepline";
            labelDistToPrepMM2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelDistToPrepMM2.AutoSize = true;
            labelDistToPrepMM2.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelDistToPrepMM2.Name = "labelDistToPrepMM2";
            labelDistToPrepMM2.TabIndex = 1;
            labelDistToPrepMM2.Tag = "Math_Millimeter_Short";
            labelDistToPrepMM2.Text = "mm";
            labelDistToPrepMM2.TextAlign = System.Drawing.ContentAlignment.MiddleRight; }
            }


    }
	}
}
