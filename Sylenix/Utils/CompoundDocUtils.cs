namespace Sylenix.Utils
{
    /// <summary>
    /// Reads the streams of a compound document such as a project file.
    /// </summary>
    public sealed partial class CompoundDocUtils
    {
        
    }
}
