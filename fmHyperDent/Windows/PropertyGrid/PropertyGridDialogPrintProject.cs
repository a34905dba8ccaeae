/*
 * Gives the print settings a dialog type of its own, while all behaviour comes from
 * PropertyGridDialog, which receives the constructor's eleven arguments unchanged.
 */
using fmCompute.Host;
using fmCompute.Host.Collections;

using fmCompute.Host._3ds;
using fmCompute.Host._3ds.Collections;

namespace fmHyperDent.Windows.PropertyGrid
{
    /// <summary>
    /// Internal, so only this assembly can create it; it overrides nothing, so the grid, title and
    /// buttons all work as the base dialog sets them up.
    /// </summary>
    internal class PropertyGridDialogPrintProject : PropertyGridDialog
    {
        /// <summary>
        /// The property dialog of the print page settings; it adds no state of its own.
        /// </summary>
        public PropertyGridDialogPrintProject(Sylenix.Dental.IProperties properties, string titleStringId, string titleText,
            bool okCancel, bool readOnly, bool helpRow, bool topMost, bool fixedSize,
            System.Collections.Generic.List<string> categories, fmInterfaceBase.PropertyGridBasePanel.CategoryFilter categoryFilter,
            System.Collections.Generic.Dictionary<string, string> categoryMap)
            : base(properties, titleStringId, titleText, okCancel, readOnly, helpRow, topMost, fixedSize, categories, categoryFilter, categoryMap)
        {
        }
    }
}
