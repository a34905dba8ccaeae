using Sylenix.Dental;

namespace Sylenix.Compute
{
    /// <summary>
    /// Settings of the compute layer under the kernel.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// The compute API the kernel's calculations use (the "computeapiselection" setting, 1 by default).
        /// </summary>
        public static int SelectedComputeApi { get; private set; } = 1;

        public static void ComputeApiSelection(int api)
        {
            SelectedComputeApi = api;
        }
    }

    /// <summary>
    /// Blank kinds of the compute layer beyond the blank geometry types: a substrate blank
    /// (material applied on a base) has a kind of its own.
    /// </summary>
    public static class EBlankType
    {
        public const BlankGeometryType SUBSTRATE = (BlankGeometryType)6;
    }
}
