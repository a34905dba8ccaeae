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
