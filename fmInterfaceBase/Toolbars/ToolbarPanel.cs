using System.Windows.Forms;

namespace fmInterfaceBase.Toolbars
{
    /// <summary>
    /// A row of tool controls placed side by side.
    /// </summary>
    public class ToolbarPanel : TableLayoutPanel
    {
        public ToolbarPanel()
        {
            RowCount = 1;
            ColumnCount = 0;
            AutoSize = true;
        }

        /// <summary>
        /// Places the control in the cell (column, row), the column the given width wide.
        /// </summary>
        public void AddCustomControl(Control control, int column, int row, int width)
        {
            while (ColumnCount <= column)
            {
                ColumnCount++;
                ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
            ColumnStyles[column] = new ColumnStyle(SizeType.Absolute, width);
            Controls.Add(control, column, row);
        }

        /// <summary>
        /// Removes and disposes the panel's controls.
        /// </summary>
        public void CloseControl()
        {
            foreach (Control c in new System.Collections.ArrayList(Controls))
            {
                (c as RadioButtonToolbar)?.CloseControl();
                c.Dispose();
            }
            Controls.Clear();
        }
    }

    /// <summary>
    /// Radio buttons in a row or column, of which one is checked.
    /// </summary>
    public class RadioButtonToolbar : FlowLayoutPanel
    {
        private const int ButtonSize = 32;

        public RadioButtonToolbar(Orientation orientation)
        {
            FlowDirection = orientation == Orientation.Horizontal ? FlowDirection.LeftToRight : FlowDirection.TopDown;
            WrapContents = false;
        }

        public void AddRadioButton(RadioButton button)
        {
            button.Size = new System.Drawing.Size(ButtonSize, ButtonSize);
            button.Dock = DockStyle.None;
            Controls.Add(button);
        }

        /// <summary>
        /// Size the buttons take together.
        /// </summary>
        public System.Drawing.Size PanelSize
        {
            get
            {
                int n = Controls.Count;
                return FlowDirection == FlowDirection.LeftToRight
                    ? new System.Drawing.Size(n * ButtonSize, ButtonSize)
                    : new System.Drawing.Size(ButtonSize, n * ButtonSize);
            }
        }

        /// <summary>
        /// Name of the checked button; setting it checks that button.
        /// </summary>
        public string CheckedButton
        {
            get
            {
                foreach (Control c in Controls)
                {
                    if (c is RadioButton rb && rb.Checked)
                        return rb.Name;
                }
                return string.Empty;
            }
            set
            {
                foreach (Control c in Controls)
                {
                    if (c is RadioButton rb)
                        rb.Checked = rb.Name == value;
                }
            }
        }

        public void CloseControl()
        {
            Controls.Clear();
        }
    }
}
