using System.Drawing;
using System.Windows.Forms;

using velteZo;

using landaRex;

using fmInterfaceBase;


namespace fmHyperDent.Operations.LaserSintering
{
	public partial class OperationSupportStructurePanel : fmInterfaceBase.OperationBasePanel
	{
		#region Methods

		private void InitializeComponentSupportStructurePanelShape()
		{
			this.groupBoxShape.Controls.Add(this.CustomTableLayoutPanelShape);
			this.groupBoxShape.Dock = DockStyle.Fill;
			this.groupBoxShape.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.groupBoxShape.Name = "groupBoxShape";
			this.groupBoxShape.TabIndex = 0;
			this.groupBoxShape.TabStop = false;
			this.groupBoxShape.Tag = "Math_Shape";
			this.groupBoxShape.Text = "Shape";

			this.CustomTableLayoutPanelSupportStructureParameters.SetColumnSpan(this.groupBoxShape, 2);

			this.CustomTableLayoutPanelShape.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelShape.ColumnCount = 2;
			this.CustomTableLayoutPanelShape.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
			this.CustomTableLayoutPanelShape.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelConGoInside, 0, 0);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelConGoInside, 1, 0);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelConHighness, 0, 1);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelConHighness, 1, 1);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelConDiameter, 0, 2);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelConDiameter, 1, 2);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelPinDiameter, 0, 3);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelPinDiameter, 1, 3);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelBarDiameter, 0, 4);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelBarDiameter, 1, 4);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelBarDistance, 0, 5);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelBarDistance, 1, 5);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelBarZOffset, 0, 6);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelBarZOffset, 1, 6);
			this.CustomTableLayoutPanelShape.Controls.Add(this.labelPinSegmentAngle, 0, 7);
			this.CustomTableLayoutPanelShape.Controls.Add(this.CustomTableLayoutPanelPinSegmentAngle, 1, 7);
			this.CustomTableLayoutPanelShape.Name = "CustomTableLayoutPanelShape";
			this.CustomTableLayoutPanelShape.Margin = new Padding(0);
			this.CustomTableLayoutPanelShape.RowCount = 8;
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelShape.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
		}

		private void InitializeComponentSupportStructurePanelGeneral()
		{
			this.groupBoxGeneral.Controls.Add(this.CustomTableLayoutPanelGeneral);
			this.groupBoxGeneral.Dock = DockStyle.Fill;
			this.groupBoxGeneral.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.groupBoxGeneral.Name = "groupBoxGeneral";
			this.groupBoxGeneral.TabIndex = 0;
			this.groupBoxGeneral.TabStop = false;
			this.groupBoxGeneral.Tag = "Menu_Settings_General";
			this.groupBoxGeneral.Text = "General";

			this.CustomTableLayoutPanelSupportStructureParameters.SetColumnSpan(this.groupBoxGeneral, 2);

			this.CustomTableLayoutPanelGeneral.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelGeneral.ColumnCount = 2;
			this.CustomTableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
			this.CustomTableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.labelMaximumAngle, 0, 0);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.CustomTableLayoutPanelMaximumAngle, 1, 0);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.labelSafetyOffset, 0, 1);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.CustomTableLayoutPanelSafetyOffset, 1, 1);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.labelBorderLength, 0, 2);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.CustomTableLayoutPanelBorderLength, 1, 2);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.labelInnerDistance, 0, 3);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.CustomTableLayoutPanelInnerDistance, 1, 3);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.labelMinimalDistance, 0, 4);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.CustomTableLayoutPanelMinimalDistance, 1, 4);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.labelDistToPrep, 0, 5);
			this.CustomTableLayoutPanelGeneral.Controls.Add(this.CustomTableLayoutPanelDistToPrep, 1, 5);
			this.CustomTableLayoutPanelGeneral.Name = "CustomTableLayoutPanelGeneral";
			this.CustomTableLayoutPanelGeneral.Margin = new Padding(0);
			this.CustomTableLayoutPanelGeneral.RowCount = 6;
			this.CustomTableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
		}

		private void InitializeComponentSupportStructurePinDiameter()
		{
			this.CustomTableLayoutPanelPinDiameter.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelPinDiameter.ColumnCount = 2;
			this.CustomTableLayoutPanelPinDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelPinDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelPinDiameter.Controls.Add(this.labelPinDiameterMM, 1, 0);
			this.CustomTableLayoutPanelPinDiameter.Name = "CustomTableLayoutPanelPinDiameter";
			this.CustomTableLayoutPanelPinDiameter.Margin = new Padding(0);
			this.CustomTableLayoutPanelPinDiameter.RowCount = 1;
			this.CustomTableLayoutPanelPinDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.labelPinDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelPinDiameter.AutoSize = true;
			this.labelPinDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelPinDiameter.Name = "labelPinDiameter";
			this.labelPinDiameter.TabIndex = 0;
			this.labelPinDiameter.Tag = "LaserSintering_SupportStructure_PinDiameter";
			this.labelPinDiameter.Text = "Pin diameter";

			this.labelPinDiameterMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelPinDiameterMM.AutoSize = true;
			this.labelPinDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelPinDiameterMM.Name = "labelPinDiameterMM";
			this.labelPinDiameterMM.TabIndex = 1;
			this.labelPinDiameterMM.Tag = "Math_Millimeter_Short";
			this.labelPinDiameterMM.Text = "mm";
			this.labelPinDiameterMM.TextAlign = ContentAlignment.MiddleRight;
		}

		private void InitializeComponentSupportStructureConDiameter()
		{
			this.CustomTableLayoutPanelConDiameter.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelConDiameter.ColumnCount = 2;
			this.CustomTableLayoutPanelConDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelConDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelConDiameter.Controls.Add(this.labelConDiameterMM, 1, 0);
			this.CustomTableLayoutPanelConDiameter.Name = "CustomTableLayoutPanelConDiameter";
			this.CustomTableLayoutPanelConDiameter.Margin = new Padding(0);
			this.CustomTableLayoutPanelConDiameter.RowCount = 1;
			this.CustomTableLayoutPanelConDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.labelConDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelConDiameter.AutoSize = true;
			this.labelConDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelConDiameter.Name = "labelConDiameter";
			this.labelConDiameter.TabIndex = 0;
			this.labelConDiameter.Tag = "LaserSintering_SupportStructure_ConeDiameter";
			this.labelConDiameter.Text = "Cone diameter";

			this.labelConDiameterMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelConDiameterMM.AutoSize = true;
			this.labelConDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelConDiameterMM.Name = "labelConDiameterMM";
			this.labelConDiameterMM.TabIndex = 1;
			this.labelConDiameterMM.Tag = "Math_Millimeter_Short";
			this.labelConDiameterMM.Text = "mm";
			this.labelConDiameterMM.TextAlign = ContentAlignment.MiddleRight;
		}

		private void InitializeComponentSupportStructureConHighness()
		{
			this.CustomTableLayoutPanelConHighness.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelConHighness.ColumnCount = 2;
			this.CustomTableLayoutPanelConHighness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelConHighness.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelConHighness.Controls.Add(this.labelConHighnessMM, 1, 0);
			this.CustomTableLayoutPanelConHighness.Name = "CustomTableLayoutPanelConHighness";
			this.CustomTableLayoutPanelConHighness.Margin = new Padding(0);
			this.CustomTableLayoutPanelConHighness.RowCount = 1;
			this.CustomTableLayoutPanelConHighness.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.labelConHighness.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelConHighness.AutoSize = true;
			this.labelConHighness.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelConHighness.Name = "labelConHighness";
			this.labelConHighness.TabIndex = 0;
			this.labelConHighness.Tag = "LaserSintering_SupportStructure_ConeHighness";
			this.labelConHighness.Text = "Cone highness";

			this.labelConHighnessMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelConHighnessMM.AutoSize = true;
			this.labelConHighnessMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelConHighnessMM.Name = "labelConHighnessMM";
			this.labelConHighnessMM.TabIndex = 1;
			this.labelConHighnessMM.Tag = "Math_Millimeter_Short";
			this.labelConHighnessMM.Text = "mm";
			this.labelConHighnessMM.TextAlign = ContentAlignment.MiddleRight;
		}

		private void InitializeComponentSupportStructureConGoInside()
		{
			this.CustomTableLayoutPanelConGoInside.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelConGoInside.ColumnCount = 2;
			this.CustomTableLayoutPanelConGoInside.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelConGoInside.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelConGoInside.Controls.Add(this.labelConGoInsideMM, 1, 0);
			this.CustomTableLayoutPanelConGoInside.Name = "CustomTableLayoutPanelConGoInside";
			this.CustomTableLayoutPanelConGoInside.Margin = new Padding(0);
			this.CustomTableLayoutPanelConGoInside.RowCount = 1;
			this.CustomTableLayoutPanelConGoInside.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.labelConGoInside.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelConGoInside.AutoSize = true;
			this.labelConGoInside.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelConGoInside.Name = "labelConGoInside";
			this.labelConGoInside.TabIndex = 0;
			this.labelConGoInside.Tag = "LaserSintering_SupportStructure_ConeGoInside";
			this.labelConGoInside.Text = "Cone go inside";

			this.labelConGoInsideMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelConGoInsideMM.AutoSize = true;
			this.labelConGoInsideMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelConGoInsideMM.Name = "labelConGoInsideMM";
			this.labelConGoInsideMM.TabIndex = 1;
			this.labelConGoInsideMM.Tag = "Math_Millimeter_Short";
			this.labelConGoInsideMM.Text = "mm";
			this.labelConGoInsideMM.TextAlign = ContentAlignment.MiddleRight;
		}

		private void InitializeComponentSupportStructureBarDiameter()
		{
			this.CustomTableLayoutPanelBarDiameter.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelBarDiameter.ColumnCount = 2;
			this.CustomTableLayoutPanelBarDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelBarDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelBarDiameter.Controls.Add(this.labelBarDiameterMM, 1, 0);
			this.CustomTableLayoutPanelBarDiameter.Name = "CustomTableLayoutPanelBarDiameter";
			this.CustomTableLayoutPanelBarDiameter.Margin = new Padding(0);
			this.CustomTableLayoutPanelBarDiameter.RowCount = 1;
			this.CustomTableLayoutPanelBarDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.labelBarDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelBarDiameter.AutoSize = true;
			this.labelBarDiameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelBarDiameter.Name = "labelBarDiameter";
			this.labelBarDiameter.TabIndex = 0;
			this.labelBarDiameter.Tag = "LaserSintering_SupportStructure_BarDiameter";
			this.labelBarDiameter.Text = "Bar diameter";

			this.labelBarDiameterMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelBarDiameterMM.AutoSize = true;
			this.labelBarDiameterMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelBarDiameterMM.Name = "labelBarDiameterMM";
			this.labelBarDiameterMM.TabIndex = 1;
			this.labelBarDiameterMM.Tag = "Math_Millimeter_Short";
			this.labelBarDiameterMM.Text = "mm";
			this.labelBarDiameterMM.TextAlign = ContentAlignment.MiddleRight;
		}

		private void InitializeComponentSupportStructureBarDistance()
		{
			this.CustomTableLayoutPanelBarDistance.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelBarDistance.ColumnCount = 2;
			this.CustomTableLayoutPanelBarDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.CustomTableLayoutPanelBarDistance.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelBarDistance.Controls.Add(this.labelBarDistanceMM, 1, 0);
			this.CustomTableLayoutPanelBarDistance.Name = "CustomTableLayoutPanelBarDistance";
			this.CustomTableLayoutPanelBarDistance.Margin = new Padding(0);
			this.CustomTableLayoutPanelBarDistance.RowCount = 1;
			this.CustomTableLayoutPanelBarDistance.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.labelBarDistance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelBarDistance.AutoSize = true;
			this.labelBarDistance.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.labelBarDistance.Name = "labelBarDistance";
			this.labelBarDistance.TabIndex = 0;
			this.labelBarDistance.Tag = "LaserSintering_SupportStructure_BarDistance";
			this.labelBarDistance.Text = "Bar distance";

			this.labelBarDistanceMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.labelBarDistanceMM.AutoSize = true;
			this.labelBarDistanceMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelBarDistanceMM.Name = "labelBarDistanceMM";
			this.labelBarDistanceMM.TabIndex = 1;
			this.labelBarDistanceMM.Tag = "Math_Millimeter_Short";
			this.labelBarDistanceMM.Text = "mm";
			this.labelBarDistanceMM.TextAlign = ContentAlignment.MiddleRight;
		}

		#endregion Methods
	}
}
