using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using landaRex;
using Sylenix.Dental;
using InfoBox;
using BrightIdeasSoftware;

namespace fmHyperDent.Settings.Panels
{
	partial class CategoryMappingCommonSettingsPanel
	{
		/// <summary>
		/// Variable der Designerunterstützung.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.groupBoxData = new System.Windows.Forms.GroupBox();
			this.CustomTableLayoutPanelData = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.labelNumber = new System.Windows.Forms.Label();
			this.panelContent.SuspendLayout();
			this.CustomTableLayoutPanelContent.SuspendLayout();
			this.groupBoxData.SuspendLayout();
			this.CustomTableLayoutPanelData.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.CustomTableLayoutPanelContent);
			// 
			// CustomTableLayoutPanelContent
			// 
			this.CustomTableLayoutPanelContent.ColumnCount = 1;
			this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelContent.Controls.Add(this.groupBoxData, 0, 0);
			this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelContent.Location = new System.Drawing.Point(0, 0);
			this.CustomTableLayoutPanelContent.Margin = new System.Windows.Forms.Padding(4);
			this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
			this.CustomTableLayoutPanelContent.RowCount = 1;
			this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelContent.Size = new System.Drawing.Size(469, 317);
			this.CustomTableLayoutPanelContent.TabIndex = 4;
			// 
			// groupBoxData
			// 
			this.groupBoxData.Controls.Add(this.CustomTableLayoutPanelData);
			this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxData.Location = new System.Drawing.Point(4, 4);
			this.groupBoxData.Margin = new System.Windows.Forms.Padding(4);
			this.groupBoxData.Name = "groupBoxData";
			this.groupBoxData.Padding = new System.Windows.Forms.Padding(4);
			this.groupBoxData.Size = new System.Drawing.Size(461, 309);
			this.groupBoxData.TabIndex = 2;
			this.groupBoxData.TabStop = false;
			this.groupBoxData.Tag = "General_Data";
			this.groupBoxData.Text = "Data";
			// 
			// CustomTableLayoutPanelData
			// 
			this.CustomTableLayoutPanelData.ColumnCount = 2;
			this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
			this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelData.Controls.Add(this.labelNumber, 0, 0);
			this.CustomTableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelData.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
			this.CustomTableLayoutPanelData.Name = "CustomTableLayoutPanelData";
			this.CustomTableLayoutPanelData.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CustomTableLayoutPanelData.RowCount = 2;
			this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this.CustomTableLayoutPanelData.TabIndex = 0;
			// 
			// labelNumber
			// 
			this.labelNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelNumber.AutoSize = true;
			this.labelNumber.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNumber.Location = new System.Drawing.Point(4, 8);
			this.labelNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(156, 13);
			this.labelNumber.Tag = "General_Number";
			this.labelNumber.Text = "Number";
			// 
			// CategoryMappingCommonSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.Name = "CategoryMappingCommonSettingsPanel";
			this.panelContent.ResumeLayout(false);
			this.CustomTableLayoutPanelContent.ResumeLayout(false);
			this.groupBoxData.ResumeLayout(false);
			this.CustomTableLayoutPanelData.ResumeLayout(false);
			this.CustomTableLayoutPanelData.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
		private System.Windows.Forms.GroupBox groupBoxData;
		private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelData;
		private System.Windows.Forms.Label labelNumber;
	}
}
