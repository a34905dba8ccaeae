/*
 * Shows the calculation list in a user control laid out as a table. The 36-pixel first row takes a
 * toolbar supplied through ToolbarCalcSource, and the filling second row holds the
 * CalcDataGridView. The grid is built and focused inside InitializeComponent. EnableUIManipulation
 * switches only the grid on or off.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Dental;
using brasaRio.DataModels;
using fmInterfaceBase;
using fmInterfaceBase.Components;

#pragma warning disable 1591

namespace brasaRio.UserControls
{
	public class CalcSourceView : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ToolStrip toolbarCalcSource;
        private System.ComponentModel.IContainer components;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private CalcDataGridView calcDataGridView;

        public CalcDataGridView CalculationList { get { return this.calcDataGridView; } }
        
        public System.Windows.Forms.ToolStrip ToolbarCalcSource
		{
			get 
			{
				return this.toolbarCalcSource;
			}
			// Hides the grip and places the toolbar in the first cell of the top row. A null value
			// is only stored.
			set 
			{
				this.toolbarCalcSource = value;
				if (this.toolbarCalcSource != null)
				{
					this.toolbarCalcSource.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
					this.CustomTableLayoutPanelContent.Controls.Add(this.toolbarCalcSource, 0, 0);
				}
			}
		}
        
        public CalcSourceView()
        {
            this.InitializeComponent();
        }

        private void InitializeAdditionalControls()
        {
            this.calcDataGridView.TabIndex = 0;
            this.calcDataGridView.Focus();
        }
        
        /// <summary>
        /// Refreshes the application form's UI builder when a form exists.
        /// </summary>
        public void ObjectsSelected(List<fmCalculationInfo.CalculationInstance> selObj)
        {
            if (Globals.GetApplicationForm() != null)
            {
                Globals.GetApplicationForm().UpdateUIBuilder();
            }
        }

        public void EnableUIManipulation(bool enable)
        {
            if (this.calcDataGridView != null)
            {
                this.calcDataGridView.Enabled = enable;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
		{
            this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.calcDataGridView = new CalcDataGridView();

            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomTableLayoutPanelContent
            // 
            this.CustomTableLayoutPanelContent.ColumnCount = 3;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Controls.Add(this.calcDataGridView, 0, 1);
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 2;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.TabIndex = 0;
            // 
            // calcDataGridView
            // 
            this.calcDataGridView.Dock = DockStyle.Fill;

            this.InitializeAdditionalControls();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.Name = "CalcSourceView";
            
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
