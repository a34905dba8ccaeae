namespace Sylenix.Dental
{
    /// <summary>States returned by an NC calculation object, indicating whether the NC calculation operation was successful.</summary>
    public enum NcCalcStatus
    {
        /// <summary>
        /// OK is zero, so a default value reads as success.
        /// </summary>
        OK      = 0,
        Failed  = 1,
        Unknown = 2
    }
}
