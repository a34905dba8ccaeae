using System;
using System.Windows.Forms;
using System.Drawing;


namespace fmHyperDent.Operations {
    public partial class OperationFeatureDetection_InterfaceGeometryPanel : Panel {

        #region Constructor/Destructor & Initialization
        /// <summary>
        /// Initialises component listeners and members.
        /// </summary>
       
        private void InitializeComponent() {

            CustomTableLayoutPanelOperationImage = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.pictureBoxScrewChannelImage = new System.Windows.Forms.PictureBox();
            this.CustomTableLayoutPanelScrewChannelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelXYOffset = new System.Windows.Forms.Label();
            this.labelPlaneBoundaryType = new System.Windows.Forms.Label();
            this.labelScrewChannelCount = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelCount = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelContentChannelsSelected = new System.Windows.Forms.Label();
            this.labelContentChannelsCount = new System.Windows.Forms.Label();
            this.labelChannelsOf = new System.Windows.Forms.Label();
            this.buttonChannelsPrev = new System.Windows.Forms.Button();
            this.buttonChannelsNext = new System.Windows.Forms.Button();
            this.buttonChannelsAll = new fmInterfaceBase.External.Components.SplitButton();
            this.labelMaxDiameter = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelMaxDiameter = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.comboBoxThread = new System.Windows.Forms.ComboBox();
            this.checkBoxThread = new System.Windows.Forms.CheckBox();
            this.labelContentMaxDiameterDetected = new System.Windows.Forms.Label();
            this.customNumericUpDownMaxDiameterNominal = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelContentMaxDiameterScaled = new System.Windows.Forms.Label();
            this.labelMaxDiameterMM = new System.Windows.Forms.Label();
            this.labelMinDiameter = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelMinDiameter = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelContentMinDiameterDetected = new System.Windows.Forms.Label();
            this.customNumericUpDownMinDiameterNominal = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelContentMinDiameterScaled = new System.Windows.Forms.Label();
            this.labelMinDiameterMM = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelPlanes = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelPlanesSelected = new System.Windows.Forms.Label();
            this.buttonPlanesPrev = new System.Windows.Forms.Button();
            this.buttonPlanesNext = new System.Windows.Forms.Button();
            this.labelPlanesCount = new System.Windows.Forms.Label();
            this.labelPlanesOf = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelPlaneBoundaryType = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.comboBoxBoundaryType = new System.Windows.Forms.ComboBox();
            this.labelPlanes = new System.Windows.Forms.Label();
            this.labelCorners = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelCorners = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelCornersSelected = new System.Windows.Forms.Label();
            this.buttonCornersPrev = new System.Windows.Forms.Button();
            this.buttonCornersNext = new System.Windows.Forms.Button();
            this.labelCornersCount = new System.Windows.Forms.Label();
            this.labelCornersOf = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelXYOffset = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.labelCategory = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelCategory = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.groupBoxFindScrewChannelParameters = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelFindScrewChannelParameters = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.trackBarMeshRoughness = new fmInterfaceBase.Components.CustomTrackBar();
            this.labelMeshRoughness = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelRoughness = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelRough = new System.Windows.Forms.Label();
            this.labelFine = new System.Windows.Forms.Label();
            this.labelMinCylinderLength = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelMinCylinderLength = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelMinCylinderLengthMM = new System.Windows.Forms.Label();
            this.groupBoxSelectedScrewChannel = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelSelectedScrewChannel = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelHoleCategory = new System.Windows.Forms.Label();
            this.customUpDownScrewChannelCategory = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.comboBoxScrewChannelCategory = new System.Windows.Forms.ComboBox();
            this.CustomTableLayoutPanelInterfaceType = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelInterfaceTypeMode = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelInterfaceTypeLine = new System.Windows.Forms.Label();
            this.labelInterfaceType = new System.Windows.Forms.Label();
            this.radioButtonExplicit = new System.Windows.Forms.RadioButton();
            this.radioButtonExternal = new System.Windows.Forms.RadioButton();
            this.labelScrewChannelNameHintField = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelScrewChannelNameHint = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelScrewChannelNameHintValue = new fmInterfaceBase.Components.CustomCenteredLabel();
            this.tabControlExplicit = new System.Windows.Forms.CustomTabControl();
            this.tabPageExplicitPlane = new System.Windows.Forms.TabPage();
            this.CustomTableLayoutPanelExplicitPlane = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.customUpDownPlaneCategory = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.comboBoxPlaneCategory = new System.Windows.Forms.ComboBox();
            this.tabPageExplicitCorner = new System.Windows.Forms.TabPage();
            this.CustomTableLayoutPanelExplicitCorner = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.tabPageExplicitThread = new System.Windows.Forms.TabPage();
            this.CustomTableLayoutPanelExplicitThread = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelInterfaceGeometryExplicit = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelInterfaceGeometryExternal = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelInterfaceGeometryExternalFile = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.textBoxInterfaceGeometryExternalFile = new fmInterfaceBase.Components.CustomTextBox();
            this.buttonInterfaceGeometryExternalRemove = new System.Windows.Forms.Button();
            this.buttonInterfaceGeometryExternalView = new System.Windows.Forms.Button();
            this.buttonInterfaceGeometryExternalFile = new System.Windows.Forms.Button();
            this.groupBoxInterfaceGeometryExternalPosition = new System.Windows.Forms.GroupBox();
            this.navigationPanel = new fmHyperDent.Components.NavigationPanel(true, true);
            this.buttonAOATranslation = new System.Windows.Forms.Button();
            this.buttonAOARotation = new fmInterfaceBase.External.Components.SplitButton();
            this.customUpDownXYOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.customUpDownShortestCylinder = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelThreadOffsetBegin = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelThreadOffsetBegin = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.customNumericUpDownControlThreadOffsetBegin = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelThreadOffsetBeginMM = new System.Windows.Forms.Label();
            this.labelThreadOffsetEnd = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelThreadOffsetEnd = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.customNumericUpDownControlThreadOffsetEnd = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelThreadOffsetEndMM = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelInterfaceGeometryExternalGeo = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelInterfaceGeometryExternalGeoXYOffset = new System.Windows.Forms.Label();
            this.customUpDownExtGeoXYOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelInterfaceGeometryExternalGeoXYOffsetMM = new System.Windows.Forms.Label();
            this.labelIsAngledScrewChannel = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelAngledScrewChannel = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.checkboxAngledScrewChannel = new System.Windows.Forms.CheckBox();
            this.labelAngledScrewChannelAngle = new System.Windows.Forms.Label();
            this.labelAngledScrewChannelAngleDeg = new System.Windows.Forms.Label();
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam = new System.Windows.Forms.CheckBox();
            this.labelAngledScrewChannelWithoutCavityCylinderParam = new System.Windows.Forms.Label();
            this.checkboxAngledScrewChannelWithoutCavityCylinder = new System.Windows.Forms.CheckBox();
            this.labelAngledScrewChannelWithoutCavityCylinder = new System.Windows.Forms.Label();
            this.labelInnerDeflectionHeight = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelInnerDeflectionHeight = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.customNumericUpDownControlInnerDeflectionHeight = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelInnerDeflectionHeightMM = new System.Windows.Forms.Label();
            this.labelOuterDeflectionHeight = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelOuterDeflectionHeight = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.customNumericUpDownControlOuterDeflectionHeight = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelOuterDeflectionHeightMM = new System.Windows.Forms.Label();
            this.labelMaxDeflectionAngle = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelMaxDeflectionAngle = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.customNumericUpDownControlMaxDeflectionAngle = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelMaxDeflectionAngleDeg = new System.Windows.Forms.Label();
            this.labelMinimizedHole = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelMinimizedHole = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.checkboxMinimizedHole = new System.Windows.Forms.CheckBox();
            this.CustomTableLayoutPanelOperationImage.SuspendLayout();
            this.tabControlExplicit.SuspendLayout();
            this.CustomTableLayoutPanelExplicitPlane.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceType.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceTypeMode.SuspendLayout();
            this.CustomTableLayoutPanelSelectedScrewChannel.SuspendLayout();
            this.CustomTableLayoutPanelExplicitCorner.SuspendLayout();
            this.CustomTableLayoutPanelExplicitThread.SuspendLayout();
            this.tabPageExplicitPlane.SuspendLayout();
            this.groupBoxInterfaceGeometryExternalPosition.SuspendLayout();
            this.navigationPanel.SuspendLayout();
            this.CustomTableLayoutPanelScrewChannelContent.SuspendLayout();
            this.CustomTableLayoutPanelCount.SuspendLayout();
            this.CustomTableLayoutPanelMaxDiameter.SuspendLayout();
            this.CustomTableLayoutPanelMinDiameter.SuspendLayout();
            this.CustomTableLayoutPanelPlanes.SuspendLayout();
            this.CustomTableLayoutPanelPlaneBoundaryType.SuspendLayout();
            this.CustomTableLayoutPanelCorners.SuspendLayout();
            this.CustomTableLayoutPanelXYOffset.SuspendLayout();
            this.CustomTableLayoutPanelScrewChannelNameHint.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceGeometryExternal.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.SuspendLayout();
            this.groupBoxFindScrewChannelParameters.SuspendLayout();
            this.CustomTableLayoutPanelFindScrewChannelParameters.SuspendLayout();
            this.CustomTableLayoutPanelThreadOffsetBegin.SuspendLayout();
            this.CustomTableLayoutPanelThreadOffsetEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMeshRoughness)).BeginInit();
            this.CustomTableLayoutPanelRoughness.SuspendLayout();
            this.CustomTableLayoutPanelMinCylinderLength.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceGeometryExternalGeo.SuspendLayout();
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.SuspendLayout();
            this.CustomTableLayoutPanelAngledScrewChannel.SuspendLayout();
            this.CustomTableLayoutPanelInnerDeflectionHeight.SuspendLayout();
            this.CustomTableLayoutPanelOuterDeflectionHeight.SuspendLayout();
            this.CustomTableLayoutPanelMaxDeflectionAngle.SuspendLayout();
            this.CustomTableLayoutPanelMinimizedHole.SuspendLayout();

            this.CustomTableLayoutPanelScrewChannelContent.ColumnCount = 1;
            this.CustomTableLayoutPanelScrewChannelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelScrewChannelContent.Controls.Add(this.CustomTableLayoutPanelOperationImage, 0, 0);
            this.CustomTableLayoutPanelScrewChannelContent.Controls.Add(this.groupBoxFindScrewChannelParameters, 0, 1);
            this.CustomTableLayoutPanelScrewChannelContent.Controls.Add(this.groupBoxSelectedScrewChannel, 0, 2);
            this.CustomTableLayoutPanelScrewChannelContent.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelScrewChannelContent.Name = "CustomTableLayoutPanelScrewChannelContent";
            this.CustomTableLayoutPanelScrewChannelContent.RowCount = 3;
            this.CustomTableLayoutPanelScrewChannelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.CustomTableLayoutPanelScrewChannelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.CustomTableLayoutPanelScrewChannelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelScrewChannelContent.TabIndex = 0;
            // 
            // CustomTableLayoutPanelOperationImage
            // 
            this.CustomTableLayoutPanelOperationImage.ColumnCount = 2;
            this.CustomTableLayoutPanelOperationImage.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth + landaRex.ControlUtil.GetGroupBoxWidth() / 2));
            this.CustomTableLayoutPanelOperationImage.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelOperationImage.Controls.Add(this.pictureBoxScrewChannelImage, 1, 0);
            this.CustomTableLayoutPanelOperationImage.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelOperationImage.Name = "CustomTableLayoutPanelOperationImage";
            this.CustomTableLayoutPanelOperationImage.RowCount = 1;
            this.CustomTableLayoutPanelOperationImage.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelOperationImage.TabIndex = 0;
            this.CustomTableLayoutPanelOperationImage.Margin = new Padding(0);
            this.CustomTableLayoutPanelOperationImage.Padding = new Padding(0);
            // 
            // pictureBoxScrewChannelImage
            // 
            this.pictureBoxScrewChannelImage.Anchor = AnchorStyles.Left;
            this.pictureBoxScrewChannelImage.Image = Globals.imBmpOperationScrewchannel_Initialize;
            this.pictureBoxScrewChannelImage.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxScrewChannelImage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxScrewChannelImage.Name = "pictureBoxScrewChannelImage";
            this.pictureBoxScrewChannelImage.TabIndex = 0;
            // 
            // CustomTableLayoutPanelSelectedScrewChannel
            // 
            this.CustomTableLayoutPanelSelectedScrewChannel.ColumnCount = 2;
            this.CustomTableLayoutPanelSelectedScrewChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelSelectedScrewChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelScrewChannelCount, 0, 0);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelCount, 1, 0);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelScrewChannelNameHintField, 0, 1);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelScrewChannelNameHint, 1, 1);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelMaxDiameter, 0, 2);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelMaxDiameter, 1, 2);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelMinDiameter, 0, 3);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelMinDiameter, 1, 3);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelIsAngledScrewChannel, 0, 4);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelAngledScrewChannel, 1, 4);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.checkboxAngledScrewChannelWithoutCavityCylinder, 1, 5);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelInnerDeflectionHeight, 0, 6);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelInnerDeflectionHeight, 1, 6);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelOuterDeflectionHeight, 0, 7);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelOuterDeflectionHeight, 1, 7);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelMaxDeflectionAngle, 0, 8);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelMaxDeflectionAngle, 1, 8);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelMinimizedHole, 0, 9);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelMinimizedHole, 1, 9);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.labelHoleCategory, 0, 10);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.customUpDownScrewChannelCategory, 1, 10);
            this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelInterfaceType, 0, 11);
            this.CustomTableLayoutPanelSelectedScrewChannel.SetColumnSpan(this.CustomTableLayoutPanelInterfaceType, 3);
            this.CustomTableLayoutPanelSelectedScrewChannel.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelSelectedScrewChannel.Name = "CustomTableLayoutPanelSelectedScrewChannel";
            this.CustomTableLayoutPanelSelectedScrewChannel.RowCount = 12;
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelSelectedScrewChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSelectedScrewChannel.TabIndex = 0;
            // 
            // CustomTableLayoutPanelInterfaceType
            // 
            this.CustomTableLayoutPanelInterfaceType.ColumnCount = 1;
            this.CustomTableLayoutPanelInterfaceType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceType.Controls.Add(this.labelInterfaceTypeLine, 0, 1);
            this.CustomTableLayoutPanelInterfaceType.Controls.Add(this.labelInterfaceType, 0, 2);
            this.CustomTableLayoutPanelInterfaceType.Controls.Add(this.CustomTableLayoutPanelInterfaceTypeMode, 0, 3);
            this.CustomTableLayoutPanelInterfaceType.Controls.Add(this.CustomTableLayoutPanelInterfaceGeometryExplicit, 0, 4);
            this.CustomTableLayoutPanelInterfaceType.Controls.Add(this.CustomTableLayoutPanelInterfaceGeometryExternal, 0, 5);
            this.CustomTableLayoutPanelInterfaceType.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInterfaceType.Name = "CustomTableLayoutPanelInterfaceType";
            this.CustomTableLayoutPanelInterfaceType.RowCount = 6;
            this.CustomTableLayoutPanelInterfaceType.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            this.CustomTableLayoutPanelInterfaceType.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            this.CustomTableLayoutPanelInterfaceType.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.CustomTableLayoutPanelInterfaceType.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelInterfaceType.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelInterfaceType.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelInterfaceType.TabIndex = 0;
            this.CustomTableLayoutPanelInterfaceType.Margin = new Padding(0);
            this.CustomTableLayoutPanelInterfaceType.Padding = new Padding(0);
            // 
            // labelInterfaceTypeLine
            // 
            this.labelInterfaceTypeLine.Name = "labelInterfaceTypeLine";
            landaRex.ControlUtil.SetLabelToSeparatorLine(ref this.labelInterfaceTypeLine, Orientation.Horizontal);
            // 
            // labelInterfaceType
            // 
            this.labelInterfaceType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelInterfaceType.AutoSize = true;
            this.labelInterfaceType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelInterfaceType.Name = "labelInterfaceType";
            this.labelInterfaceType.TabIndex = 15;
            this.labelInterfaceType.Tag = "Form_Operation_FeatureDetect_InterfaceType";
            this.labelInterfaceType.Text = "Type of geometry determination";
            this.labelInterfaceType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CustomTableLayoutPanelInterfaceTypeMode
            // 
            this.CustomTableLayoutPanelInterfaceTypeMode.ColumnCount = 2;
            this.CustomTableLayoutPanelInterfaceTypeMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelInterfaceTypeMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelInterfaceTypeMode.Controls.Add(this.radioButtonExplicit, 0, 0);
            this.CustomTableLayoutPanelInterfaceTypeMode.Controls.Add(this.radioButtonExternal, 1, 0);
            this.CustomTableLayoutPanelInterfaceTypeMode.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInterfaceTypeMode.Name = "CustomTableLayoutPanelInterfaceTypeMode";
            this.CustomTableLayoutPanelInterfaceTypeMode.RowCount = 1;
            this.CustomTableLayoutPanelInterfaceTypeMode.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceTypeMode.TabIndex = 0;
            this.CustomTableLayoutPanelInterfaceTypeMode.Margin = new Padding(0);
            this.CustomTableLayoutPanelInterfaceTypeMode.Padding = new Padding(0);
            // 
            // CustomTableLayoutPanelInterfaceGeometryExplicit
            // 
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.ColumnCount = 1;
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.Controls.Add(this.tabControlExplicit, 0, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.Name = "CustomTableLayoutPanelInterfaceGeometryExplicit";
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.RowCount = 1;
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.TabIndex = 0;
            // 
            // tabControlExplicit
            // 
            this.tabControlExplicit.Controls.Add(this.tabPageExplicitPlane);
            this.tabControlExplicit.Controls.Add(this.tabPageExplicitCorner);
            this.tabControlExplicit.Controls.Add(this.tabPageExplicitThread);
            this.tabControlExplicit.Dock = DockStyle.Fill;
            this.tabControlExplicit.Margin = new Padding(0);
            this.tabControlExplicit.Name = "tabControlInterfaceGeometry";
            this.tabControlExplicit.SelectedIndex = 0;
            this.tabControlExplicit.MinimumSize = new Size(0, 0);
            this.tabControlExplicit.TabIndex = 0;
            this.tabControlExplicit.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControlExplicit.Selected += new TabControlEventHandler(this.tabControlExplicit_Selected);

            // 
            // tabPageExplicitPlane
            // 
            this.tabPageExplicitPlane.Controls.Add(this.CustomTableLayoutPanelExplicitPlane);
            this.tabPageExplicitPlane.Name = "tabPageExplicitPlane";
            this.tabPageExplicitPlane.Padding = new Padding(3);
            this.tabPageExplicitPlane.TabIndex = 0;
            this.tabPageExplicitPlane.Tag = "Form_Operation_FeatureDetect_Planes";
            this.tabPageExplicitPlane.Text = "Planes";
            this.tabPageExplicitPlane.UseVisualStyleBackColor = true;
            // 
            // CustomTableLayoutPanelExplicitPlane
            // 
            this.CustomTableLayoutPanelExplicitPlane.ColumnCount = 2;
            this.CustomTableLayoutPanelExplicitPlane.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth - landaRex.ControlUtil.GetGroupBoxWidth() / 2));
            this.CustomTableLayoutPanelExplicitPlane.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.labelPlanes, 0, 0);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.CustomTableLayoutPanelPlanes, 1, 0);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.labelPlaneBoundaryType, 0, 1);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.CustomTableLayoutPanelPlaneBoundaryType, 1, 1);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.labelXYOffset, 0, 2);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.CustomTableLayoutPanelXYOffset, 1, 2);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.labelCategory, 0, 3);
            this.CustomTableLayoutPanelExplicitPlane.Controls.Add(this.CustomTableLayoutPanelCategory, 1, 3);

            this.CustomTableLayoutPanelExplicitPlane.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelExplicitPlane.Name = "CustomTableLayoutPanelExplicitPlane";
            this.CustomTableLayoutPanelExplicitPlane.RowCount = 5;
            this.CustomTableLayoutPanelExplicitPlane.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitPlane.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitPlane.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitPlane.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitPlane.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelExplicitPlane.TabIndex = 0;
            // 
            // tabPageExplicitCorner
            // 
            this.tabPageExplicitCorner.Controls.Add(this.CustomTableLayoutPanelExplicitCorner);
            this.tabPageExplicitCorner.Name = "tabPageExplicitCorner";
            this.tabPageExplicitCorner.Padding = new Padding(3);
            this.tabPageExplicitCorner.TabIndex = 0;
            this.tabPageExplicitCorner.Tag = "Form_Operation_FeatureDetect_Corners";
            this.tabPageExplicitCorner.Text = "Corners";
            this.tabPageExplicitCorner.UseVisualStyleBackColor = true;

            // 
            // CustomTableLayoutPanelExplicitCorner
            // 
            this.CustomTableLayoutPanelExplicitCorner.ColumnCount = 2;
            this.CustomTableLayoutPanelExplicitCorner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth - landaRex.ControlUtil.GetGroupBoxWidth() / 2));
            this.CustomTableLayoutPanelExplicitCorner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            this.CustomTableLayoutPanelExplicitCorner.Controls.Add(this.labelCorners, 0, 0);
            this.CustomTableLayoutPanelExplicitCorner.Controls.Add(this.CustomTableLayoutPanelCorners, 1, 0);

            this.CustomTableLayoutPanelExplicitCorner.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelExplicitCorner.Name = "CustomTableLayoutPanelExplicitCorner";
            this.CustomTableLayoutPanelExplicitCorner.RowCount = 2;
            this.CustomTableLayoutPanelExplicitCorner.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitCorner.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelExplicitCorner.TabIndex = 0;

            // 
            // tabPageExplicitThread
            // 
            this.tabPageExplicitThread.Controls.Add(this.CustomTableLayoutPanelExplicitThread);
            this.tabPageExplicitThread.Name = "tabPageExplicitThread";
            this.tabPageExplicitThread.Padding = new Padding(3);
            this.tabPageExplicitThread.TabIndex = 0;
            this.tabPageExplicitThread.Tag = "Form_Operation_FeatureDetect_Thread";
            this.tabPageExplicitThread.Text = "Thread";
            this.tabPageExplicitThread.UseVisualStyleBackColor = true;

            // 
            // CustomTableLayoutPanelExplicitThread
            // 
            this.CustomTableLayoutPanelExplicitThread.ColumnCount = 2;
            this.CustomTableLayoutPanelExplicitThread.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth - landaRex.ControlUtil.GetGroupBoxWidth() / 2));
            this.CustomTableLayoutPanelExplicitThread.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            this.CustomTableLayoutPanelExplicitThread.Controls.Add(this.checkBoxThread, 0, 0);
            this.CustomTableLayoutPanelExplicitThread.Controls.Add(this.comboBoxThread, 1, 0);
            this.CustomTableLayoutPanelExplicitThread.Controls.Add(this.labelThreadOffsetBegin, 0, 1);
            this.CustomTableLayoutPanelExplicitThread.Controls.Add(this.CustomTableLayoutPanelThreadOffsetBegin, 1, 1);
            this.CustomTableLayoutPanelExplicitThread.Controls.Add(this.labelThreadOffsetEnd, 0, 2);
            this.CustomTableLayoutPanelExplicitThread.Controls.Add(this.CustomTableLayoutPanelThreadOffsetEnd, 1, 2);

            this.CustomTableLayoutPanelExplicitThread.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelExplicitThread.Name = "CustomTableLayoutPanelExplicitThread";
            this.CustomTableLayoutPanelExplicitThread.RowCount = 4;
            this.CustomTableLayoutPanelExplicitThread.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitThread.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitThread.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelExplicitThread.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelExplicitThread.TabIndex = 0;

            // 
            // labelThreadOffsetBegin
            // 
            this.labelThreadOffsetBegin.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelThreadOffsetBegin.AutoSize = true;
            this.labelThreadOffsetBegin.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelThreadOffsetBegin.Margin = new Padding(0);
            this.labelThreadOffsetBegin.Name = "labelThreadOffsetBegin";
            this.labelThreadOffsetBegin.TabIndex = 15;
            this.labelThreadOffsetBegin.Tag = "Form_Operation_FeatureDetect_OffsetThreadBegin";
            this.labelThreadOffsetBegin.Text = "Offset thread begin";

            // 
            // CustomTableLayoutPanelThreadOffsetBegin
            // 
            this.CustomTableLayoutPanelThreadOffsetBegin.ColumnCount = 2;
            this.CustomTableLayoutPanelThreadOffsetBegin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelThreadOffsetBegin.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, (80 - landaRex.ControlUtil.GetGroupBoxWidth() / 2)));
            this.CustomTableLayoutPanelThreadOffsetBegin.Controls.Add(this.customNumericUpDownControlThreadOffsetBegin, 0, 0);
            this.CustomTableLayoutPanelThreadOffsetBegin.Controls.Add(this.labelThreadOffsetBeginMM, 1, 0);
            this.CustomTableLayoutPanelThreadOffsetBegin.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelThreadOffsetBegin.Margin = new Padding(0);
            this.CustomTableLayoutPanelThreadOffsetBegin.Name = "CustomTableLayoutPanelThreadOffsetBegin";
            this.CustomTableLayoutPanelThreadOffsetBegin.RowCount = 1;
            this.CustomTableLayoutPanelThreadOffsetBegin.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelThreadOffsetBegin.TabIndex = 14;
            // 
            // customNumericUpDownControlThreadOffsetBegin
            // 
            this.customNumericUpDownControlThreadOffsetBegin.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownControlThreadOffsetBegin.Minimum = 0m;
            this.customNumericUpDownControlThreadOffsetBegin.Maximum = 10m;
            this.customNumericUpDownControlThreadOffsetBegin.Increment = 0.1m;
            this.customNumericUpDownControlThreadOffsetBegin.Value = 0.0m;
            this.customNumericUpDownControlThreadOffsetBegin.DecimalPlaces = 2;
            this.customNumericUpDownControlThreadOffsetBegin.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownControlThreadOffsetBegin.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ThreadOffsetBegin_ValueChangedEvent);
            // 
            // labelThreadOffsetBeginMM
            // 
            this.labelThreadOffsetBeginMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelThreadOffsetBeginMM.AutoSize = true;
            this.labelThreadOffsetBeginMM.Name = "labelThreadOffsetBeginMM";
            this.labelThreadOffsetBeginMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelThreadOffsetBeginMM.TabIndex = 0;
            this.labelThreadOffsetBeginMM.Tag = "Math_Millimeter_Short";
            this.labelThreadOffsetBeginMM.Text = "mm";

            // 
            // labelThreadOffsetEnd
            // 
            this.labelThreadOffsetEnd.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelThreadOffsetEnd.AutoSize = true;
            this.labelThreadOffsetEnd.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelThreadOffsetEnd.Margin = new Padding(0);
            this.labelThreadOffsetEnd.Name = "labelThreadOffsetEnd";
            this.labelThreadOffsetEnd.TabIndex = 15;
            this.labelThreadOffsetEnd.Tag = "Form_Operation_FeatureDetect_OffsetThreadEnd";
            this.labelThreadOffsetEnd.Text = "Offset thread end";

            // 
            // CustomTableLayoutPanelThreadOffsetEnd
            // 
            this.CustomTableLayoutPanelThreadOffsetEnd.ColumnCount = 2;
            this.CustomTableLayoutPanelThreadOffsetEnd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelThreadOffsetEnd.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, (80 - landaRex.ControlUtil.GetGroupBoxWidth() / 2)));
            this.CustomTableLayoutPanelThreadOffsetEnd.Controls.Add(this.customNumericUpDownControlThreadOffsetEnd, 0, 0);
            this.CustomTableLayoutPanelThreadOffsetEnd.Controls.Add(this.labelThreadOffsetEndMM, 1, 0);
            this.CustomTableLayoutPanelThreadOffsetEnd.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelThreadOffsetEnd.Margin = new Padding(0);
            this.CustomTableLayoutPanelThreadOffsetEnd.Name = "CustomTableLayoutPanelThreadOffsetEnd";
            this.CustomTableLayoutPanelThreadOffsetEnd.RowCount = 1;
            this.CustomTableLayoutPanelThreadOffsetEnd.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelThreadOffsetEnd.TabIndex = 14;
            // 
            // customNumericUpDownControlThreadOffsetEnd
            // 
            this.customNumericUpDownControlThreadOffsetEnd.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownControlThreadOffsetEnd.Minimum = 0m;
            this.customNumericUpDownControlThreadOffsetEnd.Maximum = 10m;
            this.customNumericUpDownControlThreadOffsetEnd.Increment = 0.1m;
            this.customNumericUpDownControlThreadOffsetEnd.Value = 0.0m;
            this.customNumericUpDownControlThreadOffsetEnd.DecimalPlaces = 2;
            this.customNumericUpDownControlThreadOffsetEnd.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownControlThreadOffsetEnd.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ThreadOffsetEnd_ValueChangedEvent);
            // 
            // labelThreadOffsetEndMM
            // 
            this.labelThreadOffsetEndMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelThreadOffsetEndMM.AutoSize = true;
            this.labelThreadOffsetEndMM.Name = "labelThreadOffsetEndMM";
            this.labelThreadOffsetEndMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelThreadOffsetEndMM.TabIndex = 0;
            this.labelThreadOffsetEndMM.Tag = "Math_Millimeter_Short";
            this.labelThreadOffsetEndMM.Text = "mm";

            // 
            // labelXYOffset
            // 
            this.labelXYOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelXYOffset.AutoSize = true;
            this.labelXYOffset.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelXYOffset.Margin = new Padding(0);
            this.labelXYOffset.Name = "labelXYOffset";
            this.labelXYOffset.TabIndex = 15;
            this.labelXYOffset.Tag = "Form_Operation_FeatureDetect_XYOffset";
            this.labelXYOffset.Text = "XY Offset";

            // 
            // labelPlaneBoundaryType
            // 
            this.labelPlaneBoundaryType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPlaneBoundaryType.AutoSize = true;
            this.labelPlaneBoundaryType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelPlaneBoundaryType.Margin = new Padding(0);
            this.labelPlaneBoundaryType.Name = "labelPlaneBoundaryType";
            this.labelPlaneBoundaryType.TabIndex = 0;
            this.labelPlaneBoundaryType.Tag = "Form_Operation_FeatureDetect_PlaneBoundType";
            this.labelPlaneBoundaryType.Text = "Boundary type";
            // 
            // labelScrewChannelCount
            // 
            this.labelScrewChannelCount.Anchor = AnchorStyles.Left;
            this.labelScrewChannelCount.AutoSize = true;
            this.labelScrewChannelCount.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelScrewChannelCount.Name = "labelScrewChannelCount";
            this.labelScrewChannelCount.TabIndex = 9;
            this.labelScrewChannelCount.Tag = "Form_Operation_FeatureDetect_Selection";
            this.labelScrewChannelCount.Text = "Selection";
            // 
            // CustomTableLayoutPanelCount
            // 
            this.CustomTableLayoutPanelCount.ColumnCount = 6;
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCount.Controls.Add(this.buttonChannelsPrev, 0, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.labelContentChannelsSelected, 1, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.buttonChannelsNext, 2, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.buttonChannelsAll, 3, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.labelChannelsOf, 4, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.labelContentChannelsCount, 5, 0);
            this.CustomTableLayoutPanelCount.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelCount.Margin = new Padding(0);
            this.CustomTableLayoutPanelCount.Name = "CustomTableLayoutPanelCount";
            this.CustomTableLayoutPanelCount.RowCount = 1;
            this.CustomTableLayoutPanelCount.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCount.TabIndex = 10;
            // 
            // labelContentChannelsSelected
            // 
            this.labelContentChannelsSelected.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelContentChannelsSelected.Margin = new Padding(1);
            this.labelContentChannelsSelected.Name = "labelContentChannelsSelected";
            this.labelContentChannelsSelected.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentChannelsSelected.TabIndex = 0;
            this.labelContentChannelsSelected.BorderStyle = BorderStyle.FixedSingle;
            this.labelContentChannelsSelected.Click += new EventHandler(labelContentChannelsSelected_Click);

            // 
            // labelContentChannelsCount
            // 
            this.labelContentChannelsCount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelContentChannelsCount.Margin = new Padding(1);
            this.labelContentChannelsCount.Name = "labelContentChannelsCount";
            this.labelContentChannelsCount.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentChannelsCount.TabIndex = 1;
            this.labelContentChannelsCount.BorderStyle = BorderStyle.FixedSingle;

            // 
            // labelChannelsOf
            // 
            this.labelChannelsOf.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelChannelsOf.AutoSize = true;
            this.labelChannelsOf.Name = "labelChannelsOf";
            this.labelChannelsOf.TabIndex = 5;
            this.labelChannelsOf.Tag = "Form_Operation_FeatureDetect_Of";
            this.labelChannelsOf.Text = "of";
            this.labelChannelsOf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonChannelsPrev 
            // 
            this.buttonChannelsPrev.Anchor = AnchorStyles.Left;
            this.buttonChannelsPrev.Margin = new Padding(0);
            this.buttonChannelsPrev.Name = "buttonChannelsPrev";
            this.buttonChannelsPrev.TabIndex = 6;
            this.buttonChannelsPrev.UseVisualStyleBackColor = true;
            this.buttonChannelsPrev.Click += new EventHandler(buttonChannelsPrev_Click);
            // 
            // buttonChannelsNext
            // 
            this.buttonChannelsNext.Anchor = AnchorStyles.Right;
            this.buttonChannelsNext.Margin = new Padding(0);
            this.buttonChannelsNext.Name = "buttonChannelsNext";
            this.buttonChannelsNext.TabIndex = 7;
            this.buttonChannelsNext.UseVisualStyleBackColor = true;
            this.buttonChannelsNext.Click += new EventHandler(buttonChannelsNext_Click);
            // 
            // buttonChannelsAll
            // 
            this.buttonChannelsAll.Anchor = AnchorStyles.Left;
            this.buttonChannelsAll.Height = 24;
            this.buttonChannelsAll.Margin = new Padding(4, 0, 0, 0);
            this.buttonChannelsAll.Name = "buttonChannelsAll";
            this.buttonChannelsAll.TabIndex = 8;
            this.buttonChannelsAll.UseVisualStyleBackColor = true;
            this.buttonChannelsAll.ShowSplit = true;
            this.buttonChannelsAll.Click += new EventHandler(buttonChannelsAll_Click);
            // 
            // labelScrewChannelNameHintField
            // 
            this.labelScrewChannelNameHintField.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelScrewChannelNameHintField.AutoSize = true;
            this.labelScrewChannelNameHintField.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelScrewChannelNameHintField.Name = "labelScrewChannelNameHintField";
            this.labelScrewChannelNameHintField.TabIndex = 13;
            this.labelScrewChannelNameHintField.Tag = "Form_Operation_FeatureDetect_CADinfo";
            this.labelScrewChannelNameHintField.Text = "CAD information";
            // 
            // CustomTableLayoutPanelScrewChannelNameHint
            // 
            this.CustomTableLayoutPanelScrewChannelNameHint.ColumnCount = 1;
            this.CustomTableLayoutPanelScrewChannelNameHint.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelScrewChannelNameHint.Controls.Add(this.labelScrewChannelNameHintValue, 0, 0);
            this.CustomTableLayoutPanelScrewChannelNameHint.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelScrewChannelNameHint.Margin = new Padding(0);
            this.CustomTableLayoutPanelScrewChannelNameHint.Name = "CustomTableLayoutPanelScrewChannelNameHint";
            this.CustomTableLayoutPanelScrewChannelNameHint.RowCount = 1;
            this.CustomTableLayoutPanelScrewChannelNameHint.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelScrewChannelNameHint.TabIndex = 14;
            // 
            // labelScrewChannelNameHintValue
            // 
            this.labelScrewChannelNameHintValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelScrewChannelNameHintValue.Margin = new Padding(1);
            this.labelScrewChannelNameHintValue.Name = "labelScrewChannelNameHintValue";
            this.labelScrewChannelNameHintValue.AutoSize = false;
            this.labelScrewChannelNameHintValue.MaximumSize = new System.Drawing.Size(1000, 16);
            this.labelScrewChannelNameHintValue.TabIndex = 1;
            this.labelScrewChannelNameHintValue.BackColor = System.Drawing.SystemColors.ControlLight;
            // 
            // labelMaxDiameter
            // 
            this.labelMaxDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMaxDiameter.AutoSize = true;
            this.labelMaxDiameter.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxDiameter.Name = "labelMinMaxDiameter";
            this.labelMaxDiameter.TabIndex = 13;
            this.labelMaxDiameter.Tag = "Form_Operation_FeatureDetect_MaxDiameter";
            this.labelMaxDiameter.Text = "Max diameter";
            // 
            // CustomTableLayoutPanelMaxDiameter
            // 
            this.CustomTableLayoutPanelMaxDiameter.ColumnCount = 4;
            this.CustomTableLayoutPanelMaxDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.CustomTableLayoutPanelMaxDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.CustomTableLayoutPanelMaxDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.CustomTableLayoutPanelMaxDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55F));
            this.CustomTableLayoutPanelMaxDiameter.Controls.Add(this.labelContentMaxDiameterDetected, 0, 0);
            this.CustomTableLayoutPanelMaxDiameter.Controls.Add(this.customNumericUpDownMaxDiameterNominal, 1, 0);
            this.CustomTableLayoutPanelMaxDiameter.Controls.Add(this.labelContentMaxDiameterScaled, 2, 0);
            this.CustomTableLayoutPanelMaxDiameter.Controls.Add(this.labelMaxDiameterMM, 3, 0);
            this.CustomTableLayoutPanelMaxDiameter.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelMaxDiameter.Margin = new Padding(0);
            this.CustomTableLayoutPanelMaxDiameter.Name = "CustomTableLayoutPanelDiameter";
            this.CustomTableLayoutPanelMaxDiameter.RowCount = 1;
            this.CustomTableLayoutPanelMaxDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMaxDiameter.TabIndex = 14;
            // 
            // customNumericUpDownMaxDiameterNominal
            // 
            this.customNumericUpDownMaxDiameterNominal.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownMaxDiameterNominal.Minimum = 0.001m;
            this.customNumericUpDownMaxDiameterNominal.Maximum = 100.0m;
            this.customNumericUpDownMaxDiameterNominal.Increment = 0.01m;
            this.customNumericUpDownMaxDiameterNominal.Value = 0.0m;
            this.customNumericUpDownMaxDiameterNominal.DecimalPlaces = 3;
            this.customNumericUpDownMaxDiameterNominal.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownMaxDiameterNominal.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnMaxDiameterNominalValueChangedEvent);
            // 
            // labelHoleCategory
            // 
            this.labelHoleCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelHoleCategory.AutoSize = true;
            this.labelHoleCategory.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelHoleCategory.Name = "labelHoleCategory";
            this.labelHoleCategory.Tag = "General_Category";
            this.labelHoleCategory.Text = "Category";
            // 
            // customUpDownScrewChannelCategory
            // 
            this.customUpDownScrewChannelCategory.Size = new Size(100, this.customUpDownScrewChannelCategory.Size.Height + 1);
            this.customUpDownScrewChannelCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customUpDownScrewChannelCategory.Minimum = 1;
            this.customUpDownScrewChannelCategory.Maximum = Sylenix.Dental.CategoryMapping.MaxNumber;
            this.customUpDownScrewChannelCategory.Increment = 1;
            this.customUpDownScrewChannelCategory.Value = 1;
            this.customUpDownScrewChannelCategory.DecimalPlaces = 0;
            this.customUpDownScrewChannelCategory.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateCorrectData;
            this.customUpDownScrewChannelCategory.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnCategoryValueChanged);
            // 
            // comboBoxScrewChannelCategory
            // 
            this.comboBoxScrewChannelCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxScrewChannelCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxScrewChannelCategory.FormattingEnabled = true;
            this.comboBoxScrewChannelCategory.Name = "comboBoxScrewChannelCategory";
            this.comboBoxScrewChannelCategory.TabIndex = 3;

            // 
            // labelIsAngledScrewChannel
            // 
            this.labelIsAngledScrewChannel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelIsAngledScrewChannel.AutoSize = true;
            this.labelIsAngledScrewChannel.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelIsAngledScrewChannel.Name = "labelIsAngledScrewChannel";
            this.labelIsAngledScrewChannel.TabIndex = 15;
            this.labelIsAngledScrewChannel.Tag = "Form_Operation_FeatureDetect_AngledScrewChannel";
            this.labelIsAngledScrewChannel.Text = "Angled screw channel";
            // 
            // CustomTableLayoutPanelAngledScrewChannel
            // 
            this.CustomTableLayoutPanelAngledScrewChannel.ColumnCount = 3;
            this.CustomTableLayoutPanelAngledScrewChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.CustomTableLayoutPanelAngledScrewChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.CustomTableLayoutPanelAngledScrewChannel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            this.CustomTableLayoutPanelAngledScrewChannel.Controls.Add(this.checkboxAngledScrewChannel, 0, 0);
            this.CustomTableLayoutPanelAngledScrewChannel.Controls.Add(this.labelAngledScrewChannelAngle, 1, 0);
            this.CustomTableLayoutPanelAngledScrewChannel.Controls.Add(this.labelAngledScrewChannelAngleDeg, 2, 0);
            this.CustomTableLayoutPanelAngledScrewChannel.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelAngledScrewChannel.Margin = new Padding(0);
            this.CustomTableLayoutPanelAngledScrewChannel.Name = "CustomTableLayoutPanelAngledScrewChannel";
            this.CustomTableLayoutPanelAngledScrewChannel.RowCount = 1;
            this.CustomTableLayoutPanelAngledScrewChannel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAngledScrewChannel.TabIndex = 14;
            // 
            // checkboxAngledScrewChannel
            // 
            this.checkboxAngledScrewChannel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkboxAngledScrewChannel.AutoSize = true;
            this.checkboxAngledScrewChannel.Margin = new Padding (4, 4, 4, 4);
            this.checkboxAngledScrewChannel.Name = "checkboxAngledScrewChannel";
            this.checkboxAngledScrewChannel.Tag = "Form_Operation_FeatureDetect_IsAngled";
            this.checkboxAngledScrewChannel.Text = "Is angled";
            this.checkboxAngledScrewChannel.TabIndex = 5;
            this.checkboxAngledScrewChannel.UseVisualStyleBackColor = true;
            // 
            // labelAngledScrewChannelAngle
            // 
            this.labelAngledScrewChannelAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelAngledScrewChannelAngle.Margin = new Padding(1);
            this.labelAngledScrewChannelAngle.Height = 20;
            this.labelAngledScrewChannelAngle.Name ="labelAngledScrewChannelAngle";
            this.labelAngledScrewChannelAngle.TextAlign = ContentAlignment.MiddleCenter;
            this.labelAngledScrewChannelAngle.TabIndex = 1;
            this.labelAngledScrewChannelAngle.BackColor = System.Drawing.SystemColors.ControlLight;
            // 
            // labelAngledScrewChannelAngleDeg
            // 
            this.labelAngledScrewChannelAngleDeg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelAngledScrewChannelAngleDeg.AutoSize = true;
            this.labelAngledScrewChannelAngleDeg.Name = "labelAngledScrewChannelAngleDeg";
            this.labelAngledScrewChannelAngleDeg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelAngledScrewChannelAngleDeg.TabIndex = 0;
            this.labelAngledScrewChannelAngleDeg.Tag = "Math_Degrees_Short";
            this.labelAngledScrewChannelAngleDeg.Text = "Grad";
            // 
            // radioButtonExplicit
            // 
            this.radioButtonExplicit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonExplicit.AutoSize = true;
            this.radioButtonExplicit.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonExplicit.Name = "radioButtonExplicit";
            this.radioButtonExplicit.TabIndex = 20;
            this.radioButtonExplicit.TabStop = true;
            this.radioButtonExplicit.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExplicit";
            this.radioButtonExplicit.Text = "Explicit";
            this.radioButtonExplicit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonExplicit.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonExplicit.Click += new System.EventHandler(this.radioButtonExplicit_Click);
            // 
            // radioButtonExternal
            // 
            this.radioButtonExternal.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonExternal.AutoSize = true;
            this.radioButtonExternal.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonExternal.Name = "radioButtonExternal";
            this.radioButtonExternal.TabIndex = 20;
            this.radioButtonExternal.TabStop = true;
            this.radioButtonExternal.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExternal";
            this.radioButtonExternal.Text = "External";
            this.radioButtonExternal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonExternal.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonExternal.Click += new System.EventHandler(this.radioButtonExternal_Click);
            // 
            // labelContentMaxDiameterDetected
            // 
            this.labelContentMaxDiameterDetected.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelContentMaxDiameterDetected.Margin = new Padding(1);
            this.labelContentMaxDiameterDetected.Height = 20;
            this.labelContentMaxDiameterDetected.Name = "labelContentMinDiameter";
            this.labelContentMaxDiameterDetected.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentMaxDiameterDetected.TabIndex = 1;
            this.labelContentMaxDiameterDetected.BackColor = System.Drawing.SystemColors.ControlLight;

            // 
            // labelContentMaxDiameterScaled
            // 
            this.labelContentMaxDiameterScaled.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelContentMaxDiameterScaled.Margin = new Padding(1);
            this.labelContentMaxDiameterScaled.Height = 20;
            this.labelContentMaxDiameterScaled.Name = "labelContentMaxDiameter";
            this.labelContentMaxDiameterScaled.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentMaxDiameterScaled.TabIndex = 1;
            this.labelContentMaxDiameterScaled.BackColor = System.Drawing.SystemColors.ControlLight;

            // 
            // labelMaxDiameterMM
            // 
            this.labelMaxDiameterMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMaxDiameterMM.AutoSize = true;
            this.labelMaxDiameterMM.Name = "labelmm";
            this.labelMaxDiameterMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMaxDiameterMM.TabIndex = 0;
            this.labelMaxDiameterMM.Tag = "Math_Millimeter_Short";
            this.labelMaxDiameterMM.Text = "mm";

            // 
            // labelMinDiameter
            // 
            this.labelMinDiameter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinDiameter.AutoSize = true;
            this.labelMinDiameter.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMinDiameter.Name = "labelMinMinDiameter";
            this.labelMinDiameter.TabIndex = 13;
            this.labelMinDiameter.Tag = "Form_Operation_FeatureDetect_MinDiameter";
            this.labelMinDiameter.Text = "Min diameter";

            // 
            // CustomTableLayoutPanelMinDiameter
            // 
            this.CustomTableLayoutPanelMinDiameter.ColumnCount = 4;
            this.CustomTableLayoutPanelMinDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.CustomTableLayoutPanelMinDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.CustomTableLayoutPanelMinDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.CustomTableLayoutPanelMinDiameter.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 55F));
            this.CustomTableLayoutPanelMinDiameter.Controls.Add(this.labelContentMinDiameterDetected, 0, 0);
            this.CustomTableLayoutPanelMinDiameter.Controls.Add(this.customNumericUpDownMinDiameterNominal, 1, 0);
            this.CustomTableLayoutPanelMinDiameter.Controls.Add(this.labelContentMinDiameterScaled, 2, 0);
            this.CustomTableLayoutPanelMinDiameter.Controls.Add(this.labelMinDiameterMM, 3, 0);
            this.CustomTableLayoutPanelMinDiameter.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelMinDiameter.Margin = new Padding(0);
            this.CustomTableLayoutPanelMinDiameter.Name = "CustomTableLayoutPanelDiameter";
            this.CustomTableLayoutPanelMinDiameter.RowCount = 1;
            this.CustomTableLayoutPanelMinDiameter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMinDiameter.TabIndex = 14;

            // 
            // labelContentMinDiameterDetected
            // 
            this.labelContentMinDiameterDetected.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelContentMinDiameterDetected.Margin = new Padding(1);
            this.labelContentMinDiameterDetected.Height = 20;
            this.labelContentMinDiameterDetected.Name = "labelContentMinDiameter";
            this.labelContentMinDiameterDetected.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentMinDiameterDetected.TabIndex = 1;
            this.labelContentMinDiameterDetected.BackColor = System.Drawing.SystemColors.ControlLight;

            // 
            // customNumericUpDownMinDiameterNominal
            // 
            this.customNumericUpDownMinDiameterNominal.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownMinDiameterNominal.Minimum = 0.001m;
            this.customNumericUpDownMinDiameterNominal.Maximum = 100.0m;
            this.customNumericUpDownMinDiameterNominal.Increment = 0.01m;
            this.customNumericUpDownMinDiameterNominal.Value = 0.0m;
            this.customNumericUpDownMinDiameterNominal.DecimalPlaces = 3;
            this.customNumericUpDownMinDiameterNominal.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownMinDiameterNominal.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnMinDiameterNominalValueChangedEvent);

            // 
            // labelContentMinDiameterScaled
            // 
            this.labelContentMinDiameterScaled.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelContentMinDiameterScaled.Margin = new Padding(1);
            this.labelContentMinDiameterScaled.Height = 20;
            this.labelContentMinDiameterScaled.Name = "labelContentMinDiameter";
            this.labelContentMinDiameterScaled.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentMinDiameterScaled.TabIndex = 1;
            this.labelContentMinDiameterScaled.BackColor = System.Drawing.SystemColors.ControlLight;

            // 
            // labelMinDiameterMM
            // 
            this.labelMinDiameterMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinDiameterMM.AutoSize = true;
            this.labelMinDiameterMM.Name = "labelmm";
            this.labelMinDiameterMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMinDiameterMM.TabIndex = 0;
            this.labelMinDiameterMM.Tag = "Math_Millimeter_Short";
            this.labelMinDiameterMM.Text = "mm";
            // 
            // comboBoxThread
            // 
            this.comboBoxThread.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxThread.FormattingEnabled = true;
            this.comboBoxThread.Name = "comboBoxThread";
            this.comboBoxThread.TabIndex = 23;
            this.comboBoxThread.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThread.SelectedValueChanged += new System.EventHandler(this.comboBoxThread_SelectedValueChanged);

            // 
            // checkBoxThread
            // 
            this.checkBoxThread.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxThread.AutoSize = true;
            this.checkBoxThread.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxThread.Margin = new Padding(0);
            this.checkBoxThread.Name = "checkBoxThread";
            this.checkBoxThread.TabIndex = 3;
            this.checkBoxThread.Tag = "Form_Operation_FeatureDetect_UseThread";
            this.checkBoxThread.Dock = DockStyle.Fill;
            this.checkBoxThread.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxThread.Text = "Use thread";
            this.checkBoxThread.UseVisualStyleBackColor = true;
            this.checkBoxThread.CheckedChanged += new System.EventHandler(this.checkBoxThread_CheckedChanged);

            // 
            // CustomTableLayoutPanelPlanes
            // 
            this.CustomTableLayoutPanelPlanes.ColumnCount = 5;
            this.CustomTableLayoutPanelPlanes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelPlanes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelPlanes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelPlanes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPlanes.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelPlanes.Controls.Add(this.buttonPlanesPrev, 0, 0);
            this.CustomTableLayoutPanelPlanes.Controls.Add(this.labelPlanesSelected, 1, 0);
            this.CustomTableLayoutPanelPlanes.Controls.Add(this.buttonPlanesNext, 2, 0);
            this.CustomTableLayoutPanelPlanes.Controls.Add(this.labelPlanesOf, 3, 0);
            this.CustomTableLayoutPanelPlanes.Controls.Add(this.labelPlanesCount, 4, 0);
            this.CustomTableLayoutPanelPlanes.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelPlanes.Margin = new Padding(0);
            this.CustomTableLayoutPanelPlanes.Name = "CustomTableLayoutPanelPlanes";
            this.CustomTableLayoutPanelPlanes.RowCount = 1;
            this.CustomTableLayoutPanelPlanes.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPlanes.TabIndex = 18;
            // 
            // labelPlanesSelected
            // 
            this.labelPlanesSelected.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPlanesSelected.Margin = new Padding(1);
            this.labelPlanesSelected.Name = "labelPlanesSelected";
            this.labelPlanesSelected.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPlanesSelected.TabIndex = 1;
            this.labelPlanesSelected.BorderStyle = BorderStyle.FixedSingle;
            // 
            // buttonPlanesPrev
            // 
            this.buttonPlanesPrev.Anchor = AnchorStyles.Left;
            this.buttonPlanesPrev.Margin = new Padding(0);
            this.buttonPlanesPrev.Name = "buttonPlanesPrev";
            this.buttonPlanesPrev.TabIndex = 2;
            this.buttonPlanesPrev.UseVisualStyleBackColor = true;
            this.buttonPlanesPrev.Click += new EventHandler(this.buttonPlanesPrev_Click);
            // 
            // buttonPlanesNext
            // 
            this.buttonPlanesNext.Anchor = AnchorStyles.Right;
            this.buttonPlanesNext.Margin = new Padding(0);
            this.buttonPlanesNext.Name = "buttonPlanesNext";
            this.buttonPlanesNext.TabIndex = 3;
            this.buttonPlanesNext.UseVisualStyleBackColor = true;
            this.buttonPlanesNext.Click += new EventHandler(this.buttonPlanesNext_Click);
            // 
            // labelPlanesCount
            // 
            this.labelPlanesCount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPlanesCount.Margin = new Padding(0);
            this.labelPlanesCount.Name = "labelPlanesCount";
            this.labelPlanesCount.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPlanesCount.TabIndex = 1;
            this.labelPlanesCount.BorderStyle = BorderStyle.FixedSingle;
            // 
            // labelPlanesOf
            // 
            this.labelPlanesOf.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPlanesOf.AutoSize = true;
            this.labelPlanesOf.Name = "labelPlanesOf";
            this.labelPlanesOf.TabIndex = 4;
            this.labelPlanesOf.Tag = "Form_Operation_FeatureDetect_Of";
            this.labelPlanesOf.Text = "of";
            this.labelPlanesOf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // CustomTableLayoutPanelPlaneBoundaryType
            // 
            this.CustomTableLayoutPanelPlaneBoundaryType.ColumnCount = 1;
            this.CustomTableLayoutPanelPlaneBoundaryType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPlaneBoundaryType.Controls.Add(this.comboBoxBoundaryType, 0, 0);
            this.CustomTableLayoutPanelPlaneBoundaryType.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelPlaneBoundaryType.Margin = new Padding(0);
            this.CustomTableLayoutPanelPlaneBoundaryType.Name = "CustomTableLayoutPanelPlaneBoundaryType";
            this.CustomTableLayoutPanelPlaneBoundaryType.RowCount = 1;
            this.CustomTableLayoutPanelPlaneBoundaryType.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPlaneBoundaryType.TabIndex = 19;
            // 
            // comboBoxBoundaryType
            // 
            this.comboBoxBoundaryType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxBoundaryType.FormattingEnabled = true;
            this.comboBoxBoundaryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBoundaryType.Name = "comboBoxBoundaryType";
            this.comboBoxBoundaryType.TabIndex = 1;

            // 
            // labelPlanes
            // 
            this.labelPlanes.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelPlanes.AutoSize = true;
            this.labelPlanes.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelPlanes.Margin = new Padding(0);
            this.labelPlanes.Name = "labelPlanes";
            this.labelPlanes.TabIndex = 20;
            this.labelPlanes.TabStop = true;
            this.labelPlanes.Tag = "Form_Operation_FeatureDetect_Selection";
            this.labelPlanes.Text = "Selection";
            this.labelPlanes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxPlaneCategory
            // 
            this.comboBoxPlaneCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxPlaneCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlaneCategory.FormattingEnabled = true;
            this.comboBoxPlaneCategory.Name = "comboBoxPlaneCategory";
            this.comboBoxPlaneCategory.TabIndex = 3;

            // 
            // labelCorners
            // 
            this.labelCorners.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCorners.AutoSize = true;
            this.labelCorners.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelCorners.Margin = new Padding(0);
            this.labelCorners.Name = "labelCorners";
            this.labelCorners.TabIndex = 21;
            this.labelCorners.TabStop = true;
            this.labelCorners.Tag = "Form_Operation_FeatureDetect_Selection";
            this.labelCorners.Text = "Selection";
            this.labelCorners.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CustomTableLayoutPanelCorners
            // 
            this.CustomTableLayoutPanelCorners.ColumnCount = 5;
            this.CustomTableLayoutPanelCorners.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCorners.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCorners.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCorners.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCorners.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelCorners.Controls.Add(this.labelCornersSelected, 1, 0);
            this.CustomTableLayoutPanelCorners.Controls.Add(this.buttonCornersPrev, 0, 0);
            this.CustomTableLayoutPanelCorners.Controls.Add(this.buttonCornersNext, 2, 0);
            this.CustomTableLayoutPanelCorners.Controls.Add(this.labelCornersCount, 4, 0);
            this.CustomTableLayoutPanelCorners.Controls.Add(this.labelCornersOf, 3, 0);
            this.CustomTableLayoutPanelCorners.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelCorners.Margin = new Padding(0);
            this.CustomTableLayoutPanelCorners.Name = "CustomTableLayoutPanelCorners";
            this.CustomTableLayoutPanelCorners.RowCount = 1;
            this.CustomTableLayoutPanelCorners.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCorners.TabIndex = 22;
            // 
            // labelCornersSelected
            // 
            this.labelCornersSelected.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCornersSelected.Margin = new Padding(1);
            this.labelCornersSelected.Name = "labelCornersSelected";
            this.labelCornersSelected.TextAlign = ContentAlignment.MiddleCenter;
            this.labelCornersSelected.TabIndex = 1;
            this.labelCornersSelected.BorderStyle = BorderStyle.FixedSingle;
            // 
            // buttonCornersPrev
            // 
            this.buttonCornersPrev.Anchor = AnchorStyles.Left;
            this.buttonCornersPrev.Margin = new Padding(0);
            this.buttonCornersPrev.Name = "buttonCornersPrev";
            this.buttonCornersPrev.TabIndex = 2;
            this.buttonCornersPrev.UseVisualStyleBackColor = true;
            this.buttonCornersPrev.Click += new EventHandler(this.buttonCornersPrev_Click);
            // 
            // buttonCornersNext
            // 
            this.buttonCornersNext.Anchor = AnchorStyles.Right;
            this.buttonCornersNext.Margin = new Padding(0);
            this.buttonCornersNext.Name = "buttonCornersNext";
            this.buttonCornersNext.TabIndex = 3;
            this.buttonCornersNext.UseVisualStyleBackColor = true;
            this.buttonCornersNext.Click += new EventHandler(this.buttonCornersNext_Click);
            // 
            // labelCornersCount
            // 
            this.labelCornersCount.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCornersCount.Margin = new Padding(1);
            this.labelCornersCount.Name = "labelCornersCount";
            this.labelCornersCount.TextAlign = ContentAlignment.MiddleCenter;
            this.labelCornersCount.TabIndex = 1;
            this.labelCornersCount.BorderStyle = BorderStyle.FixedSingle;
            // 
            // labelCornersOf
            // 
            this.labelCornersOf.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCornersOf.AutoSize = true;
            this.labelCornersOf.Name = "labelCornersOf";
            this.labelCornersOf.TabIndex = 4;
            this.labelCornersOf.Tag = "Form_Operation_FeatureDetect_Of";
            this.labelCornersOf.Text = "of";
            this.labelCornersOf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CustomTableLayoutPanelXYOffset
            // 
            this.CustomTableLayoutPanelXYOffset.ColumnCount = 2;
            this.CustomTableLayoutPanelXYOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelXYOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, (80 - landaRex.ControlUtil.GetGroupBoxWidth() / 2)));
            this.CustomTableLayoutPanelXYOffset.Controls.Add(this.label12, 1, 0);
            this.CustomTableLayoutPanelXYOffset.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelXYOffset.Margin = new Padding(0);
            this.CustomTableLayoutPanelXYOffset.Name = "CustomTableLayoutPanelXYOffset";
            this.CustomTableLayoutPanelXYOffset.RowCount = 1;
            this.CustomTableLayoutPanelXYOffset.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelXYOffset.TabIndex = 16;
            // 
            // label12
            // 
            this.label12.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            this.label12.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label12.TabIndex = 1;
            this.label12.Tag = "Math_Millimeter_Short";
            this.label12.Text = "mm";
            // 
            // labelCategory
            // 
            this.labelCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelCategory.AutoSize = true;
            this.labelCategory.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelCategory.Margin = new Padding(0);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.TabIndex = 23;
            this.labelCategory.Tag = "General_Category";
            this.labelCategory.Text = "Category";
            // 
            // CustomTableLayoutPanelCategory
            // 
            this.CustomTableLayoutPanelCategory.ColumnCount = 2;
            this.CustomTableLayoutPanelCategory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategory.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, (80 - landaRex.ControlUtil.GetGroupBoxWidth() / 2)));
            this.CustomTableLayoutPanelCategory.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelCategory.Margin = new Padding(0);
            this.CustomTableLayoutPanelCategory.Name = "CustomTableLayoutPanelCategory";
            this.CustomTableLayoutPanelCategory.RowCount = 1;
            this.CustomTableLayoutPanelCategory.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategory.TabIndex = 24;

            // 
            // groupBoxFindScrewChannelParameters
            // 
            this.groupBoxFindScrewChannelParameters.Controls.Add(this.CustomTableLayoutPanelFindScrewChannelParameters);
            this.groupBoxFindScrewChannelParameters.Dock = DockStyle.Fill;
            this.groupBoxFindScrewChannelParameters.Name = "groupBoxFindScrewChannelParameters";
            this.groupBoxFindScrewChannelParameters.TabIndex = 29;
            this.groupBoxFindScrewChannelParameters.TabStop = false;
            this.groupBoxFindScrewChannelParameters.Tag = "General_Parameters";
            this.groupBoxFindScrewChannelParameters.Text = "Parameters";
            // 
            // CustomTableLayoutPanelFindScrewChannelParameters
            // 
            this.CustomTableLayoutPanelFindScrewChannelParameters.ColumnCount = 2;
            this.CustomTableLayoutPanelFindScrewChannelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelFindScrewChannelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFindScrewChannelParameters.Controls.Add(this.labelMeshRoughness, 0, 0);
            this.CustomTableLayoutPanelFindScrewChannelParameters.Controls.Add(this.trackBarMeshRoughness, 1, 0);
            this.CustomTableLayoutPanelFindScrewChannelParameters.Controls.Add(this.CustomTableLayoutPanelRoughness, 1, 1);
            this.CustomTableLayoutPanelFindScrewChannelParameters.Controls.Add(this.labelAngledScrewChannelWithoutCavityCylinderParam, 0, 2);
            this.CustomTableLayoutPanelFindScrewChannelParameters.Controls.Add(this.checkboxAngledScrewChannelWithoutCavityCylinderParam, 1, 2);
            
            this.CustomTableLayoutPanelFindScrewChannelParameters.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelFindScrewChannelParameters.Name = "CustomTableLayoutPanelFindScrewChannelParameters";
            this.CustomTableLayoutPanelFindScrewChannelParameters.RowCount = 3;
            this.CustomTableLayoutPanelFindScrewChannelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.CustomTableLayoutPanelFindScrewChannelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
            this.CustomTableLayoutPanelFindScrewChannelParameters.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelFindScrewChannelParameters.TabIndex = 0;
            // 
            // trackBarMeshRoughness
            // 
            this.trackBarMeshRoughness.Dock = DockStyle.Fill;
            this.trackBarMeshRoughness.Minimum = 1;
            this.trackBarMeshRoughness.Name = "trackBarMeshRoughness";
            this.trackBarMeshRoughness.TabIndex = 0;
            this.trackBarMeshRoughness.Value = 1;
            this.trackBarMeshRoughness.ValueChanged += new System.EventHandler(this.trackBarMeshRoughness_ValueChanged);
            // 
            // labelMeshRoughness
            // 
            this.labelMeshRoughness.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMeshRoughness.AutoSize = true;
            this.labelMeshRoughness.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMeshRoughness.Name = "labelMeshRoughness";
            this.labelMeshRoughness.TabIndex = 26;
            this.labelMeshRoughness.Tag = "Form_Operation_FeatureDetect_ChannelMeshRough";
            this.labelMeshRoughness.Text = "Mesh roughness";
            // 
            // CustomTableLayoutPanelRoughness
            // 
            this.CustomTableLayoutPanelRoughness.ColumnCount = 2;
            this.CustomTableLayoutPanelRoughness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelRoughness.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelRoughness.Controls.Add(this.labelRough, 1, 0);
            this.CustomTableLayoutPanelRoughness.Controls.Add(this.labelFine, 0, 0);
            this.CustomTableLayoutPanelRoughness.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelRoughness.Margin = new Padding(0);
            this.CustomTableLayoutPanelRoughness.Name = "CustomTableLayoutPanel1";
            this.CustomTableLayoutPanelRoughness.RowCount = 1;
            this.CustomTableLayoutPanelRoughness.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelRoughness.TabIndex = 27;
            // 
            // labelRough
            // 
            this.labelRough.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelRough.AutoSize = true;
            this.labelRough.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelRough.Name = "labelRough";
            this.labelRough.TabIndex = 1;
            this.labelRough.Tag = "Form_Operation_FeatureDetect_MeshRoughMax";
            this.labelRough.Text = "Rough";
            this.labelRough.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFine
            // 
            this.labelFine.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelFine.AutoSize = true;
            this.labelFine.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelFine.Name = "labelFine";
            this.labelFine.TabIndex = 0;
            this.labelFine.Tag = "Form_Operation_FeatureDetect_MeshRoughMin";
            this.labelFine.Text = "Fine";
            this.labelFine.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // checkboxAngledScrewChannelWithoutCavityCylinderParam
            // 
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.AutoSize = true;
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.Margin = new Padding(4, 4, 4, 4);
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.Name = "checkboxAngledScrewChannelWithoutCavityCylinderParam";
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.Tag = "Form_Operation_FeatureDetect_AngledScrewChannelWithoutCavityCylinder";
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.Text = "without cavity side cylinder";
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.TabIndex = 5;
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.UseVisualStyleBackColor = true;
            this.checkboxAngledScrewChannelWithoutCavityCylinderParam.CheckedChanged += new System.EventHandler(this.checkBoxAngledScrewChannelWithoutCavityCylinderParam_CheckedChanged);
            // 
            // labelAngledScrewChannelWithoutCavityCylinderParam
            // 
            this.labelAngledScrewChannelWithoutCavityCylinderParam.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelAngledScrewChannelWithoutCavityCylinderParam.AutoSize = true;
            this.labelAngledScrewChannelWithoutCavityCylinderParam.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAngledScrewChannelWithoutCavityCylinderParam.Name = "labelAngledScrewChannelWithoutCavityCylinderParam";
            this.labelAngledScrewChannelWithoutCavityCylinderParam.TabIndex = 15;
            this.labelAngledScrewChannelWithoutCavityCylinderParam.Tag = "Form_Operation_FeatureDetect_AngledScrewChannel";
            this.labelAngledScrewChannelWithoutCavityCylinderParam.Text = "Angled screw channel";

            // 
            // labelMinCylinderLength
            // 
            this.labelMinCylinderLength.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinCylinderLength.AutoSize = true;
            this.labelMinCylinderLength.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMinCylinderLength.Name = "labelMinCylinderLength";
            this.labelMinCylinderLength.TabIndex = 28;
            this.labelMinCylinderLength.Text = "Shortest cylinder";
            // 
            // CustomTableLayoutPanelMinCylinderLength
            // 
            this.CustomTableLayoutPanelMinCylinderLength.ColumnCount = 2;
            this.CustomTableLayoutPanelMinCylinderLength.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMinCylinderLength.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76F));
            this.CustomTableLayoutPanelMinCylinderLength.Controls.Add(this.labelMinCylinderLengthMM, 1, 0);
            this.CustomTableLayoutPanelMinCylinderLength.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelMinCylinderLength.Margin = new Padding(0);
            this.CustomTableLayoutPanelMinCylinderLength.Name = "CustomTableLayoutPanelMinCylinderLength";
            this.CustomTableLayoutPanelMinCylinderLength.RowCount = 1;
            this.CustomTableLayoutPanelMinCylinderLength.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMinCylinderLength.TabIndex = 29;
            // 
            // labelMinCylinderLengthMM
            // 
            this.labelMinCylinderLengthMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinCylinderLengthMM.AutoSize = true;
            this.labelMinCylinderLengthMM.Name = "label15";
            this.labelMinCylinderLengthMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMinCylinderLengthMM.TabIndex = 1;
            this.labelMinCylinderLengthMM.Tag = "Math_Millimeter_Short";
            this.labelMinCylinderLengthMM.Text = "mm";

            // 
            // groupBoxSelectedScrewChannel
            // 
            this.groupBoxSelectedScrewChannel.Controls.Add(this.CustomTableLayoutPanelSelectedScrewChannel);
            this.groupBoxSelectedScrewChannel.Dock = DockStyle.Fill;
            this.groupBoxSelectedScrewChannel.Name = "groupBoxSelectedScrewChannel";
            this.groupBoxSelectedScrewChannel.TabIndex = 29;
            this.groupBoxSelectedScrewChannel.TabStop = false;
            this.groupBoxSelectedScrewChannel.Tag = "Form_Operation_FeatureDetect_InterfaceChannel";
            this.groupBoxSelectedScrewChannel.Text = "Interface channel";

            // 
            // CustomTableLayoutPanelInterfaceGeometryExternal
            // 
            this.CustomTableLayoutPanelInterfaceGeometryExternal.ColumnCount = 1;
            this.CustomTableLayoutPanelInterfaceGeometryExternal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExternal.Controls.Add(this.CustomTableLayoutPanelInterfaceGeometryExternalFile, 0, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternal.Controls.Add(this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset, 0, 1);
            this.CustomTableLayoutPanelInterfaceGeometryExternal.Controls.Add(this.groupBoxInterfaceGeometryExternalPosition, 0, 2);
            this.CustomTableLayoutPanelInterfaceGeometryExternal.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInterfaceGeometryExternal.Name = "CustomTableLayoutPanelInterfaceGeometryExternal";
            this.CustomTableLayoutPanelInterfaceGeometryExternal.RowCount = 3;
            this.CustomTableLayoutPanelInterfaceGeometryExternal.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelInterfaceGeometryExternal.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelInterfaceGeometryExternal.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExternal.TabIndex = 0;
            // 
            // CustomTableLayoutPanelInterfaceGeometryExternalFile
            // 
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.ColumnCount = 4;
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Controls.Add(this.textBoxInterfaceGeometryExternalFile, 0, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Controls.Add(this.buttonInterfaceGeometryExternalRemove, 1, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Controls.Add(this.buttonInterfaceGeometryExternalView, 2, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Controls.Add(this.buttonInterfaceGeometryExternalFile, 3, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Margin = new Padding(0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Padding = new Padding(0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.Name = "CustomTableLayoutPanelInterfaceGeometryExternalFile";
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.RowCount = 1;
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.TabIndex = 22;
            // 
            // textBoxInterfaceGeometryExternalFile
            // 
            this.textBoxInterfaceGeometryExternalFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxInterfaceGeometryExternalFile.Margin = new Padding(4);
            this.textBoxInterfaceGeometryExternalFile.Name = "textBoxInterfaceGeometryExternalFile";
            this.textBoxInterfaceGeometryExternalFile.ReadOnly = true;
            this.textBoxInterfaceGeometryExternalFile.TabIndex = 1;
            this.textBoxInterfaceGeometryExternalFile.TextChanged += new EventHandler(this.textBoxInterfaceGeometryExternalFile_TextChanged);
            this.textBoxInterfaceGeometryExternalFile.MouseEnter += new EventHandler(this.textBoxInterfaceGeometryExternalFile_MouseEnter);
            // 
            // buttonInterfaceGeometryExternalRemove
            // 
            this.buttonInterfaceGeometryExternalRemove.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.buttonInterfaceGeometryExternalRemove.Margin = new Padding(1, 0, 1, 0);
            this.buttonInterfaceGeometryExternalRemove.Name = "buttonAttRemove";
            this.buttonInterfaceGeometryExternalRemove.TabIndex = 2;
            this.buttonInterfaceGeometryExternalRemove.UseVisualStyleBackColor = true;
            this.buttonInterfaceGeometryExternalRemove.Click += new System.EventHandler(this.buttonInterfaceGeometryExternalRemove_Click);
            // 
            // buttonInterfaceGeometryExternalView
            // 
            this.buttonInterfaceGeometryExternalView.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.buttonInterfaceGeometryExternalView.Margin = new Padding(1, 0, 1, 0);
            this.buttonInterfaceGeometryExternalView.Name = "buttonInterfaceGeometryExternalView";
            this.buttonInterfaceGeometryExternalView.TabIndex = 0;
            this.buttonInterfaceGeometryExternalView.UseVisualStyleBackColor = true;
            this.buttonInterfaceGeometryExternalView.Click += new System.EventHandler(this.buttonInterfaceGeometryExternalView_Click);
            // 
            // buttonInterfaceGeometryExternalFile
            // 
            this.buttonInterfaceGeometryExternalFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.buttonInterfaceGeometryExternalFile.Margin = new Padding(1, 0, 1, 0);
            this.buttonInterfaceGeometryExternalFile.Name = "buttonInterfaceGeometryExternalFile";
            this.buttonInterfaceGeometryExternalFile.TabIndex = 16;
            this.buttonInterfaceGeometryExternalFile.UseVisualStyleBackColor = true;
            this.buttonInterfaceGeometryExternalFile.Click += new System.EventHandler(this.buttonInterfaceGeometryExternalFile_Click);
            // 
            // groupBoxInterfaceGeometryExternalPosition
            // 
            this.groupBoxInterfaceGeometryExternalPosition.Controls.Add(this.navigationPanel);
            this.groupBoxInterfaceGeometryExternalPosition.Dock = DockStyle.Fill;
            this.groupBoxInterfaceGeometryExternalPosition.Name = "groupBoxInterfaceGeometryExternalPosition";
            this.groupBoxInterfaceGeometryExternalPosition.TabIndex = 10;
            this.groupBoxInterfaceGeometryExternalPosition.TabStop = false;
            this.groupBoxInterfaceGeometryExternalPosition.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExternalPosition";
            this.groupBoxInterfaceGeometryExternalPosition.Text = "Position";
            // 
            // CustomTableLayoutPanelInterfaceGeometryExternalXYOffset
            // 
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.ColumnCount = 3;
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth - landaRex.ControlUtil.GetGroupBoxWidth() / 2));
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Controls.Add(this.labelInterfaceGeometryExternalGeoXYOffset, 0, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Controls.Add(this.customUpDownExtGeoXYOffset, 1, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Controls.Add(this.labelInterfaceGeometryExternalGeoXYOffsetMM, 2, 0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Margin = new Padding(0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Padding = new Padding(0);
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.Name = "CustomTableLayoutPanelInterfaceGeometryExternalXYOffset";
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.RowCount = 1;
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // labelInterfaceGeometryExternalGeoXYOffset
            // 
            this.labelInterfaceGeometryExternalGeoXYOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelInterfaceGeometryExternalGeoXYOffset.AutoSize = true;
            this.labelInterfaceGeometryExternalGeoXYOffset.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelInterfaceGeometryExternalGeoXYOffset.Name = "labelInterfaceGeometryExternalGeoXYOffset";
            this.labelInterfaceGeometryExternalGeoXYOffset.Tag = "Form_Operation_FeatureDetect_InterfaceTypeExternalGlobalXYOffset";
            this.labelInterfaceGeometryExternalGeoXYOffset.Text = "Global XY Offset";
            // 
            // customUpDownExtGeoXYOffset
            // 
            this.customUpDownExtGeoXYOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customUpDownExtGeoXYOffset.Minimum = -100m;
            this.customUpDownExtGeoXYOffset.Maximum = 100m;
            this.customUpDownExtGeoXYOffset.Increment = 0.001m;
            this.customUpDownExtGeoXYOffset.Value = 0.0m;
            this.customUpDownExtGeoXYOffset.DecimalPlaces = 4;
            this.customUpDownExtGeoXYOffset.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customUpDownExtGeoXYOffset.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ExtGeoXYOffset_ValueChanged);
            // 
            // labelInterfaceGeometryExternalGeoXYOffsetMM
            // 
            this.labelInterfaceGeometryExternalGeoXYOffsetMM.Anchor = AnchorStyles.Right;
            this.labelInterfaceGeometryExternalGeoXYOffsetMM.AutoSize = true;
            this.labelInterfaceGeometryExternalGeoXYOffsetMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelInterfaceGeometryExternalGeoXYOffsetMM.Name = "labelInterfaceGeometryExternalGeoXYOffsetMM";
            this.labelInterfaceGeometryExternalGeoXYOffsetMM.Tag = "Math_Millimeter_short";
            this.labelInterfaceGeometryExternalGeoXYOffsetMM.Text = "mm";
            // 
            // navigationPanel
            // 
            this.navigationPanel.Dock = DockStyle.Fill;
            this.InitializeAdditionalButtons();

            // 
            // customUpDownShortestCylinder
            // 
            this.customUpDownShortestCylinder.Size = new Size(100, this.customUpDownShortestCylinder.Size.Height + 1);
            this.CustomTableLayoutPanelMinCylinderLength.Controls.Add(this.customUpDownShortestCylinder, 0, 0);
            this.customUpDownShortestCylinder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customUpDownShortestCylinder.Minimum = 0.1M;
            this.customUpDownShortestCylinder.Maximum = 1.0M;
            this.customUpDownShortestCylinder.Increment = 0.1M;
            this.customUpDownShortestCylinder.DecimalPlaces = Globals.NrDecimalDigits();
            this.customUpDownShortestCylinder.Value = 0.4M;
            if (Sylenix.Dental.AppGlobals.Instance().GetValue("findScrewChannelMinCylinderLength") != null) this.customUpDownShortestCylinder.Value = (Decimal)(double)Sylenix.Dental.AppGlobals.Instance().GetValue("findScrewChannelMinCylinderLength");
            this.customUpDownShortestCylinder.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customUpDownShortestCylinder.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(this.mCustomUpDownShortestCylinder_ValueChangedEvent);



            this.customUpDownXYOffset.Size = new Size(100, this.customUpDownXYOffset.Size.Height + 1);
            this.CustomTableLayoutPanelXYOffset.Controls.Add(this.customUpDownXYOffset, 0, 0);
            this.customUpDownXYOffset.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customUpDownXYOffset.Minimum = -10;
            this.customUpDownXYOffset.Maximum = 10;
            this.customUpDownXYOffset.Increment = 0.1M;
            this.customUpDownXYOffset.Value = 0.0M;
            this.customUpDownXYOffset.DecimalPlaces = Globals.NrDecimalDigits();
            this.customUpDownXYOffset.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customUpDownXYOffset.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(this.mCustomUpDownXYOffset_ValueChangedEvent);
            // 
            // customUpDownPlaneCategory
            // 
            this.customUpDownPlaneCategory.Size = new Size(100, this.customUpDownPlaneCategory.Size.Height + 1);
            this.CustomTableLayoutPanelCategory.Controls.Add(this.customUpDownPlaneCategory, 0, 0);
            this.customUpDownPlaneCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customUpDownPlaneCategory.Minimum = 1;
            this.customUpDownPlaneCategory.Maximum = Sylenix.Dental.CategoryMapping.MaxNumber;
            this.customUpDownPlaneCategory.Increment = 1;
            this.customUpDownPlaneCategory.Value = 1;
            this.customUpDownPlaneCategory.DecimalPlaces = 0;
            this.customUpDownPlaneCategory.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateCorrectData;
            this.customUpDownPlaneCategory.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(this.mCustomUpDownPlaneCategory_ValueChangedEvent);

            // 
            // checkboxAngledScrewChannelWithoutCavityCylinder
            // 
            this.checkboxAngledScrewChannelWithoutCavityCylinder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkboxAngledScrewChannelWithoutCavityCylinder.AutoSize = true;
            this.checkboxAngledScrewChannelWithoutCavityCylinder.Margin = new Padding(4, 4, 4, 4);
            this.checkboxAngledScrewChannelWithoutCavityCylinder.Name = "checkboxAngledScrewChannelWithoutCavityCylinder";
            this.checkboxAngledScrewChannelWithoutCavityCylinder.Tag = "Form_Operation_FeatureDetect_AngledScrewChannelWithoutCavityCylinder";
            this.checkboxAngledScrewChannelWithoutCavityCylinder.Text = "without cavity side cylinder";
            this.checkboxAngledScrewChannelWithoutCavityCylinder.TabIndex = 5;
            this.checkboxAngledScrewChannelWithoutCavityCylinder.UseVisualStyleBackColor = true;
            this.checkboxAngledScrewChannelWithoutCavityCylinder.CheckedChanged += new System.EventHandler(this.checkBoxAngledScrewChannelWithoutCavityCylinder_CheckedChanged);
            // 
            // labelAngledScrewChannelWithoutCavityCylinder
            // 
            this.labelAngledScrewChannelWithoutCavityCylinder.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelAngledScrewChannelWithoutCavityCylinder.AutoSize = true; 
            this.labelAngledScrewChannelWithoutCavityCylinder.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelAngledScrewChannelWithoutCavityCylinder.Name = "labelAngledScrewChannelWithoutCavityCylinder";
            this.labelAngledScrewChannelWithoutCavityCylinder.TabIndex = 15;
            this.labelAngledScrewChannelWithoutCavityCylinder.Tag = "Form_Operation_FeatureDetect_AngledScrewChannel";
            this.labelAngledScrewChannelWithoutCavityCylinder.Text = "Angled screw channel";

            // 
            // labelInnerDeflectionHeight
            // 
            this.labelInnerDeflectionHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelInnerDeflectionHeight.AutoSize = true;
            this.labelInnerDeflectionHeight.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelInnerDeflectionHeight.Name = "labelInnerDeflectionHeight";
            this.labelInnerDeflectionHeight.TabIndex = 13;
            this.labelInnerDeflectionHeight.Tag = "Form_Operation_FeatureDetect_InnerDeflectionHeight";
            this.labelInnerDeflectionHeight.Text = "Inner deflection height";
            // 
            // CustomTableLayoutPanelInnerDeflectionHeight
            // 
            this.CustomTableLayoutPanelInnerDeflectionHeight.ColumnCount = 2;
            this.CustomTableLayoutPanelInnerDeflectionHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInnerDeflectionHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelInnerDeflectionHeight.Controls.Add(this.customNumericUpDownControlInnerDeflectionHeight, 0, 0);
            this.CustomTableLayoutPanelInnerDeflectionHeight.Controls.Add(this.labelInnerDeflectionHeightMM, 1, 0);
            this.CustomTableLayoutPanelInnerDeflectionHeight.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelInnerDeflectionHeight.Margin = new Padding(0);
            this.CustomTableLayoutPanelInnerDeflectionHeight.Name = "CustomTableLayoutPanelInnerDeflectionHeight";
            this.CustomTableLayoutPanelInnerDeflectionHeight.RowCount = 1;
            this.CustomTableLayoutPanelInnerDeflectionHeight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelInnerDeflectionHeight.TabIndex = 14;

            //
            // customNumericUpDownControlInnerDeflectionHeight
            //
            this.customNumericUpDownControlInnerDeflectionHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownControlInnerDeflectionHeight.Minimum = (Decimal)0.001;
            this.customNumericUpDownControlInnerDeflectionHeight.Maximum = 100;
            this.customNumericUpDownControlInnerDeflectionHeight.Increment = (Decimal)0.01;
            this.customNumericUpDownControlInnerDeflectionHeight.Value = 0.0m;
            this.customNumericUpDownControlInnerDeflectionHeight.DecimalPlaces = 3;
            this.customNumericUpDownControlInnerDeflectionHeight.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
            // 
            // labelInnerDeflectionHeightMM
            // 
            this.labelInnerDeflectionHeightMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelInnerDeflectionHeightMM.AutoSize = true;
            this.labelInnerDeflectionHeightMM.Name = "labelmm";
            this.labelInnerDeflectionHeightMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelInnerDeflectionHeightMM.TabIndex = 0;
            this.labelInnerDeflectionHeightMM.Tag = "Math_Millimeter_Short";
            this.labelInnerDeflectionHeightMM.Text = "mm";

            // 
            // labelOuterDeflectionHeight
            // 
            this.labelOuterDeflectionHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelOuterDeflectionHeight.AutoSize = true;
            this.labelOuterDeflectionHeight.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelOuterDeflectionHeight.Name = "labelOuterDeflectionHeight";
            this.labelOuterDeflectionHeight.TabIndex = 13;
            this.labelOuterDeflectionHeight.Tag = "Form_Operation_FeatureDetect_OuterDeflectionHeight";
            this.labelOuterDeflectionHeight.Text = "Outer deflection height";
            // 
            // CustomTableLayoutPanelOuterDeflectionHeight
            // 
            this.CustomTableLayoutPanelOuterDeflectionHeight.ColumnCount = 2;
            this.CustomTableLayoutPanelOuterDeflectionHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelOuterDeflectionHeight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelOuterDeflectionHeight.Controls.Add(this.customNumericUpDownControlOuterDeflectionHeight, 0, 0);
            this.CustomTableLayoutPanelOuterDeflectionHeight.Controls.Add(this.labelOuterDeflectionHeightMM, 1, 0);
            this.CustomTableLayoutPanelOuterDeflectionHeight.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelOuterDeflectionHeight.Margin = new Padding(0);
            this.CustomTableLayoutPanelOuterDeflectionHeight.Name = "CustomTableLayoutPanelOuterDeflectionHeight";
            this.CustomTableLayoutPanelOuterDeflectionHeight.RowCount = 1;
            this.CustomTableLayoutPanelOuterDeflectionHeight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelOuterDeflectionHeight.TabIndex = 14;

            //
            // customNumericUpDownControlOuterDeflectionHeight
            //
            this.customNumericUpDownControlOuterDeflectionHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownControlOuterDeflectionHeight.Minimum = (Decimal)0.001;
            this.customNumericUpDownControlOuterDeflectionHeight.Maximum = 100;
            this.customNumericUpDownControlOuterDeflectionHeight.Increment = (Decimal)0.01;
            this.customNumericUpDownControlOuterDeflectionHeight.Value = 0.0m;
            this.customNumericUpDownControlOuterDeflectionHeight.DecimalPlaces = 3;
            this.customNumericUpDownControlOuterDeflectionHeight.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
            // 
            // labelOuterDeflectionHeightMM
            // 
            this.labelOuterDeflectionHeightMM.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelOuterDeflectionHeightMM.AutoSize = true;
            this.labelOuterDeflectionHeightMM.Name = "labelmm";
            this.labelOuterDeflectionHeightMM.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelOuterDeflectionHeightMM.TabIndex = 0;
            this.labelOuterDeflectionHeightMM.Tag = "Math_Millimeter_Short";
            this.labelOuterDeflectionHeightMM.Text = "mm";

            // 
            // labelMaxDeflectionAngle
            // 
            this.labelMaxDeflectionAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMaxDeflectionAngle.AutoSize = true;
            this.labelMaxDeflectionAngle.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxDeflectionAngle.Name = "labelMaxDeflectionAngle";
            this.labelMaxDeflectionAngle.TabIndex = 13;
            this.labelMaxDeflectionAngle.Tag = "Form_Operation_FeatureDetect_MaxDeflectionAngle";
            this.labelMaxDeflectionAngle.Text = "Maximum deflection angle";
            // 
            // CustomTableLayoutPanelMaxDeflectionAngle
            // 
            this.CustomTableLayoutPanelMaxDeflectionAngle.ColumnCount = 2;
            this.CustomTableLayoutPanelMaxDeflectionAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMaxDeflectionAngle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelMaxDeflectionAngle.Controls.Add(this.customNumericUpDownControlMaxDeflectionAngle, 0, 0);
            this.CustomTableLayoutPanelMaxDeflectionAngle.Controls.Add(this.labelMaxDeflectionAngleDeg, 1, 0);
            this.CustomTableLayoutPanelMaxDeflectionAngle.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelMaxDeflectionAngle.Margin = new Padding(0);
            this.CustomTableLayoutPanelMaxDeflectionAngle.Name = "CustomTableLayoutPanelMaxDeflectionAngle";
            this.CustomTableLayoutPanelMaxDeflectionAngle.RowCount = 1;
            this.CustomTableLayoutPanelMaxDeflectionAngle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMaxDeflectionAngle.TabIndex = 14;

            // 
            // customNumericUpDownControlMaxDeflectionAngle
            // 
            this.customNumericUpDownControlMaxDeflectionAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.customNumericUpDownControlMaxDeflectionAngle.Minimum = 0.0m;
            this.customNumericUpDownControlMaxDeflectionAngle.Maximum = 89.0m;
            this.customNumericUpDownControlMaxDeflectionAngle.Increment = 0.1m;
            this.customNumericUpDownControlMaxDeflectionAngle.Value = 0.0m;
            this.customNumericUpDownControlMaxDeflectionAngle.DecimalPlaces = 1;
            this.customNumericUpDownControlMaxDeflectionAngle.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.fmValidateValueRange;
            this.customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
            // 
            // labelMaxDeflectionAngleDeg
            // 
            this.labelMaxDeflectionAngleDeg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMaxDeflectionAngleDeg.AutoSize = true;
            this.labelMaxDeflectionAngleDeg.Name = "labelMaxDeflectionAngleDeg";
            this.labelMaxDeflectionAngleDeg.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMaxDeflectionAngleDeg.TabIndex = 0;
            this.labelMaxDeflectionAngleDeg.Tag = "Math_Degrees_Short";
            this.labelMaxDeflectionAngleDeg.Text = "Grad";
            // 
            // labelMinimizedHole
            // 
            this.labelMinimizedHole.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinimizedHole.AutoSize = true;
            this.labelMinimizedHole.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMinimizedHole.Name = "labelMinimizedHole";
            this.labelMinimizedHole.TabIndex = 13;
            this.labelMinimizedHole.Tag = "Form_Operation_FeatureDetect_ConicalScrewchannel";
            this.labelMinimizedHole.Text = "Conical Screw channel";
            // 
            // CustomTableLayoutPanelMinimizedHole
            // 
            this.CustomTableLayoutPanelMinimizedHole.ColumnCount = 1;
            this.CustomTableLayoutPanelMinimizedHole.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMinimizedHole.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelMinimizedHole.Controls.Add(this.checkboxMinimizedHole, 0, 0);
            this.CustomTableLayoutPanelMinimizedHole.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelMinimizedHole.Margin = new Padding(0);
            this.CustomTableLayoutPanelMinimizedHole.Name = "CustomTableLayoutPanelMinimizedHole";
            this.CustomTableLayoutPanelMinimizedHole.RowCount = 1;
            this.CustomTableLayoutPanelMinimizedHole.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMinimizedHole.TabIndex = 14;

            // 
            // checkboxMinimizedHole
            // 
            this.checkboxMinimizedHole.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.checkboxMinimizedHole.AutoSize = true;
            this.checkboxMinimizedHole.Margin = new Padding(4, 4, 4, 4);
            this.checkboxMinimizedHole.Name = "checkboxMinimizedHole";
            this.checkboxMinimizedHole.Tag = "Form_Operation_FeatureDetect_MinimizedHole";
            this.checkboxMinimizedHole.Text = "Minimized Hole";
            this.checkboxMinimizedHole.TabIndex = 5;
            this.checkboxMinimizedHole.UseVisualStyleBackColor = true;
            this.checkboxMinimizedHole.CheckedChanged += new System.EventHandler(this.checkboxMinimizedHole_CheckedChanged);

            this.CustomTableLayoutPanelAngledScrewChannel.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceGeometryExternalGeo.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset.ResumeLayout(false);
            this.CustomTableLayoutPanelScrewChannelContent.ResumeLayout(false);
            this.CustomTableLayoutPanelOperationImage.ResumeLayout(false);
            this.CustomTableLayoutPanelSelectedScrewChannel.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceType.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceTypeMode.ResumeLayout(false);
            this.CustomTableLayoutPanelExplicitPlane.ResumeLayout(false);
            this.CustomTableLayoutPanelExplicitCorner.ResumeLayout(false);
            this.CustomTableLayoutPanelExplicitThread.ResumeLayout(false);
            this.CustomTableLayoutPanelThreadOffsetBegin.ResumeLayout(false);
            this.CustomTableLayoutPanelThreadOffsetEnd.ResumeLayout(false);
            this.tabControlExplicit.ResumeLayout(false);
            this.CustomTableLayoutPanelCount.ResumeLayout(false);
            this.CustomTableLayoutPanelMaxDiameter.ResumeLayout(false);
            this.CustomTableLayoutPanelMinDiameter.ResumeLayout(false);
            this.CustomTableLayoutPanelPlanes.ResumeLayout(false);
            this.CustomTableLayoutPanelPlaneBoundaryType.ResumeLayout(false);
            this.CustomTableLayoutPanelCorners.ResumeLayout(false);
            this.CustomTableLayoutPanelXYOffset.ResumeLayout(false);
            this.CustomTableLayoutPanelScrewChannelNameHint.ResumeLayout(false);
            this.navigationPanel.ResumeLayout(false);
            this.groupBoxInterfaceGeometryExternalPosition.ResumeLayout(false);
            this.tabPageExplicitPlane.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceGeometryExplicit.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceGeometryExternal.ResumeLayout(false);
            this.CustomTableLayoutPanelInterfaceGeometryExternalFile.ResumeLayout(false);
            this.groupBoxFindScrewChannelParameters.ResumeLayout(false);
            this.CustomTableLayoutPanelFindScrewChannelParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMeshRoughness)).EndInit();
            this.CustomTableLayoutPanelRoughness.ResumeLayout(false);
            this.CustomTableLayoutPanelMinCylinderLength.ResumeLayout(false);
            this.CustomTableLayoutPanelInnerDeflectionHeight.ResumeLayout(false);
            this.CustomTableLayoutPanelOuterDeflectionHeight.ResumeLayout(false);
            this.CustomTableLayoutPanelMaxDeflectionAngle.ResumeLayout(false);
            this.CustomTableLayoutPanelMinimizedHole.ResumeLayout(false);

            this.Dock = DockStyle.Fill;
            this.Controls.Add(CustomTableLayoutPanelScrewChannelContent);
            this.Margin = new Padding(0);
            this.Padding = new Padding(0);
        }
        #endregion Constructor/Destructor & Initialization
    }
}
