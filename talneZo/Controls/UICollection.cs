namespace talneZo.Controls
{
    /// <summary>
    /// The user-interface elements a main window creates besides its pages; it creates none
    /// that outlive it, so there is nothing to release.
    /// </summary>
    public class UICollection
    {
        public void Destroy()
        {
        }
    }
}
