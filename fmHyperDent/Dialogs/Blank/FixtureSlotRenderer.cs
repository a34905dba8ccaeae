/*
 * Draws one fixture slot as a rounded tile when the list is in Tile view, and leaves other views
 * to the list's default drawing. OptionalRender fills the cell background and picks a tile fill
 * from the slot's state. It then outlines the tile and writes a centred bold title and a
 * separator. Below that it writes either five labelled blank properties or as many part names as
 * fit. The fonts and string formats are built lazily on first use and cached for later cells.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using fmHyperDent.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using landaRex;
using BrightIdeasSoftware;

namespace fmHyperDent.Dialogs.Blank
{
    internal class FixtureSlotRenderer : BaseRenderer
    {
        /// <summary>
        /// These four fields are set only by the properties below, on first read, and are then
        /// reused for every later cell drawn by this renderer instance.
        /// </summary>
        private StringFormat mFormat;
        private StringFormat mFormatCenter;
        private Font mFontNormal;
        private Font mFontBold;

        internal StringFormat Format
        {
            get
            {
                if (this.mFormat == null)
                {
                    // NoWrap with EllipsisCharacter keeps each entry on one line; text wider than
                    // its rectangle is cut off and ends in an ellipsis instead of running into the
                    // next row.
                    this.mFormat = new StringFormat(StringFormatFlags.NoWrap);
                    this.mFormat.Trimming = StringTrimming.EllipsisCharacter;
                    this.mFormat.Alignment = StringAlignment.Near;
                    this.mFormat.LineAlignment = StringAlignment.Center;
                }
                return this.mFormat;
            }
        }

        internal StringFormat FormatCenter
        {
            get
            {
                if (this.mFormatCenter == null)
                {
                    this.mFormatCenter = new StringFormat(StringFormatFlags.NoWrap);
                    this.mFormatCenter.Trimming = StringTrimming.EllipsisCharacter;
                    this.mFormatCenter.Alignment = StringAlignment.Center;
                    this.mFormatCenter.LineAlignment = StringAlignment.Center;
                }
                return this.mFormatCenter;
            }
        }

        internal Font FontNormal
        {
            get
            {
                if (this.mFontNormal == null)
                {
                    // The first read captures the renderer's Font; a Font assigned afterwards does
                    // not reach this cached value.
                    this.mFontNormal = this.Font;
                }
                return this.mFontNormal;
            }
        }

        internal Font FontBold
        {
            get
            {
                if (this.mFontBold == null)
                {
                    // The bold variant keeps the family, size and unit of Font, so the bold title
                    // fits the FontNormal.Height row the layout reserves for it.
                    this.mFontBold = new Font(
                        this.Font.FontFamily,
                        this.Font.Size,
                        FontStyle.Bold,
                        this.Font.Unit);
                }
                return this.mFontBold;
            }
        }

        #region - IRenderer

        /// <summary>
        /// Draws the fixture slot as a tile.
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="r">Rectangle of the subitem (including cell padding)</param>
        /// <returns></returns>
        public override bool OptionalRender(Graphics g, Rectangle r)
        {
            // Returning false hands non-Tile views back to the list's default drawing; returning
            // true for a missing or non-FixtureSlotItem row marks the cell as handled while
            // drawing nothing.
            if (this.ListView.View != View.Tile) return false;
            if (this.RowObject == null) return true;
            FixtureSlotItem slot = this.RowObject as FixtureSlotItem;
            if (slot == null) return true;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The whole cell is painted in the list colour first, so the area outside the rounded
            // corners matches the list.
            using (Brush bBackground = new SolidBrush(this.ListView.BackColor))
            {
                g.FillRectangle(bBackground, r);
            }
            
            // Inflate
            
            r.Inflate(-2, -2);
            // The cell was shrunk by 2 px on each side, so a 200x100 cell becomes 196x96 at offset
            // (2,2); a diameter of 8 gives corners of radius 4.
            GraphicsPath path = this.GetRoundedRect(r, 8);
            
            // Only one fill is used, in priority order: selection, then the current-slot mark
            // (darkened by 0.1), then a loaded blank instance (0.075), then a model with at least
            // one part (0.05); an empty slot gets only the outline.
            if (this.IsItemSelected)
            {
                using (Brush bHighlight = new SolidBrush(CustomObjectListView.CustomHighlightBackgroundColor))
                {
                    g.FillPath(bHighlight, path);
                }
            }
            else if (slot.CurrentSlotMark)
            {
                Color colorHighlight = ColorUtil.Dark(this.ListView.BackColor, 0.1f);

                using (Brush bHighlight = new SolidBrush(colorHighlight))
                {
                    g.FillPath(bHighlight, path);
                }
            }

            else if (slot.BlankInst != null)
            {
                Color colorHighlight = ColorUtil.Dark(this.ListView.BackColor, 0.075f);

                using (Brush bHighlight = new SolidBrush(colorHighlight))
                {
                    g.FillPath(bHighlight, path);
                }
            }

            else
            {
                // A missing model gives null here, and an empty parts array likewise leaves the
                // tile unfilled.
                Sylenix.Dental.NestedPart[] parts = 
                    slot.BlankModel != null ?
                    slot.BlankModel.GetParts() : null;

                if (parts != null && parts.Length > 0)
                {
                    Color colorHighlight = ColorUtil.Dark(this.ListView.BackColor, 0.05f);

                    using (Brush bHighlight = new SolidBrush(colorHighlight))
                    {
                        g.FillPath(bHighlight, path);
                    }
                }
            }
            


            g.DrawPath(Pens.DarkGray, path);

            // Text is inset a further 4 px from the outline, so 196x96 becomes 188x88.
            r.Inflate(-4, -4);

            Brush brush = new SolidBrush(this.GetForegroundColor());

            
            // Layout trace with r.Y = 10 and a font height of 15: the title occupies 12 to 27, the
            // separator is drawn at 30, and the first content row starts at 33.
            int y = r.Y + 2;
            Rectangle rText;
            rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
            DrawTextCenter(slot.SlotName, g, rText, brush, this.FontBold);
            y += FontNormal.Height;

            y += 3;
            g.DrawLine(Pens.DarkGray, new Point(r.Left + 8, y), new Point(r.Right - 8, y));
            y += 3;


            // A slot with a blank instance shows five labelled rows; each label comes from
            // TranslateStringID, with the second argument as its fallback text.
            if (slot.BlankInst != null)
            {
                rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                DrawText(MultiLanguageUtil.TranslateStringID("Form_Settings_Blank_Name", "Blank name") + ": " + slot.BlankName, g, rText, brush, this.FontNormal);
                y += FontNormal.Height;

                rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                DrawText(MultiLanguageUtil.TranslateStringID("Milling_BlankType", "Blank type") + ": " + slot.BlankType, g, rText, brush, this.FontNormal);
                y += FontNormal.Height;

                rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                DrawText(MultiLanguageUtil.TranslateStringID("General_Material", "Material") + ": " + slot.BlankMaterial, g, rText, brush, this.FontNormal);
                y += FontNormal.Height;

                rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                DrawText(MultiLanguageUtil.TranslateStringID("General_Color", "Color") + ": " + slot.BlankColor, g, rText, brush, this.FontNormal);
                y += FontNormal.Height;

                rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                DrawText(MultiLanguageUtil.TranslateStringID("Math_Height", "Height") + ": " + slot.BlankHeight, g, rText, brush, this.FontNormal);
            }
            else
            {
                // Without a blank instance, the model's part names are listed under a "Parts:"
                // heading.
                Sylenix.Dental.NestedPart[] parts = 
                    slot.BlankModel != null ? 
                    slot.BlankModel.GetParts() : null;

                if (parts != null && parts.Length > 0)
                {
                    rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                    DrawText(MultiLanguageUtil.TranslateStringID("Milling_Parts", "Parts") + ":", g, rText, brush, this.FontNormal);

                    int r_count = 0;
                    foreach (Sylenix.Dental.NestedPart part in parts)
                    {
                        // Null entries are skipped without moving y or counting them in r_count.
                        if (part == null || part.Part == null) continue;

                        y += FontNormal.Height;

                        // y_last requires room for this row plus one more. Continuing the trace
                        // with r.Bottom = 100: parts are drawn at 48 and 63. At y = 78, y_last =
                        // 108 reaches the bottom, so the row shows the part's own name only when
                        // r_count equals parts.Length - 1 (for example, exactly three parts).
                        // Otherwise it shows "..." and the loop stops.
                        int y_last = y + FontNormal.Height * 2;
                        if(y_last >= r.Bottom)
                        {
                            string name = (r_count == parts.Length - 1) ? part.Part.Name : "...";
                            rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                            DrawText(name, g, rText, brush, this.FontNormal);
                            break;
                        }
                        rText = new Rectangle(r.X, y, r.Width, FontNormal.Height);
                        DrawText(part.Part.Name, g, rText, brush, this.FontNormal);
                        r_count++;
                    }
                }
            }
            
            // The text brush was created without a using block, so it is released here after the
            // last text is drawn.
            if (brush != null) brush.Dispose();
            return true;
        }

        #endregion

        #region - Render string

        /// <summary>
        /// Draws the text in the given font to the given graphics context
        /// </summary>
        /// <param name="text">The text to be drawn</param>
        /// <param name="g">The graphics context in which the drawing is to take place</param>
        /// <param name="r">The bounds of the cell</param>
        /// <param name="brush">The brush to be used for drawing the text</param>
        private void DrawText(string text, Graphics g, Rectangle r, Brush brush, Font font)
        {
            // Text is left-aligned and vertically centred within r, using the cached Format.
            g.DrawString(text, font, brush, r, this.Format);
        }

        private void DrawTextCenter(string text, Graphics g, Rectangle r, Brush brush, Font font)
        {
            // This is the same as DrawText but centred horizontally as well, and is used for the
            // slot title.
            g.DrawString(text, font, brush, r, this.FormatCenter);
        }

        /// <summary>
        /// incoming arguments:
        /// rect : RectangleF =  a rectangle defining the size and location of our rounded rect
        /// diameter : float = the diameter of the corners
        /// 
        /// usage:
        /// GraphicsPath path = GetRoundedRect(new RectangleF(100, 100, 100, 50), 20);
        /// grfx.DrawPath(Pens.Black, path);
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="diameter"></param>
        /// <returns></returns>
        private GraphicsPath GetRoundedRect(RectangleF rect, float diameter)
        {
            // A single diameter-sized square is moved from corner to corner. The arcs run
            // clockwise from the top-left, and GraphicsPath joins consecutive arcs with straight
            // lines. CloseFigure adds the final left edge.
            GraphicsPath path = new GraphicsPath();
            RectangleF arc = new RectangleF(rect.X, rect.Y, diameter, diameter);
            path.AddArc(arc, 180, 90);
            arc.X = rect.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = rect.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = rect.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
            return path;
        }

        #endregion

    }
}
