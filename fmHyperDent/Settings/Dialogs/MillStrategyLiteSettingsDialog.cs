/*
 * Hosts a MillStrategyLiteSettingsPanel in a one-cell layout and sizes the form from the panel's
 * basis size plus the window frame and caption. The panel can close the form through its
 * CloseDialogEvent. A close attempt first calls the panel's CloseDown, which can cancel it. On
 * load, the minimum height is raised so the panel's minimum height fits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
	public class MillStrategyLiteSettingsDialog : System.Windows.Forms.Form
	{
		private MillStrategyLiteSettingsPanel millStrategyPanel;
		private CustomTableLayoutPanel CustomTableLayoutPanel;

		public MillStrategyLiteSettingsDialog()
		{
			// Following line is needed, otherwise SystemFonts would be wrong
			Font = SystemFonts.MessageBoxFont;

			InitializeComponent();

			BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

			MultiLanguageUtil.TranslateCtrl(this);

			Load += OnLoad;
			FormClosing += OnFormClosing;

			// This works only because InitializeComponent has already called
			// InitializePanelControls, which creates the panel.
			millStrategyPanel.CloseDialogEvent += Close;

			// Example: a 600x400 basis size with caption height 23 and frame border 4x4 gives a
			// 608x431 form.
			Size = new Size(millStrategyPanel.BasisPanelSize.Width + SystemInformation.FrameBorderSize.Width * 2,
											millStrategyPanel.BasisPanelSize.Height + (SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height * 2));
		}

		private void InitializePanelControls()
		{
			millStrategyPanel = new MillStrategyLiteSettingsPanel();
			CustomTableLayoutPanel.Controls.Add(millStrategyPanel);
			millStrategyPanel.Margin = new System.Windows.Forms.Padding(2);
			millStrategyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			int nonClientHeight = SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height * 2;
			int minimumHeight = nonClientHeight + millStrategyPanel.GetMinimumHeight();

			// Keeps the current minimum width. Only the height is raised, to the panel's minimum
			// plus the caption and both frame borders.
			MinimumSize = new Size(MinimumSize.Width, minimumHeight);
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			if (millStrategyPanel != null)
			{
				// A false result from CloseDown cancels the close and brings the form back to the
				// front.
				if (!millStrategyPanel.CloseDown())
				{
					e.Cancel = true;
					Activate();
				}
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		private bool mHasBeenDisposed = false;
		[EditorBrowsable(EditorBrowsableState.Never)]
		~MillStrategyLiteSettingsDialog()
		{
			Dispose(false);
		}

		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (mHasBeenDisposed)
				return;

			if (disposing)
			{
				if (components != null)
					components.Dispose();

				FormClosing -= OnFormClosing;

				if (millStrategyPanel != null)
				{
					millStrategyPanel.CloseDialogEvent -= Close;
					millStrategyPanel.Dispose();
					millStrategyPanel = null;
				}
			}
			mHasBeenDisposed = true;
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.CustomTableLayoutPanel = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.SuspendLayout();
			// 
			// CustomTableLayoutPanel
			// 
			this.CustomTableLayoutPanel.ColumnCount = 1;
			this.CustomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanel.Name = "CustomTableLayoutPanel";
			this.CustomTableLayoutPanel.RowCount = 1;
			this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanel.TabIndex = 0;
			this.InitializePanelControls();
			// 
			// MillStrategyLiteSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CustomTableLayoutPanel);
			this.Tag = "Form_Settings_MillStrategyProf_User";
			this.Name = "MillStrategyLiteSettingsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "User milling strategy profiles";
			this.ResumeLayout(false);

		}
	}
}
