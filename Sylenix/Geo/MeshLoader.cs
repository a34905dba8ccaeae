/*
 * Converts between STL files and Mesh3d. Load tries the binary layout first and accepts it only
 * when the file length exactly matches the triangle count in the header. Otherwise it reads the
 * text as ASCII STL and makes one triangle from every three vertex entries. Both paths pass each
 * triangle to Add, which drops it if any edge is shorter than the tolerance. Write produces binary
 * STL with the same 50-byte records that Load reads, recomputing each normal from the corners.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Sylenix.Geo
{
    /// <summary>
    /// Reads and writes triangle meshes as STL files (binary or ASCII in, binary out).
    /// </summary>
    public static class MeshLoader
    {
        /// <summary>
        /// The mesh in the file; corners closer than tolerance count as one, so triangles that
        /// collapse to a line or point are left out. Null when the file is not an STL mesh
        /// or holds a malformed number.
        /// </summary>
        public static Mesh3d Load(string fileName, double tolerance)
        {
            byte[] data = File.ReadAllBytes(fileName);
            Mesh3d mesh = new Mesh3d();
            // The file is an 80-byte header, a 4-byte count and 50 bytes a triangle, so 2
            // triangles take exactly 184 bytes. This test comes first, so a binary header starting
            // with "solid" is still read as binary. 50L keeps the product in long.
            if (data.Length >= 84 && 84 + 50L * BitConverter.ToUInt32(data, 80) == data.Length)
            {
                uint n = BitConverter.ToUInt32(data, 80);
                for (int t = 0; t < n; t++)
                {
                    Point3d[] c = new Point3d[3];
                    for (int k = 0; k < 3; k++)
                    {
                        // The 12 skips the stored normal, which is never read. For t = 1, k = 2
                        // the offset is 84 + 50 + 12 + 24 = 170.
                        int o = 84 + t * 50 + 12 + k * 12;
                        c[k] = new Point3d(BitConverter.ToSingle(data, o), BitConverter.ToSingle(data, o + 4), BitConverter.ToSingle(data, o + 8));
                    }
                    Add(mesh, c, tolerance);
                }
                return mesh;
            }
            string text = Encoding.ASCII.GetString(data);
            if (!text.TrimStart().StartsWith("solid", StringComparison.OrdinalIgnoreCase))
                return null;
            string[] tokens = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Point3d[] corners = new Point3d[3];
            int count = 0;
            // The bound guarantees three tokens after "vertex". Facet keywords are skipped, so
            // corners are grouped by order alone.
            for (int i = 0; i + 3 < tokens.Length; i++)
            {
                if (tokens[i] != "vertex")
                    continue;
                double x, y, z;
                if (!double.TryParse(tokens[i + 1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x)
                    || !double.TryParse(tokens[i + 2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y)
                    || !double.TryParse(tokens[i + 3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out z))
                    return null;
                corners[count++] = new Point3d(x, y, z);
                if (count == 3)
                {
                    Add(mesh, corners, tolerance);
                    // Add keeps this array itself in the mesh, so the next triangle needs a new
                    // one.
                    corners = new Point3d[3];
                    count = 0;
                }
            }
            return mesh;
        }

        private static void Add(Mesh3d mesh, Point3d[] c, double tolerance)
        {
            // With tolerance 0 no triangle is dropped.
            if ((c[1] - c[0]).Length < tolerance || (c[2] - c[1]).Length < tolerance || (c[0] - c[2]).Length < tolerance)
                return;
            mesh.Patches.Add(c);
        }

        /// <summary>
        /// Writes the mesh as a binary STL file.
        /// </summary>
        public static void Write(string fileName, Mesh3d mesh)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(fileName)))
            {
                w.Write(new byte[80]);
                w.Write((uint)mesh.NrOfPatches);
                foreach (Point3d[] c in mesh.Patches)
                {
                    // A degenerate triangle gets a zero normal, since Normalized leaves a zero
                    // vector at zero.
                    Vector3d normal = (c[1] - c[0]).Cross(c[2] - c[0]).Normalized();
                    w.Write((float)normal.X); w.Write((float)normal.Y); w.Write((float)normal.Z);
                    foreach (Point3d p in c)
                    {
                        w.Write((float)p.X); w.Write((float)p.Y); w.Write((float)p.Z);
                    }
                    // This zero attribute field completes the 50-byte record.
                    w.Write((ushort)0);
                }
            }
        }
    }
}
