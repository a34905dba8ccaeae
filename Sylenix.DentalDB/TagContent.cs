namespace Sylenix.DentalDB
{
    /// <summary>
    /// Where the tag content is placed
    /// </summary>
    public enum TagContentPattern
    {
        /// <summary>
        /// Numbering starts at 1, so zero matches no named placement.
        /// </summary>
        Prefix = 1,
        Suffix = 2
    }

    /// <summary>
    /// Kind of content written into a tag
    /// </summary>
    public enum TagContentType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset field matches no content kind.
        /// </summary>
        OrderNumber = 1,
        PartName = 2,
        Placeholder = 3
    }
}
