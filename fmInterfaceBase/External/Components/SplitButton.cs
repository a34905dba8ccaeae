/*
 * Button that offers several modes through a drop-down menu. AddOptionItem adds a menu item and
 * its identifier. The first mode added becomes current, and choosing a menu item switches the
 * mode, copying that item's text and image onto the button. When ShowSplit is set, a strip 16
 * pixels wide at the right edge shows an arrow, and pressing there opens the menu instead of
 * clicking the button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.External.Components
{
    /// <summary>
    /// Button with a drop-down of modes: the chosen mode (identifier, text, image) is what the
    /// button shows and what GetCurrentModusIdentifier reports.
    /// </summary>
    public class SplitButton : Button
    {
        private readonly ContextMenuStrip mMenu = new ContextMenuStrip();
        private readonly List<string> mIdentifiers = new List<string>();
        /// <summary>
        /// Empty before any mode is added and after ClearOptionItems.
        /// </summary>
        private string mCurrent = string.Empty;
        private bool mShowSplit;

        public bool ShowSplit
        {
            get { return mShowSplit; }
            // Repaints so the strip and arrow appear or vanish at once.
            set { mShowSplit = value; Invalidate(); }
        }

        public void AddOptionItem(string identifier, string text, Image image)
        {
            var item = new ToolStripMenuItem(text, image) { Tag = identifier };
            item.Click += (s, e) => SetModeFromIdentifier(identifier);
            mMenu.Items.Add(item);
            mIdentifiers.Add(identifier);
            // Only the first item added sets the mode, so the button has a mode to show; later
            // items leave the current mode alone.
            if (mIdentifiers.Count == 1)
                SetModeFromIdentifier(identifier);
        }

        public void ClearOptionItems()
        {
            mMenu.Items.Clear();
            mIdentifiers.Clear();
            // Text and Image are not reset, so the button keeps showing the last mode until a new
            // one is set.
            mCurrent = string.Empty;
        }

        public string GetCurrentModusIdentifier()
        {
            return mCurrent;
        }

        /// <summary>
        /// Makes the mode with the identifier current; false (nothing changed) for an unknown
        /// identifier.
        /// </summary>
        public bool SetModeFromIdentifier(string identifier)
        {
            // Matches on the Tag that AddOptionItem stored; with duplicate identifiers the first
            // matching item wins.
            foreach (ToolStripMenuItem item in mMenu.Items)
            {
                if ((string)item.Tag != identifier)
                    continue;
                mCurrent = identifier;
                Text = item.Text;
                Image = item.Image;
                return true;
            }
            return false;
        }

        /// <summary>
        /// With Width 100 the strip spans x from 84 to 100 over the full height.
        /// </summary>
        private Rectangle SplitRectangle => new Rectangle(Width - 16, 0, 16, Height);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The menu opens just below the button, and skipping the base call means no click
            // happens.
            if (mShowSplit && mMenu.Items.Count > 0 && SplitRectangle.Contains(e.Location))
            {
                mMenu.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!mShowSplit)
                return;
            Rectangle r = SplitRectangle;
            e.Graphics.DrawLine(SystemPens.ControlDark, r.Left, r.Top + 4, r.Left, r.Bottom - 4);
            // Centre of the strip: with a strip at 84 and Height 24, x is 92 and y is 12, giving a
            // triangle at (89,11), (96,11), (92,15).
            int x = r.Left + r.Width / 2, y = r.Top + r.Height / 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
        }

        protected override void Dispose(bool disposing)
        {
            // The button creates the menu itself, so it disposes it too.
            if (disposing)
                mMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
