using System.ComponentModel;
using fmInterfaceBase.Components;
using fmInterfaceBase.Dialogs;

namespace fmHyperDent.Settings.Dialogs
{
    partial class CategoryMappingSettingsDialog
    {
        private CustomTableLayoutPanel CustomTableLayoutPanel;
        private System.Windows.Forms.CustomTabControl tabControl;
        private System.Windows.Forms.TabPage tabPageCoping;
        private System.Windows.Forms.TabPage tabPageUserDefinedAreas;
        private System.Windows.Forms.TabPage tabPageImplantInterfaces;
        private System.Windows.Forms.TabPage tabPagePlanes;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanel = new CustomTableLayoutPanel();
            this.tabControl = new System.Windows.Forms.CustomTabControl();
            this.tabPageCoping = new System.Windows.Forms.TabPage();
            this.tabPageUserDefinedAreas = new System.Windows.Forms.TabPage();
            this.tabPageImplantInterfaces = new System.Windows.Forms.TabPage();
            this.tabPagePlanes = new System.Windows.Forms.TabPage();
            this.CustomTableLayoutPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();

            // 
            // CustomTableLayoutPanel
            // 
            this.CustomTableLayoutPanel.ColumnCount = 1;
            this.CustomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanel.Controls.Add(this.tabControl, 0, 0);
            this.CustomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.CustomTableLayoutPanel.Name = "CustomTableLayoutPanel";
            this.CustomTableLayoutPanel.RowCount = 2;
            this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.CustomTableLayoutPanel.Size = new System.Drawing.Size(292, 273);
            this.CustomTableLayoutPanel.TabIndex = 0;

            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageCoping);
            this.tabControl.Controls.Add(this.tabPageUserDefinedAreas);
            this.tabControl.Controls.Add(this.tabPageImplantInterfaces);
            this.tabControl.Controls.Add(this.tabPagePlanes);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(286, 267);
            this.tabControl.TabIndex = 0;

            // 
            // tabPageCoping
            // 
            this.tabPageCoping.Location = new System.Drawing.Point(4, 22);
            this.tabPageCoping.Name = "tabPageCoping";
            this.tabPageCoping.Size = new System.Drawing.Size(278, 241);
            this.tabPageCoping.TabIndex = 0;
            this.tabPageCoping.Tag = "Form_Settings_CategoryMappings_Coping";
            this.tabPageCoping.Text = "Coping";
            this.tabPageCoping.UseVisualStyleBackColor = true;

            // 
            // tabPageUserDefinedAreas
            // 
            this.tabPageUserDefinedAreas.Location = new System.Drawing.Point(4, 22);
            this.tabPageUserDefinedAreas.Name = "tabPageUserDefinedAreas";
            this.tabPageUserDefinedAreas.Size = new System.Drawing.Size(278, 241);
            this.tabPageUserDefinedAreas.TabIndex = 1;
            this.tabPageUserDefinedAreas.Tag = "Form_Settings_CategoryMappings_UserDefinedAreas";
            this.tabPageUserDefinedAreas.Text = "User-defined areas";
            this.tabPageUserDefinedAreas.UseVisualStyleBackColor = true;

            // 
            // tabPageImplantInterfaces
            // 
            this.tabPageImplantInterfaces.Location = new System.Drawing.Point(4, 22);
            this.tabPageImplantInterfaces.Name = "tabPageImplantInterfaces";
            this.tabPageImplantInterfaces.Size = new System.Drawing.Size(278, 241);
            this.tabPageImplantInterfaces.TabIndex = 2;
            this.tabPageImplantInterfaces.Tag = "Form_Settings_CategoryMappings_ImplantInterfaces";
            this.tabPageImplantInterfaces.Text = "Implant interfaces";
            this.tabPageImplantInterfaces.UseVisualStyleBackColor = true;

            // 
            // tabPagePlanes
            // 
            this.tabPagePlanes.Location = new System.Drawing.Point(4, 22);
            this.tabPagePlanes.Name = "tabPagePlanes";
            this.tabPagePlanes.Size = new System.Drawing.Size(278, 241);
            this.tabPagePlanes.TabIndex = 3;
            this.tabPagePlanes.Tag = "Form_Settings_CategoryMappings_Planes";
            this.tabPagePlanes.Text = "Planes";
            this.tabPagePlanes.UseVisualStyleBackColor = true;

            // 
            // Additional Controls
            // 
            InitializeAdditionalControls();

            // 
            // Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CustomTableLayoutPanel);
            this.Name = "CategoryMappingSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "Form_Settings_CategoryMappingSettings";
            this.Text = "Category mapping settings";
            this.CustomTableLayoutPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
