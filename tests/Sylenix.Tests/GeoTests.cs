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
		public void MatricesMapPointsVectorsAndBoxes()
		{
			// A frame at (1, 2, 3) whose z-axis is world X: local (0, 0, 5) lies 5 along world X.
			Matrix3d m = Matrix3d.CreateFromVectorAndPoint(new Vector3d(2, 0, 0), new Point3d(1, 2, 3));
			Point3d p = m * new Point3d(0, 0, 5);
			near(6, p.X); near(2, p.Y); near(3, p.Z);
			// Vectors take the rotation only; the inverse takes the point back.
			Vector3d v = m * new Vector3d(0, 0, 1);
			near(1, v.X); near(0, v.Y); near(0, v.Z);
			Point3d back = m.Inverse() * p;
			near(0, back.X); near(0, back.Y); near(5, back.Z);
			Point3d twice = (m.Inverse() * m) * new Point3d(7, 8, 9);
			near(7, twice.X); near(8, twice.Y); near(9, twice.Z);

			// A box mapped into the frame becomes the box around all its mapped corners.
			BoundingBox3d box = new BoundingBox3d(new Point3d(0, 0, 0), new Point3d(10, 4, 2));
			BoundingBox3d turned = m * box;
			near(2, turned.Width); near(10, turned.Depth); near(4, turned.Height);
		}

		[Fact]
		public void AnglesAndLengthsAsTheInsertDirectionsUseThem()
		{
			Vector3d z = new Vector3d(0, 0, 1);
			near(45, new Vector3d(1, 0, 1).AngleTo(z, null));
			near(180, new Vector3d(0, 0, -2).AngleTo(z, null));
			near(0, new Vector3d().AngleTo(z, null));
			near(270, new Vector3d(1, 0, 0).AngleTo(new Vector3d(0, -1, 0), z));
			near(5, new Vector3d(3, 4, 0).Length);
			Vector3d reversed = new Vector3d(1, 2, 3) * -1.0;
			near(-2, reversed.Y);
		}

		[Fact]
		public void BoxesCopyTheirCornersAndGrow()
		{
			Point3d min = new Point3d(0, 0, 0), max = new Point3d(10, 4, 2);
			BoundingBox3d bb = new BoundingBox3d(min, max);
			bb.Minimum.X -= 1;
			near(0, min.X);
			near(11, bb.Width); near(4, bb.Depth); near(2, bb.Height);
			bb.Grow(new BoundingBox3d(new Point3d(-5, 1, 1), new Point3d(0, 20, 1)));
			near(-5, bb.Minimum.X); near(20, bb.Maximum.Y); near(2, bb.Maximum.Z);
			bb.Grow(new BoundingBox3d());
			near(-5, bb.Minimum.X);
		}

		[Fact]
		public void PolylinesTransformAndProject()
		{
			Polyline3d poly = new Polyline3d();
			poly.AddPoint(new Point3d(1, 0, 0));
			poly.AddPoint(new Point3d(1, 0, 7));
			poly.TransformBy(Matrix3d.CreateFromVectorAndPoint(new Vector3d(0, 0, 1), new Point3d(0, 0, 10)));
			near(17, poly.Point(1).Z);

			// Projected into a frame whose z-axis is world X, the points keep only their in-plane coordinates.
			Matrix3d toPlane = Matrix3d.CreateFromVectorAndPoint(new Vector3d(1, 0, 0), new Point3d()).Inverse();
			Polyline2d flat = poly.GetProjected(toPlane);
			Assert.Equal(2, flat.Count);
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
			Assert.True(Point3d.DtConvert(ref text, new Point3d(1.5, -2, 3)));
			Point3d p = new Point3d();
			Assert.True(Point3d.DtConvert(ref p, text));
			Assert.Equal(1.5, p.X); Assert.Equal(-2, p.Y); Assert.Equal(3, p.Z);
			Point3d kept = p;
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
				MeshLoader.Write(file, mesh);
				Mesh3d again = MeshLoader.Load(file, 0.01);
				Assert.Equal(1, again.NrOfPatches);
				again.Clear();
				Assert.True(again.Empty);

				File.WriteAllText(file, "not a mesh");
				Assert.Null(MeshLoader.Load(file, 0.01));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
