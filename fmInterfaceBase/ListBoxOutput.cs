using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase
{
    /// <summary>
    /// A list box for output messages: each line is drawn in its own colour, and the newest line
    /// is kept in view.
    /// </summary>
    public class ListBoxOutput : ListBox
    {
        private class OutputLine
        {
            public string Text;
            public Color Color;

            public override string ToString()
            {
                return Text;
            }
        }

        public ListBoxOutput()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Adds a line; with overwriteLast the last line is replaced instead (e.g. a progress line).
        /// </summary>
        public void InsertTextLine(string text, Color color, bool overwriteLast)
        {
            OutputLine line = new OutputLine { Text = text ?? string.Empty, Color = color };
            if (overwriteLast && Items.Count > 0)
                Items[Items.Count - 1] = line;
            else
                Items.Add(line);
            TopIndex = Items.Count - 1;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                OutputLine line = Items[e.Index] as OutputLine;
                Color color = line != null ? line.Color : ForeColor;
                if ((e.State & DrawItemState.Selected) != 0)
                    color = SystemColors.HighlightText;
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }
    }
}
