/*
 * Keeps a swatch and a display name for each added ColorDefinition in two maps, filled by Add,
 * which both public add methods go through, and paints every row with its own renderer. The
 * column's aspect getter reads the name map and the renderer reads the swatch map. A row added
 * through AddObject directly therefore shows its ToString text and an outlined empty swatch.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.Dental;

using BrightIdeasSoftware;

using Color = System.Drawing.Color;

namespace fmHyperDent.Components
{
    /// <summary>
    /// Checked list of colours and colour schemes (as ColorDefinition rows), each drawn with a
    /// swatch before its name: a colour as one field, a scheme as its layers from top to bottom.
    /// </summary>
    public class ColorCheckedListView : BrightIdeasSoftware.ObjectListView
    {
        /// <summary>
        /// Add fills this map together with mNames. A key equal to one already stored gets its
        /// colours and name replaced.
        /// </summary>
        private readonly Dictionary<ColorDefinition, Color[]> mSwatches = new Dictionary<ColorDefinition, Color[]>();
        private readonly Dictionary<ColorDefinition, string> mNames = new Dictionary<ColorDefinition, string>();

        public ColorCheckedListView()
        {
            CheckBoxes = true;
            HeaderStyle = ColumnHeaderStyle.None;
            RowHeight = 20;
            // Owner drawing lets the column's renderer paint the swatch instead of the default
            // cell.
            OwnerDraw = true;
            Columns.Add(new OLVColumn
            {
                AspectGetter = row => row is ColorDefinition cd && mNames.TryGetValue(cd, out string name) ? name : row?.ToString(),
                Renderer = new SwatchRenderer(this),
                FillsFreeSpace = true,
                Width = 250
            });
        }

        public void AddColor(Sylenix.Dental.Color color, string name, int red, int green, int blue)
        {
            Add(new ColorDefinition(color), name, new[] { Color.FromArgb(red, green, blue) });
        }

        public void AddColorScheme(BlankColorScheme scheme, string name, List<ColorLayer> layers)
        {
            var colors = new List<Color>();
            // A null layer list gives an empty swatch. Only the top colour of each layer is used,
            // and null layers or layers without a top colour are skipped.
            foreach (ColorLayer layer in layers ?? new List<ColorLayer>())
            {
                if (layer?.TopColor != null)
                    colors.Add(Color.FromArgb(layer.TopColor.Red, layer.TopColor.Green, layer.TopColor.Blue));
            }
            Add(new ColorDefinition(scheme), name, colors.ToArray());
        }

        private void Add(ColorDefinition definition, string name, Color[] swatch)
        {
            mSwatches[definition] = swatch;
            mNames[definition] = name;
            AddObject(definition);
        }

        private sealed class SwatchRenderer : BaseRenderer
        {
            private readonly ColorCheckedListView mOwner;

            public SwatchRenderer(ColorCheckedListView owner)
            {
                mOwner = owner;
            }

            public override void Render(Graphics g, Rectangle r)
            {
                DrawBackground(g, r);
                var swatch = new Rectangle(r.X + 2, r.Y + 2, 30, r.Height - 4);
                if (RowObject is ColorDefinition cd && mOwner.mSwatches.TryGetValue(cd, out Color[] colors) && colors.Length > 0)
                {
                    // The swatch is split into strips by integer division, each one pixel wider to
                    // close rounding gaps. With 4 colours in the 30-pixel swatch, the strips start
                    // at 0, 7, 15 and 22 and are 8 wide.
                    for (int i = 0; i < colors.Length; i++)
                    {
                        using (var brush = new SolidBrush(colors[i]))
                            g.FillRectangle(brush, swatch.X + i * swatch.Width / colors.Length, swatch.Y, swatch.Width / colors.Length + 1, swatch.Height);
                    }
                }
                // The outline is drawn even when the row has no colours, so an unknown row still
                // shows an empty box.
                g.DrawRectangle(SystemPens.ControlDark, swatch);
                DrawText(g, new Rectangle(swatch.Right + 4, r.Y, r.Right - swatch.Right - 4, r.Height), Column.GetStringValue(RowObject));
            }
        }
    }
}
