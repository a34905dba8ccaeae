namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// The messages of the parts; their lists are read anew when told.
    /// </summary>
    public class PartMessagesViewModel
    {
        public static event System.Action PartMessagesInvalidated;

        public static void InvalidatePartMessagesSuggested()
        {
            PartMessagesInvalidated?.Invoke();
        }
    }
}
