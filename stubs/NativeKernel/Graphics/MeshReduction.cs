/*
 * Stand-in for the geometry kernel's mesh reduction (Module1.mesh3d_reduce), done for real here
 * because it is the STL reducer's one job. A plain edge-collapse reduction: equal corner points are
 * merged into one vertex, then edges are collapsed shortest first, a vertex moving onto its
 * neighbour, only where every input vertex removed so far stays within the tolerance of the new
 * surface, every changed triangle turns its normal by less than the angle (against its normal
 * before and in the input), and the topology stays as it was (no new boundary, no folded or doubled
 * triangles), so a closed mesh stays closed.
 */
using System;
using System.Collections.Generic;

namespace Sylenix.Geo
{
    internal sealed class MeshReduction
    {
        private const double AngleSlack = 1e-7;
        private const double DistanceSlack = 1e-9;

        private readonly List<double[]> mVertices = new List<double[]>();
        private readonly List<int[]> mTriangles = new List<int[]>();
        private readonly List<double[]> mInputNormals = new List<double[]>();
        private readonly List<bool> mAlive = new List<bool>();
        /// <summary>Input vertices removed so far, each kept with the triangle nearest to it.</summary>
        private readonly List<List<double[]>> mRemovedPoints = new List<List<double[]>>();
        private readonly List<HashSet<int>> mVertexTriangles = new List<HashSet<int>>();
        private readonly double mTolerance;
        private readonly double mAngle;

        private MeshReduction(Mesh3d mesh, double tolerance, double angle)
        {
            mTolerance = tolerance;
            mAngle = angle;
            var index = new Dictionary<(double, double, double), int>();
            foreach (Point3d[] patch in mesh.Patches)
            {
                int[] triangle = new int[3];
                for (int k = 0; k < 3; k++)
                {
                    var key = (patch[k].X, patch[k].Y, patch[k].Z);
                    if (!index.TryGetValue(key, out triangle[k]))
                    {
                        triangle[k] = mVertices.Count;
                        index.Add(key, triangle[k]);
                        mVertices.Add(new[] { patch[k].X, patch[k].Y, patch[k].Z });
                        mVertexTriangles.Add(new HashSet<int>());
                    }
                }
                if (triangle[0] == triangle[1] || triangle[1] == triangle[2] || triangle[2] == triangle[0])
                    continue;
                int t = mTriangles.Count;
                mTriangles.Add(triangle);
                mInputNormals.Add(Normal(triangle));
                mAlive.Add(true);
                mRemovedPoints.Add(new List<double[]>());
                foreach (int v in triangle)
                    mVertexTriangles[v].Add(t);
            }
        }

        /// <summary>
        /// The reduced mesh; null for no mesh, or a negative or undefined tolerance or angle.
        /// </summary>
        public static Mesh3d Reduce(Mesh3d mesh, double tolerance, double angle)
        {
            if (mesh == null || !(tolerance >= 0) || !(angle >= 0))
                return null;
            var reduction = new MeshReduction(mesh, tolerance, angle);
            while (reduction.CollapsePass())
            {
            }
            return reduction.ToMesh();
        }

        /// <summary>
        /// One pass over all edges, shortest first; true when any edge was collapsed.
        /// </summary>
        private bool CollapsePass()
        {
            var edges = new List<(double, int, int)>();
            for (int t = 0; t < mTriangles.Count; t++)
            {
                if (!mAlive[t])
                    continue;
                for (int k = 0; k < 3; k++)
                {
                    int a = mTriangles[t][k], b = mTriangles[t][(k + 1) % 3];
                    if (a < b)
                        edges.Add((Distance(mVertices[a], mVertices[b]), a, b));
                    else if (CountShared(a, b) == 1)
                        edges.Add((Distance(mVertices[a], mVertices[b]), b, a));
                }
            }
            edges.Sort();
            bool collapsed = false;
            foreach (var (_, a, b) in edges)
            {
                if (TryCollapse(b, a) || TryCollapse(a, b))
                    collapsed = true;
            }
            return collapsed;
        }

        private int CountShared(int a, int b)
        {
            int count = 0;
            foreach (int t in mVertexTriangles[a])
            {
                if (mVertexTriangles[b].Contains(t))
                    count++;
            }
            return count;
        }

        private bool IsBoundaryEdge(int a, int b)
        {
            return CountShared(a, b) == 1;
        }

        private bool IsBoundaryVertex(int v)
        {
            foreach (int t in mVertexTriangles[v])
            {
                foreach (int w in mTriangles[t])
                {
                    if (w != v && IsBoundaryEdge(v, w))
                        return true;
                }
            }
            return false;
        }

        private HashSet<int> Neighbours(int v)
        {
            var neighbours = new HashSet<int>();
            foreach (int t in mVertexTriangles[v])
            {
                foreach (int w in mTriangles[t])
                {
                    if (w != v)
                        neighbours.Add(w);
                }
            }
            return neighbours;
        }

        /// <summary>
        /// Moves vertex v onto vertex u when the surface, the normals and the topology allow it.
        /// </summary>
        private bool TryCollapse(int v, int u)
        {
            var shared = new List<int>();
            foreach (int t in mVertexTriangles[v])
            {
                if (mVertexTriangles[u].Contains(t))
                    shared.Add(t);
            }
            if (shared.Count == 0 || shared.Count > 2)
                return false;
            // A boundary vertex may only move along its boundary edge; moving it inwards would
            // open or pinch the surface.
            if (shared.Count == 2 && IsBoundaryVertex(v))
                return false;

            // Link condition: u and v may only share the corners opposite their common edge.
            var opposite = new HashSet<int>();
            foreach (int t in shared)
            {
                foreach (int w in mTriangles[t])
                {
                    if (w != u && w != v)
                        opposite.Add(w);
                }
            }
            HashSet<int> common = Neighbours(v);
            common.IntersectWith(Neighbours(u));
            if (!common.SetEquals(opposite))
                return false;

            // The changed triangles: v replaced by u, not degenerate, not doubling one around u,
            // normals turned by less than the angle.
            var changed = new List<(int, int[])>();
            var existing = new HashSet<(int, int, int)>();
            foreach (int t in mVertexTriangles[u])
            {
                if (!shared.Contains(t))
                    existing.Add(Key(mTriangles[t]));
            }
            foreach (int t in mVertexTriangles[v])
            {
                if (shared.Contains(t))
                    continue;
                int[] triangle = (int[])mTriangles[t].Clone();
                triangle[Array.IndexOf(triangle, v)] = u;
                double[] normal = Normal(triangle);
                if (normal == null || !existing.Add(Key(triangle)))
                    return false;
                if (AngleBetween(normal, Normal(mTriangles[t])) > mAngle + AngleSlack || AngleBetween(normal, mInputNormals[t]) > mAngle + AngleSlack)
                    return false;
                changed.Add((t, triangle));
            }

            // Every removed input vertex near the change must stay within the tolerance of the
            // triangles around u afterwards.
            var fan = new List<int[]>();
            var fanIds = new List<int>();
            foreach (int t in mVertexTriangles[u])
            {
                if (!shared.Contains(t))
                {
                    fan.Add(mTriangles[t]);
                    fanIds.Add(t);
                }
            }
            foreach (var (t, triangle) in changed)
            {
                fan.Add(triangle);
                fanIds.Add(t);
            }
            if (fan.Count == 0)
                return false;
            var points = new List<double[]> { mVertices[v] };
            foreach (int t in mVertexTriangles[v])
                points.AddRange(mRemovedPoints[t]);
            foreach (int t in mVertexTriangles[u])
            {
                if (!mVertexTriangles[v].Contains(t))
                    points.AddRange(mRemovedPoints[t]);
            }
            var nearest = new int[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                double best = double.MaxValue;
                for (int f = 0; f < fan.Count; f++)
                {
                    double d = DistanceToTriangle(points[i], fan[f]);
                    if (d < best)
                    {
                        best = d;
                        nearest[i] = fanIds[f];
                    }
                }
                if (best > mTolerance + DistanceSlack)
                    return false;
            }

            // Apply.
            foreach (int t in mVertexTriangles[v])
                mRemovedPoints[t].Clear();
            foreach (int t in mVertexTriangles[u])
                mRemovedPoints[t].Clear();
            foreach (int t in shared)
            {
                mAlive[t] = false;
                foreach (int w in mTriangles[t])
                    mVertexTriangles[w].Remove(t);
            }
            foreach (var (t, triangle) in changed)
            {
                mTriangles[t] = triangle;
                mVertexTriangles[u].Add(t);
            }
            mVertexTriangles[v].Clear();
            for (int i = 0; i < points.Count; i++)
                mRemovedPoints[nearest[i]].Add(points[i]);
            return true;
        }

        private Mesh3d ToMesh()
        {
            var mesh = new Mesh3d();
            for (int t = 0; t < mTriangles.Count; t++)
            {
                if (!mAlive[t])
                    continue;
                var patch = new Point3d[3];
                for (int k = 0; k < 3; k++)
                {
                    double[] p = mVertices[mTriangles[t][k]];
                    patch[k] = new Point3d(p[0], p[1], p[2]);
                }
                mesh.Patches.Add(patch);
            }
            return mesh;
        }

        private static (int, int, int) Key(int[] triangle)
        {
            int[] sorted = (int[])triangle.Clone();
            Array.Sort(sorted);
            return (sorted[0], sorted[1], sorted[2]);
        }

        /// <summary>The unit normal; null for a triangle without area.</summary>
        private double[] Normal(int[] triangle)
        {
            double[] a = mVertices[triangle[0]], b = mVertices[triangle[1]], c = mVertices[triangle[2]];
            double[] n = Cross(Sub(b, a), Sub(c, a));
            double length = Math.Sqrt(Dot(n, n));
            double scale = Math.Max(Dot(Sub(b, a), Sub(b, a)), Math.Max(Dot(Sub(c, a), Sub(c, a)), Dot(Sub(c, b), Sub(c, b))));
            if (length <= 1e-12 * scale)
                return null;
            return new[] { n[0] / length, n[1] / length, n[2] / length };
        }

        /// <summary>Angle between unit vectors in degrees.</summary>
        private static double AngleBetween(double[] a, double[] b)
        {
            if (a == null || b == null)
                return 180;
            double[] c = Cross(a, b);
            return Math.Atan2(Math.Sqrt(Dot(c, c)), Dot(a, b)) * 180.0 / Math.PI;
        }

        private static double Distance(double[] a, double[] b)
        {
            double[] d = Sub(a, b);
            return Math.Sqrt(Dot(d, d));
        }

        /// <summary>
        /// Distance from p to the closest point of the triangle (by the triangle's Voronoi regions).
        /// </summary>
        private double DistanceToTriangle(double[] p, int[] triangle)
        {
            double[] a = mVertices[triangle[0]], b = mVertices[triangle[1]], c = mVertices[triangle[2]];
            double[] ab = Sub(b, a), ac = Sub(c, a), ap = Sub(p, a);
            double d1 = Dot(ab, ap), d2 = Dot(ac, ap);
            if (d1 <= 0 && d2 <= 0)
                return Distance(p, a);
            double[] bp = Sub(p, b);
            double d3 = Dot(ab, bp), d4 = Dot(ac, bp);
            if (d3 >= 0 && d4 <= d3)
                return Distance(p, b);
            double vc = d1 * d4 - d3 * d2;
            if (vc <= 0 && d1 >= 0 && d3 <= 0)
                return Distance(p, Along(a, ab, d1 / (d1 - d3)));
            double[] cp = Sub(p, c);
            double d5 = Dot(ab, cp), d6 = Dot(ac, cp);
            if (d6 >= 0 && d5 <= d6)
                return Distance(p, c);
            double vb = d5 * d2 - d1 * d6;
            if (vb <= 0 && d2 >= 0 && d6 <= 0)
                return Distance(p, Along(a, ac, d2 / (d2 - d6)));
            double va = d3 * d6 - d5 * d4;
            if (va <= 0 && (d4 - d3) >= 0 && (d5 - d6) >= 0)
                return Distance(p, Along(b, Sub(c, b), (d4 - d3) / ((d4 - d3) + (d5 - d6))));
            double denom = 1.0 / (va + vb + vc);
            double v = vb * denom, w = vc * denom;
            return Distance(p, new[] { a[0] + ab[0] * v + ac[0] * w, a[1] + ab[1] * v + ac[1] * w, a[2] + ab[2] * v + ac[2] * w });
        }

        private static double[] Along(double[] p, double[] d, double f)
        {
            return new[] { p[0] + d[0] * f, p[1] + d[1] * f, p[2] + d[2] * f };
        }

        private static double[] Sub(double[] a, double[] b)
        {
            return new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
        }

        private static double Dot(double[] a, double[] b)
        {
            return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
        }

        private static double[] Cross(double[] a, double[] b)
        {
            return new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }
    }
}
