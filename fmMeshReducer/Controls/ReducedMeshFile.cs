using System;
using System.IO;

namespace fmMeshReducer.Controls
{
    /// <summary>
    /// The file the reduced mesh is written to, proposed beside the input file.
    /// </summary>
    public static class ReducedMeshFile
    {
        public static string BuildPath(string mInputFilePath, double tolerance, uint angle)
        {
            String dirPathFrom = !string.IsNullOrEmpty(mInputFilePath) ? Path.GetDirectoryName(mInputFilePath) : string.Empty;
            // The name is built from input directory, base name, parameters and original
            // extension. For example, C:\m\part.stl with tolerance 0.05 and angle 20 gives
            // C:\m\part_tol_0.05_ang_20.stl. string.Format uses the current culture, so the
            // tolerance may carry a comma.
            string fileNewName = dirPathFrom + "\\" +
                Path.GetFileNameWithoutExtension(mInputFilePath) +
                string.Format("_tol_{0}_ang_{1}", tolerance, angle) +
                Path.GetExtension(mInputFilePath);
            return fileNewName;
        }
    }
}
