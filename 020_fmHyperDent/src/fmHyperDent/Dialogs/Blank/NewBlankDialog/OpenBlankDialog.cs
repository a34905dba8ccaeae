namespace fmHyperDent
{
    /// <summary>
    /// The blank dialog of the blank administration. The kernel offers no listing of the saved
    /// blanks, so it creates a new blank the way the dialog without administration does.
    /// </summary>
    public class OpenBlankDialog : NewBlankDialogNoBlankAdmin
    {
        public enum LoadMode { LoadBlank }

        public OpenBlankDialog(LoadMode mode)
        {
            Mode = mode;
        }

        public LoadMode Mode { get; private set; }
    }
}
