namespace Sylenix.DentalDB
{
    /// <summary>
    /// Enumeration of category mapping types
    /// </summary>
    public enum CategoryMappingType
    {
        /// <summary>
        /// Undefined comes first, so a default value reads as Undefined.
        /// </summary>
        Undefined,
        Coping,
        UdaPartSpecific,
        UdaNestingSpecific,
        ImplantInterface,
        Planes
    }

}
