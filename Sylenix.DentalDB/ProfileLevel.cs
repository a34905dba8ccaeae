using System.IO;

namespace Sylenix.DentalDB
{
    /// <summary>
    /// This enum is to orient ParatsProfile at desired level
    /// </summary>
    public enum ProfileLevel
    {
        /// <summary>
        /// Load all levels of profiles.
        /// </summary>
        All = 1,

        /// <summary>
        /// Base Profile is the os machine card to user.
        /// Read only for user.
        /// </summary>
        Base = 2,

        /// <summary>
        /// New finishing processing parameters are created automatically in
        /// local database
        /// based on machine type and finishing tool type after processing
        /// the tool
        /// in the Tool Finishing System (the VariantProfile File).
        /// </summary>
        Variant = 4,

        /// <summary>
        /// User profile is where user can modify the profiles
        /// and store it in the local database.
        /// </summary>
        User = 8
    }
}
