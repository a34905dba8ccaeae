using System;
using System.Collections.Generic;

namespace Sylenix.Geo
{
    public class Polyline3d
    {
        private readonly List<Point3d> mPoints = new List<Point3d>();

        public Polyline3d()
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
            mPoints.Add(p.Copy());
        }

        /// <summary>
        /// Moves every point through m, in place.
        /// </summary>
        public void TransformBy(Matrix3d m)
        {
            for (int i = 0; i < mPoints.Count; i++)
                mPoints[i] = m * mPoints[i];
        }

        /// <summary>
        /// The points mapped through m and dropped onto the XY plane of the result.
        /// </summary>
        public Polyline2d GetProjected(Matrix3d m)
        {
            Polyline2d res = new Polyline2d();
            foreach (Point3d p in mPoints)
                res.AddPoint(m * p);
            return res;
        }
    }
}
