/*
 * Shows the settings for one fixture type. The constructor builds a two-row layout, puts a
 * FixtureSlotSettingsPanel for that type in the upper row and the OK and Cancel buttons in the
 * lower row, then translates the form. OK makes the panel save before closing, while Cancel and
 * Escape close without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.Dental;
using Sylenix.Utils;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
	public class FixtureSlotSettingsDialog : System.Windows.Forms.Form
	{
		private FixtureType mFixtureType;
		private FixtureSlotSettingsPanel mFixtureSettingsPanel;
		private CustomTableLayoutPanel CustomTableLayoutPanel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private CustomTableLayoutPanel CustomTableLayoutPanelButtons;

		public FixtureSlotSettingsDialog(FixtureType fixtureType)
		{
			mFixtureType = fixtureType;

			Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.MachiningSettingsDialog");
			logger.Log_Trace("Begin - Constructor MachiningSettingsDialog");
			
			// Set before InitializeComponent, because the layout scales by font
			// (AutoScaleMode.Font) and is built against this font.
			Font = SystemFonts.MessageBoxFont;

			logger.Log_Trace("Begin - InitializeComponent MachiningSettingsDialog");
			InitializeComponent();
			logger.Log_Trace("End - InitializeComponent MachiningSettingsDialog");

			BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

			logger.Log_Trace("Begin - Create and add FixtureSettingsPanel - MachiningSettingsDialog");
			mFixtureSettingsPanel = new FixtureSlotSettingsPanel(mFixtureType);
			// Cell (0, 0) is the upper row, which takes all the height left over after the fixed
			// 28-pixel button row.
			CustomTableLayoutPanel.Controls.Add(mFixtureSettingsPanel, 0, 0);
			mFixtureSettingsPanel.Dock = DockStyle.Fill;
			logger.Log_Trace("End - Create and add FixtureSettingsPanel");

			Width = 580;
			Height = 400;
			Top = 200;
			Left = 300;

			// Runs after the panel is added, so the panel is already among this form's controls
			// when translation runs.
			MultiLanguageUtil.TranslateCtrl(this);

			logger.Log_Trace("End - Constructor");
		}

		protected override void OnShown(EventArgs e)
		{
			Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.OnShown");
			logger.Log_Trace("Begin - OnShown MachiningSettingsDialog");

			base.OnShown(e);

			logger.Log_Trace("End - OnShown MachiningSettingsDialog");
		}

		/// <summary>
		/// Close dialog in case escape key is pressed.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.ProcessDialogKey");
			logger.Log_Trace("ProcessDialogKey() MachiningSettingsDialog");

			if (keyData == Keys.Escape)
			{
				logger.Log_Trace("Close() - ProcessDialogKey:Escape MachiningSettingsDialog");
				Close();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		private void OnButtonOK_Click(object sender, System.EventArgs e)
		{
			// Only OK saves. The call is skipped once Dispose has set the field to null.
			mFixtureSettingsPanel?.SaveChanges();
			Close();
		}

		private void OnButtonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Set at the end of Dispose(bool), so any later call from the public Dispose, the base
		/// class or the finalizer returns at once.
		/// </summary>
		private bool mHasBeenDisposed = false;

		[EditorBrowsable(EditorBrowsableState.Never)]
		~FixtureSlotSettingsDialog()
		{
			Dispose(false);
		}

		/// <summary>
		/// Hides the inherited Dispose, so it runs only through a reference typed as this class. It
		/// also stops the finalizer.
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (mHasBeenDisposed)
				return;

			// Managed objects are released only when disposing is true. From the finalizer only
			// the flag is set.
			if (disposing)
			{
				components?.Dispose();

				if (buttonOK != null)
				{
					buttonOK.Click -= OnButtonOK_Click;
				}

				if (buttonCancel != null)
				{
					buttonCancel.Click -= OnButtonCancel_Click;
				}

				if (mFixtureSettingsPanel != null)
				{
					mFixtureSettingsPanel.Dispose();
					mFixtureSettingsPanel = null;
				}
			}
			mHasBeenDisposed = true;
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.CustomTableLayoutPanel = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.CustomTableLayoutPanelButtons = new fmInterfaceBase.Components.CustomTableLayoutPanel();
			this.CustomTableLayoutPanelButtons.SuspendLayout();
			this.CustomTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// CustomTableLayoutPanel
			// 
			this.CustomTableLayoutPanel.ColumnCount = 1;
			this.CustomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanel.Controls.Add(this.CustomTableLayoutPanelButtons, 0, 1);
			this.CustomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanel.Name = "CustomTableLayoutPanel";
			this.CustomTableLayoutPanel.RowCount = 2;
			this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.CustomTableLayoutPanel.TabIndex = 0;
			// 
			// CustomTableLayoutPanelButtons
			// 
			this.CustomTableLayoutPanelButtons.ColumnCount = 4;
			this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Width));
			this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize.Width));
			this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
			this.CustomTableLayoutPanelButtons.Controls.Add(this.buttonOK, 1, 0);
			this.CustomTableLayoutPanelButtons.Controls.Add(this.buttonCancel, 2, 0);
			this.CustomTableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomTableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.CustomTableLayoutPanelButtons.Name = "CustomTableLayoutPanelButtons";
			this.CustomTableLayoutPanelButtons.RowCount = 1;
			this.CustomTableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.CustomTableLayoutPanelButtons.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Tag = "General_Cancel";
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(81, 34);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Tag = "General_OK";
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnButtonOK_Click);
			// 
			// FixtureSlotSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CustomTableLayoutPanel);
			this.Name = "FixtureSlotSettingsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Tag = "Form_Settings_Fixtures_Positioning";
			this.Text = "Positioning";
			this.CustomTableLayoutPanelButtons.ResumeLayout(false);
			this.CustomTableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
