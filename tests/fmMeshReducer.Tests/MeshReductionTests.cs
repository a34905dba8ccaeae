/*
 * Exercises the mesh reducer the way its page uses it. Triangles built in code are written as an
 * ASCII STL file, loaded, reduced with a distance tolerance and an angle, and written back as
 * binary STL under a name derived from both. The tests then read that file again to check it. Each
 * test instance works in its own temporary directory, created in the constructor and deleted with
 * its contents in Dispose. The checks cover the tolerance, a closed and consistently oriented
 * surface, the enclosed volume, the angle preserving curvature, and null results for unreadable
 * files or bad parameters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using fmMeshReducer.Controls;
using Sylenix.Geo;
using Xunit;

public class MeshReductionTests : IDisposable
{
    /// <summary>
    /// A new GUID in the name keeps test instances from sharing files.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "fmMeshReducerTests_" + Guid.NewGuid().ToString("N"));

    public MeshReductionTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    private static double[] P(double x, double y, double z) => new[] { x, y, z };

    /// <summary>Writes the triangles as an ASCII STL file, as a scanner exports them.</summary>
    private string WriteStl(string name, List<double[][]> triangles)
    {
        var text = new StringBuilder("solid test\n");
        foreach (var t in triangles)
        {
            text.Append(" facet normal 0 0 0\n  outer loop\n");
            // Invariant culture keeps the decimal point a dot, so the loader sees the same numbers
            // on any machine locale.
            foreach (var p in t)
                text.Append(string.Format(CultureInfo.InvariantCulture, "   vertex {0} {1} {2}\n", p[0], p[1], p[2]));
            text.Append("  endloop\n endfacet\n");
        }
        text.Append("endsolid test\n");
        string file = Path.Combine(dir, name);
        File.WriteAllText(file, text.ToString());
        return file;
    }

    /// <summary>The triangles of a binary STL file.</summary>
    private static List<double[][]> ReadBinaryStl(string file)
    {
        byte[] data = File.ReadAllBytes(file);
        var triangles = new List<double[][]>();
        // Binary STL layout: an 80-byte header, a 32-bit triangle count at offset 80, then 50-byte
        // records from offset 84, each holding a 12-byte normal, three vertices of three 32-bit
        // floats and a 2-byte attribute.
        for (int t = 0; t < BitConverter.ToUInt32(data, 80); t++)
        {
            // The 12 skips the normal. For example, triangle 2 has its first vertex at 84 + 2 × 50
            // + 12 = 196, and vertex k lies a further k × 12 bytes on.
            int o = 84 + t * 50 + 12;
            triangles.Add(Enumerable.Range(0, 3).Select(k => P(BitConverter.ToSingle(data, o + k * 12), BitConverter.ToSingle(data, o + k * 12 + 4), BitConverter.ToSingle(data, o + k * 12 + 8))).ToArray());
        }
        return triangles;
    }

    /// <summary>A grid of n x n squares, two triangles each, outward by the right-hand rule.</summary>
    private static void AddGrid(List<double[][]> triangles, Func<double, double, double[]> at, int n)
    {
        for (int i = 0; i < n; i++)
            for (int j = 0; j < n; j++)
            {
                // Cell (i, j) covers [i/n, (i+1)/n] × [j/n, (j+1)/n] of the unit square; with n =
                // 12, cell (0, 0) ends at 1/12 in both directions.
                double u0 = (double)i / n, u1 = (double)(i + 1) / n, v0 = (double)j / n, v1 = (double)(j + 1) / n;
                // Both triangles share the diagonal (u0,v0)–(u1,v1) and have the same winding, so
                // neighbours traverse each shared edge in opposite directions.
                triangles.Add(new[] { at(u0, v0), at(u1, v0), at(u1, v1) });
                triangles.Add(new[] { at(u0, v0), at(u1, v1), at(u0, v1) });
            }
    }

    private static string EdgeKey(double[] a, double[] b)
    {
        // Round-trip format "R" keeps every digit, so two vertices share a key only if their
        // coordinates are equal. Putting the ordinally smaller end first gives both directions of
        // an edge the same key.
        string ka = string.Join(",", a.Select(c => c.ToString("R", CultureInfo.InvariantCulture)));
        string kb = string.Join(",", b.Select(c => c.ToString("R", CultureInfo.InvariantCulture)));
        return string.CompareOrdinal(ka, kb) < 0 ? ka + "|" + kb : kb + "|" + ka;
    }

    /// <summary>
    /// The page's job: load, reduce with its tolerance and angle, write beside the input under the
    /// name the page proposes.
    /// </summary>
    private string Reduce(string input, double tolerance, uint angle, out Mesh3d inputMesh, out Mesh3d outputMesh)
    {
        inputMesh = MeshLoader.Load(input, 0.01);
        outputMesh = inputMesh.GetReducedMesh(tolerance, angle);
        // The output name is derived from the input path, tolerance and angle. For box.stl, 0.05
        // and 10, the box test expects box_tol_0.05_ang_10.stl in the same directory, with the
        // tolerance formatted in the current culture.
        string output = ReducedMeshFile.BuildPath(input, tolerance, angle);
        MeshLoader.Write(output, outputMesh);
        return output;
    }

    [Fact]
    public void AFinelyTessellatedBoxIsReducedWithinTheToleranceAndStaysClosed()
    {
        // A 10 x 6 x 4 box, each face a 12 x 12 grid.
        var triangles = new List<double[][]>();
        double a = 10, b = 6, c = 4;
        // The six grids map the unit square onto the faces z=0, z=c, y=0, y=b, x=0 and x=a.
        // Swapping u and v between opposite faces reverses their winding. In total that is 6 × 12
        // × 12 × 2 = 1728 triangles.
        AddGrid(triangles, (u, v) => P(u * a, v * b, 0), 12);
        AddGrid(triangles, (u, v) => P(v * a, u * b, c), 12);
        AddGrid(triangles, (u, v) => P(v * a, 0, u * c), 12);
        AddGrid(triangles, (u, v) => P(u * a, b, v * c), 12);
        AddGrid(triangles, (u, v) => P(0, u * b, v * c), 12);
        AddGrid(triangles, (u, v) => P(a, v * b, u * c), 12);
        string input = WriteStl("box.stl", triangles);

        string output = Reduce(input, 0.05, 10, out Mesh3d inputMesh, out Mesh3d outputMesh);

        // Backslashes are mapped to the platform separator before comparing, so the check holds
        // whichever separator the built path uses.
        Assert.Equal(Path.Combine(dir, "box_tol_" + 0.05.ToString() + "_ang_10.stl"), output.Replace('\\', Path.DirectorySeparatorChar));
        Assert.True(File.Exists(output));
        List<double[][]> result = ReadBinaryStl(output);
        // The file holds exactly the reduced mesh's triangles, and the loader kept all 1728 input
        // triangles.
        Assert.Equal(outputMesh.NrOfPatches, result.Count);
        Assert.Equal(triangles.Count, inputMesh.NrOfPatches);
        // Fewer than a tenth must remain, that is, under 172 of 1728.
        Assert.True(result.Count < inputMesh.NrOfPatches / 10, result.Count + " triangles left");
        Assert.All(result.SelectMany(t => t), p =>
        {
            // d is the distance to the nearest of the six face planes. Each point must lie within
            // the 0.05 tolerance of a face and inside the box, with 1e-5 of slack for the
            // single-precision floats of the binary file.
            double d = new[] { Math.Abs(p[0]), Math.Abs(p[0] - a), Math.Abs(p[1]), Math.Abs(p[1] - b), Math.Abs(p[2]), Math.Abs(p[2] - c) }.Min();
            Assert.True(d <= 0.05 + 1e-5 && p[0] > -1e-5 && p[0] < a + 1e-5 && p[1] > -1e-5 && p[1] < b + 1e-5 && p[2] > -1e-5 && p[2] < c + 1e-5);
        });
        // Closed: every edge is shared by exactly two triangles, in opposite directions.
        var edges = result.SelectMany(t => new[] { EdgeKey(t[0], t[1]), EdgeKey(t[1], t[2]), EdgeKey(t[2], t[0]) }).GroupBy(k => k);
        // Every undirected edge must occur exactly twice, so there are no holes and no edges
        // shared by three or more triangles.
        Assert.All(edges, e => Assert.Equal(2, e.Count()));
        var directed = result.SelectMany(t => new[] { (t[0], t[1]), (t[1], t[2]), (t[2], t[0]) }).Select(e => string.Join(",", e.Item1) + ">" + string.Join(",", e.Item2));
        // All directed edges must be distinct; two triangles running a shared edge the same way
        // would have opposite orientations.
        Assert.Equal(directed.Count(), directed.Distinct().Count());
        // The enclosed volume is the box's (the faces here point inwards).
        double volume = result.Sum(t => (t[0][0] * (t[1][1] * t[2][2] - t[1][2] * t[2][1]) - t[0][1] * (t[1][0] * t[2][2] - t[1][2] * t[2][0]) + t[0][2] * (t[1][0] * t[2][1] - t[1][1] * t[2][0])) / 6);
        Assert.Equal(a * b * c, Math.Abs(volume), 3);
    }

    [Fact]
    public void ACurvedMeshKeepsItsShapeUnderASmallAngle()
    {
        // An open tube of radius 5: 32 segments around, 20 rings along its axis. Along the axis the
        // surface is flat, around it every segment turns by 11.25 degrees.
        var triangles = new List<double[][]>();
        int segments = 32;
        // u runs around the axis and v along it; for example, u = 0.25 gives the point (0, 5,
        // 10v).
        Func<double, double, double[]> tube = (u, v) => P(5 * Math.Cos(2 * Math.PI * u), 5 * Math.Sin(2 * Math.PI * u), 10 * v);
        for (int i = 0; i < segments; i++)
            for (int j = 0; j < 20; j++)
            {
                double u0 = (double)i / segments, u1 = (double)(i + 1) / segments, v0 = j / 20.0, v1 = (j + 1) / 20.0;
                triangles.Add(new[] { tube(u0, v0), tube(u1, v0), tube(u1, v1) });
                triangles.Add(new[] { tube(u0, v0), tube(u1, v1), tube(u0, v1) });
            }
        string input = WriteStl("tube.stl", triangles);
        // Maps a vertex to its segment index 0..31 by angle: atan2 gives −π..π, which is scaled to
        // −16..16, shifted by 32 and taken mod 32. A vertex at π/2 gets round(8 + 32) % 32 = 8.
        Func<double[], int> segmentOf = p => (int)Math.Round(Math.Atan2(p[1], p[0]) / (2 * Math.PI) * segments + segments) % segments;

        // The tolerance alone would allow dropping every other segment (sagitta 0.096).
        List<double[][]> kept = ReadBinaryStl(Reduce(input, 0.2, 1, out Mesh3d inputMesh, out Mesh3d outputMesh));
        // The flat strips along the axis can be merged, so fewer triangles remain.
        Assert.True(kept.Count < inputMesh.NrOfPatches, "reduced along the axis");
        // All 32 vertex angles still appear, so no segment around the tube was dropped.
        Assert.Equal(segments, kept.SelectMany(t => t).Select(segmentOf).Distinct().Count());
        // Each triangle must touch exactly two distinct segment indices: it neither collapses onto
        // one angle nor bridges a dropped segment.
        Assert.All(kept, t => Assert.True(t.Select(segmentOf).Distinct().Count() == 2, "a triangle spans one segment"));

        // At 30 degrees the 11.25-degree turns no longer hold the segments, so at least one angle
        // disappears.
        List<double[][]> coarse = ReadBinaryStl(Reduce(input, 0.2, 30, out inputMesh, out outputMesh));
        Assert.True(coarse.SelectMany(t => t).Select(segmentOf).Distinct().Count() < segments);
    }

    [Fact]
    public void AnUnreadableStlGivesNoMeshAndBadParametersNoReduction()
    {
        string truncated = Path.Combine(dir, "truncated.stl");
        // The header claims two triangles, but there is room for only one 50-byte record.
        byte[] data = new byte[84 + 50];
        BitConverter.GetBytes(2u).CopyTo(data, 80);
        File.WriteAllBytes(truncated, data);
        Assert.Null(MeshLoader.Load(truncated, 0.01));
        // A missing file throws, unlike a file that exists but cannot be read.
        Assert.Throws<FileNotFoundException>(() => MeshLoader.Load(Path.Combine(dir, "missing.stl"), 0.01));
        // A bad number in an ASCII file is unreadable too, not an exception out of the page.
        string malformed = Path.Combine(dir, "malformed.stl");
        // The third vertex has the unparsable coordinate 1.0.0.
        File.WriteAllText(malformed, "solid bad\n facet normal 0 0 1\n  outer loop\n   vertex 0 0 0\n   vertex 1 0 0\n   vertex 0 1.0.0 0\n  endloop\n endfacet\nendsolid bad\n");
        Assert.Null(MeshLoader.Load(malformed, 0.01));

        var triangles = new List<double[][]>();
        AddGrid(triangles, (u, v) => P(u, v, 0), 2);
        Mesh3d mesh = MeshLoader.Load(WriteStl("plate.stl", triangles), 0.01);
        // A negative or NaN tolerance makes GetReducedMesh return null rather than a mesh.
        Assert.Null(mesh.GetReducedMesh(-0.1, 10));
        Assert.Null(mesh.GetReducedMesh(double.NaN, 10));
    }
}
