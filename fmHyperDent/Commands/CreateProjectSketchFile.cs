namespace fmHyperDent.Commands
{
    /// <summary>
    /// The project sketch written into a calculation's folder.
    /// </summary>
    public static class CreateProjectSketchFile
    {
        public const string FileName = "projectsketch.png";
    }

    /// <summary>
    /// The screenshot written into a calculation's folder ("screen" + extension), which the
    /// calculation reader shows as the project image.
    /// </summary>
    public static class CreateProjectScreenshotFile
    {
        /// <summary>
        /// The file extension of the screenshots: PNG.
        /// </summary>
        public static string GetImageFormat(Sylenix.Dental.AppGlobals appGlobals)
        {
            return ".png";
        }
    }
}
