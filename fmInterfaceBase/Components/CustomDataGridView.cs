/*
 * Wraps a read-only, full-row-select DataGridView in a user control and keeps its columns in line
 * with per-user settings. Derived controls add columns through AddColumn or AddImageColumn. They
 * load stored widths with GetDataGridViewColumnWidthDictionary(true) before adding columns, so
 * saved widths apply, and then restore the order and the sorting. Widths and order are stored as
 * "name:value;..." strings under names built from columnOrder, in the object GetPropertyObject
 * returns. A static flag marks widths set by code. Order changes made by code mute the grid's
 * display-index handler, and registered fixed columns are put back in the leading places after a
 * reorder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// A data grid that raises its mouse and row-colour decisions to its owner: a mouse handler
    /// returning false keeps the click from the grid (the selection stays).
    /// </summary>
    public class OptimizedDataGridView : DataGridView
    {
        /// <summary>
        /// Handlers return true to let the base grid process the mouse event. With several handlers
        /// subscribed, only the last one's return value decides.
        /// </summary>
        public delegate bool DataGridViewMouseDownHandler(MouseEventArgs e);
        public delegate bool DataGridViewMouseUpHandler(MouseEventArgs e);
        /// <summary>
        /// Returns true when the out colours are to be applied to the row's cells; on false both
        /// colours are ignored.
        /// </summary>
        public delegate bool DGV_CellFormattingHandler(DataGridViewRow row, out Color backColor, out Color selectionBackColor);

        public event DataGridViewMouseDownHandler DataGridViewMouseDownEvent;
        public event DataGridViewMouseUpHandler DataGridViewMouseUpEvent;
        public event DGV_CellFormattingHandler DGV_CellFormattingEvent;

        public OptimizedDataGridView()
        {
            DoubleBuffered = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // With no subscriber the click goes through unchanged. A handler returning false skips
            // the base call, so the grid neither selects nor raises its own MouseDown.
            if (DataGridViewMouseDownEvent == null || DataGridViewMouseDownEvent(e))
                base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (DataGridViewMouseUpEvent == null || DataGridViewMouseUpEvent(e))
                base.OnMouseUp(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // The base call runs first, so the row colours set below overwrite whatever the
            // earlier formatting chose.
            base.OnCellFormatting(e);
            // Row index -1 is the header row, so it is skipped, as is any index past the last row.
            if (DGV_CellFormattingEvent == null || e.RowIndex < 0 || e.RowIndex >= Rows.Count)
                return;
            Color backColor, selectionBackColor;
            // The handler gets the whole row, so one decision colours every cell of that row
            // alike.
            if (DGV_CellFormattingEvent(Rows[e.RowIndex], out backColor, out selectionBackColor))
            {
                e.CellStyle.BackColor = backColor;
                e.CellStyle.SelectionBackColor = selectionBackColor;
            }
        }
    }

    /// <summary>
    /// A list of objects in a data grid whose columns follow the user's settings: which columns
    /// are shown, their widths ("&lt;columnOrder&gt;_width"), their order ("&lt;columnOrder&gt;_order")
    /// and the sorting. Leading fixed columns (such as a check box) keep their place.
    /// </summary>
    public class CustomDataGridView : UserControl
    {
        /// <summary>
        /// Marks programmatic column size changes, which are not stored as the user's widths.
        /// </summary>
        public static class AutomaticSizeChanged
        {
            /// <summary>
            /// Static, so one flag is shared by every grid in the process, not one flag per
            /// control.
            /// </summary>
            private static bool mInAutosize;

            /// <summary>
            /// Starts a scope; the returned flag goes back to End.
            /// </summary>
            public static bool Begin()
            {
                // Returning the prior value lets scopes nest: an inner End restores true instead
                // of clearing the outer scope's flag.
                bool wasInAutosize = mInAutosize;
                mInAutosize = true;
                return wasInAutosize;
            }

            public static void End(bool wasInAutosize)
            {
                mInAutosize = wasInAutosize;
            }

            public static bool IsInAutosize()
            {
                return mInAutosize;
            }
        }

        protected OptimizedDataGridView mDataGridView;
        protected Sylenix.Dental.Properties mProperties;
        protected bool mHasBeenDisposed = false;
        protected bool mAllowSelectionChangedEvent = true;

        /// <summary>
        /// Name under which the column settings are stored; null stores none.
        /// </summary>
        protected string columnOrder;
        /// <summary>
        /// Maps column name to width. It is filled by GetDataGridViewColumnWidthDictionary(true)
        /// and SaveColumnWidth, and GetSavedColumnWidth reads it without touching the settings.
        /// </summary>
        protected Dictionary<string, int> mDictionaryWidth = new Dictionary<string, int>();
        protected int addWidthContent = 12;
        protected int maxWidthContent = 400;

        /// <summary>
        /// Names of columns that keep the leading display places, in the order they were
        /// registered.
        /// </summary>
        private readonly List<string> mColumnsPreventReorder = new List<string>();
        /// <summary>
        /// Number of leading display places held by fixed columns; reordered columns start after
        /// them.
        /// </summary>
        private int mStartingFixedColumns = 0;
        /// <summary>
        /// Width taken by SaveLastColumnWidth and used as the floor when the last column is
        /// stretched; 0 means no floor beyond the column's minimum width.
        /// </summary>
        private int mLastColumnWidth = 0;
        private bool mContextMenuBuilt = false;

        public CustomDataGridView()
        {
            // A virtual call in the constructor, so an override runs before the derived class's
            // constructor body has set anything up.
            mProperties = GetPropertyObject();

            mDataGridView = new OptimizedDataGridView();
            mDataGridView.Dock = DockStyle.Fill;
            mDataGridView.AllowUserToAddRows = false;
            mDataGridView.AllowUserToDeleteRows = false;
            mDataGridView.AllowUserToResizeRows = false;
            mDataGridView.AllowUserToOrderColumns = true;
            mDataGridView.ReadOnly = true;
            mDataGridView.RowHeadersVisible = false;
            mDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mDataGridView.BackgroundColor = SystemColors.Window;
            // Every display index change, whether from a user drag or from code, passes through
            // this handler.
            mDataGridView.ColumnDisplayIndexChanged += mDataGridView_ColumnDisplayIndexChanged;

            ContextMenuStrip contextMenu = new ContextMenuStrip();
            contextMenu.RenderMode = ToolStripRenderMode.Professional;
            contextMenu.Renderer = new Toolbars.MenuRenderer();
            // The menu is filled lazily on its first opening; see ContextMenu_Opening.
            contextMenu.Opening += ContextMenu_Opening;
            mDataGridView.ContextMenuStrip = contextMenu;

            Controls.Add(mDataGridView);
        }

        /// <summary>
        /// The settings the columns are stored in.
        /// </summary>
        protected virtual Sylenix.Dental.Properties GetPropertyObject()
        {
            return null;
        }

        /// <summary>
        /// Called when the grid's data is to be refreshed.
        /// </summary>
        protected virtual void GridUpdate()
        {
        }

        /// <summary>
        /// Fills the grid's context menu the first time it opens.
        /// </summary>
        protected virtual void OnContextMenuBuild(ContextMenuStrip baseCMenu)
        {
        }

        /// <summary>
        /// Called each time the grid's context menu opens.
        /// </summary>
        protected virtual void OnContextMenuShown(ContextMenuStrip baseCMenu)
        {
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            if (!mContextMenuBuilt)
            {
                // Build runs once per control. Shown runs on every opening, so items can be
                // enabled or hidden for the current state.
                OnContextMenuBuild(menu);
                mContextMenuBuilt = true;
            }
            OnContextMenuShown(menu);
            // An empty menu is cancelled rather than shown as an empty box.
            e.Cancel = menu.Items.Count == 0;
        }

        #region columns

        private static string DefaultHeaderText(string propName)
        {
            // The header fallback is the text after the last underscore: "col_Name" gives "Name",
            // and a name without an underscore is used whole.
            int i = propName.LastIndexOf('_');
            return i >= 0 ? propName.Substring(i + 1) : propName;
        }

        /// <summary>
        /// A column is shown unless its setting is false.
        /// </summary>
        private static bool IsColumnVisible(string propName, Sylenix.Dental.Properties props)
        {
            // A missing setting or a non-bool value counts as visible. Only a stored false hides
            // the column, and a null props shows every column.
            object value = props != null ? props.GetValue(propName) : null;
            return !(value is bool) || (bool)value;
        }

        private void AddColumn(DataGridViewColumn column, string propName, string columnName, int width)
        {
            column.Name = columnName;
            column.HeaderText = MultiLanguageUtil.TranslateStringID(propName, DefaultHeaderText(propName));
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            // A stored width wins over the given one, and width 0 keeps the grid's default. Stored
            // widths come only from the in-memory dictionary, so they must be loaded before the
            // columns are added.
            int savedWidth = GetSavedColumnWidth(columnName);
            if (savedWidth > 0)
                column.Width = savedWidth;
            else if (width > 0)
                column.Width = width;
            mDataGridView.Columns.Add(column);
        }

        /// <summary>
        /// Adds a text column when its setting shows it (alwaysVisible: whatever the setting).
        /// </summary>
        protected void AddColumn(string propName, string columnName, Sylenix.Dental.Properties props, bool alwaysVisible = false)
        {
            if (alwaysVisible || IsColumnVisible(propName, props))
                AddColumn(new DataGridViewTextBoxColumn(), propName, columnName, 0);
        }

        protected void AddImageColumn(string propName, string columnName, int size, Sylenix.Dental.Properties props)
        {
            if (!IsColumnVisible(propName, props))
                return;
            DataGridViewImageColumn column = new DataGridViewImageColumn();
            column.ImageLayout = DataGridViewImageCellLayout.Zoom;
            // A null NullValue draws an empty cell where the image is missing, instead of the
            // grid's default error image.
            column.DefaultCellStyle.NullValue = null;
            AddColumn(column, propName, columnName, size);
            // Set after AddColumn, which had made the column sortable.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// The named column keeps its place when the columns are reordered.
        /// </summary>
        protected void AddColumnPreventReorder(string columnName)
        {
            // Registration order matters: KeepFixedColumns hands out display places 0, 1, ... in
            // this order.
            mColumnsPreventReorder.Add(columnName);
        }

        protected void IncrementStartingFixedColumns()
        {
            // Must be raised once per fixed column. Otherwise KeepFixedColumns places fewer of
            // them and ApplyColumnOrder starts inside the fixed area.
            mStartingFixedColumns++;
        }

        public void ClearGridData()
        {
            mDataGridView.Rows.Clear();
        }

        /// <summary>
        /// Gives every column its stored width.
        /// </summary>
        public void InitializeColumnSize()
        {
            // The widths set here come from the settings, so the scope keeps them from being taken
            // as user changes.
            bool isInAutosize = AutomaticSizeChanged.Begin();
            foreach (DataGridViewColumn column in mDataGridView.Columns)
            {
                int width = GetSavedColumnWidth(column.Name);
                if (width > 0)
                    column.Width = width;
            }
            AutomaticSizeChanged.End(isInAutosize);
        }

        private DataGridViewColumn LastDisplayedColumn
        {
            // The last visible column in display order, which can differ from the last one in the
            // Columns collection after a reorder.
            get { return mDataGridView.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None); }
        }

        /// <summary>
        /// Keeps the right-most column's width as the least it is given by InitializeRightColumnWidth.
        /// </summary>
        public void SaveLastColumnWidth()
        {
            DataGridViewColumn last = LastDisplayedColumn;
            mLastColumnWidth = last != null ? last.Width : 0;
        }

        /// <summary>
        /// Widens the right-most column to fill the grid.
        /// </summary>
        public void InitializeRightColumnWidth()
        {
            DataGridViewColumn last = LastDisplayedColumn;
            if (last == null)
                return;
            int others = 0;
            foreach (DataGridViewColumn column in mDataGridView.Columns)
            {
                if (column.Visible && column != last)
                    others += column.Width;
            }
            bool isInAutosize = AutomaticSizeChanged.Begin();
            // Example: a client width of 500 with other visible columns of 300 gives 500 - 300 - 2
            // = 198. With a saved width of 250 the column gets 250 instead, so the columns
            // overflow the grid rather than the last one shrinking.
            last.Width = Math.Max(Math.Max(mLastColumnWidth, last.MinimumWidth), mDataGridView.ClientSize.Width - others - 2);
            AutomaticSizeChanged.End(isInAutosize);
        }

        protected void mDataGridView_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the last column filling the grid at its new size.
            InitializeRightColumnWidth();
        }

        /// <summary>
        /// The x position of the column's header in the grid.
        /// </summary>
        protected int GetColumnHeaderMousePosition(int columnIndex)
        {
            // With cutOverflow false the rectangle covers the whole column, even when part of it
            // is scrolled out of view.
            return mDataGridView.GetColumnDisplayRectangle(columnIndex, false).X;
        }

        #endregion

        #region column settings

        /// <summary>
        /// With columnOrder "list" these names are "list_width" and "list_order". With columnOrder
        /// null, ReadSetting and WriteSetting do nothing, so no settings are read or stored.
        /// </summary>
        private string WidthPropertyName => columnOrder + "_width";
        private string OrderPropertyName => columnOrder + "_order";

        private string ReadSetting(string name)
        {
            // Non-string values read as null, the same as a missing setting.
            return (columnOrder != null && mProperties != null) ? mProperties.GetValue(name) as string : null;
        }

        private void WriteSetting(string name, string value)
        {
            if (columnOrder != null && mProperties != null)
                mProperties.SetValue(name, value);
        }

        /// <summary>
        /// Pairs "key:value;..." of a setting.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> ReadPairs(string name)
        {
            string value = ReadSetting(name);
            if (string.IsNullOrEmpty(value))
                yield break;
            foreach (string entry in value.Split(';'))
            {
                // Splitting at the last colon lets a name contain colons: "a:b:5" gives
                // ("a:b","5"). Entries without a colon, or starting with one (i is -1 or 0), are
                // dropped, as is the empty entry after a trailing semicolon.
                int i = entry.LastIndexOf(':');
                if (i > 0)
                    yield return new KeyValuePair<string, string>(entry.Substring(0, i), entry.Substring(i + 1));
            }
        }

        /// <summary>
        /// The stored column widths by column name (read from the settings when load is set).
        /// </summary>
        protected Dictionary<string, int> GetDataGridViewColumnWidthDictionary(bool load)
        {
            if (load)
            {
                // Loading replaces the whole dictionary. Unparsable widths are skipped, and a
                // repeated name keeps its last value: "Name:120;Name:90" stores 90.
                mDictionaryWidth.Clear();
                foreach (var pair in ReadPairs(WidthPropertyName))
                {
                    int width;
                    if (int.TryParse(pair.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out width))
                        mDictionaryWidth[pair.Key] = width;
                }
            }
            // The live dictionary is returned, so a caller's changes affect GetSavedColumnWidth
            // and the next WriteWidths.
            return mDictionaryWidth;
        }

        /// <summary>
        /// The width the user gave the column, or -1.
        /// </summary>
        protected int GetSavedColumnWidth(string columnName)
        {
            int width;
            return mDictionaryWidth.TryGetValue(columnName, out width) ? width : -1;
        }

        private void WriteWidths()
        {
            List<string> entries = new List<string>();
            foreach (var pair in mDictionaryWidth)
                entries.Add(pair.Key + ":" + pair.Value.ToString(CultureInfo.InvariantCulture));
            // Invariant culture keeps the digits the same across cultures. An empty dictionary
            // writes an empty string.
            WriteSetting(WidthPropertyName, string.Join(";", entries));
        }

        protected void SaveColumnWidth(string columnName, int width)
        {
            mDictionaryWidth[columnName] = width;
            // The whole dictionary is written on every change, not just this column's entry.
            WriteWidths();
        }

        /// <summary>
        /// Drops the stored widths and sizes the columns to their content.
        /// </summary>
        protected void ResetColumnWidthToDefault()
        {
            mDictionaryWidth.Clear();
            WriteWidths();
            bool isInAutosize = AutomaticSizeChanged.Begin();
            // Sizes the columns to the displayed rows only. The scope marks these widths as
            // automatic, and afterwards the last column is stretched again.
            mDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            AutomaticSizeChanged.End(isInAutosize);
            InitializeRightColumnWidth();
        }

        /// <summary>
        /// The stored column order: display index to column name.
        /// </summary>
        protected SortedDictionary<int, string> GetDataGridViewColumnOrderDictionary(bool load)
        {
            // Keyed by display index, so "Name:2;Date:1" yields Date and then Name. A second entry
            // with the same index is dropped.
            SortedDictionary<int, string> order = new SortedDictionary<int, string>();
            foreach (var pair in ReadPairs(OrderPropertyName))
            {
                int index;
                if (int.TryParse(pair.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && !order.ContainsKey(index))
                    order[index] = pair.Key;
            }
            return order;
        }

        private bool mOrderChanging = false;

        /// <summary>
        /// Puts the columns in the given order after the fixed leading columns.
        /// </summary>
        private void ApplyColumnOrder(IEnumerable<string> names)
        {
            // Set while code moves columns, so mDataGridView_ColumnDisplayIndexChanged ignores
            // these changes. The finally clears it even when a move throws.
            mOrderChanging = true;
            try
            {
                // With one fixed column and names [Date, Name], Date gets display index 1 and Name
                // 2. Unknown names, nulls and fixed columns are skipped without using up an index.
                // Columns that are not listed keep whatever places the grid gives them.
                int displayIndex = mStartingFixedColumns;
                foreach (string name in names)
                {
                    if (name == null || !mDataGridView.Columns.Contains(name) || mColumnsPreventReorder.Contains(name))
                        continue;
                    if (displayIndex < mDataGridView.Columns.Count)
                        mDataGridView.Columns[name].DisplayIndex = displayIndex++;
                }
                // Setting DisplayIndex shifts the other columns, so the fixed columns are put back
                // in front afterwards.
                KeepFixedColumns();
            }
            finally
            {
                mOrderChanging = false;
            }
        }

        private void KeepFixedColumns()
        {
            int index = 0;
            foreach (string name in mColumnsPreventReorder)
            {
                // Only as many fixed columns as mStartingFixedColumns get places. Extra registered
                // names, and names not in the grid, are left where they are.
                if (mDataGridView.Columns.Contains(name) && index < mStartingFixedColumns)
                    mDataGridView.Columns[name].DisplayIndex = index++;
            }
        }

        protected void InitializeDataGridViewColumnOrderUserSettings(SortedDictionary<int, string> order)
        {
            // A null or empty order leaves the grid's own order.
            if (order != null && order.Count > 0)
                ApplyColumnOrder(order.Values);
        }

        protected void ResetColumnOrderToDefault_Custom(ArrayList columnNames)
        {
            List<string> names = new List<string>();
            if (columnNames != null)
            {
                foreach (object name in columnNames)
                    names.Add(name as string);
            }
            ApplyColumnOrder(names);
            // The resulting order is stored at once.
            SaveColumnDisplayOrder();
        }

        private void mDataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (mOrderChanging)
                return;
            // Reacts only when a fixed column moved or a column landed inside the fixed area. The
            // repair is deferred until the grid has finished its current reorder.
            if (mColumnsPreventReorder.Contains(e.Column.Name) || e.Column.DisplayIndex < mStartingFixedColumns)
                BeginInvokeIfCreated(KeepFixedColumns);
        }

        private void BeginInvokeIfCreated(Action action)
        {
            // Without a window handle BeginInvoke cannot be used, so the action is dropped.
            if (IsHandleCreated)
                BeginInvoke(action);
        }

        /// <summary>
        /// Stores the columns' current order.
        /// </summary>
        public void SaveColumnDisplayOrder()
        {
            if (mDataGridView == null)
                return;
            List<string> entries = new List<string>();
            foreach (DataGridViewColumn column in mDataGridView.Columns)
                entries.Add(column.Name + ":" + column.DisplayIndex.ToString(CultureInfo.InvariantCulture));
            WriteSetting(OrderPropertyName, string.Join(";", entries));
        }

        #endregion

        #region sorting

        /// <summary>
        /// Sorts by the named column, "descending" or else ascending; an unknown column leaves the
        /// order as it is.
        /// </summary>
        protected void InitializeDataGridViewSorting(string columnName, string sortType)
        {
            if (string.IsNullOrEmpty(columnName) || !mDataGridView.Columns.Contains(columnName))
                return;
            DataGridViewColumn column = mDataGridView.Columns[columnName];
            if (column.SortMode == DataGridViewColumnSortMode.NotSortable)
                return;
            // The sort type is compared ignoring case, so "Descending" also sorts descending. Any
            // other value, null included, sorts ascending.
            mDataGridView.Sort(column, string.Equals(sortType, "descending", StringComparison.OrdinalIgnoreCase)
                ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending);
        }

        protected void Save_DataGridView_Sorting(string columnNameProperty, string columnName, string sortTypeProperty, string sortType)
        {
            // Unlike WriteSetting, this does not depend on columnOrder; the caller chooses the
            // property names.
            if (mProperties == null)
                return;
            mProperties.SetValue(columnNameProperty, columnName);
            mProperties.SetValue(sortTypeProperty, sortType);
        }

        #endregion
    }
}
