// Stand-in for the 3Dconnexion TDxInput COM library (3D mouse driver), which no package registry
// serves. Only the type the project names: the sensor handed to SensorInput handlers. No device is
// ever present, so no sensor input is delivered.
namespace TDx.TDxInput
{
    public class Sensor
    {
    }
}
