using System.Windows.Forms;

using BrightIdeasSoftware;

namespace fmHyperDent
{
    /// <summary>
    /// Drop-down list of the bits of a bit field, one checked row each; the row text is the
    /// item's own text.
    /// </summary>
    public class BitfieldCheckedListView : BrightIdeasSoftware.ObjectListView
    {
        public BitfieldCheckedListView()
        {
            CheckBoxes = true;
            HeaderStyle = ColumnHeaderStyle.None;
            RowHeight = 20;
            Columns.Add(new OLVColumn { AspectGetter = row => row?.ToString(), FillsFreeSpace = true, Width = 200 });
        }
    }
}
