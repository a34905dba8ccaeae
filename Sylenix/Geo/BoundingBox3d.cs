using System;

namespace Sylenix.Geo
{
    /// <summary>
    /// An axis-aligned box. Minimum and Maximum are the box's own points, so changing their
    /// coordinates changes the box. A new box is empty (Minimum above Maximum) until it grows.
    /// </summary>
    public class BoundingBox3d
    {
        public Point3d Minimum { get; set; }
        public Point3d Maximum { get; set; }

        public BoundingBox3d()
        {
            Minimum = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
            Maximum = new Point3d(double.MinValue, double.MinValue, double.MinValue);
        }

        /// <summary>
        /// A box with copies of the two corners.
        /// </summary>
        public BoundingBox3d(Point3d minimum, Point3d maximum)
        {
            Minimum = minimum.Copy();
            Maximum = maximum.Copy();
        }

        internal bool IsEmpty
        {
            get { return Minimum.X > Maximum.X || Minimum.Y > Maximum.Y || Minimum.Z > Maximum.Z; }
        }

        /// <summary>Extent along X.</summary>
        public double Width
        {
            get { return Maximum.X - Minimum.X; }
        }

        /// <summary>Extent along Y.</summary>
        public double Depth
        {
            get { return Maximum.Y - Minimum.Y; }
        }

        /// <summary>Extent along Z.</summary>
        public double Height
        {
            get { return Maximum.Z - Minimum.Z; }
        }

        internal Point3d Center
        {
            get { return new Point3d((Minimum.X + Maximum.X) / 2, (Minimum.Y + Maximum.Y) / 2, (Minimum.Z + Maximum.Z) / 2); }
        }

        /// <summary>
        /// Grows the box so that it also holds b; an empty or null b changes nothing.
        /// </summary>
        public void Grow(BoundingBox3d b)
        {
            if (b == null || b.IsEmpty)
                return;
            Grow(b.Minimum);
            Grow(b.Maximum);
        }

        internal void Grow(Point3d p)
        {
            Minimum.X = System.Math.Min(Minimum.X, p.X);
            Minimum.Y = System.Math.Min(Minimum.Y, p.Y);
            Minimum.Z = System.Math.Min(Minimum.Z, p.Z);
            Maximum.X = System.Math.Max(Maximum.X, p.X);
            Maximum.Y = System.Math.Max(Maximum.Y, p.Y);
            Maximum.Z = System.Math.Max(Maximum.Z, p.Z);
        }
    }
}
