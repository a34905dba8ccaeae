using System;

namespace Sylenix.Geo
{
    /// <summary>
    /// Mesh repair steps; each repairs the mesh and saves it to filePath; false without a file.
    /// </summary>
    public static class MeshRepair
    {
        public static bool RemoveEpsilonDuplicatedGeometricalPoints(string filePath, Mesh3d mesh)
        {
            return global::Module1.meshRepair_repair("RemoveEpsilonDuplicatedGeometricalPoints", filePath, mesh);
        }

        public static bool RemoveInvalidTopologicalTriangles(string filePath, Mesh3d mesh)
        {
            return global::Module1.meshRepair_repair("RemoveInvalidTopologicalTriangles", filePath, mesh);
        }

        public static bool HealProcess(string filePath, Mesh3d mesh)
        {
            return global::Module1.meshRepair_repair("HealProcess", filePath, mesh);
        }
    }

    /// <summary>
    /// Geometry algorithms on meshes and text; the computations are the kernel's.
    /// </summary>
    public static class GeoAlgoWrapper
    {
        public static Mesh3d GetConvexHullMesh(Mesh3d mesh)
        {
            return global::Module1.geoAlgo_convexHull(mesh);
        }

        public static Polyline3d GenerateArchCurve(Mesh3d mesh, Vector3d up)
        {
            return global::Module1.geoAlgo_archCurve(mesh, up);
        }

        public static Mesh3d GenerateTextOutlines(string fontType, string text, double textHeight, double buttlineDistance, bool outlineClosed)
        {
            return global::Module1.geoAlgo_textOutlines(fontType, text, textHeight, buttlineDistance, outlineClosed);
        }
    }
}
