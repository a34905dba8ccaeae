/*
 * Owner-drawn list box for picking a colour or colour scheme by name. AddColor and AddColorScheme
 * wrap each choice in an Entry holding a caller tag, the name and one or more colours. OnDrawItem
 * paints each entry as a swatch split into equal vertical strips, one per colour, followed by the
 * name. Select finds an entry by comparing its trimmed name, which Entry.ToString supplies.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Dental;
using Color = System.Drawing.Color;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// List of named colours (or colour schemes, drawn as their layers' top colours side by side),
    /// each with a swatch before its name.
    /// </summary>
    public class CustomColorListBox : ListBox
    {
        private sealed class Entry
        {
            public object Tag;
            public string Name;
            public List<Color> Colors = new List<Color>();
            /// <summary>
            /// Select compares items through ToString, so this name is what it matches against.
            /// </summary>
            public override string ToString() => Name;
        }

        public CustomColorListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            // With the 2-pixel inset in OnDrawItem, a 20-pixel row gives a 16-pixel-high swatch.
            ItemHeight = 20;
        }

        public void AddColor(object tag, string name, int red, int green, int blue)
        {
            var entry = new Entry { Tag = tag, Name = name };
            // Color.FromArgb requires each component to be 0 to 255, otherwise it throws.
            entry.Colors.Add(Color.FromArgb(red, green, blue));
            Items.Add(entry);
        }

        public void AddColorScheme(object tag, string name, List<ColorLayer> layers)
        {
            var entry = new Entry { Tag = tag, Name = name };
            if (layers != null)
            {
                foreach (ColorLayer layer in layers)
                {
                    Sylenix.Utils.RgbColor c = layer?.TopColor;
                    // Null layers and layers without a top colour are skipped. The strips appear
                    // in the order of the remaining layers.
                    if (c != null)
                        entry.Colors.Add(Color.FromArgb(c.Red, c.Green, c.Blue));
                }
            }
            Items.Add(entry);
        }

        /// <summary>
        /// Selects the entry with the name; none when noneSelected or when no entry has it.
        /// </summary>
        public void Select(string name, bool noneSelected)
        {
            // Clearing first means a name with no match leaves nothing selected.
            SelectedIndex = -1;
            if (noneSelected)
                return;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].ToString().Trim() == (name ?? string.Empty).Trim())
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index check covers e.Index of -1, which occurs when there is no item to draw.
            if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is Entry entry)
            {
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 30, e.Bounds.Height - 4);
                // Clamping to 1 avoids dividing by zero for an entry with no colours; then only
                // the outline is drawn. With 4 colours the strips start at 0, 7, 15 and 22 and are
                // 8 wide. The extra pixel closes gaps left by integer division.
                int n = System.Math.Max(1, entry.Colors.Count);
                for (int i = 0; i < entry.Colors.Count; i++)
                {
                    using (var brush = new SolidBrush(entry.Colors[i]))
                        e.Graphics.FillRectangle(brush, swatch.X + i * swatch.Width / n, swatch.Y, swatch.Width / n + 1, swatch.Height);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
                TextRenderer.DrawText(e.Graphics, entry.Name, Font, new Point(swatch.Right + 4, e.Bounds.Y + 2), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
