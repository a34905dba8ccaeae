/*
 * A WinForms panel lets the user pick one slot of a fixture type and enter an X/Y/Z blank
 * displacement, then turns that into a fixture displacement. The constructor fills the slot combo
 * box with one SlotInfo wrapper per non-null slot. Each selection change raises SlotPosChanged
 * with the chosen slot's info. On first Load, a type with exactly one slot has it preselected.
 * Callers must call CalculateDisplacement before reading Displacement.
 */
using Sylenix.Geo;
using fmHyperDentBase.AppLogic.DAL.Implementations;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.PropertyGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vector3d = Sylenix.Geo.Vector3d;

namespace fmHyperDent.Settings.Panels
{
    public class FixtureSlotAdjustPanel : UserControl
    {
        public delegate void SlotPosChangedHandler(Sylenix.Dental.FixtureSlotInfo info);
        /// <summary>
        /// Raised with null when the selected item is not a SlotInfo.
        /// </summary>
        public event SlotPosChangedHandler SlotPosChanged;

        /// <summary>
        /// May be null, in which case the constructor leaves the slot list empty.
        /// </summary>
        private Sylenix.Dental.FixtureType mFixtureType;

        private IContainer components = null;

        public FixtureSlotAdjustPanel(Sylenix.Dental.FixtureType fixtureType)
        {
            mFixtureType = fixtureType;
            Font = System.Drawing.SystemFonts.MessageBoxFont;
            InitializeComponent();
            fmInterfaceBase.Globals.SetLabelFont(this);
            // Must follow InitializeComponent, which creates the three numeric controls this
            // configures.
            InitializeNumericUpDown();

            if (mFixtureType != null)
            {
                // Slots with null info are skipped, so a combo box index need not equal the slot
                // index. For that reason CalculateDisplacement reads Info.Index, not
                // SelectedIndex.
                for (uint i = 0; i < mFixtureType.NrOfSlots; ++i)
                {
                    var slotInfo = mFixtureType.GetFixtureSlotInfo(i);
                    if (slotInfo != null)
                    {
                        comboBoxSlots.Items.Add(new SlotInfo(slotInfo));
                    }
                }
            }

            // Attached after the list is filled. Detached again in Dispose.
            comboBoxSlots.SelectedIndexChanged += OnSlotsSelectedIndexChanged;
            Load += OnLoad;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Unsubscribing makes the preselection run only on the first Load.
            Load -= OnLoad;
            // The item count check covers a single slot whose info was null and so was never
            // added.
            if (mFixtureType != null && mFixtureType.NrOfSlots == 1 && comboBoxSlots.Items.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, so listeners receive
                // SlotPosChanged for the preselected slot.
                comboBoxSlots.SelectedIndex = 0;
            }
        }

        private void InitializeNumericUpDown()
        {
            // One digit count is shared so all three axes show the same precision.
            var nrOfDigits = Globals.NrDecimalDigits();

            numericUpDownX.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // Each axis accepts -1000 to 1000 in steps of 0.1, enforced by the MinMaxCheck
            // validation mode.
            numericUpDownX.Minimum = -1000;
            numericUpDownX.Maximum = 1000;
            numericUpDownX.Increment = 0.1M;
            numericUpDownX.DecimalPlaces = nrOfDigits;
            numericUpDownX.ValMode = CustomNumericUpDownControl.ValidationMode.MinMaxCheck;
            numericUpDownX.Value = 0;

            numericUpDownY.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numericUpDownY.Minimum = -1000;
            numericUpDownY.Maximum = 1000;
            numericUpDownY.Increment = 0.1M;
            numericUpDownY.DecimalPlaces = nrOfDigits;
            numericUpDownY.ValMode = CustomNumericUpDownControl.ValidationMode.MinMaxCheck;
            numericUpDownY.Value = 0;

            numericUpDownZ.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            numericUpDownZ.Minimum = -1000;
            numericUpDownZ.Maximum = 1000;
            numericUpDownZ.Increment = 0.1M;
            numericUpDownZ.DecimalPlaces = nrOfDigits;
            numericUpDownZ.ValMode = CustomNumericUpDownControl.ValidationMode.MinMaxCheck;
            numericUpDownZ.Value = 0;
        }

        /// <summary>
        /// Only double values are checked: 1.5 or -2.0 give false, 0.3 gives true. Any other type
        /// is accepted.
        /// </summary>
        private bool OnIsValidValue(object val)
        {
            if (val.GetType().Equals(typeof(double)))
            {
                var tmp = (double)val;
                if (Math.Abs(tmp) > 1)
                {
                    return false;
                }
            }

            return true;
        }

        private void OnSlotsSelectedIndexChanged(object sender, EventArgs e)
        {
            Sylenix.Dental.FixtureSlotInfo info = null;

            var cb = sender as ComboBox;
            // The cast is checked, so a null sender or foreign item leaves info null rather than
            // throwing.
            if (cb != null && cb.SelectedItem is SlotInfo val)
            {
                info = val.Info;
            }

            SlotPosChanged?.Invoke(info);
        }

        /// <summary>
        /// Holds the result of the most recent CalculateDisplacement call.
        /// </summary>
        public Vector3d Displacement { get; private set; }
        public void CalculateDisplacement()
        {
            // Falls back to slot index 0 when nothing is selected or the selected wrapper has no
            // info.
            uint selectedIndex = 0;

            if (comboBoxSlots.SelectedItem is SlotInfo selectedValue)
            {
                selectedIndex = selectedValue.Info?.Index ?? 0;
            }

            // The numeric controls hold decimals, so each axis is converted to double for the
            // vector.
            var blankDisplacement = new Vector3d((double)numericUpDownX.Value, (double)numericUpDownY.Value, (double)numericUpDownZ.Value);
            Displacement = mFixtureType.CalculateFixtureDisplacementFromBlankDisplacement(selectedIndex, blankDisplacement);
        }

        protected override void Dispose(bool disposing)
        {
            // Besides disposing components, this detaches the combo box handler and the handler on
            // the type editor's static IsValidValue event.
            if (disposing && (components != null))
            {
                components.Dispose();

                if (comboBoxSlots != null)
                {
                    comboBoxSlots.SelectedIndexChanged -= OnSlotsSelectedIndexChanged;
                }

                NumericUpDownTypeEditor.IsValidValue -= OnIsValidValue;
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
            this.CustomTableLayoutPanelFixtureValues = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            this.labelfixtureDisplacement = new System.Windows.Forms.Label();
            this.numericUpDownX = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.numericUpDownY = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.numericUpDownZ = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.labelAdjust = new System.Windows.Forms.Label();
            this.comboBoxSlots = new System.Windows.Forms.ComboBox();
            this.CustomTableLayoutPanelFixtureValues.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomTableLayoutPanelContent
            // 
            this.Controls.Add(this.CustomTableLayoutPanelContent);
            this.CustomTableLayoutPanelContent.ColumnCount = 2;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Controls.Add(this.labelAdjust, 0, 0);
            this.CustomTableLayoutPanelContent.Controls.Add(this.comboBoxSlots, 1, 0);
            this.CustomTableLayoutPanelContent.Controls.Add(this.labelfixtureDisplacement, 0, 1);
            this.CustomTableLayoutPanelContent.Controls.Add(this.CustomTableLayoutPanelFixtureValues, 1, 1);
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 2;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight));
            this.CustomTableLayoutPanelContent.TabIndex = 1;
            // 
            // labelAdjust
            // 
            this.labelAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAdjust.AutoSize = true;
            this.labelAdjust.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdjust.Name = "labelAdjust";
            this.labelAdjust.TabIndex = 20;
            this.labelAdjust.Tag = "Form_Settings_Fixtures_FromSlotPos";
            this.labelAdjust.Text = "From slot position";
            // 
            // comboBoxSlots
            // 
            this.comboBoxSlots.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSlots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSlots.FormattingEnabled = true;
            this.comboBoxSlots.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSlots.Name = "comboBoxSlots";
            this.comboBoxSlots.TabIndex = 0;
            // 
            // labelfixtureDisplacement
            // 
            this.labelfixtureDisplacement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelfixtureDisplacement.AutoSize = true;
            this.labelfixtureDisplacement.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelfixtureDisplacement.Name = "labelfixtureDisplacement";
            this.labelfixtureDisplacement.TabIndex = 20;
            this.labelfixtureDisplacement.Tag = "Form_Settings_Fixtures_DisplacementXYZ";
            this.labelfixtureDisplacement.Text = "Displacement X/Y/Z";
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
            // FixtureAdjustSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FixtureAdjustSettingsPanel";
            this.CustomTableLayoutPanelFixtureValues.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelFixtureValues;
        private System.Windows.Forms.Label labelfixtureDisplacement;
        private fmInterfaceBase.Components.CustomNumericUpDownControl numericUpDownX;
        private fmInterfaceBase.Components.CustomNumericUpDownControl numericUpDownY;
        private fmInterfaceBase.Components.CustomNumericUpDownControl numericUpDownZ;
        private System.Windows.Forms.Label labelAdjust;
        private System.Windows.Forms.ComboBox comboBoxSlots;
    }

    /// <summary>
    /// Wraps a slot info so the combo box can list it; the box shows ToString as the item text.
    /// </summary>
    public class SlotInfo
    {
        public Sylenix.Dental.FixtureSlotInfo Info { get; private set; }
        public SlotInfo(Sylenix.Dental.FixtureSlotInfo info)
        {
            Info = info;
        }
        public override string ToString()
        {
            // Uses the slot's name, or the translated "General_Default" text with "Default" as
            // fallback when the info is null or its name is empty.
            return (Info == null || string.IsNullOrEmpty(Info.Name))  ? fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Default", "Default") : Info.Name;
        }
    }

}
