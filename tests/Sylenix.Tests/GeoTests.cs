/*
 * Tests geometry: transforming and projecting polylines, converting points to text and back,
 * reading and writing STL meshes with a weld tolerance, and healing a mesh and saving it. near
 * compares to nine decimal places, so rounding in matrix products doesn't fail the checks.
 */
using System;
using System.IO;
using Sylenix.Geo;
using Xunit;

namespace Sylenix.Tests
{
	public class GeoTests
	{
		private static void near(double expected, double actual) => Assert.Equal(expected, actual, 9);

		[Fact]
		public void PolylinesTransformAndProject()
		{
			Polyline3d poly = new Polyline3d();
			poly.AddPoint(new Point3d(1, 0, 0));
			poly.AddPoint(new Point3d(1, 0, 7));
			// A frame with z-axis (0,0,1) and origin (0,0,10) shifts points 10 along Z: z 7
			// becomes 17.
			poly.TransformBy(Matrix3d.CreateFromVectorAndPoint(new Vector3d(0, 0, 1), new Point3d(0, 0, 10)));
			near(17, poly.Point(1).Z);

			// Projected into a frame whose z-axis is world X, the points keep only their in-plane coordinates.
			Matrix3d toPlane = Matrix3d.CreateFromVectorAndPoint(new Vector3d(1, 0, 0), new Point3d()).Inverse();
			Polyline2d flat = poly.GetProjected(toPlane);
			Assert.Equal(2, flat.Count);
			// (1,0,10) lands at x -1, y 10, and (1,0,17) at y 17; the 2d result carries Z 0.
			near(-1, flat.Point(0).X); near(10, flat.Point(0).Y); near(17, flat.Point(1).Y); near(0, flat.Point(1).Z);
			Assert.Equal(2, new Spline2d(flat).Count);

			// The returned point is a copy; changing it leaves the polyline.
			flat.Point(0).Y = 99;
			Assert.NotEqual(99, flat.Point(0).Y);
		}

		[Fact]
		public void PointsConvertToTextAndBack()
		{
			string text = null;
			// DtConvert converts toward its ref argument: a point to text first, then that text
			// back to a point.
			Assert.True(Point3d.DtConvert(ref text, new Point3d(1.5, -2, 3)));
			Point3d p = new Point3d();
			Assert.True(Point3d.DtConvert(ref p, text));
			Assert.Equal(1.5, p.X); Assert.Equal(-2, p.Y); Assert.Equal(3, p.Z);
			Point3d kept = p;
			// Text with a non-number, or with only two values, returns false and leaves p as it
			// was.
			Assert.False(Point3d.DtConvert(ref p, "1; x; 3"));
			Assert.False(Point3d.DtConvert(ref p, "1; 2"));
			Assert.Same(kept, p);
		}

		[Fact]
		public void MeshesRoundTripThroughStl()
		{
			string file = Path.Combine(Path.GetTempPath(), "GeoTests.stl");
			try
			{
				File.WriteAllText(file, "solid t\n facet normal 0 0 1\n outer loop\n vertex 0 0 0\n vertex 1 0 0\n vertex 0 1 0\n endloop\n endfacet\n"
					+ " facet normal 0 0 1\n outer loop\n vertex 0 0 0\n vertex 0.001 0 0\n vertex 0 1 0\n endloop\n endfacet\nendsolid t\n");
				// The second triangle has two corners within the tolerance and is left out.
				Mesh3d mesh = MeshLoader.Load(file, 0.01);
				Assert.Equal(1, mesh.NrOfPatches);
				// Written back to the same path, the mesh reloads with its one triangle.
				MeshLoader.Write(file, mesh);
				Mesh3d again = MeshLoader.Load(file, 0.01);
				Assert.Equal(1, again.NrOfPatches);
				again.Clear();
				Assert.True(again.Empty);

				File.WriteAllText(file, "not a mesh");
				// Text that isn't STL loads as null.
				Assert.Null(MeshLoader.Load(file, 0.01));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void HealingWeldsNearCornersDropsRepeatedAndFlatTrianglesAndSaves()
		{
			string file = Path.Combine(Path.GetTempPath(), "GeoTestsHeal.stl");
			try
			{
				string facet(string a, string b, string c) => " facet normal 0 0 1\n outer loop\n vertex " + a + "\n vertex " + b + "\n vertex " + c + "\n endloop\n endfacet\n";
				File.WriteAllText(file, "solid t\n" + facet("0 0 0", "1 0 0", "0 1 0") + facet("0.00001 0 0", "1 0 0", "0 1 0") + facet("0 0 0", "0.00001 0 0", "0 1 0") + "endsolid t\n");
				// Tolerance 0 keeps all three triangles, as corners 0.00001 apart are not joined
				// on load.
				Mesh3d mesh = MeshLoader.Load(file, 0);
				Assert.Equal(3, mesh.NrOfPatches);

				// Without a file path, healing reports false.
				Assert.False(MeshRepair.HealProcess(null, mesh));
				// Healing welds (0.00001,0,0) to (0,0,0): the second triangle then repeats the
				// first and the third becomes flat, leaving one, and the saved file holds it.
				Assert.True(MeshRepair.HealProcess(file, mesh));
				Assert.Equal(1, mesh.NrOfPatches);
				Assert.Equal(1, MeshLoader.Load(file, 0).NrOfPatches);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
