/*
 * Pairs a Mesh3d with a model file string and a name in one mutable holder; values come from the
 * constructor or the property setters.
 */
using Sylenix.Geo;

namespace Sylenix.Dental
{
    public sealed class AdditionalMesh
    {
        private Sylenix.Geo.Mesh3d mpMesh;
        private string mModelFile;
        private string mName;

        /// <summary>
        /// Stores the three arguments as given, with no null or empty checks.
        /// </summary>
        public AdditionalMesh(Sylenix.Geo.Mesh3d Mesh, string ModelFile, string Name)
        {
            mpMesh = Mesh;
            mModelFile = ModelFile;
            mName = Name;
        }

        /// <summary>
        /// Leaves the mesh, model file and name null until their properties are set.
        /// </summary>
        public AdditionalMesh()
        {
        }

        public string ModelFile
        {
            get { return mModelFile; }
            set { mModelFile = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public Sylenix.Geo.Mesh3d Mesh
        {
            get
            {
                return mpMesh;
            }
            set { mpMesh = value; }
        }
    }

}
