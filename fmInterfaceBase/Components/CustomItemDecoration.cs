/*
 * Paints translucent rounded-rectangle highlights over ObjectListView rows or single cells to mark
 * states such as difference, missing, added, error, warning, info and expired.
 * CustomItemDecoration stores the list item and sub-item it is attached to and derives slightly
 * shrunk cell and row rectangles from them. It also supplies the shared GetRoundedRect path
 * builder, and its own Draw paints nothing. Each sealed subclass overrides Draw to pick the cell
 * or the row rectangle and build a rounded path with a fixed corner diameter. It then strokes that
 * path with a 1-pixel pen and fills it with a more transparent brush of the same color. Subclasses
 * draw nothing when SubItem is null, and a null ListItem collapses RowBounds to an empty
 * rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using BrightIdeasSoftware;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Implements ObjectListView's decoration interface (ListItem, SubItem) and overlay interface
    /// (Draw), so a list can paint it on top of the item it is attached to.
    /// </summary>
    public class CustomItemDecoration : IDecoration, IOverlay
    {
        public OLVListItem ListItem { get; set; }

        public OLVListSubItem SubItem { get; set; }

        public CustomItemDecoration(OLVListItem listItem, OLVListSubItem subItem)
        {
            this.ListItem = listItem;
            this.SubItem = subItem;
        }

        public Rectangle CellBounds
        {
            get
            {
                // Without a sub-item there is no cell to outline, so an empty rectangle at the
                // origin is returned instead of throwing.
                if (this.SubItem == null)
                    return new Rectangle();

                // Rectangle is a struct, so r is a copy and shrinking it leaves SubItem.Bounds
                // untouched. Example: bounds of 100x20 become 98x19, which pulls the right and
                // bottom edges inward.
                Rectangle r = this.SubItem.Bounds;
                r.Width -= 2;
                r.Height -= 1;
                return r;
            }
        }

        public Rectangle RowBounds
        {
            get
            {
                if (this.ListItem == null)
                    return new Rectangle();

                // Same shrink as CellBounds but over the whole row, so a 400x20 row yields 398x19.
                Rectangle r = this.ListItem.Bounds;
                r.Width -= 2;
                r.Height -= 1;
                return r;
            }
        }

        /// <summary>
        /// Empty in the base class, so an instance can be attached without painting anything.
        /// Subclasses override it and ignore the r argument in favour of their own bounds.
        /// </summary>
        public virtual void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
        }

        /// <summary>
        /// Builds a closed outline from four quarter-circle arcs, each inscribed in a
        /// diameter-by-diameter square placed at one corner. GDI+ joins consecutive arcs with
        /// straight lines, which form the sides. Example: rect (0,0,100,20) with diameter 9 puts
        /// the squares at (0,0), (91,0), (91,11) and (0,11). A diameter larger than the width or
        /// height makes the squares overlap. The caller owns the returned path and must dispose it.
        /// </summary>
        public static GraphicsPath GetRoundedRect(RectangleF rect, float diameter)
        {
            GraphicsPath path = new GraphicsPath();
            RectangleF arc = new RectangleF(rect.X, rect.Y, diameter, diameter);
            // Arcs are added clockwise from the top-left (180 to 270, 270 to 360, 0 to 90, 90 to
            // 180 degrees). Moving only the X or Y of the shared square between calls therefore
            // reaches the next corner.
            path.AddArc(arc, 180, 90);          // top left arc
            arc.X = rect.Right - diameter;          // top right arc
            path.AddArc(arc, 270, 90);
            arc.Y = rect.Bottom - diameter;         // bottom right arc
            path.AddArc(arc, 0, 90);
            arc.X = rect.Left;                      // bottom left arc 
            path.AddArc(arc, 90, 90);
            // Closing the figure adds the left side, from the end of the bottom-left arc back to
            // the start.
            path.CloseFigure();
            return path;
        }
    }

    public sealed class DifferenceCellDecoration : CustomItemDecoration
    {
        public DifferenceCellDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            // Nothing is drawn without a sub-item.
            if (this.SubItem == null)
                return;

            // Outlines the single cell with corner diameter 9. The path, pen and brush are GDI
            // objects and are released by the using blocks.
            using (GraphicsPath path = GetRoundedRect(this.CellBounds, 9))
            {
                using (Pen pen = new Pen(Color.FromArgb(224, Color.Orange), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, Color.Orange)))
                    {
                        // The outline is stroked first and the fill is painted over it at lower
                        // alpha (96 against 224), so the cell content shows through the tint.
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class MissingRowDecoration : CustomItemDecoration
    {
        public MissingRowDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            // Marks the whole row in red with a lighter tint (alpha 192 outline, 48 fill) than the
            // cell decorations. It still returns early without a sub-item even though only
            // RowBounds is used.
            if (this.SubItem == null)
                return;

            using (GraphicsPath path = GetRoundedRect(this.RowBounds, 9))
            {
                using (Pen pen = new Pen(Color.FromArgb(192, Color.Red), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(48, Color.Red)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class AddedRowDecoration : CustomItemDecoration
    {
        public AddedRowDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            if (this.SubItem == null)
                return;

            // Same shape and alpha as MissingRowDecoration, in green.
            using (GraphicsPath path = GetRoundedRect(this.RowBounds, 9))
            {
                using (Pen pen = new Pen(Color.FromArgb(192, Color.Green), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(48, Color.Green)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class ErrorCellDecoration : CustomItemDecoration
    {
        public ErrorCellDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            if (this.SubItem == null)
                return;

            // Copies CellBounds, whose getter recomputes the rectangle on each read, and insets it
            // by one pixel on every side. X and Y move in by one and the size drops by two.
            // Example: a cell bound of (10,5,98,19) becomes (11,6,96,17).
            Rectangle bound = new Rectangle(this.CellBounds.X, this.CellBounds.Y, this.CellBounds.Width, this.CellBounds.Height);
            bound.X++;
            bound.Y++;
            bound.Width -= 2;
            bound.Height -= 2;
            // Corner diameter 12 rounds this inset cell more than the 9 used by the other
            // decorations.
            using (GraphicsPath path = GetRoundedRect(bound, 12))
            {
                using (Pen pen = new Pen(Color.FromArgb(224, Color.DarkRed), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, Color.DarkRed)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class ErrorRowDecoration : CustomItemDecoration
    {
        public ErrorRowDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            if (this.SubItem == null)
                return;

            // Row-wide and fainter (alpha 92 outline, 24 fill) than ErrorCellDecoration, in the
            // same dark red.
            using (GraphicsPath path = GetRoundedRect(this.RowBounds, 9))
            {
                using (Pen pen = new Pen(Color.FromArgb(92, Color.DarkRed), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(24, Color.DarkRed)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class WarningRowDecoration : CustomItemDecoration
    {
        public WarningRowDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            if (this.SubItem == null)
                return;

            // Same faint 92/24 alpha scheme as ErrorRowDecoration, in dark goldenrod.
            using (GraphicsPath path = GetRoundedRect(this.RowBounds, 9))
            {
                using (Pen pen = new Pen(Color.FromArgb(92, Color.DarkGoldenrod), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(24, Color.DarkGoldenrod)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class InfoRowDecoration : CustomItemDecoration
    {
        public InfoRowDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            if (this.SubItem == null)
                return;

            // Same faint 92/24 alpha scheme as ErrorRowDecoration, in dark blue.
            using (GraphicsPath path = GetRoundedRect(this.RowBounds, 9))
            {
                using (Pen pen = new Pen(Color.FromArgb(92, Color.DarkBlue), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(24, Color.DarkBlue)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }

    public sealed class ExpiredCellDecoration : CustomItemDecoration
    {
        public ExpiredCellDecoration(OLVListItem listItem, OLVListSubItem subItem)
            : base(listItem, subItem)
        {
        }

        public override void Draw(ObjectListView olv, Graphics g, Rectangle r)
        {
            if (this.SubItem == null)
                return;

            // Uses the same one-pixel inset and corner diameter 12 as ErrorCellDecoration, but
            // with the faint 92/24 alpha, in maroon.
            Rectangle bound = new Rectangle(this.CellBounds.X, this.CellBounds.Y, this.CellBounds.Width, this.CellBounds.Height);
            bound.X++;
            bound.Y++;
            bound.Width -= 2;
            bound.Height -= 2;
            using (GraphicsPath path = GetRoundedRect(bound, 12))
            {
                using (Pen pen = new Pen(Color.FromArgb(92, Color.Maroon), 1))
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(24, Color.Maroon)))
                    {
                        g.DrawPath(pen, path);
                        g.FillPath(brush, path);
                    }
                }
            }
        }
    }
}
