namespace fmHyperDent
{
    /// <summary>
    /// Open-file dialog with the geometry preview of the selected file; the caller sets title,
    /// filter and folder through OpenDialog.
    /// </summary>
    public class OpenFilePreviewDialog : OpenFileDialogGeometry
    {
    }
}
