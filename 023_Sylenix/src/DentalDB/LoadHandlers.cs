namespace Sylenix.DentalDB
{
    /// <summary>
    /// Raised when the database has been loaded
    /// </summary>
    public delegate void DatabaseLoadedHandler(object pSender);

    /// <summary>
    /// Raised when loading of the application settings is finalized
    /// </summary>
    public delegate void FinalizeLoadAppSettingsHandler(object pSender);
}
