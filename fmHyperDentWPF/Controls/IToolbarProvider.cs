using System.Windows;

namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// A panel that brings a toolbar of its own while it is shown.
    /// </summary>
    public interface IToolbarProvider
    {
        FrameworkElement Toolbar { get; }
    }
}
