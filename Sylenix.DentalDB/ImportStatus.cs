using System;

namespace Sylenix.DentalDB
{
    /// <summary>
    /// Enumeration of import result states
    /// </summary>
    public enum ImportStatus
    {
        /// <summary>
        /// Identifier of the imported object is not known in the database.
        /// </summary>
        NewObject = 3,

        /// <summary>
        /// Object already present in the database. The imported
        /// Object data is assigned to the object in database.
        /// </summary>
        ExistingUpdated = 1,

        /// <summary>
        /// Object already present in the database. The File were
        /// not updated. For example new date are older than current date.
        /// </summary>
        ExistingNotUpdated = 2,

        /// <summary>
        /// Object already present in the database and equal to the
        /// imported Object.
        /// The import was completely skipped.
        /// </summary>
        ExistingUnchanged = 0
    }
}
