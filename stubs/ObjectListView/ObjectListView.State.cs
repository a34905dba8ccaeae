// Stand-in for ObjectListView (see ObjectListView.cs): freezing the drawing and the column
// layout as a string ("width,displayIndex" per column, separated by ';').
using System.Collections.Generic;
using System.Globalization;

namespace BrightIdeasSoftware
{
    public partial class ObjectListView
    {
        /// <summary>
        /// Stops drawing until Unfreeze.
        /// </summary>
        public void Freeze()
        {
            BeginUpdate();
        }

        public void Unfreeze()
        {
            EndUpdate();
        }

        public string SaveStateAsString()
        {
            List<string> entries = new List<string>();
            foreach (OLVColumn column in AllColumns)
                entries.Add(column.Width.ToString(CultureInfo.InvariantCulture) + "," + column.DisplayIndex.ToString(CultureInfo.InvariantCulture));
            return string.Join(";", entries);
        }

        /// <summary>
        /// Restores a layout saved for the same columns; any other string changes nothing.
        /// </summary>
        public void RestoreStateFromString(string state)
        {
            if (string.IsNullOrEmpty(state))
                return;
            string[] entries = state.Split(';');
            List<OLVColumn> columns = AllColumns;
            if (entries.Length != columns.Count)
                return;
            for (int i = 0; i < entries.Length; i++)
            {
                string[] values = entries[i].Split(',');
                int width, displayIndex;
                if (values.Length != 2 || !int.TryParse(values[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
                    || !int.TryParse(values[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out displayIndex))
                    return;
                columns[i].Width = width;
                if (columns[i].ListView != null && displayIndex >= 0 && displayIndex < Columns.Count)
                    columns[i].DisplayIndex = displayIndex;
            }
        }
    }
}
