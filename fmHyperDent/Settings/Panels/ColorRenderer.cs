using System.Windows.Forms;
using System.Drawing;
using BrightIdeasSoftware;
using Sylenix.Utils;


namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// sealed renderer to achieve better performance
    /// </summary>
    public sealed class ColorRenderer : BrightIdeasSoftware.BaseRenderer
    {
        /// <summary>
        /// with of color representation in ObjectListView
        /// </summary>
        public const int ColorRectWidth = 26;

        /// <summary>
        /// height of color representation in ObjctListView
        /// </summary>
        public const int ColorRectHeight = 16;

        /// <summary>
        /// margin around color representation
        /// </summary>
        public const int ColorRectMargin = 2;

        /// <summary>
        /// called by ObjectListView to render color
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        public override void Render(Graphics g, Rectangle r)
        {
            // The background is painted before any early return, so a row without a color still
            // gets a cleared cell.
            DrawBackground(g, r);

            // Shrinking by one pixel keeps the outline drawn below inside the cell, since
            // DrawRectangle covers one pixel more than its width and height.
            r = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);

            LayerViewModel _rowObject = RowObject as LayerViewModel;
            RgbColor _col;
            // Only the "TopColor" column reads the top color; any other column this renderer is
            // attached to shows the bottom color.
            if (Column.AspectName == "TopColor")
                _col = _rowObject?.TopColor;
            else
                _col = _rowObject?.BottomColor;


            if (_col == null)
                return;

            using (SolidBrush _brush = new SolidBrush(Color.FromArgb(_col.Red, _col.Green, _col.Blue)))
            {
                // The swatch has a fixed width of 26 but follows the cell height, minus 2 on top
                // and bottom; a 20-pixel cell gives a 16-pixel swatch.
                g.FillRectangle(_brush, r.X + ColorRectMargin, r.Y + ColorRectMargin, ColorRectWidth, r.Height - (2 * ColorRectMargin));
            }
            g.DrawRectangle(Pens.Black, r.X + ColorRectMargin, r.Y + ColorRectMargin, ColorRectWidth, r.Height - (2 * ColorRectMargin));
        }
    }
}
