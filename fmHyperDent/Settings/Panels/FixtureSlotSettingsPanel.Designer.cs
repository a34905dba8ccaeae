namespace fmHyperDent.Settings.Panels
{
    partial class FixtureSlotSettingsPanel
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (buttonReset != null)
                {
                    buttonReset.Click -= OnButtonReset_Click;
                }

                if (buttonAdjust != null)
                {
                    buttonAdjust.Click -= OnButtonAdjust_Click;
                }

                if (mPropertyBag != null)
                {
                    mPropertyBag.GetValue -= PropertyBag_GetValue;
                    mPropertyBag.SetValue -= PropertyBag_SetValue;
                }

                fmInterfaceBase.Windows.PropertyGrid.NumericUpDownTypeEditor.IsValidValue -= OnIsValidValue;

                if (profileOLV != null)
                {
                    profileOLV.SelectionChanged -= OnProfileSelectionChanged;
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();

            this.CustomTableLayoutPanelFixture = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelAdjust = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelFixtureValues = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelTopBar = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSelection = new fmInterfaceBase.Components.CustomTableLayoutPanel();

            this.labelfixtureDisplacement = new System.Windows.Forms.Label();
            this.labelSeparatorLine = new System.Windows.Forms.Label();
            this.numericUpDownX = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.numericUpDownY = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.numericUpDownZ = new fmInterfaceBase.Components.CustomNumericUpDownControl();

            this.labelAdjust = new System.Windows.Forms.Label();

            this.buttonAdjust = new System.Windows.Forms.Button();

            this.profileOLV = new fmInterfaceBase.Components.ProfileObjectListView();
            this.propertyGrid = new fmInterfaceBase.Components.CustomPropertyGrid();

            this.labelHint = new System.Windows.Forms.Label();

            this.buttonReset = new System.Windows.Forms.Button();

            this.pictureBoxSlot = new System.Windows.Forms.PictureBox();

            this.CustomTableLayoutPanelSelection.SuspendLayout();
            this.CustomTableLayoutPanelAdjust.SuspendLayout();
            this.CustomTableLayoutPanelFixture.SuspendLayout();
            this.CustomTableLayoutPanelFixtureValues.SuspendLayout();
            this.CustomTableLayoutPanelTopBar.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomTableLayoutPanelContent
            // 
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.CustomTableLayoutPanelContent.ColumnCount = 2;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelFixture, 0, 0);
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelAdjust, 0, 1);
            this.CustomTableLayoutPanelContent.Controls.Add(this.labelSeparatorLine, 0, 2);
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelTopBar, 0, 3);
            this.CustomTableLayoutPanelContent.Controls.Add(this.profileOLV, 0, 4);
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelSelection, 1, 4);
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 5;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight + 4));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.TabIndex = 1;

            // 
            // CustomTableLayoutPanelFixture
            // 
            this.CustomTableLayoutPanelContent.SetColumnSpan(this.CustomTableLayoutPanelFixture, 2);
            this.CustomTableLayoutPanelFixture.ColumnCount = 2;
            this.CustomTableLayoutPanelFixture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixture.Controls.Add(this.labelfixtureDisplacement, 0, 0);
            this.CustomTableLayoutPanelFixture.Controls.Add(this.CustomTableLayoutPanelFixtureValues, 1, 0);
            this.CustomTableLayoutPanelFixture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelFixture.Name = "CustomTableLayoutPanelFixture";
            this.CustomTableLayoutPanelFixture.RowCount = 1;
            this.CustomTableLayoutPanelFixture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixture.TabIndex = 1;

            // 
            // labelfixtureDisplacement
            // 
            this.labelfixtureDisplacement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelfixtureDisplacement.AutoSize = true;
            this.labelfixtureDisplacement.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelfixtureDisplacement.Name = "labelfixtureDisplacement";
            this.labelfixtureDisplacement.TabIndex = 20;
            this.labelfixtureDisplacement.Tag = "Form_Settings_Fixtures_FixDisplacement";
            this.labelfixtureDisplacement.Text = "Fixture displacement X/Y/Z";

            // 
            // CustomTableLayoutPanelFixtureValues
            // 
            this.CustomTableLayoutPanelFixtureValues.ColumnCount = 3;
            this.CustomTableLayoutPanelFixtureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixtureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixtureValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixtureValues.Controls.Add(this.numericUpDownX, 0, 0);
            this.CustomTableLayoutPanelFixtureValues.Controls.Add(this.numericUpDownY, 1, 0);
            this.CustomTableLayoutPanelFixtureValues.Controls.Add(this.numericUpDownZ, 2, 0);
            this.CustomTableLayoutPanelFixtureValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelFixtureValues.Name = "CustomTableLayoutPanelFixtureValues";
            this.CustomTableLayoutPanelFixtureValues.RowCount = 1;
            this.CustomTableLayoutPanelFixtureValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFixtureValues.TabIndex = 1;

            // 
            // labelSeparatorLine
            // 
            this.CustomTableLayoutPanelContent.SetColumnSpan(this.labelSeparatorLine, 2);

            landaRex.ControlUtil.SetLabelToSeparatorLine(ref this.labelSeparatorLine, System.Windows.Forms.Orientation.Horizontal);

            // 
            // CustomTableLayoutPanelTopBar
            // 
            this.CustomTableLayoutPanelContent.SetColumnSpan(this.CustomTableLayoutPanelTopBar, 2);
            this.CustomTableLayoutPanelTopBar.ColumnCount = 2;
            this.CustomTableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelTopBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelTopBar.Controls.Add(this.labelHint, 0, 0);
            this.CustomTableLayoutPanelTopBar.Controls.Add(this.buttonReset, 1, 0);
            this.CustomTableLayoutPanelTopBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelTopBar.Name = "CustomTableLayoutPanelTopBar";
            this.CustomTableLayoutPanelTopBar.RowCount = 1;
            this.CustomTableLayoutPanelTopBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelTopBar.TabIndex = 1;

            // 
            // labelHint
            // 
            this.labelHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHint.AutoSize = true;
            this.labelHint.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHint.Name = "labelHint";
            this.labelHint.TabIndex = 20;
            this.labelHint.Tag = "Form_Settings_Fixtures_EditSlotPos_Hint";
            this.labelHint.Text = "Specify correction values in the blank coordinate system";

            // 
            // buttonReset
            // 
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Tag = "General_Reset";
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.OnButtonReset_Click);

            // 
            // CustomTableLayoutPanelAdjust
            // 
            this.CustomTableLayoutPanelContent.SetColumnSpan(this.CustomTableLayoutPanelAdjust, 2);
            this.CustomTableLayoutPanelAdjust.ColumnCount = 2;
            this.CustomTableLayoutPanelAdjust.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAdjust.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelAdjust.Controls.Add(this.labelAdjust, 0, 0);
            this.CustomTableLayoutPanelAdjust.Controls.Add(this.buttonAdjust, 1, 0);
            this.CustomTableLayoutPanelAdjust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelAdjust.Name = "CustomTableLayoutPanelAdjust";
            this.CustomTableLayoutPanelAdjust.RowCount = 1;
            this.CustomTableLayoutPanelAdjust.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelAdjust.TabIndex = 1;

            // 
            // labelAdjust
            // 
            this.labelAdjust.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelAdjust.AutoSize = true;
            this.labelAdjust.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjust.Name = "labelAdjust";
            this.labelAdjust.TabIndex = 20;
            this.labelAdjust.Tag = "Form_Settings_Fixtures_AdjustFromTest";
            this.labelAdjust.Text = "Set from test milling";

            // 
            // buttonAdjust
            // 
            this.buttonAdjust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAdjust.Name = "buttonAdjust";
            this.buttonAdjust.TabIndex = 1;
            this.buttonAdjust.Tag = "General_Set";
            this.buttonAdjust.Text = "Set";
            this.buttonAdjust.UseVisualStyleBackColor = true;
            this.buttonAdjust.Click += new System.EventHandler(this.OnButtonAdjust_Click);

            // 
            // profileOLV
            // 
            this.profileOLV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileOLV.Margin = new System.Windows.Forms.Padding(5);

            // 
            // CustomTableLayoutPanelSelection
            // 
            this.CustomTableLayoutPanelSelection.ColumnCount = 1;
            this.CustomTableLayoutPanelSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSelection.Controls.Add(this.propertyGrid, 0, 0);
            this.CustomTableLayoutPanelSelection.Controls.Add(this.pictureBoxSlot, 0, 1);
            this.CustomTableLayoutPanelSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSelection.Name = "CustomTableLayoutPanelSelection";
            this.CustomTableLayoutPanelSelection.RowCount = 2;
            this.CustomTableLayoutPanelSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.CustomTableLayoutPanelSelection.TabIndex = 1;

            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;

            // pictureBoxConnectors
            // 
            this.pictureBoxSlot.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pictureBoxSlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxSlot.Margin = new System.Windows.Forms.Padding(3);
            this.pictureBoxSlot.Name = "pictureBoxConnectors";
            this.pictureBoxSlot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSlot.TabIndex = 24;
            this.pictureBoxSlot.TabStop = false;
            // 
            // FixtureSlotSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FixtureSlotSettingsPanel";
            this.CustomTableLayoutPanelSelection.ResumeLayout(false);
            this.CustomTableLayoutPanelTopBar.ResumeLayout(false);
            this.CustomTableLayoutPanelAdjust.ResumeLayout(false);
            this.CustomTableLayoutPanelFixtureValues.ResumeLayout(false);
            this.CustomTableLayoutPanelFixture.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // Component designer variables
        private System.ComponentModel.IContainer components = null;

        // Custom Controls
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelFixture;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelAdjust;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelFixtureValues;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelTopBar;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelSelection;

        private System.Windows.Forms.Label labelfixtureDisplacement;
        private fmInterfaceBase.Components.CustomNumericUpDownControl numericUpDownX;
        private fmInterfaceBase.Components.CustomNumericUpDownControl numericUpDownY;
        private fmInterfaceBase.Components.CustomNumericUpDownControl numericUpDownZ;

        private System.Windows.Forms.Label labelAdjust;

        private System.Windows.Forms.Button buttonAdjust;

        private System.Windows.Forms.Label labelSeparatorLine;
        private fmInterfaceBase.Components.ProfileObjectListView profileOLV;
        private fmInterfaceBase.Components.CustomPropertyGrid propertyGrid;

        private System.Windows.Forms.Label labelHint;

        private System.Windows.Forms.Button buttonReset;

        private System.Windows.Forms.PictureBox pictureBoxSlot;
    }
}
