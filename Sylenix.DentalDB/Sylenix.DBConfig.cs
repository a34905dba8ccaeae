namespace Sylenix.DentalDB
{
    /// <summary>
    /// type of the blank geometry
    /// </summary>
    public enum BlankGeometryType
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value matches no named shape.
        /// </summary>
        Disc = 1,
        Cylinder = 2,
        Box = 3,
        Extrusion = 4,
        Freeform = 5
    }

}
