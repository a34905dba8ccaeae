namespace brasaRio.UserControls
{
    public class CalcMergeInteraction : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelMerge;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelBlankName;
        private System.Windows.Forms.ToolStrip toolbarCalcMerge;
        private fmInterfaceBase.ListBoxOutput mListBoxMessages;
        private System.Windows.Forms.Label labelMergeName;
        private fmInterfaceBase.Components.CustomTextBox textBoxMergeName;

        private delegate void MessageOuputEvent(object pSender, string msg, bool overwriteLast, fmHyperDent.API.MsgLevel level, fmHyperDent.API.MsgSeverity severity);

        public System.Windows.Forms.ToolStrip ToolbarCalcMerge
        {
            get
            {
                return this.toolbarCalcMerge;
            }
            set
            {
                this.toolbarCalcMerge = value;
                if (this.toolbarCalcMerge != null)
                {
                    this.toolbarCalcMerge.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
                    this.CustomTableLayoutPanelMerge.Controls.Add(this.toolbarCalcMerge, 0, 1);
                }
            }
        }

        public string BlankName
        {
            get
            {
                if (this.textBoxMergeName == null)
                {
                    return string.Empty;
                }
                return this.textBoxMergeName.Text;
            }
        }

        public void SetFocusOnTextBoxMergeName()
        {
            if (this.textBoxMergeName != null)
            {
                this.textBoxMergeName.Focus();
                this.textBoxMergeName.SelectAll();
            }
        }

        public CalcMergeInteraction()
        {
            this.InitializeComponent();
        }

        private void InitializeAdditionalControls()
        {
            this.InitializeProgressBar();
        }

        private void InitializeProgressBar()
        {
            this.mListBoxMessages = new fmInterfaceBase.ListBoxOutput();
            this.mListBoxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mListBoxMessages.FormattingEnabled = true;
            this.mListBoxMessages.IntegralHeight = false;
            this.mListBoxMessages.Name = "mListBoxMessages";
            this.mListBoxMessages.TabIndex = 0;
            this.CustomTableLayoutPanelMerge.Controls.Add(this.mListBoxMessages, 0, 2);
        }

        public void ClearMessageOutput()
        {
            if (this.mListBoxMessages != null)
            {
                this.mListBoxMessages.Items.Clear();
            }
        }

        public void MessageOutput(object pSender, string msg, bool overwriteLast, fmHyperDent.API.MsgLevel level, fmHyperDent.API.MsgSeverity severity)
        {
            if (this.mListBoxMessages != null)
            {
                this.mListBoxMessages.InsertTextLine(msg, severity == fmHyperDent.API.MsgSeverity.MsgError ? System.Drawing.Color.Red : System.Drawing.Color.Black, overwriteLast);
            }
        }

        public void ObjectsChecked(System.Collections.Generic.List<fmCalculationInfo.CalculationInstance> checkedCalcInstances)
        {
            if (this.textBoxMergeName != null)
            {
                if (checkedCalcInstances != null && checkedCalcInstances.Count >= 2)
                {
                    this.textBoxMergeName.Enabled = true;

                    if (this.textBoxMergeName.Text == null || this.textBoxMergeName.Text.Equals(string.Empty))
                    {
                        string NewMergeIdentifier = System.Guid.NewGuid().ToString();
                        this.textBoxMergeName.Text = Sylenix.Utils.Crc32.Crc32FromString(NewMergeIdentifier).ToString();
                    }
                }
                else
                {
                    this.textBoxMergeName.Enabled = false;
                    this.textBoxMergeName.Text = string.Empty;
                }
            }
        }

        public void EnableUIManipulation(bool enable)
        {
            if (this.ToolbarCalcMerge != null)
            {
                this.ToolbarCalcMerge.Enabled = enable;
            }

            if (this.textBoxMergeName != null)
            {
                this.textBoxMergeName.Enabled = enable;
            }
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
			CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			CustomTableLayoutPanelMerge = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			CustomTableLayoutPanelBlankName = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			labelMergeName = new System.Windows.Forms.Label();
			textBoxMergeName = new fmInterfaceBase.Components.CustomTextBox();
			CustomTableLayoutPanelBlankName.SuspendLayout();
			CustomTableLayoutPanelMerge.SuspendLayout();
			CustomTableLayoutPanelContent.SuspendLayout();
			this.SuspendLayout();
			//
			// CustomTableLayoutPanelContent
			//
			this.CustomTableLayoutPanelContent.ColumnCount = 1;
			this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelMerge, 0, 0);
			this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
			this.CustomTableLayoutPanelContent.RowCount = 1;
			this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelContent.TabIndex = 0;
			//
			// CustomTableLayoutPanelMerge
			//
			this.CustomTableLayoutPanelMerge.ColumnCount = 1;
			this.CustomTableLayoutPanelMerge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelMerge.Controls.Add(this.CustomTableLayoutPanelBlankName, 0, 0);
			this.CustomTableLayoutPanelMerge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelMerge.Name = "CustomTableLayoutPanelMerge";
			this.CustomTableLayoutPanelMerge.RowCount = 3;
			this.CustomTableLayoutPanelMerge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelMerge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.CustomTableLayoutPanelMerge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelMerge.TabIndex = 0;
			//
			// CustomTableLayoutPanelBlankName
			//
			this.CustomTableLayoutPanelBlankName.ColumnCount = 2;
			this.CustomTableLayoutPanelBlankName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth));
			this.CustomTableLayoutPanelBlankName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelBlankName.Controls.Add(this.labelMergeName, 0, 0);
			this.CustomTableLayoutPanelBlankName.Controls.Add(this.textBoxMergeName, 1, 0);
			this.CustomTableLayoutPanelBlankName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelBlankName.Name = "CustomTableLayoutPanelBlankName";
			this.CustomTableLayoutPanelBlankName.RowCount = 1;
			this.CustomTableLayoutPanelBlankName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelBlankName.TabIndex = 0;
			//
			// labelMergeName
			//
			this.labelMergeName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelMergeName.AutoSize = true;
			this.labelMergeName.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)(0));
			this.labelMergeName.Name = "labelMergeName";
			this.labelMergeName.TabIndex = 4;
			this.labelMergeName.Tag = "Form_Settings_Blank_Name";
			this.labelMergeName.Text = "Blank name";
			//
			// textBoxMergeName
			//
			this.textBoxMergeName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxMergeName.Name = "textBoxMergeName";
			this.textBoxMergeName.TabIndex = 5;
			//
			// CalcMergeInteraction
			//
			this.InitializeAdditionalControls();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CustomTableLayoutPanelContent);
			this.Name = "CalcSelectionInfo";
			CustomTableLayoutPanelBlankName.ResumeLayout(false);
			CustomTableLayoutPanelMerge.ResumeLayout(false);
			CustomTableLayoutPanelContent.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
