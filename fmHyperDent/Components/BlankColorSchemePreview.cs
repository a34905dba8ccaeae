using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace fmHyperDent.Components
{
    /// <summary>
    /// Draws the layers of a blank colour scheme stacked from top to bottom, each as a gradient
    /// from its top colour to its bottom colour, with a height in proportion to its share.
    /// </summary>
    public class BlankColorSchemePreview : UserControl
    {
        private sealed class Layer
        {
            public double Height;
            public Color Top;
            public Color Bottom;
        }

        private readonly List<Layer> mLayers = new List<Layer>();
        private int mUpdateLevel = 0;
        private bool mNormalize = false;

        public BlankColorSchemePreview()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// True: the layers fill the whole height (their sum is 100 %), e.g. for heights in mm.
        /// False: the heights are percentages of the whole height.
        /// </summary>
        public bool NormalizeDisplayTo100Percent
        {
            get { return mNormalize; }
            set { mNormalize = value; RefreshPreview(); }
        }

        public void BeginUpdate()
        {
            mUpdateLevel++;
        }

        public void EndUpdate()
        {
            if (mUpdateLevel > 0)
                mUpdateLevel--;
            RefreshPreview();
        }

        public void Clear()
        {
            mLayers.Clear();
            RefreshPreview();
        }

        public void AddLayer(double height, Color topColor, Color bottomColor)
        {
            mLayers.Add(new Layer { Height = height, Top = topColor, Bottom = bottomColor });
            RefreshPreview();
        }

        private void RefreshPreview()
        {
            if (mUpdateLevel == 0)
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            double total = 100.0;
            if (mNormalize)
            {
                total = 0.0;
                foreach (Layer layer in mLayers)
                    total += System.Math.Max(0.0, layer.Height);
            }
            if (total <= 0.0)
                return;

            Rectangle area = ClientRectangle;
            double y = area.Top;
            foreach (Layer layer in mLayers)
            {
                double h = System.Math.Max(0.0, layer.Height) / total * area.Height;
                var rect = new Rectangle(area.Left, (int)System.Math.Round(y), area.Width, (int)System.Math.Round(y + h) - (int)System.Math.Round(y));
                if (rect.Height > 0 && rect.Width > 0)
                {
                    using (var brush = new LinearGradientBrush(new Rectangle(rect.X, rect.Y - 1, rect.Width, rect.Height + 2), layer.Top, layer.Bottom, LinearGradientMode.Vertical))
                        e.Graphics.FillRectangle(brush, rect);
                }
                y += h;
            }
        }
    }
}
