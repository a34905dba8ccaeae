namespace Sylenix.Utils
{
    /// <summary>
    /// Has no members; it exists only as a type name.
    /// </summary>
    public sealed class RgbColors
    {
        
    }
}
