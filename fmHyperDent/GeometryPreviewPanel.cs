/*
 * Draws the XY outline of an STL mesh as an open-file preview. InsertPreviewData fills mTriangles
 * from the file and invalidates the panel. OnPaint then fits the bounding box of all stored points
 * into the client area and outlines each triangle. ClearPreviewGraphic, an IOException while
 * reading, and a file that is not an .stl all leave mTriangles null, which paints only the
 * background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace fmHyperDent
{
    /// <summary>
    /// Preview of a geometry file in the open-file dialog: the triangles of an STL file (binary
    /// or ASCII) drawn as seen from above (XY), fitted into the panel. Other files show no preview.
    /// </summary>
    public class GeometryPreviewPanel : Panel
    {
        private List<PointF[]> mTriangles = null;

        public GeometryPreviewPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            Width = 240;
        }

        /// <summary>
        /// The height the dialog takes for the preview, in pixels at the screen's resolution.
        /// </summary>
        public float AbsoluteHeight
        {
            get
            {
                // Scales 480 pixels at the 96 DPI baseline to the screen, so at 144 DPI this gives
                // 720.
                using (Graphics g = CreateGraphics())
                    return 480f * g.DpiY / 96f;
            }
        }

        /// <summary>
        /// Reads the file's triangles for the preview; an empty name, a missing file or one that
        /// is not STL clears it.
        /// </summary>
        public void InsertPreviewData(string fileName)
        {
            // Cleared first so that a skipped or failed read never leaves the previous file's
            // triangles on screen.
            mTriangles = null;
            try
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName) && string.Equals(Path.GetExtension(fileName), ".stl", StringComparison.OrdinalIgnoreCase))
                    mTriangles = ReadStl(fileName);
            }
            catch (IOException)
            {
                mTriangles = null;
            }
            Invalidate();
        }

        public void ClearPreviewGraphic()
        {
            mTriangles = null;
            Invalidate();
        }

        private static List<PointF[]> ReadStl(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            var triangles = new List<PointF[]>();
            // Binary STL: 80 byte header, triangle count, 50 bytes per triangle.
            if (data.Length >= 84 && 84 + 50L * BitConverter.ToUInt32(data, 80) == data.Length)
            {
                // Reached only when the length equals 84 + 50 × count, for example 184 bytes for 2
                // triangles; any other length goes to the ASCII reading below.
                uint count = BitConverter.ToUInt32(data, 80);
                for (int i = 0; i < count; i++)
                {
                    // Each 50-byte record starts with a 12-byte normal, which is skipped, and then
                    // holds three 12-byte vertices of which only X and Y are read. For i = 1 the
                    // first vertex is at 84 + 50 + 12 = 146.
                    int offset = 84 + i * 50 + 12;
                    var tri = new PointF[3];
                    for (int v = 0; v < 3; v++)
                        tri[v] = new PointF(BitConverter.ToSingle(data, offset + v * 12), BitConverter.ToSingle(data, offset + v * 12 + 4));
                    triangles.Add(tri);
                }
                return triangles;
            }
            var vertices = new List<PointF>();
            foreach (string line in Encoding.ASCII.GetString(data).Split('\n'))
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Only lines beginning with vertex count, parsed with the invariant culture so
                // that '.' is the decimal point. A fourth value and all other lines are ignored,
                // and every three vertices close one triangle.
                if (parts.Length >= 3 && parts[0] == "vertex"
                    && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    && float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                {
                    vertices.Add(new PointF(x, y));
                    if (vertices.Count == 3)
                    {
                        triangles.Add(vertices.ToArray());
                        vertices.Clear();
                    }
                }
            }
            // An ASCII read without triangles gives null. The binary path can return an empty
            // list, which OnPaint also treats as nothing to draw.
            return triangles.Count > 0 ? triangles : null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mTriangles == null || mTriangles.Count == 0)
                return;
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (PointF[] tri in mTriangles)
            {
                foreach (PointF p in tri)
                {
                    minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                    minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
                }
            }
            Rectangle area = Rectangle.Inflate(ClientRectangle, -4, -4);
            // One scale for both axes keeps the proportions, and the 1e-6 floor avoids dividing by
            // zero when all points share an X or a Y. For example, an extent of 10 × 5 in a 232 ×
            // 192 area gives min(23.2, 38.4) = 23.2.
            float scale = Math.Min(area.Width / Math.Max(maxX - minX, 1e-6f), area.Height / Math.Max(maxY - minY, 1e-6f));
            // Centres the scaled box in the area. With the numbers above, offX = 4 + (232 − 232) /
            // 2 = 4 and offY = 4 + (192 − 116) / 2 = 42.
            float offX = area.Left + (area.Width - (maxX - minX) * scale) / 2;
            float offY = area.Top + (area.Height - (maxY - minY) * scale) / 2;
            foreach (PointF[] tri in mTriangles)
            {
                var pts = new PointF[3];
                // Y is mirrored as maxY − y, so larger Y values are drawn higher, because screen Y
                // grows downward.
                for (int v = 0; v < 3; v++)
                    pts[v] = new PointF(offX + (tri[v].X - minX) * scale, offY + (maxY - tri[v].Y) * scale);
                e.Graphics.DrawPolygon(Pens.Gray, pts);
            }
        }
    }
}
