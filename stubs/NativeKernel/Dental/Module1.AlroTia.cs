/*
 * Stand-in for the native dental kernel: the functions behind the Sylenix.Dental members that the
 * WPF framework library (alroTia) calls: a fixture created with their
 * values, the model's fixture, and the kernel's failure answer for the screw channel connector,
 * whose position only the kernel computes.
 */
internal unsafe partial class Module1
{
	internal static global::veltezo.fixture* fixture_create(global::Sylenix.Dental.FixtureType type)
	{
		global::veltezo.fixture* p = (global::veltezo.fixture*)DentalKernel.New("fixture");
		DentalKernel.Set(p, "Type", type);
		return p;
	}

	internal static void model_setFixture(global::veltezo.model* p, global::Sylenix.Dental.Fixture fixture) => DentalKernel.Set(p, "Fixture", fixture);

	internal static global::Sylenix.Dental.Connector nestedPart_createDummyScrewchannelConnector(global::veltezo.nestedPart* p, double diameter, double angle, double millingCutPercentage, double millingCutObjectDist) => null;
}

/*
 * The calculation of a model (toolpaths, slicing) that the WPF programs start: only the kernel
 * computes it, so the stand-in answers with the kernel's failure.
 */
internal unsafe partial class Module1
{
	internal static bool model_startCalculation(global::veltezo.model* p, int kind, string calculationPath) => false;
}

/*
 * The comparison of two states of a blank's parts (BlankModelComparable.TiltChangeRequired): the
 * tilt kept for each part when the comparable was made, compared part by part.
 */
internal unsafe partial class Module1
{
	internal static bool blankComparable_tiltsDiffer(void* p0, void* p1)
	{
		global::Sylenix.Geo.Matrix3d[] before = NativeKernel.Get<global::Sylenix.Geo.Matrix3d[]>(p0, "Tilts", null);
		global::Sylenix.Geo.Matrix3d[] after = NativeKernel.Get<global::Sylenix.Geo.Matrix3d[]>(p1, "Tilts", null);
		if (before == null || after == null)
			return false;
		if (before.Length != after.Length)
			return true;
		for (int i = 0; i < before.Length; i++)
		{
			if (!SameTransformation(before[i], after[i]))
				return true;
		}
		return false;
	}

	private static bool SameTransformation(global::Sylenix.Geo.Matrix3d a, global::Sylenix.Geo.Matrix3d b)
	{
		a = a ?? new global::Sylenix.Geo.Matrix3d();
		b = b ?? new global::Sylenix.Geo.Matrix3d();
		foreach (var p in new[] { new global::Sylenix.Geo.Point3d(0, 0, 0), new global::Sylenix.Geo.Point3d(1, 0, 0), new global::Sylenix.Geo.Point3d(0, 1, 0), new global::Sylenix.Geo.Point3d(0, 0, 1) })
		{
			global::Sylenix.Geo.Point3d pa = a * p, pb = b * p;
			if (System.Math.Abs(pa.X - pb.X) > 1e-9 || System.Math.Abs(pa.Y - pb.Y) > 1e-9 || System.Math.Abs(pa.Z - pb.Z) > 1e-9)
				return false;
		}
		return true;
	}
}
