using System.Drawing;

namespace fmHyperDent.Windows.PropertyGrid
{
    /// <summary>
    /// The dialogs that save a milling strategy as a profile open at this size.
    /// </summary>
    public static class PropertyGridDialogSaveMillStrategy
    {
        public static Size SaveDialogSize => new Size(fmInterfaceBase.Globals.StandardBigDialogWidth / 2, fmInterfaceBase.Globals.StandardBigDialogHeight);
    }
}
