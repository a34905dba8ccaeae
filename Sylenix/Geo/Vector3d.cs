using System;
using System.Globalization;

namespace Sylenix.Geo
{
    /// <summary>
    /// A direction or displacement in 3D space; matrices apply their rotation part to it only.
    /// </summary>
    public class Vector3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Vector3d()
        {
        }

        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal Vector3d Copy()
        {
            return new Vector3d(X, Y, Z);
        }

        public double Length
        {
            get { return System.Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public double Dot(Vector3d v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        public Vector3d Cross(Vector3d v)
        {
            return new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        }

        /// <summary>
        /// The unit vector of this direction; a zero vector stays zero.
        /// </summary>
        public Vector3d Normalized()
        {
            double l = Length;
            return l == 0 ? new Vector3d() : new Vector3d(X / l, Y / l, Z / l);
        }

        /// <summary>
        /// Angle to v in degrees, 0 to 180. With a reference axis the angle runs 0 to 360,
        /// counter-clockwise about that axis.
        /// </summary>
        public double AngleTo(Vector3d v, Vector3d reference)
        {
            double l = Length * v.Length;
            if (l == 0)
                return 0;
            double c = System.Math.Max(-1.0, System.Math.Min(1.0, Dot(v) / l));
            double angle = System.Math.Acos(c) * 180.0 / System.Math.PI;
            if (reference != null && Cross(v).Dot(reference) < 0)
                angle = 360.0 - angle;
            return angle;
        }

        public static Vector3d operator *(Vector3d v, double f)
        {
            return new Vector3d(v.X * f, v.Y * f, v.Z * f);
        }

        /// <summary>
        /// "x; y; z", as Point3d writes a point.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}; {1}; {2}", X, Y, Z);
        }
    }
}
