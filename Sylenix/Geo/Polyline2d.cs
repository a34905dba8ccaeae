using System;
using System.Collections.Generic;

namespace Sylenix.Geo
{
    /// <summary>
    /// A polyline in the XY plane; its points are handed out as Point3d with Z = 0.
    /// </summary>
    public class Polyline2d
    {
        private readonly List<Point3d> mPoints = new List<Point3d>();
        private unsafe void* mpPolyline;

        public Polyline2d()
        {
        }

        public int Count
        {
            get { return mPoints.Count; }
        }

        /// <summary>
        /// A copy of point i.
        /// </summary>
        public Point3d Point(uint i)
        {
            return mPoints[(int)i].Copy();
        }

        public void AddPoint(Point3d p)
        {
            mPoints.Add(new Point3d(p.X, p.Y, 0));
        }

        /// <summary>
        /// The native polyline the kernel calls take: a kernel block that carries this polyline.
        /// </summary>
        public unsafe void* polyline()
        {
            if (mpPolyline == null)
                mpPolyline = Module1.ConstructPolyline2d(this);
            return mpPolyline;
        }

        unsafe ~Polyline2d()
        {
            Module1.DestructPolyline2d(mpPolyline);
        }
    }
}
