/*
 * Tests the scene's view handling. It covers fitting the view to shown entities, picking, named
 * and custom view directions, saving and restoring a camera, zooming about the cursor, hiding and
 * showing objects, and the main-plane checks of the move and rotation control. Each test gets an
 * 800 x 600 scene built on 16 bytes of unmanaged memory, looking from the top, with line a from
 * (0,0) to (10,4) and line b from (100,100) to (110,100). viewDir and worldXAt read the ray
 * through a pixel: the view direction at pixel (0,0), and the world X under a pixel on row 300.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Xunit;

namespace Sylenix.Tests
{
	public unsafe class GraphicsTests : IDisposable
	{
		/// <summary>
		/// Freed in Dispose only after the scene built on it has been disposed.
		/// </summary>
		private readonly IntPtr native = Marshal.AllocHGlobal(16);
		private readonly Scene scene;
		private readonly PolylineEntity a, b;

		public GraphicsTests()
		{
			// The scene is given the unmanaged block as its native scene pointer.
			this.scene = new Scene((zendaRo.scene*)this.native);
			this.scene.Resize(800, 600, 50);
			this.scene.SetTopViewImmediate(new Matrix3d(), new Point3d());
			this.a = line(new Point3d(0, 0, 0), new Point3d(10, 4, 0));
			this.b = line(new Point3d(100, 100, 0), new Point3d(110, 100, 0));
			this.scene.AddEntity(this.a);
			this.scene.AddEntity(this.b);
		}

		public void Dispose()
		{
			this.scene.Dispose();
			Marshal.FreeHGlobal(this.native);
		}

		private static PolylineEntity line(Point3d from, Point3d to)
		{
			Polyline3d poly = new Polyline3d();
			poly.AddPoint(from);
			poly.AddPoint(to);
			return new PolylineEntity(poly);
		}

		private static void near(double x, double y, double z, Point3d p)
		{
			Assert.Equal(x, p.X, 9); Assert.Equal(y, p.Y, 9); Assert.Equal(z, p.Z, 9);
		}

		private static void near(double x, double y, double z, Vector3d v)
		{
			Assert.Equal(x, v.X, 9); Assert.Equal(y, v.Y, 9); Assert.Equal(z, v.Z, 9);
		}

		private Vector3d viewDir()
		{
			this.scene.GetViewRayAt(0, 0, out Point3d p, out Vector3d dir);
			return dir;
		}

		/// <summary>
		/// Row 300 is the middle of the 600-pixel height.
		/// </summary>
		private double worldXAt(int pixelX)
		{
			this.scene.GetViewRayAt(pixelX, 300, out Point3d p, out Vector3d dir);
			return p.X;
		}

		[Fact]
		public void ZoomAllFitsTheShownEntities()
		{
			this.scene.Hide(this.b, false);
			this.scene.ZoomAllImmediate(true);
			// The 10 x 4 box fills the 800 x 600 view in width: its ends sit on the left and right edges.
			near(5, 2, 0, this.scene.CurrentViewCentre());
			Assert.Equal(0, worldXAt(0), 9);
			Assert.Equal(10, worldXAt(800), 9);

			this.scene.Show(this.b, false);
			// With b shown again the box is (0,0)-(110,100), centred at (55,50).
			this.scene.ZoomAll();
			near(55, 50, 0, this.scene.CurrentViewCentre());
		}

		[Fact]
		public void PickSelectFindsTheEntityUnderThePixelAndZoomSelectedFitsIt()
		{
			this.scene.ZoomAllImmediate(true);
			// Box (0,0)-(110,100) fills 100 units of height: 6 pixels a unit, (10, 4) lies at pixel (130, 576).
			Assert.Null(this.scene.PickSelect(400, 300, 2));
			// (131,575) is one pixel off each axis from a's end at (130,576), and a pick with 2
			// still finds a.
			Assert.Same(this.a, this.scene.PickSelect(131, 575, 2));
			// Only a is fitted: its centre (5,2,0) becomes the view centre.
			this.scene.ZoomSelected();
			near(5, 2, 0, this.scene.CurrentViewCentre());
		}

		[Fact]
		public void ViewDirectionsTurnTheViewAboutThePivot()
		{
			this.scene.Hide(this.b, false);
			this.scene.ZoomAllImmediate(true);
			// The top view looks down -Z.
			near(0, 0, -1, viewDir());
			int smoothEnded = 0;
			this.scene.SceneSmoothEnded += () => smoothEnded++;

			// The front view looks along +Y; unlike the Immediate calls it is smooth and raises
			// SceneSmoothEnded once.
			this.scene.SetFrontView(new Matrix3d(), new Point3d());
			near(0, 1, 0, viewDir());
			// The view centre (5, 2, 0) turns with the camera about the origin.
			near(5, 0, 2, this.scene.CurrentViewCentre());
			Assert.Equal(1, smoothEnded);

			this.scene.SetBottomView(new Matrix3d(), null, new Vector3d(1, 0, 0));
			// The bottom view looks along +Z.
			near(0, 0, 1, viewDir());
			// The direction (2,0,0) is normalised to (1,0,0).
			this.scene.SetCustomViewDirectionImmediate(2, 0, 0, null);
			near(1, 0, 0, viewDir());

			// Views are given in the context coordinate system (world to context) ...
			Matrix3d worldToContext = Matrix3d.CreateFromVectorAndPoint(new Vector3d(1, 0, 0), new Point3d()).Inverse();
			this.scene.SetTopViewImmediate(worldToContext, null);
			// Top in a frame whose z is world X looks down world -X.
			near(-1, 0, 0, viewDir());
			// ... and turned by the view orientation rotation.
			this.scene.SetViewOrientationRotation(180, new Vector3d(1, 0, 0));
			Assert.Equal(180, this.scene.GetViewOrientationAngle());
			this.scene.SetTopViewImmediate(new Matrix3d(), null);
			// Turned 180 degrees about X, the top view's (0,0,-1) becomes (0,0,1).
			near(0, 0, 1, viewDir());
		}

		[Fact]
		public void RestoreViewBringsBackTheSavedCamera()
		{
			this.scene.ZoomAllImmediate();
			object saved = this.scene.SaveView();
			Point3d centre = this.scene.CurrentViewCentre();
			double left = worldXAt(0);

			// Rotation, zoom and pan each move the camera away from the saved state.
			this.scene.RotateCamera(new Vector3d(1, 0, 0), 90, new Point3d(), false);
			this.scene.ZoomDynamic(100, 0, 2);
			this.scene.MoveCamera(10, 10, 0, 0);
			Assert.NotEqual(centre.Y, this.scene.CurrentViewCentre().Y);

			this.scene.RestoreView(saved);
			near(centre.X, centre.Y, centre.Z, this.scene.CurrentViewCentre());
			near(0, 0, -1, viewDir());
			Assert.Equal(left, worldXAt(0), 9);
		}

		[Fact]
		public void ZoomDynamicKeepsThePointUnderTheCursor()
		{
			this.scene.ZoomAllImmediate(true);
			double left = worldXAt(0), underCursor = worldXAt(500);
			// The cursor is given from the viewport centre: pixel 500 is 100 right of it.
			this.scene.ZoomDynamic(100, 0, 2);
			Assert.Equal(underCursor, worldXAt(500), 9);
			// Zooming in about pixel 500 brings the left edge's world X toward the cursor.
			Assert.True(worldXAt(0) > left);
			// A negative factor zooms back out.
			this.scene.ZoomDynamic(100, 0, -2);
			Assert.Equal(left, worldXAt(0), 9);
		}

		[Fact]
		public void HideAllThenShowLeavesOnlyWhatIsShown()
		{
			// Plain objects that were never added to the scene have a shown state too: anything
			// not hidden counts as shown.
			object part = new object(), fixture = new object();
			this.scene.Hide(fixture, true);
			Assert.False(this.scene.Shown(fixture));
			Assert.True(this.scene.Shown(part));

			// After HideAll only what is shown again counts as shown, including entities such as
			// a; ShowAll then shows everything.
			this.scene.HideAll();
			this.scene.Show(part, true);
			Assert.True(this.scene.Shown(part));
			Assert.False(this.scene.Shown(fixture));
			Assert.False(this.scene.Shown(this.a));

			this.scene.ShowAll();
			Assert.True(this.scene.Shown(fixture));
			Assert.True(this.scene.Shown(this.a));
		}

		[Fact]
		public void MoveRotationControlSeesTheMainPlanesOfTheView()
		{
			// The control follows the scene's current view: XY from the top, XZ from the front,
			// and no main plane for the skewed direction (1,1,-1).
			MoveRotationControl control = new MoveRotationControl(this.scene);
			Assert.True(control.IsViewXYPlane);
			Assert.True(control.IsViewMainPlane);
			Assert.False(control.IsViewXZPlane);
			// Z movement is not valid while looking straight down Z, and becomes valid in the
			// front view.
			Assert.False(control.ZMovementViewDirValid);

			this.scene.SetFrontView(new Matrix3d(), null);
			Assert.True(control.IsViewXZPlane);
			Assert.True(control.ZMovementViewDirValid);

			this.scene.SetCustomViewDirectionImmediate(1, 1, -1, null);
			Assert.False(control.IsViewMainPlane);
		}
	}
}
