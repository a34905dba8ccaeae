#pragma warning disable RCS1129 // Remove unnecessary field initialization.
#pragma warning disable IDE0005
#pragma warning restore IDE1006 // Naming Styles

namespace fmHyperDent
{
    public partial class OperationConnectorPanel : fmInterfaceBase.OperationBasePanel
    {
        private void InitializeComponentMode()
        {
            CustomTableLayoutPanelConnectorParam.SetColumnSpan(this.groupBoxMode, 2);
            this.groupBoxMode.Controls.Add(this.CustomTableLayoutPanelMode);
            this.groupBoxMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMode.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.TabIndex = 21;
            this.groupBoxMode.TabStop = false;
            this.groupBoxMode.Tag = "General_Mode";
            this.groupBoxMode.Text = "Mode";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Tag = "Form_Operation_SetConnectors_SupportPin_Set";
            this.label1.Text = "Set support pins";
            // 
            // CustomTableLayoutPanelMode
            // 
            this.CustomTableLayoutPanelMode.ColumnCount = 2;
            this.CustomTableLayoutPanelMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelMode.Controls.Add(this.radioButtonAutomaticMode, 0, 0);
            this.CustomTableLayoutPanelMode.Controls.Add(this.CustomTableLayoutPanelSetAllConnectorsButton, 1, 0);
            this.CustomTableLayoutPanelMode.Controls.Add(this.radioButtonManualMode, 0, 1);
            this.CustomTableLayoutPanelMode.Controls.Add(this.radioButtonTraverse, 0, 2);
            this.CustomTableLayoutPanelMode.Controls.Add(this.radioButtonScrewchannel, 1, 2);
            this.CustomTableLayoutPanelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelMode.Name = "CustomTableLayoutPanelMode";
            this.CustomTableLayoutPanelMode.RowCount = 3;
            this.CustomTableLayoutPanelMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelMode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelMode.TabIndex = 20;
            // 
            // radioButtonManualMode
            // 
            this.radioButtonManualMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonManualMode.AutoSize = true;
            this.radioButtonManualMode.Checked = true;
            this.radioButtonManualMode.Name = "radioButtonManualMode";
            this.radioButtonManualMode.TabIndex = 0;
            this.radioButtonManualMode.TabStop = true;
            this.radioButtonManualMode.Tag = "General_Manual";
            this.radioButtonManualMode.Text = "Manual";
            this.radioButtonManualMode.UseVisualStyleBackColor = true;
            this.radioButtonManualMode.CheckedChanged += new System.EventHandler(this.radioButtonManualMode_CheckedChanged);
            // 
            // radioButtonTraverse
            // 
            this.radioButtonTraverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonTraverse.AutoSize = true;
            this.radioButtonTraverse.Name = "radioButtonTraverse";
            this.radioButtonTraverse.TabIndex = 1;
            this.radioButtonTraverse.Tag = "Milling_Traverse";
            this.radioButtonTraverse.Text = "Traverse";
            this.radioButtonTraverse.UseVisualStyleBackColor = true;
            this.radioButtonTraverse.CheckedChanged += new System.EventHandler(this.radioButtonTraverse_CheckedChanged);
            // 
            // radioButtonScrewchannel
            // 
            this.radioButtonScrewchannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonScrewchannel.AutoSize = true;
            this.radioButtonScrewchannel.Name = "radioButtonTraverse";
            this.radioButtonScrewchannel.TabIndex = 1;
            this.radioButtonScrewchannel.Tag = "Milling_ScrewchannelConnector";
            this.radioButtonScrewchannel.Text = "Screw channel connector";
            this.radioButtonScrewchannel.UseVisualStyleBackColor = true;
            this.radioButtonScrewchannel.CheckedChanged += new System.EventHandler(this.radioButtonScrewchannel_CheckedChanged);
            // 
            // radioButtonAutomaticMode
            // 
            this.radioButtonAutomaticMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonAutomaticMode.AutoSize = true;
            this.radioButtonAutomaticMode.Name = "radioButtonAutomaticMode";
            this.radioButtonAutomaticMode.TabIndex = 1;
            this.radioButtonAutomaticMode.Tag = "General_Automatic";
            this.radioButtonAutomaticMode.Text = "Automatic";
            this.radioButtonAutomaticMode.UseVisualStyleBackColor = true;
            this.radioButtonAutomaticMode.CheckedChanged += new System.EventHandler(this.radioButtonAutomaticMode_CheckedChanged);
            // 
            // buttonSetAllConnectors
            // 
            this.buttonSetAllConnectors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSetAllConnectors.AutoSize = true;
            this.buttonSetAllConnectors.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.buttonSetAllConnectors.Name = "buttonSetAllConnectors";
            this.buttonSetAllConnectors.TabIndex = 29;
            this.buttonSetAllConnectors.UseVisualStyleBackColor = true;
            this.buttonSetAllConnectors.Click += new System.EventHandler(this.buttonSetAllConnectors_Click);
            this.buttonSetAllConnectors.Tag = "Form_Operation_SetConnectors_TAPIA";
            this.buttonSetAllConnectors.Text = "take ALL parts into account";
            // 
            // CustomTableLayoutPanelSetAllConnectorsButton
            // 
            this.CustomTableLayoutPanelSetAllConnectorsButton.ColumnCount = 2;
            this.CustomTableLayoutPanelSetAllConnectorsButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSetAllConnectorsButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSetAllConnectorsButton.Controls.Add(this.buttonSetAllConnectors, 0, 0);
            this.CustomTableLayoutPanelSetAllConnectorsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSetAllConnectorsButton.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSetAllConnectorsButton.Name = "CustomTableLayoutPanelSetAllConnectorsButton";
            this.CustomTableLayoutPanelSetAllConnectorsButton.RowCount = 1;
            this.CustomTableLayoutPanelSetAllConnectorsButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSetAllConnectorsButton.TabIndex = 28;
        }

        private void InitializeComponentGeneral()
        {

            CustomTableLayoutPanelConnectorParam.SetColumnSpan(this.groupBoxGenerals, 2);
            this.groupBoxGenerals.Controls.Add(this.CustomTableLayoutPanelGenerals);
            this.groupBoxGenerals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGenerals.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxGenerals.Name = "groupBoxGenerals";
            this.groupBoxGenerals.TabIndex = 21;
            this.groupBoxGenerals.TabStop = false;
            this.groupBoxGenerals.Tag = "Menu_Settings_General";
            this.groupBoxGenerals.Text = "General";
            // 
            // CustomTableLayoutPanelGenerals
            // 
            this.CustomTableLayoutPanelGenerals.ColumnCount = 2;
            this.CustomTableLayoutPanelGenerals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelGenerals.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.labelShapeType, 0, 0);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.comboBoxShapeType, 1, 0);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.labelAngle, 0, 1);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelAngle, 1, 1);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.labelDiameter, 0, 2);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelSize, 1, 2);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.labelWidth, 0, 3);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelWidth, 1, 3);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.labelDistToPrep, 0, 4);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelDistToPrep, 1, 4);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.labelIgnoreEquator, 0, 5);
            this.CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelIgnoreEquator, 1, 5);
            this.CustomTableLayoutPanelGenerals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelGenerals.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelGenerals.Name = "CustomTableLayoutPanelGenerals";
            this.CustomTableLayoutPanelGenerals.RowCount = 7;
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelGenerals.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelGenerals.TabIndex = 0;
        }

        private void InitializeComponentGeneralShapeType()
        {

            //labelShapeType
            // 
            this.labelShapeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelShapeType.AutoSize = true;
            this.labelShapeType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelShapeType.Location = new System.Drawing.Point(5, 572);
            this.labelShapeType.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.labelShapeType.Name = "labelShapeType";
            this.labelShapeType.Size = new System.Drawing.Size(137, 13);
            this.labelShapeType.TabIndex = 1;
            this.labelShapeType.Tag = "Form_Settings_Connector_ShapeType";
            this.labelShapeType.Text = "Shape";
            // 
            // comboBoxShapeType
            // 
            this.comboBoxShapeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxShapeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShapeType.FormattingEnabled = true;
            this.comboBoxShapeType.Name = "comboBoxShapeType";
            this.comboBoxShapeType.TabIndex = 3;
        }

        private void InitializeComponentGeneralAngle()
        {
            // 
            // labelAngle
            // 
            this.labelAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAngle.AutoSize = true;
            this.labelAngle.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.TabIndex = 4;
            this.labelAngle.Tag = "Math_Angle";
            this.labelAngle.Text = "Angle";
            // 
            // CustomTableLayoutPanelAngle
            // 
            this.CustomTableLayoutPanelAngle.ColumnCount = 2;
            this.CustomTableLayoutPanelAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelAngle.Controls.Add(this.labelAngleDeg, 1, 0);
            this.CustomTableLayoutPanelAngle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelAngle.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelAngle.Name = "CustomTableLayoutPanelAngle";
            this.CustomTableLayoutPanelAngle.RowCount = 1;
            this.CustomTableLayoutPanelAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAngle.TabIndex = 9;
            // 
            // labelAngleDeg
            // 
            this.labelAngleDeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAngleDeg.AutoSize = true;
            this.labelAngleDeg.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAngleDeg.Name = "labelAngleDeg";
            this.labelAngleDeg.TabIndex = 0;
            this.labelAngleDeg.Tag = "Math_Degrees_Short";
            this.labelAngleDeg.Text = "deg";
            this.labelAngleDeg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        private void InitializeComponentGeneralDiameter()
        {
            // 
            // labelDiameter
            // 
            this.labelDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDiameter.AutoSize = true;
            this.labelDiameter.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiameter.Name = "labelDiameter";
            this.labelDiameter.TabIndex = 5;
            this.labelDiameter.Tag = "Math_Diameter";
            this.labelDiameter.Text = "Diameter";
            // 
            // CustomTableLayoutPanelSize
            // 
            this.CustomTableLayoutPanelSize.ColumnCount = 2;
            this.CustomTableLayoutPanelSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSize.Controls.Add(this.labelDiameterMM, 1, 0);
            this.CustomTableLayoutPanelSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSize.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSize.Name = "CustomTableLayoutPanelSize";
            this.CustomTableLayoutPanelSize.RowCount = 1;
            this.CustomTableLayoutPanelSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSize.TabIndex = 10;
            // 
            // labelDiameterMM
            // 
            this.labelDiameterMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDiameterMM.AutoSize = true;
            this.labelDiameterMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiameterMM.Name = "labelDiameterMM";
            this.labelDiameterMM.TabIndex = 0;
            this.labelDiameterMM.Tag = "Math_Millimeter_Short";
            this.labelDiameterMM.Text = "mm";
            this.labelDiameterMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }



        private void InitializeComponentGeneralHeight()
        {
            // 
            // labelHeight
            // 
            this.labelHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeight.AutoSize = true;
            this.labelHeight.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.TabIndex = 5;
            this.labelHeight.Tag = "Math_Height";
            this.labelHeight.Text = "Height";
        }

        private void InitializeComponentGeneralWidth()
        {
            // 
            // labelWidth
            // 
            this.labelWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWidth.AutoSize = true;
            this.labelWidth.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.TabIndex = 5;
            this.labelWidth.Tag = "Math_Width";
            this.labelWidth.Text = "Width";
            // 
            // CustomTableLayoutPanelWidth
            // 
            this.CustomTableLayoutPanelWidth.ColumnCount = 2;
            this.CustomTableLayoutPanelWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelWidth.Controls.Add(this.labelWidthMM, 1, 0);
            this.CustomTableLayoutPanelWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelWidth.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelWidth.Name = "CustomTableLayoutPanelWidth";
            this.CustomTableLayoutPanelWidth.RowCount = 1;
            this.CustomTableLayoutPanelWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelWidth.TabIndex = 10;
            // 
            // labelWidthMM
            // 
            this.labelWidthMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWidthMM.AutoSize = true;
            this.labelWidthMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidthMM.Name = "labelWidthMM";
            this.labelWidthMM.TabIndex = 0;
            this.labelWidthMM.Tag = "Math_Millimeter_Short";
            this.labelWidthMM.Text = "mm";
            this.labelWidthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        private void InitializeComponentGeneralDistToPrep()
        {
            // 
            // labelDistToPrep
            // 
            this.labelDistToPrep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDistToPrep.AutoSize = true;
            this.labelDistToPrep.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDistToPrep.Name = "labelDistToPrep";
            this.labelDistToPrep.TabIndex = 6;
            this.labelDistToPrep.Tag = "Form_Operation_SetConnectors_SupportPin_DistToPrep";
            this.labelDistToPrep.Text = "Dist to prep:";
            // 
            // CustomTableLayoutPanelDistToPrep
            // 
            this.CustomTableLayoutPanelDistToPrep.ColumnCount = 2;
            this.CustomTableLayoutPanelDistToPrep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelDistToPrep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelDistToPrep.Controls.Add(this.labelDistToPrepMM, 1, 0);
            this.CustomTableLayoutPanelDistToPrep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelDistToPrep.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelDistToPrep.Name = "CustomTableLayoutPanelDistToPrep";
            this.CustomTableLayoutPanelDistToPrep.RowCount = 1;
            this.CustomTableLayoutPanelDistToPrep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelDistToPrep.TabIndex = 11;
            // 
            // labelDistToPrepMM
            // 
            this.labelDistToPrepMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDistToPrepMM.AutoSize = true;
            this.labelDistToPrepMM.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDistToPrepMM.Name = "labelDistToPrepMM";
            this.labelDistToPrepMM.TabIndex = 0;
            this.labelDistToPrepMM.Tag = "Math_Millimeter_Short";
            this.labelDistToPrepMM.Text = "mm";
            this.labelDistToPrepMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }
    }
}
