/*
 * Lightens or darkens colors through ControlPaint, clamping the caller's factor and, for Light and
 * Dark, rescaling it into a fixed range.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace landaRex
{
    public class ColorUtil
    {
        /// <summary>
        /// Clamps factor to 0..1 and maps it onto 0.001..1.999; for example 0.5 becomes 0.001 + 0.5
        /// * 1.998 = 1.0.
        /// </summary>
        public static Color Light(Color color, float factor)
        {
            // the ControlPaint.Light method doesn't want a factor >= 2
            var min = 0.001f;
            var max = 1.999f;
            return ControlPaint.Light(color, min + MinMax(factor, 0, 1) * (max - min));
        }

        /// <summary>
        /// Maps a clamped 0..1 factor onto -0.5..1.0; for example 0.5 becomes -0.5 + 0.5 * 1.5 =
        /// 0.25.
        /// </summary>
        public static Color Dark(Color color, float factor)
        {
            // the ControlPaint.Dark method doesn't want a factor <= -1
            var min = -.5f;
            var max = 1.0f;
            return ControlPaint.Dark(color, min + MinMax(factor, 0, 1) * (max - min));
        }

        /// <summary>
        /// Clamps to -1..1 without rescaling; a negative factor such as -0.3 darkens by 0.3, and
        /// zero or above lightens.
        /// </summary>
        public static Color Lightness(Color color, float factor)
        {
            factor = MinMax(factor, -1, 1);
            if (factor >= 0)
                return ControlPaint.Light(color, factor);
            else
                return ControlPaint.Dark(color, -factor);
        }

        /// <summary>
        /// If min exceeds max, max wins.
        /// </summary>
        public static float MinMax(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }
}
