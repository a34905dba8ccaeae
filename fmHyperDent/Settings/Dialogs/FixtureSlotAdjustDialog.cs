/*
 * Shows a fixed-size form that hosts a FixtureSlotAdjustPanel for one fixture type above an OK and
 * Cancel button row. The panel's SlotPosChanged event drives the OK button, which starts disabled
 * and is enabled only while the panel reports a non-null slot. OK asks the panel to calculate its
 * displacement and then closes; Cancel and Escape just close. Dispose unhooks the handlers and
 * disposes the panel, and a flag turns later disposal calls into no-ops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using fmHyperDent.AppLogic;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Dialog for adjusting the fixture slot positions from a test milling.
    /// </summary>
    public class FixtureSlotAdjustDialog : Form
    {
        /// <summary>
        /// Adjusts the values.
        /// </summary>
        public FixtureSlotAdjustPanel AdjustPanel { get; private set; }

        // A flag indicating if this instance has been disposed already
        private bool mHasBeenDisposed = false;

        // Wird von der Dispose()-Routine genutzt
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="fixtureType">Type of the fixture.</param>
        public FixtureSlotAdjustDialog(Sylenix.Dental.FixtureType fixtureType)
        {
            // Set before InitializeComponent so the layout, which scales by font, is built under
            // the message box font.
            Font = System.Drawing.SystemFonts.MessageBoxFont;
            InitializeComponent();
            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

            AdjustPanel = new FixtureSlotAdjustPanel(fixtureType);
            AdjustPanel.SlotPosChanged += OnSlotPosChanged;
            CustomTableLayoutPanel.Controls.Add(AdjustPanel, 0, 0);
            AdjustPanel.Dock = DockStyle.Fill;

            // Width is fixed; height is the title bar plus the whole layout panel, so the form
            // just fits its content, and equal minimum and maximum sizes stop any resizing.
            Width = 480;
            Height = landaRex.ControlUtil.GetTitleBarHeight(this) + 
                     (Int32)landaRex.ControlUtil.GetControlAbsoluteHeight(CustomTableLayoutPanel, false);
            MinimumSize = new Size(Width, Height);
            MaximumSize = new Size(Width, Height);

            //--------------------------
            // Localization
            //--------------------------
            MultiLanguageUtil.TranslateCtrl(this);
        }


        private void OnSlotPosChanged(Sylenix.Dental.FixtureSlotInfo info)
        {
            // A null slot means no usable position, so OK stays disabled until the panel reports
            // one.
            buttonOK.Enabled = info != null;
        }

        /// <summary>
        /// Closes the form when the Escape key is pressed.
        /// </summary>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                // Returning true marks Escape as handled so the base class does not process it
                // further.
                return true;
            }
            else return base.ProcessDialogKey(keyData);
        }

        void OnButtonOK_Click(object sender, EventArgs e)
        {
            // The displacement is calculated before Close while the panel still exists; the null
            // check covers a call after Dispose has cleared AdjustPanel.
            AdjustPanel?.CalculateDisplacement();
            Close();
        }    

        void OnButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Finalizer; Dispose() aufrufen
        /// </summary>
        ~FixtureSlotAdjustDialog()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets Disposed on the form.
        /// </summary>
        public new void Dispose()
        {
            // This method hides the inherited Dispose, so it runs only through a reference typed
            // as this class; SuppressFinalize keeps the finalizer from repeating the cleanup.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources of the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // If the instance has already been disposed skipps this function
            if (mHasBeenDisposed) return;

            // Managed members are touched only when disposing is true, because on the finalizer
            // path they may already have been collected.
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (buttonOK != null)
                {
                    buttonOK.Click -= OnButtonOK_Click;
                }
                if (buttonCancel != null)
                {
                    buttonCancel.Click -= OnButtonCancel_Click;
                }
                if (AdjustPanel != null)
                {
                    AdjustPanel.SlotPosChanged -= OnSlotPosChanged;
                    AdjustPanel.Dispose();
                    AdjustPanel = null;
                }
            }

            // The flag is set before base.Dispose, so any later call returns at the guard above.
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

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
            this.CustomTableLayoutPanel.Controls.Add(this.CustomTableLayoutPanelButtons, 0, 2);
            this.CustomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanel.Name = "CustomTableLayoutPanel";
            this.CustomTableLayoutPanel.RowCount = 3;
            this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.CustomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.CustomTableLayoutPanel.TabIndex = 0;

            //
            // CustomTableLayoutPanelButtons
            //
            this.CustomTableLayoutPanelButtons.ColumnCount = 4;
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDialogButtonAndMarginSize.Width));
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
            //  buttonCancel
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
            //  buttonOK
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
            this.buttonOK.Enabled = false;

            
            // 
            // FixtureAdjustSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CustomTableLayoutPanel);
            this.Name = "FixtureAdjustSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "Form_Settings_Fixtures_AdjustFromTest";
            this.Text = "Set from test milling";

            this.CustomTableLayoutPanelButtons.ResumeLayout(false);
            this.CustomTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Row 0 of this panel receives the adjust panel in the constructor, row 1 is a 4-pixel gap
        /// and row 2 the 28-pixel button row.
        /// </summary>
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelButtons;
        #endregion

    }
}
