/*
 * Lays out one numeric box per vector coordinate in a single-row table whose columns share the
 * width equally, and reads the edited values back by position. InitControls builds the boxes, so
 * ValueAtPosition needs it to have run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// A row of numeric boxes, one for each coordinate of a vector.
    /// </summary>
    public class VectorLine_NumericUpDown : UserControl
    {
        private readonly List<CustomNumericUpDownControl> mBoxes = new List<CustomNumericUpDownControl>();
        private readonly TableLayoutPanel mTable = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 1 };

        public VectorLine_NumericUpDown()
        {
            Controls.Add(mTable);
        }

        /// <summary>
        /// One box for each value, showing it.
        /// </summary>
        public void InitControls(List<double> values)
        {
            // Clearing the controls, column styles and box list first lets InitControls be called
            // again with a different number of values.
            mTable.Controls.Clear();
            mTable.ColumnStyles.Clear();
            mBoxes.Clear();
            mTable.ColumnCount = values.Count;
            for (int i = 0; i < values.Count; i++)
            {
                // Each column gets an equal percentage; three values give 33.33% each.
                mTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / values.Count));
                // The decimal cast of a double that is NaN or outside decimal's range throws
                // OverflowException.
                var box = new CustomNumericUpDownControl
                {
                    Minimum = decimal.MinValue,
                    Maximum = decimal.MaxValue,
                    DecimalPlaces = Globals.NrDecimalDigits(),
                    Dock = DockStyle.Fill,
                    Value = (decimal)values[i],
                };
                mBoxes.Add(box);
                mTable.Controls.Add(box, i, 0);
            }
        }

        public decimal ValueAtPosition(int index)
        {
            // The index must lie between 0 and the count of the last InitControls call, else the
            // list throws ArgumentOutOfRangeException.
            return mBoxes[index].Value;
        }
    }
}
