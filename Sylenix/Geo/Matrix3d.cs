using System;

namespace Sylenix.Geo
{
    /// <summary>
    /// An affine 3D transformation (4x4, last row 0 0 0 1) acting on column vectors:
    /// a * b applies b first, then a. A new matrix is the identity.
    /// </summary>
    public class Matrix3d
    {
        private readonly double[,] m = new double[4, 4];

        public Matrix3d()
        {
            for (int i = 0; i < 4; i++)
                m[i, i] = 1.0;
        }

        /// <summary>
        /// The coordinate system whose z-axis is dir and whose origin is origin: it maps local
        /// coordinates into the frame the vector and point are given in. x and y complete a
        /// right-handed frame (x lies in the world XY plane where it can).
        /// </summary>
        public static Matrix3d CreateFromVectorAndPoint(Vector3d dir, Point3d origin)
        {
            Vector3d z = dir.Normalized();
            if (z.Length == 0)
                z = new Vector3d(0, 0, 1);
            Vector3d helper = System.Math.Abs(z.Z) < 0.9 ? new Vector3d(0, 0, 1) : new Vector3d(1, 0, 0);
            Vector3d x = helper.Cross(z).Normalized();
            Vector3d y = z.Cross(x);
            return FromAxes(x, y, z, origin);
        }

        internal static Matrix3d FromAxes(Vector3d x, Vector3d y, Vector3d z, Point3d origin)
        {
            Matrix3d r = new Matrix3d();
            r.m[0, 0] = x.X; r.m[1, 0] = x.Y; r.m[2, 0] = x.Z;
            r.m[0, 1] = y.X; r.m[1, 1] = y.Y; r.m[2, 1] = y.Z;
            r.m[0, 2] = z.X; r.m[1, 2] = z.Y; r.m[2, 2] = z.Z;
            r.m[0, 3] = origin.X; r.m[1, 3] = origin.Y; r.m[2, 3] = origin.Z;
            return r;
        }

        /// <summary>
        /// Rotation by angle degrees about axis through the origin (right-hand rule).
        /// </summary>
        internal static Matrix3d Rotation(Vector3d axis, double angle)
        {
            Vector3d a = axis.Normalized();
            double r = angle * System.Math.PI / 180.0, c = System.Math.Cos(r), s = System.Math.Sin(r), t = 1 - c;
            Matrix3d res = new Matrix3d();
            res.m[0, 0] = t * a.X * a.X + c; res.m[0, 1] = t * a.X * a.Y - s * a.Z; res.m[0, 2] = t * a.X * a.Z + s * a.Y;
            res.m[1, 0] = t * a.X * a.Y + s * a.Z; res.m[1, 1] = t * a.Y * a.Y + c; res.m[1, 2] = t * a.Y * a.Z - s * a.X;
            res.m[2, 0] = t * a.X * a.Z - s * a.Y; res.m[2, 1] = t * a.Y * a.Z + s * a.X; res.m[2, 2] = t * a.Z * a.Z + c;
            return res;
        }

        /// <summary>
        /// The inverse transformation; a singular matrix throws.
        /// </summary>
        public Matrix3d Inverse()
        {
            double a = m[0, 0], b = m[0, 1], c = m[0, 2];
            double d = m[1, 0], e = m[1, 1], f = m[1, 2];
            double g = m[2, 0], h = m[2, 1], k = m[2, 2];
            double det = a * (e * k - f * h) - b * (d * k - f * g) + c * (d * h - e * g);
            if (System.Math.Abs(det) < 1e-300)
                throw new ArithmeticException("Matrix3d is singular");
            Matrix3d r = new Matrix3d();
            r.m[0, 0] = (e * k - f * h) / det; r.m[0, 1] = (c * h - b * k) / det; r.m[0, 2] = (b * f - c * e) / det;
            r.m[1, 0] = (f * g - d * k) / det; r.m[1, 1] = (a * k - c * g) / det; r.m[1, 2] = (c * d - a * f) / det;
            r.m[2, 0] = (d * h - e * g) / det; r.m[2, 1] = (b * g - a * h) / det; r.m[2, 2] = (a * e - b * d) / det;
            for (int i = 0; i < 3; i++)
                r.m[i, 3] = -(r.m[i, 0] * m[0, 3] + r.m[i, 1] * m[1, 3] + r.m[i, 2] * m[2, 3]);
            return r;
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            Matrix3d r = new Matrix3d();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int n = 0; n < 4; n++)
                        s += a.m[i, n] * b.m[n, j];
                    r.m[i, j] = s;
                }
            return r;
        }

        public static Point3d operator *(Matrix3d a, Point3d p)
        {
            return new Point3d(
                a.m[0, 0] * p.X + a.m[0, 1] * p.Y + a.m[0, 2] * p.Z + a.m[0, 3],
                a.m[1, 0] * p.X + a.m[1, 1] * p.Y + a.m[1, 2] * p.Z + a.m[1, 3],
                a.m[2, 0] * p.X + a.m[2, 1] * p.Y + a.m[2, 2] * p.Z + a.m[2, 3]);
        }

        public static Vector3d operator *(Matrix3d a, Vector3d v)
        {
            return new Vector3d(
                a.m[0, 0] * v.X + a.m[0, 1] * v.Y + a.m[0, 2] * v.Z,
                a.m[1, 0] * v.X + a.m[1, 1] * v.Y + a.m[1, 2] * v.Z,
                a.m[2, 0] * v.X + a.m[2, 1] * v.Y + a.m[2, 2] * v.Z);
        }

        /// <summary>
        /// The axis-aligned box around all eight transformed corners of b.
        /// </summary>
        public static BoundingBox3d operator *(Matrix3d a, BoundingBox3d b)
        {
            BoundingBox3d r = new BoundingBox3d();
            if (b == null || b.IsEmpty)
                return r;
            for (int i = 0; i < 8; i++)
            {
                r.Grow(a * new Point3d(
                    (i & 1) == 0 ? b.Minimum.X : b.Maximum.X,
                    (i & 2) == 0 ? b.Minimum.Y : b.Maximum.Y,
                    (i & 4) == 0 ? b.Minimum.Z : b.Maximum.Z));
            }
            return r;
        }
    }
}
