namespace Sylenix.DentalDB
{
    /// <summary>
    /// How the 3D model is placed in z direction of the 5-axis machine
    /// </summary>
    public enum BlankTypePartAlignment
    {
        /// <summary>
        /// None is explicitly zero, so an unset field means no alignment is chosen.
        /// </summary>
        None = 0,
        Center,
        TopEdge,
        BottomEdge
    }
}
