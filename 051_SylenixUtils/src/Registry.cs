namespace Sylenix.Utils
{
    /// <summary>
    /// Holds no state.
    /// </summary>
    public sealed class Registry
    {
        
        public Registry()
        {
        }
    }
}
