/*
 * Modes for sizing the main window's bottom dock.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using zalviNor.Utilities;
using fmHyperDentWPF.Controls;
using fmHyperDentCompact.Companion;
using fmHyperDentCompact.Controls;
using InfoBox;

namespace fmHyperDentCompact
{
    /// <summary>
    /// Represents the dock mode
    /// </summary>
    public enum BottomDockMode
    {
        Auto,
        /// <summary>
        /// New calculation controls open with messages expanded only in this mode.
        /// </summary>
        Splitter
    }
}
