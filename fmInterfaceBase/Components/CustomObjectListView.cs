using System;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// The object list of the interface: columns share the width (or the last column fills the
    /// free space), an empty list shows its message, and check marks follow only user clicks
    /// while UserCheck is set.
    /// </summary>
    public class CustomObjectListView : ObjectListView
    {
        public static Color CustomHighlightBackgroundColor { get; } = Color.FromArgb(204, 232, 255);

        /// <summary>
        /// On the first layout every column gets the same width.
        /// </summary>
        public bool InitializeWithUniformColumWidth { get; set; }

        /// <summary>
        /// The last column fills the width the others leave.
        /// </summary>
        public bool UseFreeSpaceFilling { get; set; }

        public ColumnResizeMode ColumResize { get; set; } = ColumnResizeMode.NoResize;

        /// <summary>
        /// While false, check marks can be set only by code, not by clicks.
        /// </summary>
        public bool UserCheck { get; set; } = true;

        private bool mColumnsInitialized = false;

        public void InitializeDefaultEmptyListMessageStyle()
        {
            EmptyListMsg = string.Empty;
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (!UserCheck && (MouseButtons & MouseButtons.Left) != 0)
                ice.NewValue = ice.CurrentValue;
            base.OnItemCheck(ice);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Columns.Count == 0 || ClientSize.Width <= 0)
                return;
            int width = ClientSize.Width;
            if (InitializeWithUniformColumWidth && !mColumnsInitialized || ColumResize == ColumnResizeMode.FillFreeSpaceUniformToAllNonfixedColumns)
            {
                foreach (ColumnHeader column in Columns)
                    column.Width = width / Columns.Count;
                mColumnsInitialized = true;
            }
            else if (UseFreeSpaceFilling || ColumResize != ColumnResizeMode.NoResize)
            {
                int used = 0;
                for (int i = 0; i < Columns.Count - 1; i++)
                    used += Columns[i].Width;
                Columns[Columns.Count - 1].Width = Math.Max(20, width - used);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Items.Count == 0 && !string.IsNullOrEmpty(EmptyListMsg))
                TextRenderer.DrawText(e.Graphics, EmptyListMsg, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
