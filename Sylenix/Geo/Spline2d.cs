using System;
using System.Collections.Generic;

namespace Sylenix.Geo
{
    /// <summary>
    /// A planar spline through the points of a polyline; Count is its number of points.
    /// </summary>
    public class Spline2d
    {
        private readonly List<Point3d> mPoints = new List<Point3d>();

        public Spline2d(Polyline2d poly)
        {
            for (uint i = 0; i < poly.Count; i++)
                mPoints.Add(poly.Point(i));
        }

        public int Count
        {
            get { return mPoints.Count; }
        }
    }
}
