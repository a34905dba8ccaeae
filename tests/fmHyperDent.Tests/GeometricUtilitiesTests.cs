/*
 * Checks GeometricUtilities.CalculateAngleToAxis: an angle over 90 degrees folds to its
 * supplement, results round up to one decimal, and a zero or null vector gives 0.
 */
using System;
using fmHyperDent.AppLogic;
using Sylenix.Geo;
using Xunit;

public class GeometricUtilitiesTests
{
    static Vector3d AtAngleToZ(double degrees)
    {
        // Makes a unit vector in the XZ plane at the given angle from +Z, so 150 degrees gives
        // (0.5, 0, -0.866).
        double rad = degrees * Math.PI / 180.0;
        return new Vector3d(Math.Sin(rad), 0, Math.Cos(rad));
    }

    [Fact]
    public void AxisAnglesFoldPastNinetyAndRoundUpToOneDecimal()
    {
        Vector3d z = new Vector3d(0, 0, 1);
        Assert.Equal(30.0, GeometricUtilities.CalculateAngleToAxis(z, AtAngleToZ(150)), 6);
        Assert.Equal(44.1, GeometricUtilities.CalculateAngleToAxis(z, AtAngleToZ(44.01)), 6);
        Assert.Equal(44.0, GeometricUtilities.CalculateAngleToAxis(z, AtAngleToZ(44.00001)), 6);
        Assert.Equal(0.0, GeometricUtilities.CalculateAngleToAxis(z, new Vector3d(0, 0, 0)), 6);
        Assert.Equal(0.0, GeometricUtilities.CalculateAngleToAxis(null, z), 6);
    }
}
