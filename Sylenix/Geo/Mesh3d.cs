using System;
using System.Collections.Generic;

namespace Sylenix.Geo
{
    /// <summary>
    /// A triangle mesh; each patch is one triangle of three corner points.
    /// </summary>
    public class Mesh3d
    {
        internal readonly List<Point3d[]> Patches = new List<Point3d[]>();

        public Mesh3d()
        {
        }

        public int NrOfPatches
        {
            get { return Patches.Count; }
        }

        public bool Empty
        {
            get { return Patches.Count == 0; }
        }

        public void Clear()
        {
            Patches.Clear();
        }

        /// <summary>
        /// The mesh reduced to within eps (mm) and the feature angle (degrees); null for no valid
        /// parameters.
        /// </summary>
        public Mesh3d GetReducedMesh(double eps, double angle)
        {
            return global::Module1.mesh3d_reduce(this, eps, angle);
        }
    }
}

namespace Sylenix.Geo.Mesh
{
}

namespace Sylenix.Geo.Topology
{
}
