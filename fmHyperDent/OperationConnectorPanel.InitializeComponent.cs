/*
 * Builds the connector and sinter frame tabs with their nested layout tables, creating controls
 * first, then suspending layout while configuring, then resuming it.
 */
using System.Windows.Forms;
using fmInterfaceBase;
using landaRex;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using fmGraphics;
using fmGeo;
using fmUtils;
using fmCompute;
using fmHyperDentAPI;
using fmHyperDentBase;

namespace fmHyperDent
{
	public partial class OperationConnectorPanel : OperationBasePanel
	{
		/// <summary>
		/// In the decimal arrays, the fourth int holds scale and sign: {5,0,0,131072} is 0.05,
		/// 65536 gives 0.1, and -2147483648 makes -50.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationConnectorPanel));
			this.CustomTableLayoutPanelConnectorParam = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxMode = new System.Windows.Forms.GroupBox();
			this.CustomTableLayoutPanelMode = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.radioButtonManualMode = new System.Windows.Forms.RadioButton();
			this.radioButtonTraverse = new System.Windows.Forms.RadioButton();
			this.radioButtonAutomaticMode = new System.Windows.Forms.RadioButton();
			this.radioButtonScrewchannel = new System.Windows.Forms.RadioButton();
			this.buttonSetAllConnectors = new System.Windows.Forms.Button();
			this.CustomTableLayoutPanelSetAllConnectorsButton = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.groupBoxGenerals = new System.Windows.Forms.GroupBox();
			this.CustomTableLayoutPanelGenerals = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelShapeType = new System.Windows.Forms.Label();
			this.comboBoxShapeType = new System.Windows.Forms.ComboBox();
			this.labelAngle = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelAngle = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelAngleDeg = new System.Windows.Forms.Label();
			this.labelDiameter = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelSize = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelDiameterMM = new System.Windows.Forms.Label();
			this.labelHeight = new System.Windows.Forms.Label();
			this.labelWidth = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelWidth = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelWidthMM = new System.Windows.Forms.Label();
			this.labelDistToPrep = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelDistToPrep = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelDistToPrepMM = new System.Windows.Forms.Label();
			this.labelIgnoreEquator = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelIgnoreEquator = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.checkBoxIgnoreEquator = new System.Windows.Forms.CheckBox();
			this.groupBoxSingleObjects = new System.Windows.Forms.GroupBox();
			this.CustomTableLayoutPanelSingleObjects = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelGroupSize = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelGroupSize = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelGroupSizePcs = new System.Windows.Forms.Label();
			this.groupBoxBridges = new System.Windows.Forms.GroupBox();
			this.CustomTableLayoutPanelBridges = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelPontics = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelPontics = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.checkBoxPontics = new System.Windows.Forms.CheckBox();
			this.groupBoxMillingCut = new System.Windows.Forms.GroupBox();
			this.CustomTableLayoutPanelMillingCut = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelSeparatorLine = new System.Windows.Forms.Label();
			this.labelCutDepth = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelCutDepth = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelCutDepthPercentage = new System.Windows.Forms.Label();
			this.labelCutSafetyDist = new System.Windows.Forms.Label();
			this.CustomTableLayoutPanelCutSafetyDist = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelCutSafetyDistMM = new System.Windows.Forms.Label();
			this.pictureBoxConnectors = new System.Windows.Forms.PictureBox();
			this.tabControlConnector = new System.Windows.Forms.CustomTabControl();
			this.tabPageConnector = new System.Windows.Forms.TabPage();
			this.tabPageSinterFrame = new System.Windows.Forms.TabPage();
			this.CustomTableLayoutPanelSinterFrameParam = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.pictureBoxSinterFrame = new System.Windows.Forms.PictureBox();
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallHeight = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallThickness = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameBaseThickness = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameWallTopOffset = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.checkBoxSinterFrameUsesReducedHeight = new System.Windows.Forms.CheckBox();
			this.checkBoxSinterFrameUsesBase = new System.Windows.Forms.CheckBox();
			this.checkBoxSinterFrameUsesSupportPlate = new System.Windows.Forms.CheckBox();
			this.labelSinterFrameWallHeight = new System.Windows.Forms.Label();
			this.labelSinterFrameWallHeightParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameWallHeightMM = new System.Windows.Forms.Label();
			this.labelSinterFrameWallTopAlignPart = new System.Windows.Forms.Label();
			this.labelSinterFrameWallTopAlignPartParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameWallTopOffset = new System.Windows.Forms.Label();
			this.labelSinterFrameWallTopOffsetParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameWallTopOffsetMM = new System.Windows.Forms.Label();
			this.labelSinterFrameWallCenterOffset = new System.Windows.Forms.Label();
			this.labelSinterFrameWallCenterOffsetParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameWallCenterOffsetMM = new System.Windows.Forms.Label();
			this.labelSinterFrameWallThickness = new System.Windows.Forms.Label();
			this.labelSinterFrameWallThicknessParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameWallThicknessMM = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseWidth = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseWidthParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseWidthMM = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseExtendedWidth = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseExtendedWidthParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseExtendedWidthMM = new System.Windows.Forms.Label();
			this.labelSinterFrameSupportPlateThickness = new System.Windows.Forms.Label();
			this.labelSinterFrameSupportPlateThicknessParameter = new System.Windows.Forms.Label();
			this.labelSinterFrameSupportPlateThicknessMM = new System.Windows.Forms.Label();
			this.labelSinterFrameAddBaseConnectors = new System.Windows.Forms.Label();
			this.labelSinterFrameAddBaseConnectorsParameter = new System.Windows.Forms.Label();
			this.checkBoxSinterFrameAddBaseConnectors = new System.Windows.Forms.CheckBox();
			this.checkBoxSinterFrameWallTopAlignPart = new System.Windows.Forms.CheckBox();
			this.mCustomUpDownSinterFrameWallHeight = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.mCustomUpDownSinterFrameWallTopOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.mCustomUpDownSinterFrameWallCenterOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.mCustomUpDownSinterFrameWallThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.mCustomUpDownSinterFrameBaseThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.mCustomUpDownSinterFrameBaseExtendedWidth = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.mCustomUpDownSinterFrameSupportPlateThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
			this.CustomTableLayoutPanelSinterFrameWallGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameBaseGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelSinterFrameWallGroup = new System.Windows.Forms.Label();
			this.labelSinterFrameWallGroupSeparator = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseGroup = new System.Windows.Forms.Label();
			this.labelSinterFrameBaseGroupSeparator = new System.Windows.Forms.Label();
			this.labelSinterFrameSupportPlateGroup = new System.Windows.Forms.Label();
			this.labelSinterFrameSupportPlateGroupSeparator = new System.Windows.Forms.Label();
			this.labelSinterFrameAdditionalGroup = new System.Windows.Forms.Label();
			this.labelSinterFrameAdditionalGroupSeparator = new System.Windows.Forms.Label();
			this.pictureBoxSinterFrameParameters = new System.Windows.Forms.PictureBox();
			this.panelDerivedEditable.SuspendLayout();
			this.CustomTableLayoutPanelConnectorParam.SuspendLayout();
			this.groupBoxMode.SuspendLayout();
			this.CustomTableLayoutPanelMode.SuspendLayout();
			this.groupBoxGenerals.SuspendLayout();
			this.CustomTableLayoutPanelGenerals.SuspendLayout();
			this.comboBoxShapeType.SuspendLayout();
			this.CustomTableLayoutPanelAngle.SuspendLayout();
			this.CustomTableLayoutPanelSize.SuspendLayout();
			this.CustomTableLayoutPanelWidth.SuspendLayout();
			this.CustomTableLayoutPanelDistToPrep.SuspendLayout();
			this.CustomTableLayoutPanelIgnoreEquator.SuspendLayout();
			this.groupBoxSingleObjects.SuspendLayout();
			this.CustomTableLayoutPanelGroupSize.SuspendLayout();
			this.groupBoxBridges.SuspendLayout();
			this.CustomTableLayoutPanelPontics.SuspendLayout();
			this.groupBoxMillingCut.SuspendLayout();
			this.CustomTableLayoutPanelMillingCut.SuspendLayout();
			this.CustomTableLayoutPanelCutSafetyDist.SuspendLayout();
			this.CustomTableLayoutPanelCutDepth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectors)).BeginInit();
			this.tabPageConnector.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameParam.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallHeight.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallThickness.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameBaseThickness.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameWallGroup.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameBaseGroup.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.SuspendLayout();
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSinterFrame)).BeginInit();
			this.tabPageSinterFrame.SuspendLayout();
			this.tabControlConnector.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDerivedEditable
			// 
			this.panelDerivedEditable.Controls.Add(this.tabControlConnector);
			this.panelDerivedEditable.Margin = new System.Windows.Forms.Padding(3, 2, 1, 2);
			// 
			// CustomTableLayoutPanelConnectorParam
			// 
			this.CustomTableLayoutPanelConnectorParam.ColumnCount = 2;
			this.CustomTableLayoutPanelConnectorParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
			this.CustomTableLayoutPanelConnectorParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelConnectorParam.Padding = new System.Windows.Forms.Padding(1, 2, 3, 2);
			this.CustomTableLayoutPanelConnectorParam.Controls.Add(this.pictureBoxConnectors, 1, 0);
			this.CustomTableLayoutPanelConnectorParam.Controls.Add(this.groupBoxMode, 0, 1);
			this.CustomTableLayoutPanelConnectorParam.Controls.Add(this.groupBoxGenerals, 0, 2);
			this.CustomTableLayoutPanelConnectorParam.Controls.Add(this.groupBoxMillingCut, 0, 5);
			this.CustomTableLayoutPanelConnectorParam.Controls.Add(this.groupBoxSingleObjects, 0, 3);
			this.CustomTableLayoutPanelConnectorParam.Controls.Add(this.groupBoxBridges, 0, 4);
			this.CustomTableLayoutPanelConnectorParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelConnectorParam.Name = "CustomTableLayoutPanelConnectorParam";
			this.CustomTableLayoutPanelConnectorParam.RowCount = 8;
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelConnectorParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelConnectorParam.TabIndex = 0;

			this.InitializeComponentMode();
			this.InitializeComponentGeneral();
			this.InitializeComponentGeneralShapeType();
			this.InitializeComponentGeneralAngle();
			this.InitializeComponentGeneralDiameter();
			this.InitializeComponentGeneralHeight();
			this.InitializeComponentGeneralWidth();
			this.InitializeComponentGeneralDistToPrep();
			this.InitializeComponentGeneralIgnoreEquator();
			this.InitializeComponentSingleObjectsGroupSize();
			this.InitializeComponentBridgesPontics();
			this.InitializeComponentMillingCut();
			this.InitializeComponentMillingCutDepth();
			ControlUtil.SetLabelToSeparatorLine(ref this.labelSeparatorLine, System.Windows.Forms.Orientation.Horizontal);
			this.InitializeComponentMillingCutSafetyDist();

			// pictureBoxConnectors
			this.pictureBoxConnectors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxConnectors.Anchor = AnchorStyles.Left;
			if (Globals.imBmpOperationConnectors_auto != null) this.pictureBoxConnectors.Image = (Image)Globals.imBmpOperationConnectors_auto;
			this.pictureBoxConnectors.Margin = new System.Windows.Forms.Padding(2);
			this.pictureBoxConnectors.Name = "pictureBoxConnectors";
			this.pictureBoxConnectors.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxConnectors.TabIndex = 24;
			this.pictureBoxConnectors.TabStop = false;

			// tabControlConnector
			this.tabControlConnector.Controls.Add(this.tabPageConnector);
			this.tabControlConnector.Controls.Add(this.tabPageSinterFrame);
			this.tabControlConnector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlConnector.Margin = new System.Windows.Forms.Padding(2);
			this.tabControlConnector.Name = "tabControlConnector";
			this.tabControlConnector.SelectedIndex = 0;
			this.tabControlConnector.TabIndex = 1;
			//
			// tabPageConnector
			//
			this.tabPageConnector.Controls.Add(this.CustomTableLayoutPanelConnectorParam);
			this.tabPageConnector.Margin = new System.Windows.Forms.Padding(2);
			this.tabPageConnector.Name = "tabPageConnector";
			this.tabPageConnector.TabIndex = 0;
			this.tabPageConnector.Tag = "Milling_Connectors";
			this.tabPageConnector.Text = "Connectors";
			this.tabPageConnector.UseVisualStyleBackColor = true;
			//
			// tabPageSinteringFrame
			//
			this.tabPageSinterFrame.Controls.Add(this.CustomTableLayoutPanelSinterFrameParam);
			this.tabPageSinterFrame.Margin = new System.Windows.Forms.Padding(2);
			this.tabPageSinterFrame.Name = "tabPageSinteringFrame";
			this.tabPageSinterFrame.TabIndex = 1;
			this.tabPageSinterFrame.Tag = "Milling_SinteringFrame";
			this.tabPageSinterFrame.Text = "Sinter frame";
			this.tabPageSinterFrame.UseVisualStyleBackColor = true;
			//
			// CustomTableLayoutPanelSinteringFrameParam
			//
			this.CustomTableLayoutPanelSinterFrameParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameParam.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
			this.CustomTableLayoutPanelSinterFrameParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.pictureBoxSinterFrame, 1, 0);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallGroup, 0, 1);
			this.CustomTableLayoutPanelSinterFrameParam.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameWallGroup, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallThicknessDescription, 0, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallThickness, 1, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallHeightDescription, 0, 3);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallHeight, 1, 3);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription, 0, 4);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopAlignPart, 1, 4);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription, 0, 5);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallCenterOffset, 1, 5);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription, 0, 6);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopOffset, 1, 6);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseGroup, 0, 7);
			this.CustomTableLayoutPanelSinterFrameParam.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameBaseGroup, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription, 0, 9);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseThickness, 1, 9);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription, 0, 11);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth, 1, 11);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameSupportPlateGroup, 0, 12);
			this.CustomTableLayoutPanelSinterFrameParam.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameSupportPlateGroup, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription, 0, 13);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameSupportPlateThickness, 1, 13);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameAdditionalGroup, 0, 14);
			this.CustomTableLayoutPanelSinterFrameParam.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameAdditionalGroup, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription, 0, 15);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.CustomTableLayoutPanelSinterFrameAddBaseConnectors, 1, 15);
			this.CustomTableLayoutPanelSinterFrameParam.Controls.Add(this.pictureBoxSinterFrameParameters, 0, 17);
			this.CustomTableLayoutPanelSinterFrameParam.SetColumnSpan(this.pictureBoxSinterFrameParameters, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Padding = new System.Windows.Forms.Padding(1, 2, 3, 2);
			this.CustomTableLayoutPanelSinterFrameParam.Name = "CustomTableLayoutPanelSinteringFrameParam";
			this.CustomTableLayoutPanelSinterFrameParam.RowCount = 19;
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 246F));
			this.CustomTableLayoutPanelSinterFrameParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameParam.TabIndex = 0;
			//
			// pictureBoxSinteringFrame
			//
			this.pictureBoxSinterFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxSinterFrame.Anchor = AnchorStyles.Left;
			if (Globals.imBmpOperationSinterFrame != null) this.pictureBoxSinterFrame.Image = (Image)Globals.imBmpOperationSinterFrame;
			this.pictureBoxSinterFrame.InitialImage = null;
			this.pictureBoxSinterFrame.Margin = new System.Windows.Forms.Padding(2);
			this.pictureBoxSinterFrame.Name = "pictureBoxSinteringFrame";
			this.pictureBoxSinterFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxSinterFrame.TabIndex = 3;
			this.pictureBoxSinterFrame.TabStop = false;
			//
			// CustomTableLayoutPanelSinteringFrameWallGroup
			//
			this.CustomTableLayoutPanelSinterFrameWallGroup.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallGroup.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
			this.CustomTableLayoutPanelSinterFrameWallGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallGroup.Controls.Add(this.labelSinterFrameWallGroup, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallGroup.Controls.Add(this.labelSinterFrameWallGroupSeparator, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallGroup.Name = "CustomTableLayoutPanelSinterFrameWallGroup";
			this.CustomTableLayoutPanelSinterFrameWallGroup.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallGroup.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinterFrameWallHeightDescription
			//
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Controls.Add(this.labelSinterFrameWallHeight, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Controls.Add(this.labelSinterFrameWallHeightParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Name = "CustomTableLayoutPanelSinterFrameHeightDescription";
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallTopAlignPartDescription
			//
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Controls.Add(this.labelSinterFrameWallTopAlignPart, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Controls.Add(this.labelSinterFrameWallTopAlignPartParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Name = "CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription";
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinterFrameWallTopOffsetDescription
			//
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Controls.Add(this.labelSinterFrameWallTopOffset, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Controls.Add(this.labelSinterFrameWallTopOffsetParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Name = "CustomTableLayoutPanelSinterFrameWallTopOffsetDescription";
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription
			//
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Controls.Add(this.labelSinterFrameWallCenterOffset, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Controls.Add(this.labelSinterFrameWallCenterOffsetParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Name = "CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription";
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallThicknessDescription
			//
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Controls.Add(this.labelSinterFrameWallThickness, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Controls.Add(this.labelSinterFrameWallThicknessParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Name = "CustomTableLayoutPanelSinteringFrameWallThicknessDescription";
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameBaseGroup
			//
			this.CustomTableLayoutPanelSinterFrameBaseGroup.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameBaseGroup.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameBaseGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
			this.CustomTableLayoutPanelSinterFrameBaseGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameBaseGroup.Controls.Add(this.labelSinterFrameBaseGroup, 0, 0);
			this.CustomTableLayoutPanelSinterFrameBaseGroup.Controls.Add(this.labelSinterFrameBaseGroupSeparator, 1, 0);
			this.CustomTableLayoutPanelSinterFrameBaseGroup.Name = "CustomTableLayoutPanelSinterFrameBaseGroup";
			this.CustomTableLayoutPanelSinterFrameBaseGroup.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameBaseGroup.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameBaseGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameBaseThicknessDescription
			//
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Controls.Add(this.labelSinterFrameBaseWidth, 0, 0);
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Controls.Add(this.labelSinterFrameBaseWidthParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Name = "CustomTableLayoutPanelSinterFrameBaseWidthDescription";
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameBaseExtendedWidthDescription
			//
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Controls.Add(this.labelSinterFrameBaseExtendedWidth, 0, 0);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Controls.Add(this.labelSinterFrameBaseExtendedWidthParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Name = "CustomTableLayoutPanelSinteringFrameBaseExtendedWidthDescription";
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameSupportPlateGroup
			//
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Controls.Add(this.labelSinterFrameSupportPlateGroup, 0, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Controls.Add(this.labelSinterFrameSupportPlateGroupSeparator, 1, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Name = "CustomTableLayoutPanelSinterFrameSupportPlateGroup";
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameSupportPlateThicknessDescription
			//
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Controls.Add(this.labelSinterFrameSupportPlateThickness, 0, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Controls.Add(this.labelSinterFrameSupportPlateThicknessParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Name = "CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription";
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallHeight
			//
			this.CustomTableLayoutPanelSinterFrameWallHeight.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnCount = 3;
			this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameWallHeight.Controls.Add(this.checkBoxSinterFrameUsesReducedHeight, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallHeight.Controls.Add(this.mCustomUpDownSinterFrameWallHeight, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallHeight.Controls.Add(this.labelSinterFrameWallHeightMM, 2, 0);
			this.CustomTableLayoutPanelSinterFrameWallHeight.Name = "CustomTableLayoutPanelSinterFrameHeight";
			this.CustomTableLayoutPanelSinterFrameWallHeight.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallHeight.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallTopAlignPart
			//
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.ColumnCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Controls.Add(this.checkBoxSinterFrameWallTopAlignPart, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Name = "CustomTableLayoutPanelSinterFrameWallTopAlignPart";
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallTopOffset
			//
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.Controls.Add(this.mCustomUpDownSinterFrameWallTopOffset, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.Controls.Add(this.labelSinterFrameWallTopOffsetMM, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.Name = "CustomTableLayoutPanelSinterFrameWallTopOffset";
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallCenterOffset
			//
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Controls.Add(this.mCustomUpDownSinterFrameWallCenterOffset, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Controls.Add(this.labelSinterFrameWallCenterOffsetMM, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Name = "CustomTableLayoutPanelSinterFrameWallCenterOffset";
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameWallThickness
			//
			this.CustomTableLayoutPanelSinterFrameWallThickness.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameWallThickness.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameWallThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameWallThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameWallThickness.Controls.Add(this.mCustomUpDownSinterFrameWallThickness, 0, 0);
			this.CustomTableLayoutPanelSinterFrameWallThickness.Controls.Add(this.labelSinterFrameWallThicknessMM, 1, 0);
			this.CustomTableLayoutPanelSinterFrameWallThickness.Name = "CustomTableLayoutPanelSinteringFrameWallThickness";
			this.CustomTableLayoutPanelSinterFrameWallThickness.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameWallThickness.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameWallThickness.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameBaseThickness
			//
			this.CustomTableLayoutPanelSinterFrameBaseThickness.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnCount = 3;
			this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameBaseThickness.Controls.Add(this.checkBoxSinterFrameUsesBase, 0, 0);
			this.CustomTableLayoutPanelSinterFrameBaseThickness.Controls.Add(this.mCustomUpDownSinterFrameBaseThickness, 1, 0);
			this.CustomTableLayoutPanelSinterFrameBaseThickness.Controls.Add(this.labelSinterFrameBaseWidthMM, 2, 0);
			this.CustomTableLayoutPanelSinterFrameBaseThickness.Name = "CustomTableLayoutPanelSinterFrameBaseThickness";
			this.CustomTableLayoutPanelSinterFrameBaseThickness.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameBaseThickness.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameBaseThickness.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameBaseExtendedWidth
			//
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Controls.Add(this.mCustomUpDownSinterFrameBaseExtendedWidth, 0, 0);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Controls.Add(this.labelSinterFrameBaseExtendedWidthMM, 1, 0);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Name = "CustomTableLayoutPanelSinteringFrameBaseExtendedWidth";
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameSupportPlateThickness
			//
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnCount = 3;
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Controls.Add(this.checkBoxSinterFrameUsesSupportPlate, 0, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Controls.Add(this.mCustomUpDownSinterFrameSupportPlateThickness, 1, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Controls.Add(this.labelSinterFrameSupportPlateThicknessMM, 2, 0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Name = "CustomTableLayoutPanelSinterFrameSupportPlateThickness";
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// labelSinteringFrameHeight
			//
			this.labelSinterFrameWallHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallHeight.AutoSize = true;
			this.labelSinterFrameWallHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallHeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallHeight.Name = "labelSinterFrameHeight";
			this.labelSinterFrameWallHeight.TabIndex = 2;
			this.labelSinterFrameWallHeight.Tag = "Form_Operation_SetSinterFrame_ReducedHeight";
			this.labelSinterFrameWallHeight.Text = "Reduced height";
			//
			// labelSinterFrameHeightParameter
			//
			this.labelSinterFrameWallHeightParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallHeightParameter.AutoSize = true;
			this.labelSinterFrameWallHeightParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallHeightParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallHeightParameter.Name = "labelSinterFrameHeightParameter";
			this.labelSinterFrameWallHeightParameter.TabIndex = 2;
			this.labelSinterFrameWallHeightParameter.Tag = "...";
			this.labelSinterFrameWallHeightParameter.Text = "w.h";

			//
			// labelSinteringFrameHeightDescriptionTopAlignPart
			//
			this.labelSinterFrameWallTopAlignPart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallTopAlignPart.AutoSize = true;
			this.labelSinterFrameWallTopAlignPart.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallTopAlignPart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallTopAlignPart.Name = "labelSinterFrameWallTopAlignPart";
			this.labelSinterFrameWallTopAlignPart.TabIndex = 2;
			this.labelSinterFrameWallTopAlignPart.Tag = "Form_Operation_SetSinterFrame_TopAlignPart";
			this.labelSinterFrameWallTopAlignPart.Text = "Top boundary";
			//
			// labelSinteringFrameHeightParameterTopAlignPart
			//
			this.labelSinterFrameWallTopAlignPartParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallTopAlignPartParameter.AutoSize = true;
			this.labelSinterFrameWallTopAlignPartParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallTopAlignPartParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallTopAlignPartParameter.Name = "labelSinterFrameWallTopAlignPartParameter";
			this.labelSinterFrameWallTopAlignPartParameter.TabIndex = 2;
			this.labelSinterFrameWallTopAlignPartParameter.Tag = "...";
			this.labelSinterFrameWallTopAlignPartParameter.Text = "t.b";
			//
			// checkBoxSinteringFrameHeightTopAlignPart
			//
			this.checkBoxSinterFrameWallTopAlignPart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxSinterFrameWallTopAlignPart.Enabled = true;
			this.checkBoxSinterFrameWallTopAlignPart.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.checkBoxSinterFrameWallTopAlignPart.Name = "checkBoxSinterFrameWallTopAlignPart";
			this.checkBoxSinterFrameWallTopAlignPart.TabIndex = 25;
			this.checkBoxSinterFrameWallTopAlignPart.UseVisualStyleBackColor = true;
			this.checkBoxSinterFrameWallTopAlignPart.Tag = "Form_Operation_SetSinterFrame_TopAlignPart_Descr";
			this.checkBoxSinterFrameWallTopAlignPart.Text = "Align top to part boundary";
			this.checkBoxSinterFrameWallTopAlignPart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxSinterFrameWallTopAlignPart.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// checkBoxSinterFrameReducedHeight
			//
			this.checkBoxSinterFrameUsesReducedHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxSinterFrameUsesReducedHeight.AutoSize = true;
			this.checkBoxSinterFrameUsesReducedHeight.CheckAlign = ContentAlignment.BottomLeft;
			this.checkBoxSinterFrameUsesReducedHeight.Enabled = true;
			this.checkBoxSinterFrameUsesReducedHeight.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.checkBoxSinterFrameUsesReducedHeight.Name = "checkBoxSinterFrameUsesReducedHeight";
			this.checkBoxSinterFrameUsesReducedHeight.TabIndex = 25;
			this.checkBoxSinterFrameUsesReducedHeight.UseVisualStyleBackColor = true;
			//
			// labelSinteringFrameHeightMM
			//
			this.labelSinterFrameWallHeightMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallHeightMM.AutoSize = true;
			this.labelSinterFrameWallHeightMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallHeightMM.Name = "labelSinterFrameHeightMM";
			this.labelSinterFrameWallHeightMM.TabIndex = 2;
			this.labelSinterFrameWallHeightMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameWallHeightMM.Text = "mm";
			this.labelSinterFrameWallHeightMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameHeightTopOffset
			//
			this.labelSinterFrameWallTopOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallTopOffset.AutoSize = true;
			this.labelSinterFrameWallTopOffset.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallTopOffset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallTopOffset.Name = "labelSinterFrameWallTopOffset";
			this.labelSinterFrameWallTopOffset.TabIndex = 2;
			this.labelSinterFrameWallTopOffset.Tag = "Form_Operation_SetSinterFrame_TopOffset";
			this.labelSinterFrameWallTopOffset.Text = "Top offset";
			//
			// labelSinteringFrameHeightParameterTopOffset
			//
			this.labelSinterFrameWallTopOffsetParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallTopOffsetParameter.AutoSize = true;
			this.labelSinterFrameWallTopOffsetParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallTopOffsetParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallTopOffsetParameter.Name = "labelSinterFrameWallTopOffsetParameter";
			this.labelSinterFrameWallTopOffsetParameter.TabIndex = 2;
			this.labelSinterFrameWallTopOffsetParameter.Tag = "...";
			this.labelSinterFrameWallTopOffsetParameter.Text = "t.o";
			//
			// labelSinteringFrameHeightTopOffsetMM
			//
			this.labelSinterFrameWallTopOffsetMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallTopOffsetMM.AutoSize = true;
			this.labelSinterFrameWallTopOffsetMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallTopOffsetMM.Name = "labelSinterFrameWallTopOffsetMM";
			this.labelSinterFrameWallTopOffsetMM.TabIndex = 2;
			this.labelSinterFrameWallTopOffsetMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameWallTopOffsetMM.Text = "mm";
			this.labelSinterFrameWallTopOffsetMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameHeightCenterOffset
			//
			this.labelSinterFrameWallCenterOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallCenterOffset.AutoSize = true;
			this.labelSinterFrameWallCenterOffset.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallCenterOffset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallCenterOffset.Name = "labelSinterFrameWallCenterOffset";
			this.labelSinterFrameWallCenterOffset.TabIndex = 2;
			this.labelSinterFrameWallCenterOffset.Tag = "Form_Operation_SetSinterFrame_CenterOffset";
			this.labelSinterFrameWallCenterOffset.Text = "Center offset";
			//
			// labelSinteringFrameHeightParameterCenterOffset
			//
			this.labelSinterFrameWallCenterOffsetParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallCenterOffsetParameter.AutoSize = true;
			this.labelSinterFrameWallCenterOffsetParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallCenterOffsetParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallCenterOffsetParameter.Name = "labelSinterFrameWallCenterOffsetParameter";
			this.labelSinterFrameWallCenterOffsetParameter.TabIndex = 2;
			this.labelSinterFrameWallCenterOffsetParameter.Tag = "...";
			this.labelSinterFrameWallCenterOffsetParameter.Text = "w.o";
			//
			// labelSinteringFrameHeightCenterOffsetMM
			//
			this.labelSinterFrameWallCenterOffsetMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallCenterOffsetMM.AutoSize = true;
			this.labelSinterFrameWallCenterOffsetMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallCenterOffsetMM.Name = "labelSinterFrameWallCenterOffsetMM";
			this.labelSinterFrameWallCenterOffsetMM.TabIndex = 2;
			this.labelSinterFrameWallCenterOffsetMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameWallCenterOffsetMM.Text = "mm";
			this.labelSinterFrameWallCenterOffsetMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameThickness
			//
			this.labelSinterFrameWallThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallThickness.AutoSize = true;
			this.labelSinterFrameWallThickness.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallThickness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallThickness.Name = "labelSinterFrameWallThickness";
			this.labelSinterFrameWallThickness.TabIndex = 1;
			this.labelSinterFrameWallThickness.Tag = "Form_Operation_SetSinterFrame_Thickness";
			this.labelSinterFrameWallThickness.Text = "Thickness";
			//
			// labelSinteringFrameThicknessParameter
			//
			this.labelSinterFrameWallThicknessParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallThicknessParameter.AutoSize = true;
			this.labelSinterFrameWallThicknessParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallThicknessParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallThicknessParameter.Name = "labelSinterFrameWallThicknessParameter";
			this.labelSinterFrameWallThicknessParameter.TabIndex = 1;
			this.labelSinterFrameWallThicknessParameter.Tag = "...";
			this.labelSinterFrameWallThicknessParameter.Text = "w.t";
			//
			// labelSinteringFrameThicknessMM
			//
			this.labelSinterFrameWallThicknessMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallThicknessMM.AutoSize = true;
			this.labelSinterFrameWallThicknessMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameWallThicknessMM.Name = "labelSinterFrameWallThicknessMM";
			this.labelSinterFrameWallThicknessMM.TabIndex = 1;
			this.labelSinterFrameWallThicknessMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameWallThicknessMM.Text = "mm";
			this.labelSinterFrameWallThicknessMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameBaseWidth
			//
			this.labelSinterFrameBaseWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseWidth.AutoSize = true;
			this.labelSinterFrameBaseWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameBaseWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameBaseWidth.Name = "labelSinterFrameBaseWidth";
			this.labelSinterFrameBaseWidth.TabIndex = 2;
			this.labelSinterFrameBaseWidth.Tag = "Form_Operation_SetSinterFrame_Thickness";
			this.labelSinterFrameBaseWidth.Text = "Thickness";
			//
			// labelSinteringFrameBaseWidthParameter
			//
			this.labelSinterFrameBaseWidthParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseWidthParameter.AutoSize = true;
			this.labelSinterFrameBaseWidthParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameBaseWidthParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameBaseWidthParameter.Name = "labelSinterFrameBaseWidthParameter";
			this.labelSinterFrameBaseWidthParameter.TabIndex = 2;
			this.labelSinterFrameBaseWidthParameter.Tag = "...";
			this.labelSinterFrameBaseWidthParameter.Text = "b.t";
			//
			// checkBoxSinteringFrameUsesBase
			//
			this.checkBoxSinterFrameUsesBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxSinterFrameUsesBase.AutoSize = true;
			this.checkBoxSinterFrameUsesBase.CheckAlign = ContentAlignment.BottomLeft;
			this.checkBoxSinterFrameUsesBase.Enabled = true;
			this.checkBoxSinterFrameUsesBase.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.checkBoxSinterFrameUsesBase.Name = "checkBoxSinterFrameUsesBase";
			this.checkBoxSinterFrameUsesBase.TabIndex = 25;
			this.checkBoxSinterFrameUsesBase.UseVisualStyleBackColor = true;
			//
			// labelSinteringFrameBaseWidthMM
			//
			this.labelSinterFrameBaseWidthMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseWidthMM.AutoSize = true;
			this.labelSinterFrameBaseWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameBaseWidthMM.Name = "labelSinterFrameBaseWidthMM";
			this.labelSinterFrameBaseWidthMM.TabIndex = 2;
			this.labelSinterFrameBaseWidthMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameBaseWidthMM.Text = "mm";
			this.labelSinterFrameBaseWidthMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameBaseExtendedWidth
			//
			this.labelSinterFrameBaseExtendedWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseExtendedWidth.AutoSize = true;
			this.labelSinterFrameBaseExtendedWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameBaseExtendedWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameBaseExtendedWidth.Name = "labelSinterFrameBaseExtendedWidth";
			this.labelSinterFrameBaseExtendedWidth.TabIndex = 2;
			this.labelSinterFrameBaseExtendedWidth.Tag = "Form_Operation_SetSinterFrame_BaseExtendedWidth";
			this.labelSinterFrameBaseExtendedWidth.Text = "Extended width";
			//
			// labelSinteringFrameBaseExtendedWidthParameter
			//
			this.labelSinterFrameBaseExtendedWidthParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseExtendedWidthParameter.AutoSize = true;
			this.labelSinterFrameBaseExtendedWidthParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameBaseExtendedWidthParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameBaseExtendedWidthParameter.Name = "labelSinterFrameBaseExtendedWidthParameter";
			this.labelSinterFrameBaseExtendedWidthParameter.TabIndex = 2;
			this.labelSinterFrameBaseExtendedWidthParameter.Tag = "...";
			this.labelSinterFrameBaseExtendedWidthParameter.Text = "b.w";
			//
			// labelSinteringFrameBaseExtendedWidthMM
			//
			this.labelSinterFrameBaseExtendedWidthMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseExtendedWidthMM.AutoSize = true;
			this.labelSinterFrameBaseExtendedWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameBaseExtendedWidthMM.Name = "labelSinterFrameBaseExtendedWidthMM";
			this.labelSinterFrameBaseExtendedWidthMM.TabIndex = 2;
			this.labelSinterFrameBaseExtendedWidthMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameBaseExtendedWidthMM.Text = "mm";
			this.labelSinterFrameBaseExtendedWidthMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameSupportPlateThickness
			//
			this.labelSinterFrameSupportPlateThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameSupportPlateThickness.AutoSize = true;
			this.labelSinterFrameSupportPlateThickness.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameSupportPlateThickness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameSupportPlateThickness.Name = "labelSinterFrameSupportPlateThickness";
			this.labelSinterFrameSupportPlateThickness.TabIndex = 2;
			this.labelSinterFrameSupportPlateThickness.Tag = "Form_Operation_SetSinterFrame_Thickness";
			this.labelSinterFrameSupportPlateThickness.Text = "Thickness";
			//
			// labelSinteringFrameSupportPlateThicknessParameter
			//
			this.labelSinterFrameSupportPlateThicknessParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameSupportPlateThicknessParameter.AutoSize = true;
			this.labelSinterFrameSupportPlateThicknessParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameSupportPlateThicknessParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameSupportPlateThicknessParameter.Name = "labelSinterFrameSupportPlateThicknessParameter";
			this.labelSinterFrameSupportPlateThicknessParameter.TabIndex = 2;
			this.labelSinterFrameSupportPlateThicknessParameter.Tag = "...";
			this.labelSinterFrameSupportPlateThicknessParameter.Text = "p.t";
			//
			// checkBoxSinteringFrameUsesSupportPlate
			//
			this.checkBoxSinterFrameUsesSupportPlate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxSinterFrameUsesSupportPlate.AutoSize = true;
			this.checkBoxSinterFrameUsesSupportPlate.CheckAlign = ContentAlignment.BottomLeft;
			this.checkBoxSinterFrameUsesSupportPlate.Enabled = true;
			this.checkBoxSinterFrameUsesSupportPlate.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.checkBoxSinterFrameUsesSupportPlate.Name = "checkBoxSinterFrameUsesSupportPlate";
			this.checkBoxSinterFrameUsesSupportPlate.TabIndex = 25;
			this.checkBoxSinterFrameUsesSupportPlate.UseVisualStyleBackColor = true;
			//
			// labelSinteringFrameSupportPlateThicknessMM
			//
			this.labelSinterFrameSupportPlateThicknessMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameSupportPlateThicknessMM.AutoSize = true;
			this.labelSinterFrameSupportPlateThicknessMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameSupportPlateThicknessMM.Name = "labelSinterFrameSupportPlateThicknessMM";
			this.labelSinterFrameSupportPlateThicknessMM.TabIndex = 2;
			this.labelSinterFrameSupportPlateThicknessMM.Tag = "Math_Millimeter_Short";
			this.labelSinterFrameSupportPlateThicknessMM.Text = "mm";
			this.labelSinterFrameSupportPlateThicknessMM.TextAlign = ContentAlignment.MiddleRight;
			//
			// labelSinteringFrameWallGroup
			//
			this.labelSinterFrameWallGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.labelSinterFrameWallGroup.AutoSize = true;
			this.labelSinterFrameWallGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelSinterFrameWallGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallGroup.Name = "labelSinterFrameWallGroup";
			this.labelSinterFrameWallGroup.TabIndex = 2;
			this.labelSinterFrameWallGroup.Tag = "Form_Operation_SetSinterFrame_Wall";
			this.labelSinterFrameWallGroup.Text = "Wall";
			//
			// labelSinterFrameWallGroupSeparator
			//
			this.labelSinterFrameWallGroupSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameWallGroupSeparator.AutoSize = false;
			this.labelSinterFrameWallGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSinterFrameWallGroupSeparator.Height = 1;
			this.labelSinterFrameWallGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameWallGroupSeparator.Name = "labelSinterFrameWallGroupSeparator";
			this.labelSinterFrameWallGroupSeparator.TabIndex = 2;
			//
			// labelSinteringFrameBaseGroup
			//
			this.labelSinterFrameBaseGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.labelSinterFrameBaseGroup.AutoSize = true;
			this.labelSinterFrameBaseGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelSinterFrameBaseGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameBaseGroup.Name = "labelSinterFrameBaseGroup";
			this.labelSinterFrameBaseGroup.TabIndex = 2;
			this.labelSinterFrameBaseGroup.Tag = "General_Base";
			this.labelSinterFrameBaseGroup.Text = "Base";
			//
			// labelSinterFrameBaseGroupSeparator
			//
			this.labelSinterFrameBaseGroupSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameBaseGroupSeparator.AutoSize = false;
			this.labelSinterFrameBaseGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSinterFrameBaseGroupSeparator.Height = 1;
			this.labelSinterFrameBaseGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameBaseGroupSeparator.Name = "labelSinterFrameBaseGroupSeparator";
			this.labelSinterFrameBaseGroupSeparator.TabIndex = 2;
			//
			// labelSinteringFrameSupportPlateGroup
			//
			this.labelSinterFrameSupportPlateGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.labelSinterFrameSupportPlateGroup.AutoSize = true;
			this.labelSinterFrameSupportPlateGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelSinterFrameSupportPlateGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameSupportPlateGroup.Name = "labelSinterFrameSupportPlateGroup";
			this.labelSinterFrameSupportPlateGroup.TabIndex = 2;
			this.labelSinterFrameSupportPlateGroup.Tag = "Form_Operation_SetSinterFrame_SupportPlate";
			this.labelSinterFrameSupportPlateGroup.Text = "Support plate";
			//
			// labelSinteringFrameSupportPlateGroupSeparator
			//
			this.labelSinterFrameSupportPlateGroupSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameSupportPlateGroupSeparator.AutoSize = false;
			this.labelSinterFrameSupportPlateGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSinterFrameSupportPlateGroupSeparator.Height = 1;
			this.labelSinterFrameSupportPlateGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameSupportPlateGroupSeparator.Name = "labelSinterFrameSupportPlateGroupSeparator";
			this.labelSinterFrameSupportPlateGroupSeparator.TabIndex = 2;
			//
			// CustomTableLayoutPanelSinterFrameAdditionalGroup
			//
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Controls.Add(this.labelSinterFrameAdditionalGroup, 0, 0);
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Controls.Add(this.labelSinterFrameAdditionalGroupSeparator, 1, 0);
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Name = "CustomTableLayoutPanelSinterFrameAdditionalGroup";
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// labelSinterFrameAdditionalGroup
			//
			this.labelSinterFrameAdditionalGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
			this.labelSinterFrameAdditionalGroup.AutoSize = true;
			this.labelSinterFrameAdditionalGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelSinterFrameAdditionalGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameAdditionalGroup.Name = "labelSinterFrameAdditionalGroup";
			this.labelSinterFrameAdditionalGroup.TabIndex = 2;
			this.labelSinterFrameAdditionalGroup.Tag = "General_Additional";
			this.labelSinterFrameAdditionalGroup.Text = "Additional";
			//
			// labelSinterFrameAdditionalGroupSeparator
			//
			this.labelSinterFrameAdditionalGroupSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameAdditionalGroupSeparator.AutoSize = false;
			this.labelSinterFrameAdditionalGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelSinterFrameAdditionalGroupSeparator.Height = 1;
			this.labelSinterFrameAdditionalGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameAdditionalGroupSeparator.Name = "labelSinterFrameAdditionalGroupSeparator";
			this.labelSinterFrameAdditionalGroupSeparator.TabIndex = 2;
			//
			// CustomTableLayoutPanelSinteringFrameAddBaseConnectorsDescription
			//
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ColumnCount = 2;
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Controls.Add(this.labelSinterFrameAddBaseConnectors, 0, 0);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Controls.Add(this.labelSinterFrameAddBaseConnectorsParameter, 1, 0);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Name = "CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription";
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// CustomTableLayoutPanelSinteringFrameAddBaseConnectors
			//
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Dock = DockStyle.Fill;
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.ColumnCount = 1;
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Controls.Add(this.checkBoxSinterFrameAddBaseConnectors, 0, 0);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Name = "CustomTableLayoutPanelSinterFrameAddBaseConnectors";
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.RowCount = 1;
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			//
			// labelSinteringFrameAddBaseConnectors
			//
			this.labelSinterFrameAddBaseConnectors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameAddBaseConnectors.AutoSize = true;
			this.labelSinterFrameAddBaseConnectors.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameAddBaseConnectors.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameAddBaseConnectors.Name = "labelSinterFrameAddBaseConnectors";
			this.labelSinterFrameAddBaseConnectors.TabIndex = 2;
			this.labelSinterFrameAddBaseConnectors.Tag = "Milling_Connectors";
			this.labelSinterFrameAddBaseConnectors.Text = "Connectors";
			//
			// labelSinteringFrameAddBaseConnectorsParameter
			//
			this.labelSinterFrameAddBaseConnectorsParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSinterFrameAddBaseConnectorsParameter.AutoSize = true;
			this.labelSinterFrameAddBaseConnectorsParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSinterFrameAddBaseConnectorsParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.labelSinterFrameAddBaseConnectorsParameter.Name = "labelSinterFrameAddBaseConnectorsParameter";
			this.labelSinterFrameAddBaseConnectorsParameter.TabIndex = 2;
			this.labelSinterFrameAddBaseConnectorsParameter.Tag = "...";
			this.labelSinterFrameAddBaseConnectorsParameter.Text = "a.c";
			//
			// checkBoxSinteringFrameAddBaseConnectors
			//
			this.checkBoxSinterFrameAddBaseConnectors.Dock = DockStyle.Fill;
			this.checkBoxSinterFrameAddBaseConnectors.Enabled = true;
			this.checkBoxSinterFrameAddBaseConnectors.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
			this.checkBoxSinterFrameAddBaseConnectors.Name = "checkBoxSinterFrameAddBaseConnectors";
			this.checkBoxSinterFrameAddBaseConnectors.TabIndex = 25;
			this.checkBoxSinterFrameAddBaseConnectors.UseVisualStyleBackColor = true;
			this.checkBoxSinterFrameAddBaseConnectors.Tag = "Form_Operation_SetSinterFrame_AddBaseConnectors";
			this.checkBoxSinterFrameAddBaseConnectors.Text = "Additional connectors on base profile";
			this.checkBoxSinterFrameAddBaseConnectors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxSinterFrameAddBaseConnectors.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// mCustomUpDownSinteringFrameHeight
			//
			this.mCustomUpDownSinterFrameWallHeight.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallHeight.Size.Height + 1);
			this.mCustomUpDownSinterFrameWallHeight.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameWallHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameWallHeight.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.mCustomUpDownSinterFrameWallHeight.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameWallHeight.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameWallHeight.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameWallHeight.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// mCustomUpDownSinteringFrameHeightTopOffset
			//
			this.mCustomUpDownSinterFrameWallTopOffset.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallTopOffset.Size.Height + 1);
			this.mCustomUpDownSinterFrameWallTopOffset.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameWallTopOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameWallTopOffset.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameWallTopOffset.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameWallTopOffset.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameWallTopOffset.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameWallTopOffset.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// mCustomUpDownSinteringFrameHeightCenterOffset
			//
			this.mCustomUpDownSinterFrameWallCenterOffset.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallCenterOffset.Size.Height + 1);
			this.mCustomUpDownSinterFrameWallCenterOffset.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameWallCenterOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameWallCenterOffset.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			-2147483648});
			this.mCustomUpDownSinterFrameWallCenterOffset.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameWallCenterOffset.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameWallCenterOffset.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameWallCenterOffset.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// mCustomUpDownSinteringFrameThickness
			//
			this.mCustomUpDownSinterFrameWallThickness.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallThickness.Size.Height + 1);
			this.mCustomUpDownSinterFrameWallThickness.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameWallThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameWallThickness.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.mCustomUpDownSinterFrameWallThickness.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameWallThickness.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameWallThickness.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameWallThickness.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// mCustomUpDownSinteringFrameBaseThickness
			//
			this.mCustomUpDownSinterFrameBaseThickness.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameBaseThickness.Size.Height + 1);
			this.mCustomUpDownSinterFrameBaseThickness.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameBaseThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameBaseThickness.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameBaseThickness.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameBaseThickness.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameBaseThickness.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameBaseThickness.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// mCustomUpDownSinteringFrameBaseExtendedWidth
			//
			this.mCustomUpDownSinterFrameBaseExtendedWidth.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameBaseExtendedWidth.Size.Height + 1);
			this.mCustomUpDownSinterFrameBaseExtendedWidth.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameBaseExtendedWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameBaseExtendedWidth.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameBaseExtendedWidth.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameBaseExtendedWidth.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameBaseExtendedWidth.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameBaseExtendedWidth.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// mCustomUpDownSinteringFrameSupportPlateThickness
			//
			this.mCustomUpDownSinterFrameSupportPlateThickness.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameSupportPlateThickness.Size.Height + 1);
			this.mCustomUpDownSinterFrameSupportPlateThickness.Margin = new System.Windows.Forms.Padding(fmInterfaceBase.Globals.StandardControlMarginSize);
			this.mCustomUpDownSinterFrameSupportPlateThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mCustomUpDownSinterFrameSupportPlateThickness.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameSupportPlateThickness.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.mCustomUpDownSinterFrameSupportPlateThickness.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.mCustomUpDownSinterFrameSupportPlateThickness.DecimalPlaces = 2;
			this.mCustomUpDownSinterFrameSupportPlateThickness.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.ToRoundedValue;
			//
			// pictureBoxSinteringFrameParameters
			//
			this.pictureBoxSinterFrameParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxSinterFrameParameters.Dock = DockStyle.Fill;
			this.pictureBoxSinterFrameParameters.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBoxSinterFrameParameters.Image = fmInterfaceBase.Globals.GetImage("operation_sinterFrame_parameters");
			this.pictureBoxSinterFrameParameters.InitialImage = null;
			this.pictureBoxSinterFrameParameters.Margin = new System.Windows.Forms.Padding(2);
			this.pictureBoxSinterFrameParameters.Name = "pictureBoxSinteringFrameParameters";
			this.pictureBoxSinterFrameParameters.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxSinterFrameParameters.TabIndex = 3;
			this.pictureBoxSinterFrameParameters.TabStop = false;

			// OperationConnectorPanel
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "OperationConnectorPanel";
			this.Tag = "Form_Operation_SetConnectors";
			this.panelDerivedEditable.ResumeLayout(false);
			this.tabControlConnector.ResumeLayout(false);
			this.CustomTableLayoutPanelConnectorParam.ResumeLayout(false);
			this.CustomTableLayoutPanelGroupSize.ResumeLayout(false);
			this.CustomTableLayoutPanelDistToPrep.ResumeLayout(false);
			this.CustomTableLayoutPanelIgnoreEquator.ResumeLayout(false);
			this.CustomTableLayoutPanelSize.ResumeLayout(false);
			this.CustomTableLayoutPanelWidth.ResumeLayout(false);
			this.CustomTableLayoutPanelAngle.ResumeLayout(false);
			this.CustomTableLayoutPanelMode.ResumeLayout(false);
			this.groupBoxMillingCut.ResumeLayout(false);
			this.groupBoxGenerals.ResumeLayout(false);
			this.groupBoxMode.ResumeLayout(false);
			this.CustomTableLayoutPanelMillingCut.ResumeLayout(false);
			this.CustomTableLayoutPanelGenerals.ResumeLayout(false);
			this.CustomTableLayoutPanelPontics.ResumeLayout(false);
			this.CustomTableLayoutPanelCutSafetyDist.ResumeLayout(false);
			this.CustomTableLayoutPanelCutDepth.ResumeLayout(false);
			this.groupBoxSingleObjects.ResumeLayout(false);
			this.groupBoxBridges.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectors)).EndInit();
			this.tabPageConnector.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallTopOffset.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallHeight.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallThickness.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameBaseThickness.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameWallGroup.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameBaseGroup.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.ResumeLayout(false);
			this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSinterFrame)).EndInit();
			this.CustomTableLayoutPanelSinterFrameParam.ResumeLayout(false);
			this.tabPageSinterFrame.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
