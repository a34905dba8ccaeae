/*
 * Stand-in for the geometry kernel's mesh algorithms behind Sylenix.Geo. Mesh reduction, the STL
 * reducer's one job, is done for real by the stand-in's own plain edge-collapse reduction
 * (MeshReduction.cs). Repair, convex hull, arch curve and text outlines are computed only by the
 * native kernel, so each answers with the kernel's failure return (null / false) and the callers
 * show their own error path.
 */
using System;

namespace Sylenix.Geo
{
    internal static class GeoKernel
    {
        public static Mesh3d ReduceMesh(Mesh3d mesh, double eps, double angle) => MeshReduction.Reduce(mesh, eps, angle);
        public static bool RepairMesh(string step, string filePath, Mesh3d mesh) => false;
        public static Mesh3d ConvexHull(Mesh3d mesh) => null;
        public static Polyline3d ArchCurve(Mesh3d mesh, Vector3d up) => null;
        public static Mesh3d TextOutlines(string fontType, string text, double textHeight, double buttlineDistance, bool outlineClosed) => null;
    }
}
