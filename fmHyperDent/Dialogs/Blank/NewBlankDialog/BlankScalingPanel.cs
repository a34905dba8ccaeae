/*
 * Shows one label and one numeric input per axis in a fixed three-row table and hands each value
 * out as a double through ScaleX, ScaleY and ScaleZ. Any input change, typed or set through a
 * property, is forwarded as ValueChangedEvent. Showing, hiding or fixing the panel raises
 * PanelHeightChangedEvent so the host can lay out again, using GetPanelHeight. ScalingInputValid
 * is the check a host applies before accepting the factors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Dialogs.Blank.NewBlankDialog
{
    /// <summary>
    /// Scale factors X, Y and Z of a new blank. Shown fixed, the three inputs are read-only.
    /// </summary>
    public class BlankScalingPanel : UserControl
    {
        public delegate void ValueChangedEventHandler();
        public delegate void PanelHeightChangedEventHandler();

        public event ValueChangedEventHandler ValueChangedEvent;
        public event PanelHeightChangedEventHandler PanelHeightChangedEvent;

        private readonly TableLayoutPanel mTable;
        private readonly NumericUpDown[] mScale = new NumericUpDown[3];

        public BlankScalingPanel()
        {
            Font = SystemFonts.MessageBoxFont;
            mTable = new TableLayoutPanel();
            mTable.Dock = DockStyle.Fill;
            mTable.ColumnCount = 2;
            mTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            string[] axes = new string[] { "X", "Y", "Z" };
            for (int i = 0; i < 3; i++)
            {
                mTable.RowStyles.Add(new RowStyle(SizeType.Absolute, fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight));
                Label label = new Label();
                label.Text = MultiLanguageUtil.TranslateStringID("Math_Scaling", "Scaling") + " " + axes[i];
                label.Anchor = AnchorStyles.Left;
                label.AutoSize = true;
                // Each factor starts at 1 within 0 to 10 in steps of 0.0001. Zero is accepted by
                // the input and is rejected only by ScalingInputValid.
                mScale[i] = new NumericUpDown();
                mScale[i].DecimalPlaces = 4;
                mScale[i].Increment = 0.0001M;
                mScale[i].Minimum = 0M;
                mScale[i].Maximum = 10M;
                mScale[i].Value = 1M;
                mScale[i].Anchor = AnchorStyles.Left | AnchorStyles.Right;
                mScale[i].ValueChanged += new EventHandler(Scale_ValueChanged);
                mTable.Controls.Add(label, 0, i);
                mTable.Controls.Add(mScale[i], 1, i);
            }
            mTable.RowCount = 3;
            Controls.Add(mTable);
            Height = GetPanelHeight();
        }

        /// <summary>
        /// A set value is clamped first, for example 12.5 becomes 10 and -1 becomes 0. A value that
        /// differs from the current one raises ValueChangedEvent.
        /// </summary>
        public double ScaleX { get { return (double)mScale[0].Value; } set { mScale[0].Value = ToDecimal(value); } }

        public double ScaleY { get { return (double)mScale[1].Value; } set { mScale[1].Value = ToDecimal(value); } }

        public double ScaleZ { get { return (double)mScale[2].Value; } set { mScale[2].Value = ToDecimal(value); } }

        /// <summary>
        /// The factors are shown but cannot be changed.
        /// </summary>
        public void Scaling_ShowFixed()
        {
            foreach (NumericUpDown n in mScale)
                n.Enabled = false;
            PanelHeightChangedEvent?.Invoke();
        }

        /// <summary>
        /// Every factor is above zero.
        /// </summary>
        public bool ScalingInputValid()
        {
            return mScale[0].Value > 0 && mScale[1].Value > 0 && mScale[2].Value > 0;
        }

        public int GetPanelHeight()
        {
            // Counts the three fixed rows plus the padding, whether the inputs are visible,
            // enabled or not.
            return 3 * fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight + Padding.Vertical;
        }

        private void Scale_ValueChanged(object sender, EventArgs e)
        {
            ValueChangedEvent?.Invoke();
        }

        private decimal ToDecimal(double value)
        {
            // The cast throws OverflowException for NaN, infinity or a value beyond decimal's
            // range, before any clamping. The first input's bounds serve for all three axes, since
            // every input gets the same range.
            decimal d = (decimal)value;
            return Math.Max(mScale[0].Minimum, Math.Min(mScale[0].Maximum, d));
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PanelHeightChangedEvent?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a newly built delegate detaches the original handler, because delegates for
            // the same method and target compare equal.
            if (disposing)
                foreach (NumericUpDown n in mScale)
                    n.ValueChanged -= new EventHandler(Scale_ValueChanged);
            base.Dispose(disposing);
        }
    }
}
