/*
 * Stand-in for the geometry kernel's mesh algorithms behind Sylenix.Geo, as natives of Module1.
 * Mesh reduction, the STL reducer's one job, is the stand-in's own plain edge-collapse reduction
 * (MeshReduction.cs). Repair is done too: corners closer than the repair epsilon become one point,
 * triangles without area and repeated triangles are dropped, and the mesh is saved as STL. Convex
 * hull, arch curve and text outlines are computed only by the native kernel, so each answers with
 * the kernel's failure return (null) and the callers show their own error path.
 */
using System.Collections.Generic;
using System.Linq;
using Sylenix.Geo;

internal unsafe partial class Module1
{
	private const double RepairEpsilon = 1e-4;

	internal static Mesh3d mesh3d_reduce(Mesh3d mesh, double eps, double angle) => MeshReduction.Reduce(mesh, eps, angle);
	internal static Mesh3d geoAlgo_convexHull(Mesh3d mesh) => null;
	internal static Polyline3d geoAlgo_archCurve(Mesh3d mesh, Vector3d up) => null;
	internal static Mesh3d geoAlgo_textOutlines(string fontType, string text, double textHeight, double buttlineDistance, bool outlineClosed) => null;

	/// <summary>
	/// Repairs the mesh by the step (points welded, invalid triangles dropped, or both for the heal
	/// process) and saves it to the file; false without a file or a mesh.
	/// </summary>
	internal static bool meshRepair_repair(string step, string filePath, Mesh3d mesh)
	{
		if (string.IsNullOrEmpty(filePath) || mesh == null)
			return false;
		if (step != "RemoveInvalidTopologicalTriangles")
		{
			// Each corner becomes the first point within the epsilon, looked up in the neighbouring grid cells.
			Dictionary<(long, long, long), List<Point3d>> cells = new Dictionary<(long, long, long), List<Point3d>>();
			foreach (Point3d[] corners in mesh.Patches)
			{
				for (int i = 0; i < 3; i++)
					corners[i] = weld(cells, corners[i]);
			}
		}
		if (step != "RemoveEpsilonDuplicatedGeometricalPoints")
		{
			HashSet<string> seen = new HashSet<string>();
			mesh.Patches.RemoveAll(c => (c[1] - c[0]).Cross(c[2] - c[0]).Length < RepairEpsilon * RepairEpsilon
				|| !seen.Add(string.Join(";", new[] { c[0].ToString(), c[1].ToString(), c[2].ToString() }.OrderBy(s => s))));
		}
		MeshLoader.Write(filePath, mesh);
		return true;
	}

	private static Point3d weld(Dictionary<(long, long, long), List<Point3d>> cells, Point3d p)
	{
		(long, long, long) key = ((long)System.Math.Floor(p.X / RepairEpsilon), (long)System.Math.Floor(p.Y / RepairEpsilon), (long)System.Math.Floor(p.Z / RepairEpsilon));
		for (long x = -1; x <= 1; x++)
			for (long y = -1; y <= 1; y++)
				for (long z = -1; z <= 1; z++)
				{
					if (cells.TryGetValue((key.Item1 + x, key.Item2 + y, key.Item3 + z), out List<Point3d> near))
					{
						Point3d found = near.Find(q => (q - p).Length < RepairEpsilon);
						if (found != null)
							return found;
					}
				}
		if (!cells.TryGetValue(key, out List<Point3d> list))
			cells[key] = list = new List<Point3d>();
		list.Add(p);
		return p;
	}
}
