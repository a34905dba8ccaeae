namespace Sylenix.Utils
{
    /// <summary>
    /// Matching of strings against patterns (StringMatch.ObriRa.cs).
    /// </summary>
    public sealed partial class StringMatch
    {
        
    }
}
