using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using fmInterfaceBase.Toolbars;
using landaRex;
using System;
using System.Drawing;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace fmHyperDent
{
    partial class OperationEditUndercutsPanel
    {
        private System.ComponentModel.IContainer components = null;

        private CustomTableLayoutPanel CustomTableLayoutPanelContents;
        private Label labelInitializationMode;

        private GroupBox groupBoxPrepCategory;
        private CustomTableLayoutPanel CustomTableLayoutPanelPrepCategory;
        private Label labelPrepCategory;
        private CustomNumericUpDownControl customUpDownPrepCategory;
        private ComboBox comboBoxPrepCategory;

        private CustomTableLayoutPanel CustomTableLayoutPanelMain;

        private GroupBox groupBoxCategory;
        private GroupBox groupBoxParams;
        private CustomTableLayoutPanel CustomTableLayoutPanelCategory;
        private CustomTableLayoutPanel CustomTableLayoutPanelCategoryEdit;
        private CustomTableLayoutPanel CustomTableLayoutPanelParams;
        private CustomTableLayoutPanel CustomTableLayoutPanelParamsEdit;
        private Label labelCategory_lower;
        private Label labelCategory_Threshold;
        private Label labelCategory_higher;
        private Label labelParam_UDADepthThreshold;
        private Label labelParam_Fuzzyness;
        private Label labelParam_MinUDASurfaceAreaThreshold;
        private Label labelParam_MaxDeviation;
        private Label labelParam_MaxDeviation_unit;
        private Label labelParam_MinUDASurfaceAreaThreshold_unit;
        private Label labelParam_UDADepthThreshold_unit;
        private Label labelParam_Fuzzyness_unit;
        private Label labelCategory_Threshold_unit;
        private ComboBox comboBoxCategoryLower;
        private ComboBox comboBoxCategoryHigher;
        private CustomTableLayoutPanel CustomTableLayoutPanelButtons;
        private Button buttonAutoGenerate;
        private Button buttonAutoReset;
        private CustomTableLayoutPanel CustomTableLayoutPanelPickButtons;
        private Button buttonPickAccept;
        private Button buttonPickCancel;
        private Label labelParam_RotationAxis;
        private CustomTableLayoutPanel CustomTableLayoutPanelRotationAxis;
        private CheckBox checkBoxRotationAxisY;
        private CheckBox checkBoxRotationAxisX;
        private CustomTableLayoutPanel CustomTableLayoutPanelParamsLabels;
        private Label labelParamLabels_MaxDeviation;
        private Label labelParamLabels_RotationAxis;
        private Label labelParamLabels_MaxDeviationValue;
        private Label labelParamLabels_RotationAxisValue;
        private CustomTableLayoutPanel CustomTableLayoutPanelCategoryLabels;
        private Label labelCategoryLabels_lower;
        private Label labelCategoryLabels_Threshold;
        private Label labelCategoryLabels_higher;
        private Label labelCategoryLabels_lowerValue;
        private Label labelCategoryLabels_ThresholdValue;
        private Label labelCategoryLabels_higherValue;
        private GroupBox groupBoxSelectedPrepLine;
        private CustomTableLayoutPanel CustomTableLayoutPanelCount;
        private Button buttonPrepLinePrev;
        private Label labelContentPrepLinesSelected;
        private Label labelContentPrepLinesSelectedIdx;
        private Button buttonPrepLineNext;
        private Label labelContentPrepLinesCount;
        private Button buttonPrepLineDelete;
        private Button buttonExpanderSetup;
        private Button buttonExpanderCategory;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContents = new CustomTableLayoutPanel();
            this.labelInitializationMode = new System.Windows.Forms.Label();

            this.groupBoxPrepCategory = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelPrepCategory = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelPrepCategory = new System.Windows.Forms.Label();
            this.customUpDownPrepCategory = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.comboBoxPrepCategory = new System.Windows.Forms.ComboBox();

            this.CreateAutomaticControls();

            this.panelDerivedEditable.SuspendLayout();

            this.SuspendAutomaticControls();

            this.CustomTableLayoutPanelContents.SuspendLayout();
            this.groupBoxPrepCategory.SuspendLayout();
            this.CustomTableLayoutPanelPrepCategory.SuspendLayout();

            this.SuspendLayout();

            // panelDerivedEditable
            this.panelDerivedEditable.Controls.Add(this.CustomTableLayoutPanelContents);

            // CustomTableLayoutPanelContents
            this.CustomTableLayoutPanelContents.ColumnCount = 2;
            this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelLabelColumnWidth - 8));
            this.CustomTableLayoutPanelContents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContents.Controls.Add(this.labelInitializationMode, 0, 0);
            this.CustomTableLayoutPanelContents.Controls.Add(this.CustomTableLayoutPanelMain, 0, 1);
            this.CustomTableLayoutPanelContents.Name = "CustomTableLayoutPanelContents";
            this.CustomTableLayoutPanelContents.RowCount = 3;
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelContents.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.CustomTableLayoutPanelContents.TabIndex = 1;

            // labelInitializationMode
            this.labelInitializationMode.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelInitializationMode.AutoSize = true;
            this.labelInitializationMode.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInitializationMode.Name = "labelInitializationMode";
            this.labelInitializationMode.TabIndex = 0;
            this.labelInitializationMode.Tag = "Form_Operation_FeatureDetect_InitMode";
            this.labelInitializationMode.Text = "Initialization mode";

            // groupBoxPrepCategory
            this.groupBoxPrepCategory.Controls.Add(this.CustomTableLayoutPanelPrepCategory);
            this.groupBoxPrepCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPrepCategory.Name = "groupBoxPrepCategory";
            this.groupBoxPrepCategory.TabIndex = 2;
            this.groupBoxPrepCategory.TabStop = false;
            this.groupBoxPrepCategory.Tag = "General_Category";
            this.groupBoxPrepCategory.Text = "Category";

            // CustomTableLayoutPanelPrepCategory
            this.CustomTableLayoutPanelPrepCategory.ColumnCount = 2;
            this.CustomTableLayoutPanelPrepCategory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPrepCategory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPrepCategory.Controls.Add(this.labelPrepCategory, 0, 0);
            this.CustomTableLayoutPanelPrepCategory.Controls.Add(this.customUpDownPrepCategory, 1, 0);
            this.CustomTableLayoutPanelPrepCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelPrepCategory.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelPrepCategory.Name = "CustomTableLayoutPanelPrepCategory";
            this.CustomTableLayoutPanelPrepCategory.RowCount = 1;
            this.CustomTableLayoutPanelPrepCategory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.CustomTableLayoutPanelPrepCategory.TabIndex = 2;

            // labelPrepCategory
            this.labelPrepCategory.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelPrepCategory.AutoSize = true;
            this.labelPrepCategory.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPrepCategory.Name = "labelPrepCategory";
            this.labelPrepCategory.TabIndex = 24;
            this.labelPrepCategory.Tag = "General_Category";
            this.labelPrepCategory.Text = "Category";

            // customUpDownPrepCategory
            this.customUpDownPrepCategory.Size = new System.Drawing.Size(100, this.customUpDownPrepCategory.Size.Height + 1);
            this.customUpDownPrepCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.customUpDownPrepCategory.Minimum = (Decimal)1.0;
            this.customUpDownPrepCategory.Maximum = CategoryMapping.MaxNumber;
            this.customUpDownPrepCategory.Increment = (Decimal)1.0;
            this.customUpDownPrepCategory.Value = (Decimal)1.0;
            this.customUpDownPrepCategory.DecimalPlaces = 0;
            this.customUpDownPrepCategory.ValMode = CustomNumericUpDownControl.ValidationMode.LimitPositive;

            // comboBoxPrepCategory
            this.comboBoxPrepCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPrepCategory.DropDownStyle = ((System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList));
            this.comboBoxPrepCategory.FormattingEnabled = true;
            this.comboBoxPrepCategory.Name = "comboBoxPrepCategory";
            this.comboBoxPrepCategory.TabIndex = 3;

            this.InitializeAdditionalButtons();

            this.InitializeAutomaticControls();

            // OperationAdjustAxisPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OperationAdjustAxisPanel";
            this.Tag = "Command_SetUndercutMode_Label";
            this.Text = "Handle undercuts";

            this.panelDerivedEditable.ResumeLayout(false);

            this.ResumeAutomaticControls();

            this.groupBoxPrepCategory.ResumeLayout(false);
            this.CustomTableLayoutPanelPrepCategory.ResumeLayout(false);
            this.CustomTableLayoutPanelContents.ResumeLayout(false);
            this.CustomTableLayoutPanelContents.PerformLayout();
            this.ResumeLayout(false);
        }

        private void CreateAutomaticControls()
        {
            this.CustomTableLayoutPanelMain = new CustomTableLayoutPanel();
            this.groupBoxCategory = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelCategory = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelCategoryEdit = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelCategory_lower = new System.Windows.Forms.Label();
            this.labelCategory_Threshold = new System.Windows.Forms.Label();
            this.labelCategory_higher = new System.Windows.Forms.Label();
            this.groupBoxParams = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelParams = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelParamsEdit = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelParam_UDADepthThreshold = new System.Windows.Forms.Label();
            this.labelParam_Fuzzyness = new System.Windows.Forms.Label();
            this.labelParam_MinUDASurfaceAreaThreshold = new System.Windows.Forms.Label();
            this.labelParam_MaxDeviation = new System.Windows.Forms.Label();
            this.labelParam_MaxDeviation_unit = new System.Windows.Forms.Label();
            this.labelParam_MinUDASurfaceAreaThreshold_unit = new System.Windows.Forms.Label();
            this.labelParam_UDADepthThreshold_unit = new System.Windows.Forms.Label();
            this.labelParam_Fuzzyness_unit = new System.Windows.Forms.Label();
            this.labelCategory_Threshold_unit = new System.Windows.Forms.Label();
            this.comboBoxCategoryLower = new System.Windows.Forms.ComboBox();
            this.comboBoxCategoryHigher = new System.Windows.Forms.ComboBox();
            this.CustomTableLayoutPanelButtons = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.buttonAutoGenerate = new System.Windows.Forms.Button();
            this.buttonAutoReset = new System.Windows.Forms.Button();
            this.CustomTableLayoutPanelPickButtons = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.buttonPickAccept = new System.Windows.Forms.Button();
            this.buttonPickCancel = new System.Windows.Forms.Button();
            this.CustomTableLayoutPanelParamsLabels = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelParamLabels_MaxDeviation = new System.Windows.Forms.Label();
            this.labelParamLabels_RotationAxis = new System.Windows.Forms.Label();
            this.labelParamLabels_MaxDeviationValue = new System.Windows.Forms.Label();
            this.labelParamLabels_RotationAxisValue = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelCategoryLabels = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelCategoryLabels_lower = new System.Windows.Forms.Label();
            this.labelCategoryLabels_Threshold = new System.Windows.Forms.Label();
            this.labelCategoryLabels_higher = new System.Windows.Forms.Label();
            this.labelCategoryLabels_lowerValue = new System.Windows.Forms.Label();
            this.labelCategoryLabels_ThresholdValue = new System.Windows.Forms.Label();
            this.labelCategoryLabels_higherValue = new System.Windows.Forms.Label();
            this.labelParam_RotationAxis = new System.Windows.Forms.Label();
            this.CustomTableLayoutPanelRotationAxis = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.checkBoxRotationAxisX = new System.Windows.Forms.CheckBox();
            this.checkBoxRotationAxisY = new System.Windows.Forms.CheckBox();
            this.groupBoxSelectedPrepLine = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelCount = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.buttonPrepLinePrev = new System.Windows.Forms.Button();
            this.labelContentPrepLinesSelected = new System.Windows.Forms.Label();
            this.labelContentPrepLinesSelectedIdx = new System.Windows.Forms.Label();
            this.buttonPrepLineNext = new System.Windows.Forms.Button();
            this.labelContentPrepLinesCount = new System.Windows.Forms.Label();
            this.buttonPrepLineDelete = new System.Windows.Forms.Button();
            this.buttonExpanderSetup = new System.Windows.Forms.Button();
            this.buttonExpanderCategory = new System.Windows.Forms.Button();
        }

        private void SuspendAutomaticControls()
        {
            this.CustomTableLayoutPanelMain.SuspendLayout();
            this.groupBoxCategory.SuspendLayout();
            this.CustomTableLayoutPanelCategoryEdit.SuspendLayout();
            this.CustomTableLayoutPanelCategoryLabels.SuspendLayout();
            this.CustomTableLayoutPanelCategory.SuspendLayout();
            this.groupBoxParams.SuspendLayout();
            this.CustomTableLayoutPanelRotationAxis.SuspendLayout();
            this.CustomTableLayoutPanelParams.SuspendLayout();
            this.CustomTableLayoutPanelParamsEdit.SuspendLayout();
            this.CustomTableLayoutPanelParamsLabels.SuspendLayout();
            this.CustomTableLayoutPanelButtons.SuspendLayout();
            this.CustomTableLayoutPanelPickButtons.SuspendLayout();
            this.CustomTableLayoutPanelCount.SuspendLayout();
        }

        private void ResumeAutomaticControls()
        {
            this.CustomTableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxCategory.ResumeLayout(false);
            this.CustomTableLayoutPanelCategoryEdit.ResumeLayout(false);
            this.CustomTableLayoutPanelCategoryLabels.ResumeLayout(false);
            this.CustomTableLayoutPanelCategory.ResumeLayout(false);
            this.groupBoxParams.ResumeLayout(false);
            this.CustomTableLayoutPanelRotationAxis.ResumeLayout(false);
            this.CustomTableLayoutPanelParamsEdit.ResumeLayout(false);
            this.CustomTableLayoutPanelParamsLabels.ResumeLayout(false);
            this.CustomTableLayoutPanelParams.ResumeLayout(false);
            this.CustomTableLayoutPanelButtons.ResumeLayout(false);
            this.CustomTableLayoutPanelPickButtons.ResumeLayout(false);
            this.CustomTableLayoutPanelCount.ResumeLayout(false);
        }

        private void InitializeAutomaticControls()
        {
            // 
            // CustomTableLayoutPanelContents
            // 
            this.CustomTableLayoutPanelContents.SetColumnSpan(this.CustomTableLayoutPanelMain, 2);
            this.CustomTableLayoutPanelMain.ColumnCount = 1;
            this.CustomTableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMain.Controls.Add(this.groupBoxSelectedPrepLine, 0, 0);
            this.CustomTableLayoutPanelMain.Controls.Add(this.groupBoxParams, 0, 1);
            this.CustomTableLayoutPanelMain.Controls.Add(this.groupBoxCategory, 0, 2);
            this.CustomTableLayoutPanelMain.Controls.Add(this.groupBoxPrepCategory, 0, 3);
            this.CustomTableLayoutPanelMain.Controls.Add(this.CustomTableLayoutPanelButtons, 0, 4);
            this.CustomTableLayoutPanelMain.Controls.Add(this.CustomTableLayoutPanelPickButtons, 0, 5);
            this.CustomTableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelMain.Name = "CustomTableLayoutPanelMain";
            this.CustomTableLayoutPanelMain.RowCount = 7;
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.CustomTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.CustomTableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxCategory
            // 
            this.groupBoxCategory.Controls.Add(this.CustomTableLayoutPanelCategory);
            this.groupBoxCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCategory.Name = "groupBoxCategory";
            this.groupBoxCategory.TabIndex = 2;
            this.groupBoxCategory.TabStop = false;
            this.groupBoxCategory.Tag = "General_Category";
            this.groupBoxCategory.Text = "Category";

            this.buttonExpanderCategory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonExpanderCategory.Margin = new Padding(0);
            this.buttonExpanderCategory.Width = 24;
            this.buttonExpanderCategory.Height = 14;
            this.buttonExpanderCategory.Name = "buttonExpanderCategory";
            this.buttonExpanderCategory.TabIndex = 4;
            this.buttonExpanderCategory.UseVisualStyleBackColor = true;
            this.buttonExpanderCategory.Click += OnExpanderCategoryClick;

            // 
            // CustomTableLayoutPanelCategory
            // 
            this.CustomTableLayoutPanelCategory.ColumnCount = 1;
            this.CustomTableLayoutPanelCategory.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategory.Controls.Add(this.CustomTableLayoutPanelCategoryEdit, 0, 0);
            this.CustomTableLayoutPanelCategory.Controls.Add(this.CustomTableLayoutPanelCategoryLabels, 0, 1);
            this.CustomTableLayoutPanelCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelCategory.Margin = new Padding(0);
            this.CustomTableLayoutPanelCategory.Name = "CustomTableLayoutPanelCategory";
            this.CustomTableLayoutPanelCategory.RowCount = 3;
            this.CustomTableLayoutPanelCategory.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelCategory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelCategory.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            this.CustomTableLayoutPanelCategory.TabIndex = 2;

            // 
            // CustomTableLayoutPanelCategoryEdit
            // 
            this.CustomTableLayoutPanelCategoryEdit.ColumnCount = 3;
            this.CustomTableLayoutPanelCategoryEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelLabelColumnWidth * 1.5f));
            this.CustomTableLayoutPanelCategoryEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategoryEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelCategoryEdit.Controls.Add(this.labelCategory_lower, 0, 0);
            this.CustomTableLayoutPanelCategoryEdit.Controls.Add(this.labelCategory_Threshold, 0, 1);
            this.CustomTableLayoutPanelCategoryEdit.Controls.Add(this.labelCategory_Threshold_unit, 2, 1);
            this.CustomTableLayoutPanelCategoryEdit.Controls.Add(this.labelCategory_higher, 0, 2);
            this.CustomTableLayoutPanelCategoryEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelCategoryEdit.Name = "CustomTableLayoutPanelCategory";
            this.CustomTableLayoutPanelCategoryEdit.RowCount = 4;
            this.CustomTableLayoutPanelCategoryEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelCategoryEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelCategoryEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelCategoryEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategoryEdit.TabIndex = 2;

            // 
            // labelCategory_lower
            // 
            this.labelCategory_lower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategory_lower.AutoSize = true;
            this.labelCategory_lower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategory_lower.Name = "labelCategory_lower";
            this.labelCategory_lower.TabIndex = 1;
            this.labelCategory_lower.Tag = "Form_Operation_FeatureDetect_CategoryLower";
            this.labelCategory_lower.Text = "Category (is lower)";
            // 
            // labelCategory_Threshold
            // 
            this.labelCategory_Threshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategory_Threshold.AutoSize = true;
            this.labelCategory_Threshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategory_Threshold.Name = "labelCategory_Threshold";
            this.labelCategory_Threshold.TabIndex = 2;
            this.labelCategory_Threshold.Tag = "Form_Operation_FeatureDetect_DepthThreshold";
            this.labelCategory_Threshold.Text = "Depth threshold";
            // 
            // labelCategory_higher
            // 
            this.labelCategory_higher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategory_higher.AutoSize = true;
            this.labelCategory_higher.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategory_higher.Name = "labelCategory_higher";
            this.labelCategory_higher.TabIndex = 3;
            this.labelCategory_higher.Tag = "Form_Operation_FeatureDetect_CategoryHigher";
            this.labelCategory_higher.Text = "Category (equal or higher)";
            // 
            // CustomTableLayoutPanelCategoryLabels
            // 
            this.CustomTableLayoutPanelCategoryLabels.ColumnCount = 3;
            this.CustomTableLayoutPanelCategoryLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategoryLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategoryLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategoryLabels.Controls.Add(this.labelCategoryLabels_lower, 0, 0);
            this.CustomTableLayoutPanelCategoryLabels.Controls.Add(this.labelCategoryLabels_Threshold, 1, 0);
            this.CustomTableLayoutPanelCategoryLabels.Controls.Add(this.labelCategoryLabels_higher, 2, 0);
            this.CustomTableLayoutPanelCategoryLabels.Controls.Add(this.labelCategoryLabels_lowerValue, 0, 1);
            this.CustomTableLayoutPanelCategoryLabels.Controls.Add(this.labelCategoryLabels_ThresholdValue, 1, 1);
            this.CustomTableLayoutPanelCategoryLabels.Controls.Add(this.labelCategoryLabels_higherValue, 2, 1);
            this.CustomTableLayoutPanelCategoryLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelCategoryLabels.Name = "CustomTableLayoutPanelCategoryLabels";
            this.CustomTableLayoutPanelCategoryLabels.RowCount = 3;
            this.CustomTableLayoutPanelCategoryLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelCategoryLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.CustomTableLayoutPanelCategoryLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCategoryLabels.TabIndex = 1;
            // 
            // labelCategoryLabels_lower
            // 
            this.labelCategoryLabels_lower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategoryLabels_lower.AutoSize = true;
            this.labelCategoryLabels_lower.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategoryLabels_lower.Name = "labelCategoryLabels_lower";
            this.labelCategoryLabels_lower.TabIndex = 0;
            this.labelCategoryLabels_lower.Tag = "Form_Operation_FeatureDetect_CategoryLower";
            this.labelCategoryLabels_lower.Text = "Category (is lower)";
            // 
            // labelCategoryLabels_Threshold
            // 
            this.labelCategoryLabels_Threshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategoryLabels_Threshold.AutoSize = true;
            this.labelCategoryLabels_Threshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategoryLabels_Threshold.Name = "labelCategoryLabels_Threshold";
            this.labelCategoryLabels_Threshold.TabIndex = 1;
            this.labelCategoryLabels_Threshold.Tag = "Form_Operation_FeatureDetect_DepthThreshold";
            this.labelCategoryLabels_Threshold.Text = "Depth threshold";
            // 
            // labelCategoryLabels_higher
            // 
            this.labelCategoryLabels_higher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategoryLabels_higher.AutoSize = true;
            this.labelCategoryLabels_higher.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategoryLabels_higher.Name = "labelCategoryLabels_higher";
            this.labelCategoryLabels_higher.TabIndex = 1;
            this.labelCategoryLabels_higher.Tag = "Form_Operation_FeatureDetect_CategoryHigher";
            this.labelCategoryLabels_higher.Text = "Category (equal or higher)";
            // 
            // labelCategoryLabels_lowerValue
            // 
            this.labelCategoryLabels_lowerValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategoryLabels_lowerValue.AutoSize = false;
            this.labelCategoryLabels_lowerValue.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategoryLabels_lowerValue.Name = "labelCategoryLabels_lowerValue";
            this.labelCategoryLabels_lowerValue.TabIndex = 0;
            // 
            // labelCategoryLabels_ThresholdValue
            // 
            this.labelCategoryLabels_ThresholdValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategoryLabels_ThresholdValue.AutoSize = false;
            this.labelCategoryLabels_ThresholdValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategoryLabels_ThresholdValue.Name = "labelCategoryLabels_ThresholdValue";
            this.labelCategoryLabels_ThresholdValue.TabIndex = 1;
            // 
            // labelCategoryLabels_higherValue
            // 
            this.labelCategoryLabels_higherValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategoryLabels_higherValue.AutoSize = false;
            this.labelCategoryLabels_higherValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategoryLabels_higherValue.Name = "labelCategoryLabels_higherValue";
            this.labelCategoryLabels_higherValue.TabIndex = 1;
            // 
            // groupBoxParams
            // 
            this.groupBoxParams.Controls.Add(this.CustomTableLayoutPanelParams);
            this.groupBoxParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxParams.Name = "groupBoxParams";
            this.groupBoxParams.TabIndex = 1;
            this.groupBoxParams.TabStop = false;
            this.groupBoxParams.Tag = "General_Setup";
            this.groupBoxParams.Text = "Setup";

            this.buttonExpanderSetup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonExpanderSetup.Margin = new Padding(0);
            this.buttonExpanderSetup.Width = 24;
            this.buttonExpanderSetup.Height = 14;
            this.buttonExpanderSetup.Name = "buttonExpanderSetup";
            this.buttonExpanderSetup.TabIndex = 4;
            this.buttonExpanderSetup.UseVisualStyleBackColor = true;
            this.buttonExpanderSetup.Click += OnExpanderSetupClick;

            // 
            // CustomTableLayoutPanelParams
            // 
            this.CustomTableLayoutPanelParams.ColumnCount = 1;
            this.CustomTableLayoutPanelParams.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelParams.Controls.Add(this.CustomTableLayoutPanelParamsEdit, 0, 0);
            this.CustomTableLayoutPanelParams.Controls.Add(this.CustomTableLayoutPanelParamsLabels, 0, 1);
            this.CustomTableLayoutPanelParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelParams.Margin = new Padding(0);
            this.CustomTableLayoutPanelParams.Name = "CustomTableLayoutPanelParams";
            this.CustomTableLayoutPanelParams.RowCount = 2;
            this.CustomTableLayoutPanelParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelParams.TabIndex = 1;
            // 
            // CustomTableLayoutPanelParamsEdit
            // 
            this.CustomTableLayoutPanelParamsEdit.ColumnCount = 3;
            this.CustomTableLayoutPanelParamsEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelLabelColumnWidth * 1.5f));
            this.CustomTableLayoutPanelParamsEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelParamsEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_RotationAxis, 0, 0);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.CustomTableLayoutPanelRotationAxis, 1, 0);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_UDADepthThreshold, 0, 3);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_MinUDASurfaceAreaThreshold, 0, 2);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_MaxDeviation, 0, 1);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_MaxDeviation_unit, 2, 1);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_MinUDASurfaceAreaThreshold_unit, 2, 2);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_UDADepthThreshold_unit, 2, 3);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_Fuzzyness, 0, 4);
            this.CustomTableLayoutPanelParamsEdit.Controls.Add(this.labelParam_Fuzzyness_unit, 2, 4);
            this.CustomTableLayoutPanelParamsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelParamsEdit.Name = "CustomTableLayoutPanelParamsEdit";
            this.CustomTableLayoutPanelParamsEdit.RowCount = 6;
            this.CustomTableLayoutPanelParamsEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelParamsEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelParamsEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelParamsEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelParamsEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelParamsEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelParamsEdit.TabIndex = 1;
            // 
            // labelParam_RotationAxis
            // 
            this.labelParam_RotationAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_RotationAxis.AutoSize = true;
            this.labelParam_RotationAxis.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_RotationAxis.Name = "labelRotationAxis";
            this.labelParam_RotationAxis.TabIndex = 0;
            this.labelParam_RotationAxis.Tag = "Form_Operation_TiltPart_RotationAxis";
            this.labelParam_RotationAxis.Text = "Rotation axis";
            // 
            // CustomTableLayoutPanelRotationAxis
            // 
            this.CustomTableLayoutPanelParamsEdit.SetColumnSpan(this.CustomTableLayoutPanelRotationAxis, 2);
            this.CustomTableLayoutPanelRotationAxis.ColumnCount = 2;
            this.CustomTableLayoutPanelRotationAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelRotationAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelRotationAxis.Controls.Add(this.checkBoxRotationAxisX, 0, 0);
            this.CustomTableLayoutPanelRotationAxis.Controls.Add(this.checkBoxRotationAxisY, 1, 0);
            this.CustomTableLayoutPanelRotationAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelRotationAxis.Name = "CustomTableLayoutPanelRotationAxis";
            this.CustomTableLayoutPanelRotationAxis.RowCount = 1;
            this.CustomTableLayoutPanelRotationAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelRotationAxis.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelRotationAxis.TabIndex = 1;
            // 
            // checkBoxRotationAxisX
            // 
            this.checkBoxRotationAxisX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxRotationAxisX.AutoSize = true;
            this.checkBoxRotationAxisX.Name = "checkBoxRotationAxisX";
            this.checkBoxRotationAxisX.TabIndex = 2;
            this.checkBoxRotationAxisX.Text = "X";
            this.checkBoxRotationAxisX.UseVisualStyleBackColor = true;
            this.checkBoxRotationAxisX.CheckedChanged += OnRotationAxisX_CheckedChanged;
            // 
            // checkBoxRotationAxisY
            // 
            this.checkBoxRotationAxisY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxRotationAxisY.AutoSize = true;
            this.checkBoxRotationAxisY.Name = "checkBoxRotationAxisY";
            this.checkBoxRotationAxisY.TabIndex = 3;
            this.checkBoxRotationAxisY.Text = "Y";
            this.checkBoxRotationAxisY.UseVisualStyleBackColor = true;
            this.checkBoxRotationAxisY.CheckedChanged += OnRotationAxisY_CheckedChanged;
            // 
            // labelUDADepthThreshold
            // 
            this.labelParam_UDADepthThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_UDADepthThreshold.AutoSize = true;
            this.labelParam_UDADepthThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_UDADepthThreshold.Name = "labelParam_UDADepthThreshold";
            this.labelParam_UDADepthThreshold.TabIndex = 3;
            this.labelParam_UDADepthThreshold.Tag = "Form_Operation_FeatureDetect_MinDepth";
            this.labelParam_UDADepthThreshold.Text = "Minimum depth";
            // 
            // labelParam_Fuzzyness
            // 
            this.labelParam_Fuzzyness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_Fuzzyness.AutoSize = true;
            this.labelParam_Fuzzyness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_Fuzzyness.Name = "labelParam_Fuzzyness";
            this.labelParam_Fuzzyness.TabIndex = 3;
            this.labelParam_Fuzzyness.Tag = "Form_Operation_FeatureDetect_FuzzynessOfVisibility";
            this.labelParam_Fuzzyness.Text = "Fuzzyness of visibility";
            // 
            // labelMinUDASurfaceAreaThreshold
            // 
            this.labelParam_MinUDASurfaceAreaThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_MinUDASurfaceAreaThreshold.AutoSize = true;
            this.labelParam_MinUDASurfaceAreaThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_MinUDASurfaceAreaThreshold.Name = "labelParam_MinUDASurfaceAreaThreshold";
            this.labelParam_MinUDASurfaceAreaThreshold.TabIndex = 2;
            this.labelParam_MinUDASurfaceAreaThreshold.Tag = "Form_Operation_FeatureDetect_MinArea";
            this.labelParam_MinUDASurfaceAreaThreshold.Text = "Minimum area";
            // 
            // labelMaxDeviation
            // 
            this.labelParam_MaxDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_MaxDeviation.AutoSize = true;
            this.labelParam_MaxDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_MaxDeviation.Name = "labelParam_MaxDeviation";
            this.labelParam_MaxDeviation.TabIndex = 1;
            this.labelParam_MaxDeviation.Tag = "Form_Operation_FeatureDetect_MaxDeviation";
            this.labelParam_MaxDeviation.Text = "Maximum deviation";
            // 
            // labelMaxDeviation_unit
            // 
            this.labelParam_MaxDeviation_unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_MaxDeviation_unit.AutoSize = true;
            this.labelParam_MaxDeviation_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_MaxDeviation_unit.Name = "labelParam_MaxDeviation_unit";
            this.labelParam_MaxDeviation_unit.TabIndex = 5;
            this.labelParam_MaxDeviation_unit.Tag = "Math_Degrees_Short";
            this.labelParam_MaxDeviation_unit.Text = "deg";
            // 
            // labelMinUDASurfaceAreaThreshold_unit
            // 
            this.labelParam_MinUDASurfaceAreaThreshold_unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_MinUDASurfaceAreaThreshold_unit.AutoSize = true;
            this.labelParam_MinUDASurfaceAreaThreshold_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_MinUDASurfaceAreaThreshold_unit.Name = "labelParam_MinUDASurfaceAreaThreshold_unit";
            this.labelParam_MinUDASurfaceAreaThreshold_unit.TabIndex = 6;
            this.labelParam_MinUDASurfaceAreaThreshold_unit.Tag = "Math_SquareMillimeter_Short";
            this.labelParam_MinUDASurfaceAreaThreshold_unit.Text = "mm²";
            // 
            // labelUDADepthThreshold_unit
            // 
            this.labelParam_UDADepthThreshold_unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_UDADepthThreshold_unit.AutoSize = true;
            this.labelParam_UDADepthThreshold_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_UDADepthThreshold_unit.Name = "labelParam_UDADepthThreshold_unit";
            this.labelParam_UDADepthThreshold_unit.TabIndex = 8;
            this.labelParam_UDADepthThreshold_unit.Tag = "Math_Millimeter_Short";
            this.labelParam_UDADepthThreshold_unit.Text = "mm";
            // 
            // labelParam_Fuzzyness_unit
            // 
            this.labelParam_Fuzzyness_unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParam_Fuzzyness_unit.AutoSize = true;
            this.labelParam_Fuzzyness_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParam_Fuzzyness_unit.Name = "labelParam_Fuzzyness_unit";
            this.labelParam_Fuzzyness_unit.TabIndex = 8;
            this.labelParam_Fuzzyness_unit.Tag = "Math_Millimeter_Short";
            this.labelParam_Fuzzyness_unit.Text = "mm";

            // 
            // CustomTableLayoutPanelParamsLabels
            // 
            this.CustomTableLayoutPanelParamsLabels.ColumnCount = 2;
            this.CustomTableLayoutPanelParamsLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelParamsLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelParamsLabels.Controls.Add(this.labelParamLabels_RotationAxis, 0, 0);
            this.CustomTableLayoutPanelParamsLabels.Controls.Add(this.labelParamLabels_MaxDeviation, 1, 0);
            this.CustomTableLayoutPanelParamsLabels.Controls.Add(this.labelParamLabels_RotationAxisValue, 0, 1);
            this.CustomTableLayoutPanelParamsLabels.Controls.Add(this.labelParamLabels_MaxDeviationValue, 1, 1);
            this.CustomTableLayoutPanelParamsLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelParamsLabels.Name = "CustomTableLayoutPanelParamsLabels";
            this.CustomTableLayoutPanelParamsLabels.RowCount = 3;
            this.CustomTableLayoutPanelParamsLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelParamsLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.CustomTableLayoutPanelParamsLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelParamsLabels.TabIndex = 1;
            // 
            // labelParamLabels_RotationAxis
            // 
            this.labelParamLabels_RotationAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParamLabels_RotationAxis.AutoSize = true;
            this.labelParamLabels_RotationAxis.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParamLabels_RotationAxis.Name = "labelParamLabels_RotationAxis";
            this.labelParamLabels_RotationAxis.TabIndex = 0;
            this.labelParamLabels_RotationAxis.Tag = "Form_Operation_TiltPart_RotationAxis";
            this.labelParamLabels_RotationAxis.Text = "Rotation axis";
            // 
            // labelParamLabels_MaxDeviation
            // 
            this.labelParamLabels_MaxDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParamLabels_MaxDeviation.AutoSize = true;
            this.labelParamLabels_MaxDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParamLabels_MaxDeviation.Name = "labelParamLabels_MaxDeviation";
            this.labelParamLabels_MaxDeviation.TabIndex = 1;
            this.labelParamLabels_MaxDeviation.Tag = "Form_Operation_FeatureDetect_MaxDeviation";
            this.labelParamLabels_MaxDeviation.Text = "Maximum deviation";
            // 
            // labelParamLabels_RotationAxisValue
            // 
            this.labelParamLabels_RotationAxisValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParamLabels_RotationAxisValue.AutoSize = false;
            this.labelParamLabels_RotationAxisValue.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParamLabels_RotationAxisValue.Name = "labelParamLabels_RotationAxisValue";
            this.labelParamLabels_RotationAxisValue.TabIndex = 0;
            // 
            // labelParamLabels_MaxDeviationValue
            // 
            this.labelParamLabels_MaxDeviationValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParamLabels_MaxDeviationValue.AutoSize = false;
            this.labelParamLabels_MaxDeviationValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParamLabels_MaxDeviationValue.Name = "labelParamLabels_MaxDeviationValue";
            this.labelParamLabels_MaxDeviationValue.TabIndex = 1;
            //
            // labelParam_RotationAxis
            // 
            this.labelParamLabels_RotationAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelParamLabels_RotationAxis.AutoSize = true;
            this.labelParamLabels_RotationAxis.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelParamLabels_RotationAxis.Name = "labelParamLabels_RotationAxis";
            this.labelParamLabels_RotationAxis.TabIndex = 0;
            this.labelParamLabels_RotationAxis.Tag = "Form_Operation_TiltPart_RotationAxis";
            this.labelParamLabels_RotationAxis.Text = "Rotation axis";
            // 
            // labelCategory_Threshold_unit
            // 
            this.labelCategory_Threshold_unit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCategory_Threshold_unit.AutoSize = true;
            this.labelCategory_Threshold_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCategory_Threshold_unit.Name = "labelCategory_Threshold_unit";
            this.labelCategory_Threshold_unit.TabIndex = 9;
            this.labelCategory_Threshold_unit.Tag = "Math_Millimeter_Short";
            this.labelCategory_Threshold_unit.Text = "mm";
           
            // 
            // comboBoxCategoryLower
            // 
            this.comboBoxCategoryLower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCategoryLower.DropDownStyle = ((System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList));
            this.comboBoxCategoryLower.FormattingEnabled = true;
            this.comboBoxCategoryLower.Name = "comboBoxCategoryLower";
            this.comboBoxCategoryLower.TabIndex = 3;
            // 
            // comboBoxCategoryHigher
            // 
            this.comboBoxCategoryHigher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCategoryHigher.DropDownStyle = ((System.Windows.Forms.ComboBoxStyle)(System.Windows.Forms.ComboBoxStyle.DropDownList));
            this.comboBoxCategoryHigher.FormattingEnabled = true;
            this.comboBoxCategoryHigher.Name = "comboBoxCategoryHigher";
            this.comboBoxCategoryHigher.TabIndex = 3;
            // 
            // CustomTableLayoutPanelButtons
            // 
            this.CustomTableLayoutPanelButtons.ColumnCount = 4;
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogBigButtonSize.Width));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogBigButtonSize.Width));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelButtons.Controls.Add(this.buttonAutoGenerate, 1, 0);
            this.CustomTableLayoutPanelButtons.Controls.Add(this.buttonAutoReset, 2, 0);
            this.CustomTableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelButtons.Name = "CustomTableLayoutPanelButtons";
            this.CustomTableLayoutPanelButtons.RowCount = 2;
            this.CustomTableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogButtonAndMarginSize.Height + 8));
            this.CustomTableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelButtons.TabIndex = 3;
            // 
            // buttonAutoGenerate
            // 
            this.buttonAutoGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAutoGenerate.Name = "buttonAutoGenerate";
            this.buttonAutoGenerate.TabIndex = 4;
            this.buttonAutoGenerate.Tag = "General_Generate";
            this.buttonAutoGenerate.Text = "Generate";
            this.buttonAutoGenerate.UseVisualStyleBackColor = true;
            this.buttonAutoGenerate.Click += OnAutoGenerateClick;
            // 
            // buttonAutoReset
            // 
            this.buttonAutoReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAutoReset.Name = "buttonAutoReset";
            this.buttonAutoReset.TabIndex = 4;
            this.buttonAutoReset.Tag = "General_Reset";
            this.buttonAutoReset.Text = "Reset";
            this.buttonAutoReset.UseVisualStyleBackColor = true;
            this.buttonAutoReset.Click += OnAutoResetClick;
            // 
            // CustomTableLayoutPanelPickButtons
            // 
            this.CustomTableLayoutPanelPickButtons.ColumnCount = 4;
            this.CustomTableLayoutPanelPickButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelPickButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogBigButtonSize.Width));
            this.CustomTableLayoutPanelPickButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogBigButtonSize.Width));
            this.CustomTableLayoutPanelPickButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.CustomTableLayoutPanelPickButtons.Controls.Add(this.buttonPickAccept, 1, 0);
            this.CustomTableLayoutPanelPickButtons.Controls.Add(this.buttonPickCancel, 2, 0);
            this.CustomTableLayoutPanelPickButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelPickButtons.Name = "CustomTableLayoutPanelPickButtons";
            this.CustomTableLayoutPanelPickButtons.RowCount = 2;
            this.CustomTableLayoutPanelPickButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogButtonAndMarginSize.Height + 8));
            this.CustomTableLayoutPanelPickButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelPickButtons.TabIndex = 3;
            // 
            // buttonPickAccept
            // 
            this.buttonPickAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPickAccept.Name = "buttonPickAccept";
            this.buttonPickAccept.TabIndex = 4;
            this.buttonPickAccept.Tag = "General_Accept";
            this.buttonPickAccept.Text = "Accept";
            this.buttonPickAccept.UseVisualStyleBackColor = true;
            this.buttonPickAccept.Click += OnPickAcceptClick;
            // 
            // buttonPickCancel
            // 
            this.buttonPickCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPickCancel.Name = "buttonPickCancel";
            this.buttonPickCancel.TabIndex = 4;
            this.buttonPickCancel.Tag = "General_Cancel";
            this.buttonPickCancel.Text = "Cancel";
            this.buttonPickCancel.UseVisualStyleBackColor = true;
            this.buttonPickCancel.Click += OnPickCancelClick;
            // 
            // groupBoxSelectedPrepLine
            // 
            this.groupBoxSelectedPrepLine.Controls.Add(this.CustomTableLayoutPanelCount);
            this.groupBoxSelectedPrepLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelectedPrepLine.Name = "groupBoxSelectedPrepLine";
            this.groupBoxSelectedPrepLine.TabIndex = 29;
            this.groupBoxSelectedPrepLine.TabStop = false;
            this.groupBoxSelectedPrepLine.Tag = "Form_Operation_FeatureDetect_Selection";
            this.groupBoxSelectedPrepLine.Text = "Selection";
            // 
            // CustomTableLayoutPanelCount
            // 
            this.CustomTableLayoutPanelCount.ColumnCount = 6;
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58));
            this.CustomTableLayoutPanelCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28));
            this.CustomTableLayoutPanelCount.Controls.Add(this.buttonPrepLinePrev, 0, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.labelContentPrepLinesSelected, 1, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.labelContentPrepLinesSelectedIdx, 2, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.buttonPrepLineNext, 3, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.labelContentPrepLinesCount, 4, 0);
            this.CustomTableLayoutPanelCount.Controls.Add(this.buttonPrepLineDelete, 5, 0);
            this.CustomTableLayoutPanelCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelCount.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelCount.Name = "CustomTableLayoutPanelCount";
            this.CustomTableLayoutPanelCount.RowCount = 1;
            this.CustomTableLayoutPanelCount.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25));
            this.CustomTableLayoutPanelCount.TabIndex = 10;
            // 
            // labelContentPrepLinesSelected
            // 
            this.labelContentPrepLinesSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelContentPrepLinesSelected.Margin = new System.Windows.Forms.Padding(1);
            this.labelContentPrepLinesSelected.Name = "labelContentPrepLinesSelected";
            this.labelContentPrepLinesSelected.TabIndex = 0;
            this.labelContentPrepLinesSelected.TextAlign = ContentAlignment.MiddleLeft;
            this.labelContentPrepLinesSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelContentPrepLinesSelected.BackColor = Color.White;
            // labelContentPrepLinesSelectedIdx
            // 
            this.labelContentPrepLinesSelectedIdx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelContentPrepLinesSelectedIdx.Margin = new System.Windows.Forms.Padding(1);
            this.labelContentPrepLinesSelectedIdx.Name = "labelContentPrepLinesSelectedIdx";
            this.labelContentPrepLinesSelectedIdx.TabIndex = 0;
            this.labelContentPrepLinesSelectedIdx.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentPrepLinesSelectedIdx.BorderStyle = BorderStyle.FixedSingle;
            this.labelContentPrepLinesSelectedIdx.BackColor = Color.White;
            //
            // labelContentPrepLinesCount
            //
            this.labelContentPrepLinesCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelContentPrepLinesCount.Margin = new System.Windows.Forms.Padding(1);
            this.labelContentPrepLinesCount.Name = "labelContentPrepLinesCount";
            this.labelContentPrepLinesCount.TabIndex = 1;
            this.labelContentPrepLinesCount.TextAlign = ContentAlignment.MiddleCenter;
            this.labelContentPrepLinesCount.BorderStyle = BorderStyle.FixedSingle;
            this.labelContentPrepLinesCount.BackColor = Color.White;
            // 
            // buttonPrepLinePrev
            // 
            this.buttonPrepLinePrev.Anchor = AnchorStyles.Left;
            this.buttonPrepLinePrev.Margin = new Padding(0);
            this.buttonPrepLinePrev.Name = "buttonPrepLinePrev";
            this.buttonPrepLinePrev.TabIndex = 6;
            this.buttonPrepLinePrev.UseVisualStyleBackColor = true;
            this.buttonPrepLinePrev.Click += buttonPrepLinePrev_Click;
            // 
            // buttonPrepLineNext
            // 
            this.buttonPrepLineNext.Anchor = AnchorStyles.Right;
            this.buttonPrepLineNext.Margin = new Padding(0);
            this.buttonPrepLineNext.Name = "buttonPrepLineNext";
            this.buttonPrepLineNext.TabIndex = 7;
            this.buttonPrepLineNext.UseVisualStyleBackColor = true;
            this.buttonPrepLineNext.Click += buttonPrepLineNext_Click;
            // 
            // buttonPrepLineDelete
            // 
            this.buttonPrepLineDelete.Anchor = AnchorStyles.Right;
            this.buttonPrepLineDelete.Margin = new Padding(0);
            this.buttonPrepLineDelete.Name = "buttonPrepLineDelete";
            this.buttonPrepLineDelete.TabIndex = 7;
            this.buttonPrepLineDelete.UseVisualStyleBackColor = true;
            this.buttonPrepLineDelete.Click += buttonPrepLineDelete_Click;

            // Initialize controls
            this.InitializePanelControls();
        }

        #endregion Component Designer generated code
    }
}
