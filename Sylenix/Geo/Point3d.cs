using System;
using System.Globalization;

namespace Sylenix.Geo
{
    /// <summary>
    /// A point in 3D space. A reference type: the boxes and polylines hand out their own points,
    /// so a caller that changes X, Y or Z changes the point where it is kept.
    /// </summary>
    public class Point3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Point3d()
        {
        }

        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal Point3d Copy()
        {
            return new Point3d(X, Y, Z);
        }

        public static Vector3d operator -(Point3d a, Point3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Point3d operator +(Point3d p, Vector3d v)
        {
            return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }

        /// <summary>
        /// Writes the point as text, "x; y; z" in the current culture's number format.
        /// </summary>
        public static bool DtConvert(ref string text, Point3d pt)
        {
            if (pt == null)
                return false;
            text = string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", pt.X, pt.Y, pt.Z);
            return true;
        }

        /// <summary>
        /// Reads "x; y; z" as written by the other overload; false, leaving pt as it is, when the
        /// text is not three numbers.
        /// </summary>
        public static bool DtConvert(ref Point3d pt, string text)
        {
            if (text == null)
                return false;
            string[] parts = text.Split(';');
            if (parts.Length != 3)
                return false;
            double[] v = new double[3];
            for (int i = 0; i < 3; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out v[i]))
                    return false;
            }
            pt = new Point3d(v[0], v[1], v[2]);
            return true;
        }

        public override string ToString()
        {
            string s = null;
            DtConvert(ref s, this);
            return s;
        }
    }
}
