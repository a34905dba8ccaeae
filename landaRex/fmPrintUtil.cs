/*
 * Provides System.Drawing helpers for laying out printed pages. Static routines draw rules, open
 * or closed boxes and table-row frames one font height tall, with pen widths scaled by 0.254 when
 * the Graphics uses millimetre page units, and draw polylines or separate lines shifted by an
 * offset. Drawing collects line geometry and positioned text, tracks a bounding box that starts at
 * the origin, and can choose a scale factor to fit an area. TextLine renders one line of title and
 * value text, a rule marker or a table row. GraphicalGroups holds text line groups and drawings,
 * draws one entry at a time and returns the next vertical position, optionally removing what it
 * drew so a later call continues from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace landaRex
{
    /// <summary>
    /// class that contains some methods that help printing 
    /// offen needed things.
    /// </summary>
    public class fmPrintUtil
    {
        /// <summary>
        /// helper function that let windows do a path compakt (eg. D:\...\shortPath`
        /// </summary>
        /// <param name="pszOut"></param>
        /// <param name="szPath"></param>
        /// <param name="cchMax"></param>
        /// <param name="dwFlags"></param>
        /// <returns></returns>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string szPath, int cchMax, int dwFlags);

        /// <summary>
        /// draws a underline with given bool and float coordinates on the passed graphics.
        /// line width is depending on the PageUnit!! - mm or display with the factor 1/254
        /// </summary>
        /// <param name="g"></param>
        /// <param name="f"></param>
        /// <param name="marginBounds"></param>
        /// <param name="verticalPos"></param>
        /// <param name="bold"></param>
        public static void DrawTextUnderLine(
            Graphics g,
            Font f,
            Rectangle marginBounds,
            float verticalPos,
            bool bold
            )
        {
            // Nothing is drawn without a surface and a font, because the vertical offset is
            // derived from the font height.
            if (g == null || f == null)
                return;

            float heightFontStringY = f.GetHeight(g);
            float lineVertOffset = heightFontStringY / 4; // an offset to distinguish between the text and the textbox

            /* without bold its printer units 
             * */
            float thicknessOfTextboxLines = bold ? 2.0f : 0.4f;
            // The widths 2.0 and 0.4 are meant for the default Display unit, which is hundredths
            // of an inch on a printer; multiplying by 0.254 gives the same physical width in
            // millimetres, so 2.0 becomes 0.508 mm.
            if (g.PageUnit == GraphicsUnit.Millimeter)
                thicknessOfTextboxLines *= 0.254f;
            using (Pen pen = new Pen(Color.Black, thicknessOfTextboxLines))
            {
                // The rule spans the full margin width and sits a quarter font height below
                // verticalPos; with a font height of 20 it is drawn at verticalPos + 5.
                g.DrawLine(
                    pen,
                    marginBounds.Left,
                    verticalPos + lineVertOffset,
                    marginBounds.Right,
                    verticalPos + lineVertOffset
                    );
            }
        }
        /// <summary>
        /// draws a line over and a line under one text line with bool and float coordinates on the passed graphics
        /// line width is depending on the PageUnit!! - mm or display with the factor 1/254
        /// </summary>
        /// <param name="g"></param>
        /// <param name="f"></param>
        /// <param name="marginBounds"></param>
        /// <param name="verticalPos"></param>
        /// <param name="bold"></param>
        public static void DrawTextBox(
            Graphics g,
            Font f,
            Rectangle marginBounds,
            float verticalPos,
            bool bold
            )
        {
            if (g == null || f == null)
                return;

            float heightFontStringY = f.GetHeight(g); // height for a text with the passed font f
            float lineVertOffset = heightFontStringY / 4; // an offset to distinguish between the text and the textbox
            float lineHorzOffset = f.GetHeight(g) / 16; // an extra spacing between the textbox and the original coordinates

            /* without bold its printer units 
             * */
            float thicknessOfTextboxLines = bold ? 1.0f : 0.4f;
            // Same millimetre conversion as the underline, so bold gives 0.254 mm and normal gives
            // 0.1016 mm.
            if (g.PageUnit == GraphicsUnit.Millimeter)
                thicknessOfTextboxLines *= 0.254f;
            using (Pen pen = new Pen(Color.Black, thicknessOfTextboxLines))
            {
                // Two horizontal rules frame the text band: the upper one h/16 below verticalPos
                // and the lower one a further h/4 down. With h = 16 they land at verticalPos + 1
                // and verticalPos + 5.
                g.DrawLine(
                    pen,
                    marginBounds.Left,
                    verticalPos + lineHorzOffset,
                    marginBounds.Right,
                    verticalPos + lineHorzOffset
                    );
                g.DrawLine(
                    pen,
                    marginBounds.Left,
                    verticalPos + lineHorzOffset + lineVertOffset,
                    marginBounds.Right,
                    verticalPos + lineHorzOffset + lineVertOffset
                    );
            }
        }

        /// <summary>
        /// Draws an open-topped frame across the margin width, one font height tall and starting
        /// h/16 below verticalPos, with the same null guard and pen width rules as DrawTextBox.
        /// </summary>
        public static void DrawUTextBox(
            Graphics g,
            Font f,
            Rectangle marginBounds,
            float verticalPos,
            bool bold)
        {
            if (g == null || f == null)
                return;

            float heightBoxVert = f.GetHeight(g); // height for a text with the passed font f
            float lineHorzOffset = f.GetHeight(g) / 16; // an extra spacing between the textbox and the original coordinates

            /* without bold its printer units 
             * */
            float thicknessOfTextboxLines = bold ? 1.0f : 0.4f;
            if (g.PageUnit == GraphicsUnit.Millimeter)
                thicknessOfTextboxLines *= 0.254f;
            using (Pen pen = new Pen(Color.Black, thicknessOfTextboxLines))
            {
                // Left side, then bottom edge, then right side; the top edge is not drawn.
                g.DrawLine(
                    pen,
                    marginBounds.Left,
                    verticalPos + lineHorzOffset,
                    marginBounds.Left,
                    verticalPos + lineHorzOffset + heightBoxVert
                    );
                g.DrawLine(
                    pen,
                    marginBounds.Left,
                    verticalPos + lineHorzOffset + heightBoxVert,
                    marginBounds.Right,
                    verticalPos + lineHorzOffset + heightBoxVert
                    );
                g.DrawLine(
                    pen,
                    marginBounds.Right,
                    verticalPos + lineHorzOffset,
                    marginBounds.Right,
                    verticalPos + lineHorzOffset + heightBoxVert
                    );
            }
        }

        /// <summary>
        /// Draws a closed row: a rectangle over the margin width and one font height tall, plus a
        /// vertical separator after each column width except the last, so the last column always
        /// runs to the right margin.
        /// </summary>
        public static void DrawTableRow(
            Graphics g,
            Font f,
            Rectangle marginBounds,
            float verticalPos,
            bool bold,
            List<int> widthColumns
            )
        {
            if (g == null || f == null)
                return;

            float heightBoxVert = f.GetHeight(g); // height for a text with the passed font f
            float lineHorzOffset = f.GetHeight(g) / 16; // an extra spacing between the textbox and the original coordinates

            /* without bold its printer units 
             * */
            float thicknessOfTextboxLines = bold ? 1.0f : 0.4f;
            if (g.PageUnit == GraphicsUnit.Millimeter)
                thicknessOfTextboxLines *= 0.254f;
            /* really ugly hack 
             * because a function is not allowed 
             * to draw two difrent lines without the chance to draw a lot o lines (>2).
             */

            using (Pen pen = new Pen(Color.Black, thicknessOfTextboxLines))
            {
                // The rectangle starts h/16 below verticalPos, the same offset the separators use.
                g.DrawRectangle(pen, marginBounds.Left, verticalPos + lineHorzOffset, marginBounds.Right - marginBounds.Left, heightBoxVert);
                if (widthColumns != null && widthColumns.Count() > 0)
                {
                    int separatorX = marginBounds.Left;
                    // Only Count - 1 separators are drawn, so a single width draws none. Example:
                    // Left 100 and widths 50, 30, 20 put separators at x 150 and 180, and the 20
                    // is never read.
                    for (int i = 0; i < widthColumns.Count - 1; i++)
                    {
                        // separatorX accumulates from the left margin, so each list entry is a
                        // column width rather than an absolute position.
                        separatorX = separatorX + widthColumns[i];
                        g.DrawLine(pen, separatorX, verticalPos + lineHorzOffset, separatorX, verticalPos + lineHorzOffset + heightBoxVert);
                    }
                }
            }
        }
        /// <summary>
        /// Same as DrawTableRow, but the outline has no top edge and is built from three lines
        /// instead of a rectangle.
        /// </summary>
        public static void DrawUTableRow(
            Graphics g,
            Font f,
            Rectangle marginBounds,
            float verticalPos,
            bool bold,
            List<int> widthColumns
            )
        {
            if (g == null || f == null)
                return;

            float heightBoxVert = f.GetHeight(g); // height for a text with the passed font f
            float lineHorzOffset = f.GetHeight(g) / 16; // an extra spacing between the textbox and the original coordinates

            /* without bold its printer units 
             * */
            float thicknessOfTextboxLines = bold ? 1.0f : 0.4f;
            if (g.PageUnit == GraphicsUnit.Millimeter)
                thicknessOfTextboxLines *= 0.254f;
            /* really ugly hack 
             * because a function is not allowed 
             * to draw two difrent lines without the chance to draw a lot o lines (>2).
             */
            using (Pen pen = new Pen(Color.Black, thicknessOfTextboxLines))
            {
                g.DrawLine(pen, marginBounds.Left, verticalPos + lineHorzOffset, marginBounds.Left, verticalPos + lineHorzOffset + heightBoxVert);
                g.DrawLine(pen, marginBounds.Left, verticalPos + lineHorzOffset + heightBoxVert, marginBounds.Right, verticalPos + lineHorzOffset + heightBoxVert);
                g.DrawLine(pen, marginBounds.Right, verticalPos + lineHorzOffset, marginBounds.Right, verticalPos + lineHorzOffset + heightBoxVert);
                if (widthColumns != null && widthColumns.Count() > 0)
                {
                    int separatorX = marginBounds.Left;
                    for (int i = 0; i < widthColumns.Count - 1; i++)
                    {
                        separatorX = separatorX + widthColumns[i];
                        g.DrawLine(pen, separatorX, verticalPos + lineHorzOffset, separatorX, verticalPos + lineHorzOffset + heightBoxVert);
                    }
                }
            }
        }

        /// <summary>
        /// helper functions for drawing as commed from the 2D polt view are polt plane areas
        /// </summary>
        /// <param name="lineSegments"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="xOffset"></param>
        /// <param name="yOffset"></param>
        public static void DrawLineSegments(
            List<PointF> lineSegments,
            Graphics g,
            Brush b,
            float xOffset,
            float yOffset
            )
        {
            // Returns early on a missing list, surface or brush; an empty list also draws nothing.
            if (lineSegments == null || lineSegments.Count == 0 || g == null || b == null)
                return;

            // The pen takes its colour from the brush; 1.0 is a width in Display units, converted
            // just below for millimetre pages.
            using (Pen pen = new Pen(b, 1.0f))
            {
                if (g.PageUnit == GraphicsUnit.Millimeter)
                    pen.Width *= 0.254f;

                // PointF is a value type, so the offsets change local copies and the caller's list
                // keeps its original coordinates.
                PointF pt1 = lineSegments[0];
                pt1.X += xOffset;
                pt1.Y += yOffset;
                // Each point is joined to its predecessor, giving an open polyline of Count - 1
                // segments; a list with one point draws nothing.
                for (int i = 1; i < lineSegments.Count; i++)
                {
                    PointF pt2 = lineSegments[i];
                    pt2.X += xOffset;
                    pt2.Y += yOffset;
                    g.DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
                    pt1 = pt2;
                }
            }
        }
        /// <summary>
        /// helper functions for drawing as commed from the 2D polt view are polt plane areas
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="xOffset"></param>
        /// <param name="yOffset"></param>
        public static void DrawLines(
            List<KeyValuePair<PointF, PointF>> lines,
            Graphics g,
            Brush b,
            float xOffset,
            float yOffset
            )
        {
            if (lines == null || lines.Count == 0 || g == null || b == null)
                return;

            using (Pen pen = new Pen(b, 1.0f))
            {
                if (g.PageUnit == GraphicsUnit.Millimeter)
                    pen.Width *= 0.254f;
                // Unlike DrawLineSegments, each pair is an independent segment from Key to Value,
                // so consecutive pairs need not connect.
                for (int i = 0; i < lines.Count; i++)
                {
                    PointF pt1 = lines[i].Key;
                    PointF pt2 = lines[i].Value;

                    pt1.X += xOffset;
                    pt1.Y += yOffset;
                    pt2.X += xOffset;
                    pt2.Y += yOffset;
                    g.DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
                }
            }
        }
        /// <summary>
        /// Lets the Windows shell function compact path so it fits a buffer of length characters,
        /// replacing middle parts with an ellipsis; the StringBuilder is created with that capacity
        /// for the call to write into.
        /// </summary>
        private static string PathShortener(string path, int length)
        {
            StringBuilder sb = new StringBuilder(length);
            // The bool result is not checked; whatever the call left in sb is returned.
            PathCompactPathEx(sb, path, length, 0);
            return sb.ToString();
        }
        /// <summary>
        /// This method shortens the path on basis of the number of characters.
        /// It takes first a piece from the first then from the second last path
        /// element and so on (like "c:\temp\ ... \a.txt")
        /// </summary>
        /// <param name="path"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string ShortenPath(string path, int maxLength)
        {
            // Builds a result of at most maxLength characters as head + "..." + tail, alternating
            // between whole elements taken from the front and from the back.
            var addStr = @"...";
            char c = Path.DirectorySeparatorChar;
            string sep = c.ToString();
            // Paths that already fit are returned unchanged; path must not be null because its
            // Length is read first.
            if (path.Length <= maxLength)
                return path;
            int extraLength = addStr.Length;
            // With maxLength 3 or less the result is just the ellipsis.
            if (maxLength <= extraLength)
                return addStr;
            // we add a piece from the first path-element, than
            // take the next first path element and so on until
            // we reach the max number of characters
            bool first = true;
            string strFirst = "";
            string strLast = "";
            int i = 0;
            int j = 0;
            // Splitting on the separator yields empty elements for leading, doubled or trailing
            // separators; a UNC path, for instance, starts with two empty elements.
            string[] pathElements = path.Split(c);
            for (int k = 0; k < pathElements.Length; k++)
            {
                // first selects the side to take from next. An element that adds only a separator
                // (an empty element) does not flip the side, so runs of separators are consumed
                // before switching.
                if (first)
                {
                    var newFirst = pathElements[i] + sep;
                    // A candidate is accepted only if head, tail, candidate and the three ellipsis
                    // characters still fit; the first rejection ends the loop, so the result here
                    // never exceeds maxLength.
                    if ((strFirst.Length + strLast.Length + newFirst.Length + extraLength) > maxLength)
                        break;
                    strFirst = strFirst + newFirst;
                    if (newFirst != sep)
                        first = false;
                    i++;
                }
                else
                {
                    // j counts the elements already taken from the back, so lastIndex walks
                    // leftwards from the final element.
                    var lastIndex = pathElements.Length - j - 1;
                    var newLast = sep + pathElements[lastIndex];
                    // Example with \ as separator: C:\temp\data\file.txt (21 characters) and
                    // maxLength 15 takes "C:\" (3 + 3 = 6), then "\file.txt" (3 + 9 + 3 = 15),
                    // then rejects "temp\" (20), giving C:\...\file.txt.
                    if ((strFirst.Length + strLast.Length + newLast.Length + +extraLength) > maxLength)
                        break;
                    strLast = newLast + strLast;
                    if (newLast != sep)
                        first = true;
                    j++;
                }
            }
            // there is still a little bit space left
            // we add a part of the last path element
            if (strLast == "")
            {
                // When not even the last element fit, its tail is kept in the space left,
                // maxLength - 3 - strFirst.Length, which is never negative because strFirst only
                // grew while it fit with the ellipsis. Example: C:\verylongfilename.txt with
                // maxLength 10 keeps 4 characters and gives C:\....txt.
                var last = pathElements[pathElements.Length - 1];
                int keep = Math.Min(last.Length, maxLength - extraLength - strFirst.Length);
                last = last.Substring(last.Length - keep, keep);
                strLast = last;
            }
            return strFirst + addStr + strLast;
        }

        /// <summary>
        /// Collects a polyline, separate lines and positioned text in one coordinate space,
        /// together with their bounding box and a scale factor that Draw applies to the line
        /// geometry around the minimum corner.
        /// </summary>
        public class Drawing
        {
            public List<KeyValuePair<string, PointF>> TextLines { get { return mTextLines; } }
            public List<PointF> LineSegments { get { return mLineSegments; } }
            public List<KeyValuePair<PointF, PointF>> Lines { get { return mLines; } }
            /// <summary>
            /// The bounds start at (0,0) and only widen, so they always contain the origin: points
            /// between (5,5) and (10,10) still give MinPos (0,0) and an unscaled Width of 10.
            /// </summary>
            public PointF MinPos { get { return mMinPos; } }
            public PointF MaxPos { get { return mMaxPos; } }
            /// <summary>
            /// ScaleFactor is changed only by ScaleToFit and reset to 1 by Clear.
            /// </summary>
            public float ScaleFactor { get { return mScaleFactor; } }
            /// <summary>
            /// When set, Draw prints a 1:n scale label to the right of the drawing.
            /// </summary>
            public bool DrawScaling { get { return mDrawScaling; } set { mDrawScaling = value; } }

            List<KeyValuePair<string, PointF>> mTextLines = new List<KeyValuePair<string, PointF>>();
            List<PointF> mLineSegments = new List<PointF>();
            List<KeyValuePair<PointF, PointF>> mLines = new List<KeyValuePair<PointF, PointF>>();

            PointF mMinPos = new PointF(0, 0);
            PointF mMaxPos = new PointF(0, 0);
            float mScaleFactor = 1.0f;
            bool mDrawScaling = false;

            public Drawing()
            {
                
            }
            /// <summary>
            /// Copies into new lists, so later additions to either drawing do not affect the other;
            /// the elements are structs and strings. A null source gives the same state as the
            /// default constructor.
            /// </summary>
            public Drawing(Drawing copyFrom)
            {
                if(copyFrom == null)
                {
                    mTextLines = new List<KeyValuePair<string, PointF>>();
                    mLineSegments = new List<PointF>();
                    mLines = new List<KeyValuePair<PointF, PointF>>();
                    mMinPos = new PointF(0, 0);
                    mMaxPos = new PointF(0, 0);
                    mScaleFactor = 1;
                    mDrawScaling = false;
                } else
                {
                    mTextLines = new List<KeyValuePair<string, PointF>>(copyFrom.TextLines);
                    mLineSegments = new List<PointF>(copyFrom.LineSegments);
                    mLines = new List<KeyValuePair<PointF, PointF>>(copyFrom.Lines);
                    mMinPos = copyFrom.MinPos;
                    mMaxPos = copyFrom.MaxPos;
                    mScaleFactor = copyFrom.ScaleFactor;
                    mDrawScaling = copyFrom.DrawScaling;
                }
            }

            /// <summary>
            /// Widens the bounding box to include pt; every Add method goes through here, which
            /// keeps Width, Height, MinX and MinY in step with the content.
            /// </summary>
            void AdjustMinMaxPos(PointF pt)
            {
                if (pt.X < mMinPos.X)
                    mMinPos.X = pt.X;
                if (pt.Y < mMinPos.Y)
                    mMinPos.Y = pt.Y;
                if (pt.X > mMaxPos.X)
                    mMaxPos.X = pt.X;
                if (pt.Y > mMaxPos.Y)
                    mMaxPos.Y = pt.Y;
            }

            public void AddTextLine(string s, PointF pt)
            {
                if (mTextLines == null)
                    return;

                mTextLines.Add(new KeyValuePair<string, PointF>(s, pt));
                AdjustMinMaxPos(pt);
            }
            /// <summary>
            /// With ignoreDuplettes, a point exactly equal (float ==) to the last stored point is
            /// dropped, so consecutive repeats add no zero-length segments; equal points further
            /// back are still kept.
            /// </summary>
            public void AddLineSegmentPoint(PointF pt, bool ignoreDuplettes)
            {
                if (mLineSegments == null)
                    return;

                if (ignoreDuplettes && mLineSegments.Count > 0)
                {
                    if (mLineSegments[mLineSegments.Count - 1].X == pt.X)
                    {
                        if (mLineSegments[mLineSegments.Count - 1].Y == pt.Y)
                            return;
                    }
                }
                mLineSegments.Add(pt);
                AdjustMinMaxPos(pt);
            }
            /// <summary>
            /// Both endpoints widen the bounds.
            /// </summary>
            public void AddLine(PointF pt1, PointF pt2)
            {
                if (mLines == null)
                    return;

                mLines.Add(new KeyValuePair<PointF, PointF>(pt1, pt2));
                AdjustMinMaxPos(pt1);
                AdjustMinMaxPos(pt2);
            }
            /// <summary>
            /// Height and Width are the bounding box extents times the current scale factor, so
            /// they give the drawn size; GraphicalGroups advances the page position by Height.
            /// </summary>
            public float Height { get { return (mMaxPos.Y - mMinPos.Y) * mScaleFactor; } }
            public float Width { get { return (mMaxPos.X - mMinPos.X) * mScaleFactor; } }
            public float MinX { get { return mMinPos.X; } }
            public float MinY { get { return mMinPos.Y; } }
            /// <summary>
            /// A drawing counts as empty when all three lists are empty; bounds and scale factor
            /// are not looked at.
            /// </summary>
            public bool Empty
            {
                get
                {
                    return mTextLines == null || mLineSegments == null || mLines == null || 
                    (mTextLines.Count == 0 && mLineSegments.Count == 0 && mLines.Count == 0);
                }
            }
            /// <summary>
            /// Resets the content, the bounds to the origin and the scale to 1:1 with the label
            /// off, matching a freshly constructed drawing; DrawGroup calls this after drawing when
            /// deleteAfterDraw is set.
            /// </summary>
            public void Clear()
            {
                if (mTextLines != null)
                    mTextLines.Clear();
                if (mLineSegments != null)
                    mLineSegments.Clear();
                if (mLines != null)
                    mLines.Clear();
                mMinPos.X = 0;
                mMinPos.Y = 0;
                mMaxPos.X = 0;
                mMaxPos.Y = 0;
                mScaleFactor = 1.0f;
                mDrawScaling = false;
            }
            /// <summary>
            /// Draws the polyline and lines shifted by the offsets, then the optional scale label,
            /// then each text at its stored position plus the offsets. tabs is only checked for
            /// null here.
            /// </summary>
            public void Draw(Graphics g, Font f, SolidBrush b, float[] tabs, float xOffset, float yOffset)
            {
                if (g == null || f == null || b == null || tabs == null)
                    return;

                // With a factor other than 1 the line geometry is replaced by scaled copies, while
                // the text positions are added without scaling.
                if (mScaleFactor != 1.0f)
                {
                    DrawLineSegments(ScaledLineSegments(), g, b, xOffset, yOffset);
                    DrawLines(ScaledLines(), g, b, xOffset, yOffset);
                    // The label shows the reciprocal of the factor, so 0.25 prints 1:4; its x is
                    // xOffset plus MaxPos.X times the factor plus the width of an "S" in font f,
                    // at the top offset.
                    if (mDrawScaling)
                        g.DrawString("1:" + (1.0f / mScaleFactor).ToString(), f, b, xOffset + mMaxPos.X * mScaleFactor + g.MeasureString("S", f).Width, yOffset);
                }
                else
                {
                    DrawLineSegments(mLineSegments, g, b, xOffset, yOffset);
                    DrawLines(mLines, g, b, xOffset, yOffset);
                    if (mDrawScaling)
                        g.DrawString("1:1", f, b, xOffset + mMaxPos.X * mScaleFactor + g.MeasureString("S", f).Width, yOffset);
                }
                if (mTextLines.Count > 0)
                {
                    foreach (KeyValuePair<string, PointF> entry in mTextLines)
                    {
                        g.DrawString(entry.Key, f, b, entry.Value.X + xOffset, entry.Value.Y + yOffset);
                    }
                }
            }

            /// <summary>
            /// Returns a new list, so the stored points stay unscaled and repeated Draw calls do
            /// not compound the factor.
            /// </summary>
            List<PointF> ScaledLineSegments()
            {
                List<PointF> ret = new List<PointF>();

                if (mLineSegments == null)
                    return ret;

                foreach (PointF pt in mLineSegments)
                {
                    // Each point is mapped as (p - min) * s + min. Example: min X -10, s 0.5 and X
                    // 20 give (30 * 0.5) - 10 = 5.
                    ret.Add(new PointF((pt.X - mMinPos.X) * mScaleFactor + mMinPos.X, (pt.Y - mMinPos.Y) * mScaleFactor + mMinPos.Y));
                }

                return ret;
            }

            /// <summary>
            /// Same mapping as ScaledLineSegments, applied to both endpoints of every line; MinPos
            /// stays fixed, so the scaled bounds still start at MinX and MinY, which matches how
            /// DrawGroup combines them with the scaled Width and Height.
            /// </summary>
            List<KeyValuePair<PointF, PointF>> ScaledLines()
            {
                List<KeyValuePair<PointF, PointF>> ret = new List<KeyValuePair<PointF, PointF>>();

                if (mLines == null)
                    return ret;

                foreach (KeyValuePair<PointF, PointF> kp in mLines)
                {
                    ret.Add(new KeyValuePair<PointF, PointF>(
                        new PointF((kp.Key.X - mMinPos.X) * mScaleFactor + mMinPos.X,
                        (kp.Key.Y - mMinPos.Y) * mScaleFactor + mMinPos.Y),
                        new PointF((kp.Value.X - mMinPos.X) * mScaleFactor + mMinPos.X,
                        (kp.Value.Y - mMinPos.Y) * mScaleFactor + mMinPos.Y)));
                }
                return ret;
            }

            /// <summary>
            /// Chooses a factor from the target area and the current Width and Height, which
            /// already include the present factor. If the drawing exceeds the area in either
            /// direction it shrinks, if it is strictly smaller in both it grows, otherwise the
            /// factor becomes 1.
            /// </summary>
            public void ScaleToFit(float width, float height, bool scaleToIntDim, bool scaleDownOnly)
            {
                if (width < Width || height < Height)
                {
                    if (width < Width)
                    {
                        if (height < Height)
                        {
                            // When both sides overflow, the side with the larger absolute excess
                            // decides. Example: a 200 by 100 drawing in 150 by 90 exceeds by 50
                            // and 10, so the factor is 150 / 200 = 0.75 and the height becomes 75.
                            if ((Height - height) > (Width - width))
                                mScaleFactor = height / Height;
                            else
                                mScaleFactor = width / Width;
                        }
                        else
                            mScaleFactor = width / Width;
                    }
                    else
                        mScaleFactor = height / Height;
                }
                else
                {
                    if (width > Width && height > Height)
                    {
                        // When growing, the side with less spare room decides. Example: 50 by 40
                        // in 100 by 200 has slack 50 and 160, so the factor is 100 / 50 = 2.
                        if ((width - Width) < (height - Height))
                            mScaleFactor = width / Width;
                        else
                            mScaleFactor = height / Height;
                    }
                    else
                        mScaleFactor = 1.0f;
                }
                // Rounds the factor to a whole-number ratio 1:n. With scaleDownOnly, Ceiling is
                // used: 0.3 gives 1/3.33, then ceiling 4, so 1/4. Otherwise Math.Round is used,
                // which rounds .5 to even, so 2.5 becomes 2. An enlarging factor is floored to n:1.
                if (mScaleFactor != 1.0f && scaleToIntDim)
                {
                    // factor is the n of a 1:n ratio, so a scale of 0.25 gives 4; a factor below 1
                    // means enlargement, where for example 2.7 is floored to 2.
                    float factor = 1.0f / mScaleFactor;
                    if (factor < 1.0f)
                        mScaleFactor = (float)Math.Floor(mScaleFactor);
                    else if (scaleDownOnly)
                        mScaleFactor = 1.0f / (float)Math.Ceiling(factor);
                    else
                        mScaleFactor = 1.0f / (float)Math.Round(factor);
                }
            }
        }

        /// <summary>
        /// Describes one printed line, which is either title and value text with optional
        /// right-hand title and value, a rule marker, or a table row; DrawTextLine picks the
        /// rendering from the table type, the title and the bold flag.
        /// </summary>
        public class TextLine
        {
            /// <summary>
            /// Any value other than NoTable selects the table path in DrawTextLine, and there only
            /// Header changes the rendering (gray text); the other values draw alike.
            /// </summary>
            public enum TableType
            {
                NoTable = 0,
                Header = 1,
                Row = 2,
                Content = 3,
                MiddleAlign = 4,
                UpperBelowLower = 5
            }
            /// <summary>
            /// Delegates with Transparent, which DrawTextLine treats as using the caller's brush.
            /// </summary>
            public TextLine(string title, string data, bool boldTitle, bool dataTabSpace) : this(title, data, boldTitle, dataTabSpace, Color.Transparent)
            {

            }
            string mTitle = "";
            string mData = "";
            /* extra data that can be displayed at the right border of the display field
             * */
            string mTitleRight = "";
            string mDataRight = "";
            Color mColor = Color.Transparent;
            bool mBoldTitle = false;
            bool mBoldBox = false;
            bool mUseSeparatorLine = false;
            TableType mTableType = TableType.NoTable;
            List<string> mTableRowEntries = null;
            List<ColumnStyle> mTableColumnStyles = null;
            bool mDataTabSpace = false;
            List<HorizontalAlignment> mTableColumnAlignments = null;
            /// <summary>
            /// The title gets a colon plus a tab or a space, depending on dataTabSpace, and the
            /// data a trailing newline. Example: title Size, data 12 and dataTabSpace give
            /// "Size:\t" and "12\n".
            /// </summary>
            public TextLine(string title, string data, bool boldTitle, bool dataTabSpace, Color textColor)
            {
                mDataTabSpace = dataTabSpace;
                if (dataTabSpace)
                    mTitle = title + ":\t";
                else
                    mTitle = title + ": ";
                mData = data + "\n";
                mBoldTitle = boldTitle;
                mColor = textColor;
                mTableType = TableType.NoTable;
            }
            /// <summary>
            /// Left and right title/value pairs on one line. The right-hand parts are set only when
            /// non-empty and otherwise stay empty strings, which DrawTextLine treats as absent;
            /// dataLeft gets no newline here.
            /// </summary>
            public TextLine(
                string titleLeft,
                string dataLeft,
                string titleRight,
                string dataRight,
                bool boldTitle,
                bool dataTabSpace,
                bool useSeparatorLine)
            {
                mDataTabSpace = dataTabSpace;
                if (dataTabSpace)
                    mTitle = titleLeft + ":\t";
                else
                    mTitle = titleLeft + ": ";
                if (!string.IsNullOrEmpty(titleRight))
                {
                    if (dataTabSpace)
                        mTitleRight = titleRight + ":\t";
                    else
                        mTitleRight = titleRight + ": ";
                }
                mData = dataLeft;
                if (!string.IsNullOrEmpty(dataRight))
                    mDataRight = dataRight;

                mBoldTitle = boldTitle;
                mUseSeparatorLine = useSeparatorLine;
                mTableType = TableType.NoTable;
            }
            /// <summary>
            /// Titles only, with both data fields null. In DrawTextLine a null mDataRight with a
            /// non-empty right title places that title at the horizontal middle of the margins
            /// instead of right-aligning it.
            /// </summary>
            public TextLine(string titleLeft, string titleRight, bool boldTitle)
            {
                mTitle = titleLeft;
                mTitleRight = titleRight;
                mData = null;
                mDataRight = null;
                mBoldTitle = boldTitle;
                mTableType = TableType.NoTable;
            }
            /// <summary>
            /// Plain text with no colon added; a text of exactly "-" or "=" makes DrawTextLine draw
            /// a rule or a box instead.
            /// </summary>
            public TextLine(string text, bool boldText)
            {
                mTitle = text;
                mData = "\n";
                mBoldTitle = boldText;
                mTableType = TableType.NoTable;
            }
            public TextLine(string text, bool boldText, Color textColor)
            {
                mTitle = text;
                mData = "\n";
                mBoldTitle = boldText;
                mColor = textColor;
                mTableType = TableType.NoTable;
            }
            /// <summary>
            /// Table row: each entry in tableRowEntries is one cell, column styles and alignments
            /// are matched to cells by index, and the lists are kept by reference, not copied.
            /// </summary>
            public TextLine(
                List<string> tableRowEntries,
                bool boldText,
                bool boldBox,
                bool dataTabSpace,
                TableType tableType,
                List<ColumnStyle> tableColumnStyles,
                List<HorizontalAlignment> aligments)
            {
                if (mTableRowEntries != null)
                    mTableRowEntries.Clear();
                mTableRowEntries = tableRowEntries;
                if (mTableColumnStyles != null)
                    mTableColumnStyles.Clear();
                mTableColumnStyles = tableColumnStyles;
                mBoldTitle = boldText;
                mBoldBox = boldBox;
                mDataTabSpace = dataTabSpace;
                mTableType = tableType;
                mTableColumnAlignments = aligments;
            }
            public void DrawTextLine(
                Graphics g,
                Font f,
                SolidBrush b,
                Rectangle marginBounds,
                float verticalPos,
                float[] tabs,
                out int lineCount
                )
            {
                // lineCount defaults to 1; only the DrawWrappedValueTextLine path assigns it
                // again.
                lineCount = 1;
                if (g == null || f == null || b == null || tabs == null)
                    return;

                // A non-transparent line colour replaces the caller's brush for this line only.
                if (mColor != Color.Transparent)
                    b = new SolidBrush(mColor);

                using (StringFormat strFormat = new StringFormat())
                {
                    if (mTableType == TableType.NoTable)
                    {
                        // The tab stops apply to every DrawString below that receives strFormat,
                        // which is how ":\t" titles line up their values.
                        strFormat.SetTabStops(0, tabs);
                        // A title of exactly "-" or "=" is a marker, and the bold flag then
                        // selects the line thickness instead of the text weight.
                        if (mTitle == "-")
                        {
                            fmPrintUtil.DrawTextUnderLine(g, f, marginBounds, verticalPos, mBoldTitle);

                        }
                        else if (mTitle == "=")
                        {
                            fmPrintUtil.DrawTextBox(g, f, marginBounds, verticalPos, mBoldTitle);
                        }
                        else if (!mBoldTitle)
                        {
                            // The layout width is twice the margin so MeasureString reports the
                            // natural width instead of wrapping at the margin, letting the
                            // comparison with marginBounds.Width detect overflow.
                            var size = g.MeasureString(mTitle, f, marginBounds.Width * 2, strFormat);
                            if (size.Width > marginBounds.Width)
                            {
                                // An over-long title is cut from the end one character per pass,
                                // each pass taking a prefix of mTitle one shorter than the last,
                                // until it fits; it is then drawn followed by the data.
                                string strTitle = mTitle.Substring(0, mTitle.Length - 1);
                                while (g.MeasureString(strTitle, f, marginBounds.Width * 2, strFormat).Width > marginBounds.Width)
                                {
                                    strTitle = mTitle.Substring(0, strTitle.Length - 1);
                                }
                                g.DrawString(strTitle + mData, f, b, marginBounds.Left, verticalPos, strFormat);
                            }
                            else
                            {
                                DrawWrappedValueTextLine(g, f, b, marginBounds, verticalPos, strFormat, ref lineCount);
                            }
                            float xPos = marginBounds.Right;
                            // The right-side parts are right-aligned against the right margin: the
                            // value first, then the title just to its left.
                            if (!string.IsNullOrEmpty(mTitleRight) || !string.IsNullOrEmpty(mDataRight))
                            {
                                if (!string.IsNullOrEmpty(mDataRight))
                                {
                                    xPos -= g.MeasureString(mDataRight, f).Width;
                                    g.DrawString(mDataRight, f, b, xPos, verticalPos, strFormat);
                                }
                                if (!string.IsNullOrEmpty(mTitleRight))
                                {
                                    // mDataRight is null only after the titles-only constructor;
                                    // in that case the right title starts at the horizontal middle
                                    // of the margins.
                                    if (mDataRight != null)
                                    {
                                        xPos -= g.MeasureString(mTitleRight, f).Width;
                                        g.DrawString(mTitleRight, f, b, xPos, verticalPos, strFormat);
                                    }
                                    else
                                    {
                                        g.DrawString(mTitleRight, f, b, marginBounds.Left + marginBounds.Width / 2, verticalPos, strFormat);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Bold branch: the title is drawn bold and the value follows directly
                            // in the regular font, so xPos ends just past the value, where the
                            // separator line can start.
                            var fBold = ObjectCache.GetFont(f, FontStyle.Bold);
                            g.DrawString(mTitle, fBold, b, marginBounds.Left, verticalPos, strFormat);
                            var xPos = marginBounds.Left + g.MeasureString(mTitle, fBold).Width;
                            g.DrawString(mData, f, b, xPos, verticalPos, strFormat);
                            xPos += g.MeasureString(mData, f).Width;
                            bool useExtraData = false;
                            float xPosRight = marginBounds.Right;
                            if (!string.IsNullOrEmpty(mTitleRight) || !string.IsNullOrEmpty(mDataRight))
                            {
                                useExtraData = true;
                                if (!string.IsNullOrEmpty(mDataRight))
                                {
                                    xPosRight -= g.MeasureString(mDataRight, f).Width;
                                    g.DrawString(mDataRight, f, b, xPosRight, verticalPos, strFormat);
                                }
                                if (!string.IsNullOrEmpty(mTitleRight))
                                {
                                    if (mDataRight != null)
                                    {
                                        xPosRight -= g.MeasureString(mTitleRight, fBold).Width;
                                        g.DrawString(mTitleRight, fBold, b, xPosRight, verticalPos, strFormat);
                                    }
                                    else
                                    {
                                        g.DrawString(mTitleRight, fBold, b, marginBounds.Left + marginBounds.Width / 2, verticalPos, strFormat);
                                    }
                                }
                            }
                            // The gray separator runs at half the bold font height, from 10 units
                            // after the value to the right margin, or to 10 units before the
                            // right-side text when that is present.
                            if (mUseSeparatorLine)
                            {
                                float xExtent = 10;
                                float yExtent = fBold.Height / 2;
                                g.DrawLine(Pens.Gray, xPos + xExtent, verticalPos + yExtent, useExtraData ? xPosRight - xExtent : xPosRight, verticalPos + yExtent);
                            }
                        }
                    }
                    else
                    {
                        // we have a table here implemented so that users can create pretty formated text lists
                        if (mTableRowEntries != null)
                        {
                            // For table rows the first tab stop indents the row, truncated to
                            // whole units; marginBounds is a struct copy, so the caller's
                            // rectangle is unchanged.
                            if (mDataTabSpace && tabs != null && tabs.Length > 0)
                            {
                                /* Use the tabspace of the bullet points as offset 
                                 * for tablerows if the textlines are in a group where the first line is a bullet point.
                                 * */
                                float offset = tabs[0];
                                marginBounds.X += (int)offset;
                                marginBounds.Width -= (int)offset;
                            }
                            // we calculate the witdh for each table cell
                            float tableWidth = (float)marginBounds.Width;
                            List<int> colWidths = new List<int>();
                            if (mTableColumnStyles == null || mTableColumnStyles.Count == 0)
                            {
                                // Without column styles the width is split evenly and truncated:
                                // 300 units and 4 entries give 75 each.
                                int w = mTableRowEntries.Count > 0 ? (int)(tableWidth / mTableRowEntries.Count) : 0;
                                for (int i = 0; i < mTableRowEntries.Count; i++)
                                    colWidths.Add(w);
                            }
                            else
                            {
                                /* width calculation if some columns are percent and some absolute.
                                 * The percent column widths are then calculated from the rest of the space.
                                 * */
                                int sumAbsolute = 0;
                                int sumPercent = 0;
                                // Absolute widths are used as given and percent widths become
                                // shares of what is left. Example: width 400 with Absolute 100,
                                // Percent 50 and Percent 25 gives rest 300 and columns 100, 200
                                // and 100.
                                for (int i = 0; i < mTableColumnStyles.Count; i++)
                                {
                                    if (mTableColumnStyles[i].SizeType == SizeType.Absolute)
                                        sumAbsolute += (int)mTableColumnStyles[i].Width;
                                    else if (mTableColumnStyles[i].SizeType == SizeType.Percent)
                                        sumPercent += (int)mTableColumnStyles[i].Width;
                                }
                                // rest is clamped at zero, so percent columns get width 0 when the
                                // absolute columns already exceed the table width.
                                int rest = (int)(tableWidth - sumAbsolute);
                                if (rest < 0)
                                    rest = 0;
                                // Styles of another SizeType, or percent styles when all
                                // percentages sum to 0, add no width, so colWidths can be shorter
                                // than the styles list and later widths move to lower indexes.
                                for (int i = 0; i < mTableColumnStyles.Count; i++)
                                {
                                    if (mTableColumnStyles[i].SizeType == SizeType.Absolute)
                                        colWidths.Add((int)mTableColumnStyles[i].Width);
                                    else if (mTableColumnStyles[i].SizeType == SizeType.Percent && sumPercent > 0)
                                        colWidths.Add((int)(mTableColumnStyles[i].Width / sumPercent * rest));
                                }
                            }
                            // mBoldTitle selects the weight for every cell of the row.
                            Font fBold = ObjectCache.GetFont(f, mBoldTitle ? FontStyle.Bold : FontStyle.Regular);
                            /* finaly we go true all columns and calculate the
                             * horiontal position.
                             * */
                            Color headerColor = mTableType == TableType.Header ? Color.Gray : b.Color;
                            using (SolidBrush headerBrush = new SolidBrush(headerColor))
                            {
                                for (int i = 0; i < mTableRowEntries.Count; i++)
                                {
                                    // A cell's left edge is the left margin plus the widths of all
                                    // earlier columns; entries past the end of colWidths add
                                    // nothing.
                                    int x = marginBounds.Left;
                                    for (int j = 0; j < i; j++)
                                    {
                                        if (j < colWidths.Count)
                                            x += colWidths[j];
                                    }
                                    if (mTableColumnAlignments != null && mTableColumnAlignments.Count > i)
                                    {
                                        // Centering uses the middle of the cell, or of the span to
                                        // the right margin when the cell has no width. Example:
                                        // left 0, widths 100 and 200 and a second cell 40 wide
                                        // give middle (100 + 300) / 2 = 200, so x = 180.
                                        if (mTableColumnAlignments[i] == HorizontalAlignment.Center)
                                        {
                                            int middle = ((colWidths.Count > i ? x + colWidths[i] : marginBounds.Right) + x) / 2;
                                            x = (int)(middle - g.MeasureString(mTableRowEntries[i], fBold).Width / 2);
                                        }
                                        else if (mTableColumnAlignments[i] == HorizontalAlignment.Right)
                                        {
                                            // Right alignment puts the text's right edge on the
                                            // cell's right edge; when no alignment is given for an
                                            // index the text starts at the cell's left edge.
                                            int right = colWidths.Count > i ? x + colWidths[i] : marginBounds.Right;
                                            x = (int)(right - g.MeasureString(mTableRowEntries[i], fBold).Width);
                                        }
                                    }
                                    g.DrawString(mTableRowEntries[i], fBold, headerBrush, x, verticalPos, strFormat);
                                }
                            }

                        }
                    }
                }
            }
            /// <summary>
            /// Draws title and value on one line. When they overflow the margin, it searches for
            /// the longest value prefix that fits beside the title and passes that length to
            /// PathShortener, so the value is shown compacted with an ellipsis rather than wrapped.
            /// </summary>
            private void DrawWrappedValueTextLine(
                Graphics g,
                Font f,
                SolidBrush b,
                Rectangle marginBounds,
                float verticalPos,
                StringFormat strFormat,
                ref int lineCount
                )
            {
                // Both branches leave lineCount at 1.
                lineCount = 0;
                if (g.MeasureString(mTitle + mData, f, marginBounds.Width * 2, strFormat).Width > marginBounds.Width)
                {
                    // Binary search on the prefix length with halving steps, measuring title plus
                    // prefix on each pass. Example: a 40-character value that fits up to 27
                    // characters tests 20, 40, 30, 25 and 27, then stops with str at 27
                    // characters.
                    int step = mData.Length / 2;
                    int prefixLength = step;
                    string str = mData;
                    while (step > 0)
                    {
                        str = mData.Substring(0, prefixLength);
                        string newStr = mTitle + str;
                        if (g.MeasureString(newStr, f, marginBounds.Width * 2, strFormat).Width > marginBounds.Width)
                            prefixLength -= step;
                        else
                            prefixLength += step;

                        step = (int)Math.Floor(step / 2.0d);
                    }
                    // str holds the last prefix measured and only its length is used: the whole
                    // value is compacted to that many characters.
                    string strTmp = fmPrintUtil.PathShortener(mData, str.Length);
                    g.DrawString(mTitle + strTmp, f, b, marginBounds.Left, verticalPos, strFormat);
                    lineCount++;
                }
                else
                {
                    g.DrawString(mTitle + mData, f, b, marginBounds.Left, verticalPos, strFormat);
                    lineCount++;
                }
            }
        }
        /// <summary>
        /// Ordered list of TextLine entries drawn one below another; DrawGroup can consume it from
        /// the front.
        /// </summary>
        public class TextLineGroup
        {
            public TextLineGroup()
            {

            }
            /// <summary>
            /// The copy gets its own list but shares the TextLine objects, which are reference
            /// types.
            /// </summary>
            public TextLineGroup(TextLineGroup copyFrom)
            {
                if (copyFrom == null)
                    mTextLines = new List<TextLine>();
                else
                    mTextLines = new List<TextLine>(copyFrom.mTextLines);
            }
            private List<TextLine> mTextLines = new List<TextLine>();

            /// <summary>
            /// The getter relies on List's range check, while the setter ignores indexes at or
            /// beyond Count.
            /// </summary>
            public TextLine this[int index]
            {
                get
                {
                    if (mTextLines != null)
                        return mTextLines[index];
                    else
                        return null;
                }
                set
                {
                    if (mTextLines != null && index < mTextLines.Count)
                        mTextLines[index] = value;
                }
            }
            public int Count
            {
                get
                {
                    if (mTextLines != null)
                        return mTextLines.Count;
                    else
                        return 0;
                }
            }
            public void RemoveAt(int index)
            {
                if (mTextLines != null && index < mTextLines.Count)
                    mTextLines.RemoveAt(index);
            }
            public void Clear()
            {
                if (mTextLines != null)
                    mTextLines.Clear();
            }
            /// <summary>
            /// Null lines are not added.
            /// </summary>
            public void Add(TextLine tl)
            {
                if (mTextLines != null && tl != null)
                    mTextLines.Add(tl);
            }
        }
        /// <summary>
        /// Contains TextLines that should be displayed together without spaces between them
        /// </summary>
        public class TextLineGroups
        {
            public TextLineGroups()
            {

            }
            /// <summary>
            /// Each non-null group is copied through the TextLineGroup copy constructor, so the
            /// lists are separate but the TextLine objects are shared.
            /// </summary>
            public TextLineGroups(TextLineGroups copyFrom)
            {
                if (copyFrom == null || copyFrom.mTextLineGroups.Count == 0)
                    return;
                else
                {
                    foreach (TextLineGroup tlGroup in copyFrom.mTextLineGroups)
                    {
                        if (tlGroup != null)
                            mTextLineGroups.Add(new TextLineGroup(tlGroup));
                    }
                }
            }
            private List<TextLineGroup> mTextLineGroups = new List<TextLineGroup>();

            public TextLineGroup this[int index]
            {
                get
                {
                    if (mTextLineGroups != null)
                        return mTextLineGroups[index];
                    else
                        return null;
                }
                set
                {
                    if (mTextLineGroups != null && index < mTextLineGroups.Count)
                        mTextLineGroups[index] = value;
                }
            }
            /// <summary>
            /// number of textlinegroups
            /// </summary>
            public int Count
            {
                get
                {
                    if (mTextLineGroups != null)
                        return mTextLineGroups.Count;
                    else
                        return 0;
                }
            }
            public void RemoveAt(int index)
            {
                if (mTextLineGroups != null && index < mTextLineGroups.Count)
                {
                    mTextLineGroups.RemoveAt(index);
                }
            }
            public void Add(TextLineGroup tlGroup)
            {
                if (mTextLineGroups != null && tlGroup != null)
                    mTextLineGroups.Add(tlGroup);
            }
            public void Clear()
            {
                if (mTextLineGroups != null)
                    mTextLineGroups.Clear();
            }
        }

        /// <summary>
        /// Contains TextLines that should be displayed together without spaces between them
        /// </summary>
        public class GraphicalGroups
        {
            public List<object> Groups { get { return mGroups; } }

            /// <summary>
            /// Holds TextLineGroup and Drawing instances in print order; the Add overloads accept
            /// only these two types, and the height, emptiness and draw methods treat any other
            /// object like an empty entry.
            /// </summary>
            List<object> mGroups = new List<object>();
            public GraphicalGroups()
            {

            }
            /// <summary>
            /// Copies each TextLineGroup and Drawing through its own copy constructor; nulls and
            /// other object types are dropped.
            /// </summary>
            public GraphicalGroups(GraphicalGroups copyFrom)
            {
                mGroups = new List<object>();
                if (copyFrom != null && copyFrom.Groups != null)
                {
                    foreach (object o in copyFrom.Groups)
                    {
                        if (o != null)
                        {
                            if (o is TextLineGroup)
                                mGroups.Add(new TextLineGroup((TextLineGroup)o));
                            else if (o is Drawing)
                                mGroups.Add(new Drawing((Drawing)o));
                        }
                    }
                }
            }
            /// <summary>
            /// checks if the place at the passed index is empty
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public bool IsGroupEmpty(int index)
            {
                // Out-of-range, null or unknown entries count as empty; a negative index is not
                // guarded and reaches List's range check.
                if (mGroups != null && index < mGroups.Count && mGroups[index] != null)
                {
                    if (mGroups[index] is TextLineGroup)
                        return (mGroups[index] as TextLineGroup).Count == 0;
                    else if (mGroups[index] is Drawing)
                        return (mGroups[index] as Drawing).Empty;
                }
                return true;
            }
            /// <summary>
            /// A text group counts one fontHeight per line, whatever the wrapping; a drawing
            /// reports its scaled Height. Example: 5 lines at 4.2 mm give 21 mm.
            /// </summary>
            public float GetGroupHeight(int index, float fontHeight)
            {
                if (mGroups != null && index < mGroups.Count && mGroups[index] != null)
                {
                    if (mGroups[index] is TextLineGroup)
                        return (mGroups[index] as TextLineGroup).Count * fontHeight;
                    else if (mGroups[index] is Drawing)
                        return (mGroups[index] as Drawing).Height;
                }
                return 0;
            }
            /// <summary>
            /// Sum of GetGroupHeight over all entries; 0 when there are none.
            /// </summary>
            public float GetTotalHeight(float fontHeight)
            {
                if (mGroups != null && mGroups.Count > 0)
                {
                    float totalHeight = 0;
                    for (int i = 0; i < mGroups.Count; i++)
                    {
                        totalHeight += GetGroupHeight(i, fontHeight);
                    }
                    return totalHeight;
                }
                return 0f;
            }
            /// <summary>
            /// Draws the entry at index starting at verticalPos and returns the position just below
            /// what was drawn, or verticalPos unchanged when nothing is drawn.
            /// </summary>
            public float DrawGroup(int index, bool deleteAfterDraw, Graphics g, Font f, SolidBrush b, Rectangle marginBounds, float[] tabs, float verticalPos)
            {
                float result = verticalPos;
                if (mGroups != null && index < mGroups.Count && mGroups[index] != null)
                {
                    if (mGroups[index] is TextLineGroup)
                    {
                        TextLineGroup tlGroup = mGroups[index] as TextLineGroup;
                        if (tlGroup != null)
                        {
                            // The font height is the line advance, and a line is drawn only while
                            // it starts above Bottom minus one font height.
                            float fontHeight = f.GetHeight(g);
                            int count = tlGroup.Count;
                            // count is fixed before the loop, so removing lines inside it does not
                            // shorten the iteration.
                            for (int i = 0; i < count; i++)
                            {
                                // Example: Bottom 1000, fontHeight 20 and a start at 950 draw
                                // lines at 950 and 970, then stop at 990 because 990 >= 980.
                                if (result >= marginBounds.Bottom - fontHeight)
                                    break;
                                int lineCount = 0;
                                // With deleteAfterDraw the front line is drawn and removed on each
                                // pass, so lines left after a page break stay in the group for the
                                // next call; without it the group is read again from index 0 on
                                // every call.
                                if (deleteAfterDraw)
                                {
                                    tlGroup[0].DrawTextLine(g, f, b, marginBounds, result, tabs, out lineCount);
                                    tlGroup.RemoveAt(0);
                                }
                                else
                                    tlGroup[i].DrawTextLine(g, f, b, marginBounds, result, tabs, out lineCount);
                                result += fontHeight;
                            }
                        }
                    }
                    else if (mGroups[index] is Drawing)
                    {
                        Drawing draw = mGroups[index] as Drawing;
                        if (draw != null)
                        {
                            // The drawing is centred between the margins: subtracting MinX and
                            // MinY moves its bounding box corner to the centre minus half the
                            // Width, and to result vertically.
                            draw.Draw(g, f, b, tabs, marginBounds.X + marginBounds.Width / 2f - draw.Width / 2 - draw.MinX, result - draw.MinY);
                            // A drawing is placed whole and advances result by its full scaled
                            // Height.
                            result += draw.Height;
                            // Clearing makes the drawing Empty, so IsGroupEmpty then reports the
                            // entry as empty.
                            if (deleteAfterDraw)
                                draw.Clear();
                        }
                    }
                }
                return result;
            }
            /// <summary>
            /// True as soon as any entry is a Drawing.
            /// </summary>
            public bool ContainsDrawing()
            {
                if (mGroups == null)
                    return false;

                foreach (object o in mGroups)
                {
                    if (o != null && o is Drawing)
                        return true;
                }
                return false;
            }
            /// <summary>
            /// Both accessors return null or ignore the write for indexes at or beyond Count, and
            /// the setter accepts any object type.
            /// </summary>
            public object this[int index]
            {
                get
                {
                    if (mGroups != null && index < mGroups.Count)
                        return mGroups[index];
                    else
                        return null;
                }
                set
                {
                    if (mGroups != null && index < mGroups.Count)
                        mGroups[index] = value;
                }
            }
            /// <summary>
            /// number of textlinegroups
            /// </summary>
            public int Count
            {
                get
                {
                    if (mGroups != null)
                        return mGroups.Count;
                    else
                        return 0;
                }
            }
            public void RemoveAt(int index)
            {
                if (mGroups != null && index < mGroups.Count)
                {
                    mGroups.RemoveAt(index);
                }
            }
            /// <summary>
            /// Null groups are not added.
            /// </summary>
            public void Add(TextLineGroup group)
            {
                if (mGroups != null && group != null)
                    mGroups.Add(group);
            }
            public void Add(Drawing group)
            {
                if (mGroups != null && group != null)
                    mGroups.Add(group);
            }
            public void Clear()
            {
                if (mGroups != null)
                    mGroups.Clear();
            }
        }
    }
    
}
