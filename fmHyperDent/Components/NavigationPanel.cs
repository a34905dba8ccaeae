/*
 * Builds a three-column table of step buttons, increment inputs and a reset button, and turns
 * their clicks and value changes into the panel's three events; it moves nothing itself. Move and
 * rotate rows are added only when asked for, but both increment inputs always exist, so
 * IncrementOffset and IncrementAngle can be read either way. A direction event carries only the
 * direction and a factor of 1 or 5, so a listener scales it by the current step, read from the
 * properties or collected from IncrementTypeEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Components
{
    /// <summary>
    /// Step buttons that move an object along Z and turn it about Z, the step sizes for both,
    /// and a reset button. A click with Shift held steps five times as far.
    /// </summary>
    public class NavigationPanel : UserControl
    {
        public enum NavigationDir { eMoveZpos, eMoveZneg, eRotaZcw, eRotaZccw }
        public enum IncrementType { Offset, Angle }

        public delegate void NavigationDirEventHandler(NavigationDir nav, double factor);
        public delegate void IncrementTypeEventHandler(IncrementType inc, double val);
        public delegate void ResetEventHandler();

        public event NavigationDirEventHandler NavigationDirEvent;
        public event IncrementTypeEventHandler IncrementTypeEvent;
        public event ResetEventHandler ResetEvent;

        private readonly NumericUpDown mOffset;
        private readonly NumericUpDown mAngle;

        public NavigationPanel(bool showMove, bool showRotate)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 3;
            table.AutoSize = true;

            // Offset starts at 0.1 within 0.01 to 10 with two decimals, and angle starts at 1
            // within 0.1 to 90 with one decimal. The handlers are attached after these start
            // values are set, so no event reports them; listeners must read the properties for the
            // initial steps.
            mOffset = CreateIncrement(0.1m, 2, 0.01m, 10m);
            mAngle = CreateIncrement(1m, 1, 0.1m, 90m);
            mOffset.ValueChanged += (s, e) => IncrementTypeEvent?.Invoke(IncrementType.Offset, (double)mOffset.Value);
            mAngle.ValueChanged += (s, e) => IncrementTypeEvent?.Invoke(IncrementType.Angle, (double)mAngle.Value);

            if (showMove)
            {
                // The table fills its three columns row by row, so each group takes one row of two
                // buttons and its input, and reset starts the following row.
                table.Controls.Add(CreateButton("Z+", NavigationDir.eMoveZpos));
                table.Controls.Add(CreateButton("Z-", NavigationDir.eMoveZneg));
                table.Controls.Add(mOffset);
            }
            if (showRotate)
            {
                table.Controls.Add(CreateButton(MultiLanguageUtil.TranslateStringID("General_RotateCW", "cw"), NavigationDir.eRotaZcw));
                table.Controls.Add(CreateButton(MultiLanguageUtil.TranslateStringID("General_RotateCCW", "ccw"), NavigationDir.eRotaZccw));
                table.Controls.Add(mAngle);
            }

            Button reset = new Button();
            reset.Text = MultiLanguageUtil.TranslateStringID("General_Reset", "Reset");
            reset.Click += (s, e) => ResetEvent?.Invoke();
            table.Controls.Add(reset);

            Controls.Add(table);
        }

        /// <summary>
        /// Step of the moves in mm.
        /// </summary>
        public decimal IncrementOffset => mOffset.Value;

        /// <summary>
        /// Step of the turns in degrees.
        /// </summary>
        public decimal IncrementAngle => mAngle.Value;

        private Button CreateButton(string text, NavigationDir dir)
        {
            Button button = new Button();
            button.Text = text;
            // Shift is read when the click arrives, so holding it at that moment sends factor 5.0,
            // for example five 0.1 mm steps in one click.
            button.Click += (s, e) => NavigationDirEvent?.Invoke(dir, (ModifierKeys & Keys.Shift) == Keys.Shift ? 5.0 : 1.0);
            return button;
        }

        private static NumericUpDown CreateIncrement(decimal value, int decimals, decimal min, decimal max)
        {
            NumericUpDown upDown = new NumericUpDown();
            upDown.DecimalPlaces = decimals;
            upDown.Minimum = min;
            upDown.Maximum = max;
            // The arrow step equals the minimum. The value is set after the bounds, so it is
            // checked against them and not against the control's default range of 0 to 100.
            upDown.Increment = min;
            upDown.Value = value;
            return upDown;
        }
    }
}
