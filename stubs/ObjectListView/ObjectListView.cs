// Stand-in for ObjectListView (namespace BrightIdeasSoftware), which no package registry serves.
// Only the members the project calls, written over a plain WinForms ListView: model objects
// become rows, columns read their cells through AspectGetter or the AspectName property, owner
// drawing goes through the column's renderer, and decorations are drawn over their rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Imitates part of BrightIdeasSoftware's ObjectListView over a plain WinForms ListView. Models
    /// are kept in a private list, and adding, removing, sorting, filtering, rebuilding columns or
    /// expanding a branch remakes every row through BuildList. BuildList makes one OLVListItem per
    /// model, reading each shown column's value through AspectGetter or a dotted property or field
    /// path, then restores selection and check marks by model equality. Cells whose column has a
    /// renderer are drawn by it and then get the row's and cell's decorations; other cells use
    /// default drawing. TreeListView supplies its rows as a depth-first walk over the roots and the
    /// expanded branches, and many properties here are only stored and change nothing.
    /// </summary>
    public delegate object AspectGetterDelegate(object rowObject);
    public delegate string AspectToStringConverterDelegate(object value);
    public delegate object ImageGetterDelegate(object rowObject);
    public delegate bool CanExpandGetterDelegate(object model);
    public delegate IEnumerable ChildrenGetterDelegate(object model);
    public delegate object GroupKeyGetterDelegate(object rowObject);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    public interface IRenderer
    {
        bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject);
    }

    /// <summary>
    /// Something drawn over a row or cell.
    /// </summary>
    public interface IOverlay
    {
        void Draw(ObjectListView olv, Graphics g, Rectangle r);
    }

    public interface IDecoration : IOverlay
    {
        OLVListItem ListItem { get; set; }
        OLVListSubItem SubItem { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public object RowObject { get; set; }
        public IDecoration Decoration { get; set; }

        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }
    }

    public class OLVListSubItem : ListViewItem.ListViewSubItem
    {
        public IDecoration Decoration { get; set; }
        public object ModelValue { get; set; }
    }

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public AspectToStringConverterDelegate AspectToStringConverter { get; set; }
        /// <summary>
        /// Never read in this stub, so cells show no images; ObjectListView calls it to put an
        /// image beside the cell text.
        /// </summary>
        public ImageGetterDelegate ImageGetter { get; set; }
        public IRenderer Renderer { get; set; }
        public bool IsEditable { get; set; } = true;
        /// <summary>
        /// Only stored: no column is ever widened to fill the list's free space here, as
        /// ObjectListView does for such columns.
        /// </summary>
        public bool FillsFreeSpace { get; set; }
        public bool FillsFreeLastColumnSpace { get; set; }

        /// <summary>
        /// Limits of the width the user can give the column (-1: none); the list keeps them.
        /// </summary>
        public int MinimumWidth { get; set; } = -1;
        public int MaximumWidth { get; set; } = -1;

        /// <summary>
        /// HeaderTextAlign and ShowTextInHeader are only stored; headers are always drawn the
        /// default way (OnDrawColumnHeader), while ObjectListView applies them.
        /// </summary>
        public HorizontalAlignment HeaderTextAlign { get; set; } = HorizontalAlignment.Left;
        public bool ShowTextInHeader { get; set; } = true;
        public bool IsTileViewColumn { get; set; }
        public Type DataType { get; set; }

        /// <summary>
        /// Format of the cell text ("{0:0.0}"), used when there is no converter.
        /// </summary>
        public string AspectToStringFormat { get; set; }

        /// <summary>
        /// The group a row belongs to when the list is grouped by this column.
        /// </summary>
        public GroupKeyGetterDelegate GroupKeyGetter { get; set; }
        /// <summary>
        /// Sortable is honoured on header clicks, but Groupable and GroupKeyGetter are never read:
        /// this stub builds no groups, whereas ObjectListView groups rows by the sort column when
        /// ShowGroups is on.
        /// </summary>
        public bool Sortable { get; set; } = true;
        public bool Groupable { get; set; } = true;
        public bool IsVisible { get; set; } = true;

        public OLVColumn()
        {
        }

        public OLVColumn(string title, string aspectName)
        {
            Text = title;
            AspectName = aspectName;
        }

        /// <summary>
        /// The cell value of the row: AspectGetter, else the property (or field) named AspectName.
        /// </summary>
        public object GetValue(object rowObject)
        {
            // ObjectListView also resolves parameterless methods named in AspectName; here each
            // dotted part must be a public property or field, and any part not found gives null.
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
                return null;
            object value = rowObject;
            foreach (string part in AspectName.Split('.'))
            {
                if (value == null)
                    return null;
                Type type = value.GetType();
                PropertyInfo property = type.GetProperty(part);
                if (property != null)
                {
                    value = property.GetValue(value, null);
                    continue;
                }
                FieldInfo field = type.GetField(part);
                if (field == null)
                    return null;
                value = field.GetValue(value);
            }
            return value;
        }

        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            if (AspectToStringConverter != null)
                return AspectToStringConverter(value);
            if (!string.IsNullOrEmpty(AspectToStringFormat) && value != null)
                return string.Format(AspectToStringFormat, value);
            return value?.ToString() ?? string.Empty;
        }
    }

    /// <summary>
    /// Compares model objects by a column's value (then by a second column).
    /// </summary>
    public class ModelObjectComparer : IComparer, IComparer<object>
    {
        protected OLVColumn column;
        protected SortOrder sortOrder;
        protected OLVColumn secondColumn;
        protected SortOrder secondSortOrder;

        public ModelObjectComparer(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2)
        {
            column = col;
            sortOrder = order;
            secondColumn = col2;
            secondSortOrder = order2;
        }

        public virtual int Compare(object x, object y)
        {
            int c = CompareBy(column, sortOrder, x, y);
            return c != 0 || secondColumn == null ? c : CompareBy(secondColumn, secondSortOrder, x, y);
        }

        private static int CompareBy(OLVColumn col, SortOrder order, object x, object y)
        {
            if (col == null)
                return 0;
            int c = Comparer.Default.Compare(col.GetValue(x) as IComparable ?? col.GetStringValue(x), col.GetValue(y) as IComparable ?? col.GetStringValue(y));
            return order == SortOrder.Descending ? -c : c;
        }
    }

    /// <summary>
    /// Starts dragging the selected models of a list.
    /// </summary>
    public class SimpleDragSource
    {
        /// <summary>
        /// The data dragged from the item; null cancels the drag.
        /// </summary>
        public virtual object StartDrag(ObjectListView olv, MouseButtons button, OLVListItem item)
        {
            if (item == null || button != MouseButtons.Left)
                return null;
            // Only this one data format is offered; ObjectListView's drag source builds an
            // OLVDataObject, which also carries the dragged rows as text and HTML.
            return new DataObject(typeof(OLVListItem).FullName, olv.SelectedObjects);
        }
    }

    public class TreeBranchExpandedEventArgs : EventArgs
    {
        public object Model { get; }
        public OLVListItem Item { get; }

        public TreeBranchExpandedEventArgs(object model, OLVListItem item)
        {
            Model = model;
            Item = item;
        }
    }

    public class CellEditEventArgs : EventArgs
    {
        public OLVColumn Column { get; }
        public object RowObject { get; }
        public OLVListItem ListViewItem { get; }
        public object Value { get; }
        public object NewValue { get; set; }
        public Control Control { get; set; }
        public bool Cancel { get; set; }
        public Rectangle CellBounds { get; }

        public CellEditEventArgs(OLVColumn column, OLVListItem item, Control control, object value)
            : this(column, item, control, value, control?.Bounds ?? Rectangle.Empty)
        {
        }

        public CellEditEventArgs(OLVColumn column, OLVListItem item, Control control, object value, Rectangle cellBounds)
        {
            CellBounds = cellBounds;
            Column = column;
            ListViewItem = item;
            RowObject = item?.RowObject;
            Control = control;
            Value = value;
            NewValue = value;
        }
    }

    /// <summary>
    /// An item of a cell editor's combo box: the value (Key) and the text shown (Description).
    /// </summary>
    public class ComboBoxItem
    {
        public object Key { get; }
        public string Description { get; }

        public ComboBoxItem(object key, string description)
        {
            Key = key;
            Description = description;
        }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Creates the editors of cells.
    /// </summary>
    public static class EditorRegistry
    {
        /// <summary>
        /// A drop-down list of the items (as ComboBoxItems) with the value selected.
        /// </summary>
        public static Control CreateCollectionEditor(IEnumerable items, object value)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            if (items != null)
            {
                foreach (object item in items)
                {
                    int index = comboBox.Items.Add(new ComboBoxItem(item, item?.ToString() ?? string.Empty));
                    if (Equals(item, value))
                        comboBox.SelectedIndex = index;
                }
            }
            return comboBox;
        }
    }

    public class ToolTipShowingEventArgs : EventArgs
    {
        public OLVColumn Column { get; set; }
        public object Model { get; set; }
        public OLVListItem Item { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// Renderer of a cell: the base draws the background and the cell's text; subclasses
    /// override Render or OptionalRender (return false to have the text drawn as usual).
    /// </summary>
    public class BaseRenderer : IRenderer
    {
        public ObjectListView ListView { get; private set; }
        public OLVListItem ListItem { get; private set; }
        public OLVListSubItem SubItem { get; private set; }
        public OLVColumn Column { get; private set; }
        public object RowObject { get; private set; }
        public HorizontalAlignment Alignment => Column != null ? Column.TextAlign : HorizontalAlignment.Left;
        public Font Font => ListItem?.Font ?? ListView?.Font ?? SystemFonts.DefaultFont;
        public bool IsItemSelected => ListItem != null && ListItem.Selected;

        private Graphics mGraphics;
        private Rectangle mCellBounds;

        public bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject)
        {
            ListView = e.Item.ListView as ObjectListView;
            ListItem = e.Item as OLVListItem;
            SubItem = e.SubItem as OLVListSubItem;
            Column = ListView != null && e.ColumnIndex < ListView.Columns.Count ? ListView.Columns[e.ColumnIndex] as OLVColumn : null;
            RowObject = rowObject;
            mGraphics = g;
            mCellBounds = cellBounds;
            if (!OptionalRender(g, cellBounds))
                Render(g, cellBounds);
            return true;
        }

        public virtual bool OptionalRender(Graphics g, Rectangle r)
        {
            return false;
        }

        /// <summary>
        /// Draws only background and text; ObjectListView's BaseRenderer also draws the column's
        /// image and a check box, which this one never does.
        /// </summary>
        public virtual void Render(Graphics g, Rectangle r)
        {
            DrawBackground(g, r);
            DrawText(g, r, SubItem?.Text ?? string.Empty);
        }

        public Color GetForegroundColor()
        {
            return IsItemSelected ? SystemColors.HighlightText : (ListItem?.ForeColor ?? SystemColors.WindowText);
        }

        public Color GetBackgroundColor()
        {
            return IsItemSelected ? SystemColors.Highlight : (ListItem?.BackColor ?? SystemColors.Window);
        }

        protected void DrawBackground(Graphics g, Rectangle r)
        {
            using (var brush = new SolidBrush(GetBackgroundColor()))
                g.FillRectangle(brush, r);
        }

        protected void DrawImage(Graphics g, Rectangle r, Image image)
        {
            if (image != null)
                g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
        }

        protected void DrawText(Graphics g, Rectangle r, string text)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if (Alignment == HorizontalAlignment.Center)
                flags |= TextFormatFlags.HorizontalCenter;
            else if (Alignment == HorizontalAlignment.Right)
                flags |= TextFormatFlags.Right;
            TextRenderer.DrawText(g, text, Font, r, GetForegroundColor(), flags);
        }
    }

    /// <summary>
    /// A list view whose rows are model objects.
    /// </summary>
    public partial class ObjectListView : ListView
    {
        public enum CellEditActivateMode { None, SingleClick, DoubleClick, F2Only }
        public enum ColumnSelectBehaviour { None, InlineMenu, Submenu, ModelDialog }

        private readonly List<object> mObjects = new List<object>();
        private readonly List<OLVColumn> mAllColumns = new List<OLVColumn>();

        public event EventHandler SelectionChanged;
        public event CellEditEventHandler CellEditStarting;
        public event CellEditEventHandler CellEditFinishing;
        public event EventHandler<ToolTipShowingEventArgs> CellToolTipShowing;

        /// <summary>
        /// Only DoubleClick starts an edit in this stub (OnDoubleClick); SingleClick and F2Only are
        /// accepted but do nothing, unlike ObjectListView.
        /// </summary>
        public CellEditActivateMode CellEditActivation { get; set; } = CellEditActivateMode.None;
        /// <summary>
        /// Only stored: a right click on the header opens no menu here, whereas ObjectListView
        /// offers one to choose the visible columns.
        /// </summary>
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; } = ColumnSelectBehaviour.InlineMenu;
        public bool ShowCommandMenuOnRightClick { get; set; }
        public bool ShowHeaderInAllViews { get; set; } = true;
        public bool ShowImagesOnSubItems { get; set; }
        /// <summary>
        /// These flags are only stored: rows never get alternating colours, hot-item highlighting
        /// or format events in this stub.
        /// </summary>
        public bool UseAlternatingBackColors { get; set; }
        public bool UseHotItem { get; set; }
        public bool UseCellFormatEvents { get; set; }
        public bool SortGroupItemsByPrimaryColumn { get; set; } = true;
        /// <summary>
        /// Never painted in this stub; ObjectListView draws this text over a list that has no rows.
        /// </summary>
        public string EmptyListMsg { get; set; } = string.Empty;

        private int mRowHeight = -1;

        /// <summary>
        /// Height of a row in pixels (-1: the font's height).
        /// </summary>
        public int RowHeight
        {
            get { return mRowHeight; }
            set
            {
                mRowHeight = value;
                // A ListView takes its row height from the small image list.
                if (value > 0)
                    SmallImageList = new ImageList { ImageSize = new Size(1, value) };
            }
        }

        private bool mFrozen;

        /// <summary>
        /// While frozen the list is not redrawn.
        /// </summary>
        public bool Frozen
        {
            get { return mFrozen; }
            set
            {
                if (value == mFrozen)
                    return;
                mFrozen = value;
                if (value)
                    BeginUpdate();
                else
                    EndUpdate();
            }
        }

        /// <summary>
        /// Rows are shown only for models the filter accepts.
        /// </summary>
        public IModelFilter AdditionalFilter
        {
            get { return mAdditionalFilter; }
            set { mAdditionalFilter = value; BuildList(); }
        }
        private IModelFilter mAdditionalFilter;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            ColumnWidthChanged += (s, e) =>
            {
                if (Columns[e.ColumnIndex] is OLVColumn column)
                {
                    if (column.MinimumWidth >= 0 && column.Width < column.MinimumWidth)
                        column.Width = column.MinimumWidth;
                    else if (column.MaximumWidth >= 0 && column.Width > column.MaximumWidth)
                        column.Width = column.MaximumWidth;
                }
            };
        }

        /// <summary>
        /// All columns, shown or not; the shown ones are in Columns.
        /// </summary>
        public List<OLVColumn> AllColumns
        {
            get
            {
                foreach (ColumnHeader header in Columns)
                {
                    if (header is OLVColumn column && !mAllColumns.Contains(column))
                        mAllColumns.Add(column);
                }
                return mAllColumns;
            }
        }

        /// <summary>
        /// Shows the columns of AllColumns that are visible.
        /// </summary>
        public void RebuildColumns()
        {
            List<OLVColumn> all = new List<OLVColumn>(AllColumns);
            Columns.Clear();
            foreach (OLVColumn column in all)
            {
                if (column.IsVisible)
                    Columns.Add(column);
            }
            BuildList();
        }

        #region models

        public IEnumerable Objects
        {
            get { return mObjects.ToArray(); }
            set { SetObjects(value); }
        }

        public void SetObjects(IEnumerable objects)
        {
            mObjects.Clear();
            if (objects != null)
            {
                foreach (object o in objects)
                    mObjects.Add(o);
            }
            BuildList();
        }

        public void AddObject(object model)
        {
            mObjects.Add(model);
            BuildList();
        }

        public void AddObjects(ICollection objects)
        {
            if (objects == null)
                return;
            foreach (object o in objects)
                mObjects.Add(o);
            BuildList();
        }

        public void RemoveObjects(ICollection objects)
        {
            if (objects == null)
                return;
            foreach (object o in objects)
                mObjects.Remove(o);
            BuildList();
        }

        public void ClearObjects()
        {
            mObjects.Clear();
            BuildList();
        }

        /// <summary>
        /// Makes the rows anew from the models, keeping selection and check marks.
        /// </summary>
        public virtual void BuildList()
        {
            var selected = new List<object>();
            foreach (object o in SelectedObjects)
                selected.Add(o);
            var checkedObjects = new List<object>();
            foreach (object o in CheckedObjects)
                checkedObjects.Add(o);

            BeginUpdate();
            Items.Clear();
            foreach (object model in GetRowModels())
            {
                if (mAdditionalFilter != null && !mAdditionalFilter.Filter(model))
                    continue;
                Items.Add(MakeItem(model));
            }
            foreach (OLVListItem item in Items)
            {
                item.Selected = selected.Contains(item.RowObject);
                item.Checked = checkedObjects.Contains(item.RowObject);
            }
            EndUpdate();
        }

        protected virtual IEnumerable GetRowModels()
        {
            return mObjects;
        }

        protected OLVListItem MakeItem(object model)
        {
            var item = new OLVListItem(model);
            item.SubItems.Clear();
            for (int i = 0; i < Columns.Count; i++)
            {
                var column = Columns[i] as OLVColumn;
                var sub = new OLVListSubItem { ModelValue = column?.GetValue(model), Text = column?.GetStringValue(model) ?? string.Empty };
                if (i == 0)
                    item.Text = sub.Text;
                else
                    item.SubItems.Add(sub);
            }
            return item;
        }

        public void RefreshObject(object model)
        {
            OLVListItem item = ModelToItem(model);
            if (item == null)
                return;
            OLVListItem fresh = MakeItem(model);
            item.Text = fresh.Text;
            for (int i = 1; i < fresh.SubItems.Count && i < item.SubItems.Count; i++)
                item.SubItems[i].Text = fresh.SubItems[i].Text;
        }

        public void RefreshObjects(IList models)
        {
            foreach (object model in models)
                RefreshObject(model);
        }

        public OLVListItem ModelToItem(object model)
        {
            foreach (OLVListItem item in Items)
            {
                if (Equals(item.RowObject, model))
                    return item;
            }
            return null;
        }

        public int IndexOf(object model)
        {
            OLVListItem item = ModelToItem(model);
            return item != null ? item.Index : -1;
        }

        public int GetItemCount()
        {
            return Items.Count;
        }

        public object GetModelObject(int index)
        {
            return index >= 0 && index < Items.Count ? ((OLVListItem)Items[index]).RowObject : null;
        }

        public void EnsureModelVisible(object model)
        {
            ModelToItem(model)?.EnsureVisible();
        }

        #endregion

        #region selection and check marks

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set
            {
                SelectedIndices.Clear();
                if (value >= 0 && value < Items.Count)
                    SelectedIndices.Add(value);
            }
        }

        public object SelectedObject
        {
            get { return SelectedItems.Count == 1 ? ((OLVListItem)SelectedItems[0]).RowObject : null; }
            set { SelectObjects(value != null ? new[] { value } : new object[0]); }
        }

        public IList SelectedObjects
        {
            get
            {
                var result = new ArrayList();
                foreach (OLVListItem item in SelectedItems)
                    result.Add(item.RowObject);
                return result;
            }
            set { SelectObjects(value); }
        }

        public void SelectObject(object model)
        {
            SelectedObject = model;
        }

        public void SelectObjects(IList models)
        {
            foreach (OLVListItem item in Items)
                item.Selected = models != null && models.Contains(item.RowObject);
        }

        public IList CheckedObjects
        {
            get
            {
                var result = new ArrayList();
                foreach (OLVListItem item in Items)
                {
                    if (item.Checked)
                        result.Add(item.RowObject);
                }
                return result;
            }
            set
            {
                foreach (OLVListItem item in Items)
                    item.Checked = value != null && value.Contains(item.RowObject);
            }
        }

        public void CheckObject(object model)
        {
            OLVListItem item = ModelToItem(model);
            if (item != null)
                item.Checked = true;
        }

        public void UncheckObject(object model)
        {
            OLVListItem item = ModelToItem(model);
            if (item != null)
                item.Checked = false;
        }

        public bool IsChecked(object model)
        {
            OLVListItem item = ModelToItem(model);
            return item != null && item.Checked;
        }

        public void CheckObjects(IEnumerable models)
        {
            foreach (object model in models)
                CheckObject(model);
        }

        public void UncheckObjects(IEnumerable models)
        {
            var list = new ArrayList();
            foreach (object model in models)
                list.Add(model);
            foreach (object model in list)
                UncheckObject(model);
        }

        public void ToggleCheckObject(object model)
        {
            OLVListItem item = ModelToItem(model);
            if (item != null)
                item.Checked = !item.Checked;
        }

        /// <summary>
        /// The first selected row.
        /// </summary>
        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0] as OLVListItem : null; }
            set
            {
                SelectedItems.Clear();
                if (value != null)
                    value.Selected = true;
            }
        }

        public void RefreshSelectedObjects()
        {
            foreach (object model in SelectedObjects)
                RefreshObject(model);
        }

        public void RefreshItem(OLVListItem item)
        {
            if (item != null)
                RefreshObject(item.RowObject);
        }

        /// <summary>
        /// Moves the models to the index (in their order), keeping them selected.
        /// </summary>
        public void MoveObjects(int index, ICollection models)
        {
            var moved = new List<object>();
            foreach (object model in models)
                moved.Add(model);
            foreach (object model in moved)
            {
                int at = mObjects.IndexOf(model);
                if (at < 0)
                    continue;
                mObjects.RemoveAt(at);
                if (at < index)
                    index--;
            }
            index = Math.Max(0, Math.Min(index, mObjects.Count));
            mObjects.InsertRange(index, moved);
            BuildList();
            SelectObjects(moved);
        }

        /// <summary>
        /// Scroll position of the list: the index of the top row (Y).
        /// </summary>
        public Point LowLevelScrollPosition => new Point(0, TopItem?.Index ?? 0);

        /// <summary>
        /// Scrolls by dy pixels (whole rows).
        /// </summary>
        public void LowLevelScroll(int dx, int dy)
        {
            // dx is ignored and dy is cut to whole rows of the first row's height, e.g. dy = 50
            // with 17-pixel rows moves the top row down 2; ObjectListView scrolls by the given
            // pixels in both directions.
            if (Items.Count == 0)
                return;
            int rowHeight = Math.Max(1, Items[0].Bounds.Height);
            int top = Math.Max(0, Math.Min(Items.Count - 1, (TopItem?.Index ?? 0) + dy / rowHeight));
            Items[top].EnsureVisible();
            if (View == View.Details)
                TopItem = Items[top];
        }

        public bool AllowSelection { get; set; } = true;
        public Font EmptyListMsgFont { get; set; }
        public bool SelectColumnsOnRightClick { get; set; } = true;
        public bool ShowFilterMenuOnRightClick { get; set; } = true;
        public bool UseCustomSelectionColors { get; set; }
        public bool HasCollapsibleGroups { get; set; } = true;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
        }

        #endregion

        #region sorting

        private OLVColumn mSortColumn;
        private SortOrder mSortOrder = SortOrder.Ascending;

        protected OLVColumn SortColumn => mSortColumn;
        protected SortOrder SortOrder => mSortOrder;

        public void Sort()
        {
            Sort(mSortColumn ?? (Columns.Count > 0 ? Columns[0] as OLVColumn : null), mSortOrder);
        }

        public void Sort(OLVColumn column, SortOrder order)
        {
            if (column == null)
                return;
            mSortColumn = column;
            mSortOrder = order;
            // Only this column decides the order: no secondary sort column is used and no sort
            // arrow is put in the header, unlike ObjectListView with ShowSortIndicators.
            mObjects.Sort((a, b) =>
            {
                int c = Comparer.Default.Compare(column.GetValue(a) as IComparable ?? column.GetStringValue(a), column.GetValue(b) as IComparable ?? column.GetStringValue(b));
                return order == SortOrder.Descending ? -c : c;
            });
            BuildList();
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            if (Columns[e.Column] is OLVColumn column && column.Sortable && HeaderStyle == ColumnHeaderStyle.Clickable)
                Sort(column, column == mSortColumn && mSortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
        }

        #endregion

        #region editing, tool tips, drawing

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (CellEditActivation == CellEditActivateMode.DoubleClick)
                StartCellEdit();
        }

        /// <summary>
        /// Edits the selected row's first editable cell in a text box over it.
        /// </summary>
        private void StartCellEdit()
        {
            // Always edits the first editable column in a plain TextBox, whatever cell was
            // clicked, and NewValue becomes the box's text; ObjectListView edits the clicked cell
            // with an editor chosen by the value's type and writes NewValue into the model unless
            // cancelled, which this stub never does, so RefreshObject only redraws the old value.
            if (!(SelectedItems.Count == 1 && SelectedItems[0] is OLVListItem item))
                return;
            int index = -1;
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[i] is OLVColumn c && c.IsEditable)
                {
                    index = i;
                    break;
                }
            }
            if (index < 0)
                return;
            var column = (OLVColumn)Columns[index];
            Rectangle bounds = item.SubItems[Math.Min(index, item.SubItems.Count - 1)].Bounds;
            var box = new TextBox { Bounds = bounds, Text = column.GetStringValue(item.RowObject) };
            var args = new CellEditEventArgs(column, item, box, column.GetValue(item.RowObject), bounds);
            CellEditStarting?.Invoke(this, args);
            if (args.Cancel)
                return;
            Controls.Add(args.Control);
            args.Control.Focus();
            args.Control.LostFocus += (s, e) =>
            {
                args.NewValue = args.Control.Text;
                CellEditFinishing?.Invoke(this, args);
                Controls.Remove(args.Control);
                args.Control.Dispose();
                if (!args.Cancel)
                    RefreshObject(item.RowObject);
            };
        }

        protected override void OnItemMouseHover(ListViewItemMouseHoverEventArgs e)
        {
            base.OnItemMouseHover(e);
            if (e.Item is OLVListItem item && CellToolTipShowing != null)
            {
                // The column passed is always the first one and only Text is used, as the row's
                // ToolTipText, so Title is dropped; ObjectListView passes the column under the
                // mouse.
                var args = new ToolTipShowingEventArgs { Item = item, Model = item.RowObject, Column = Columns.Count > 0 ? Columns[0] as OLVColumn : null };
                CellToolTipShowing(this, args);
                item.ToolTipText = args.Text;
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            if (View != View.Details)
                e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            var column = e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex] as OLVColumn : null;
            var item = e.Item as OLVListItem;
            if (column?.Renderer != null)
                column.Renderer.RenderSubItem(e, e.Graphics, e.Bounds, item?.RowObject);
            else
                e.DrawDefault = true;

            // Decorations appear only in cells painted by a renderer, and the row's decoration is
            // drawn once per such cell within that cell's bounds; ObjectListView draws a row
            // decoration over the whole row.
            if (!e.DrawDefault && item != null)
            {
                item.Decoration?.Draw(this, e.Graphics, e.Bounds);
                (e.SubItem as OLVListSubItem)?.Decoration?.Draw(this, e.Graphics, e.Bounds);
            }
        }

        #endregion
    }

    /// <summary>
    /// An ObjectListView whose rows form a tree: the roots, and the children of expanded rows
    /// (indented in the first column).
    /// </summary>
    public class TreeListView : ObjectListView
    {
        private readonly HashSet<object> mExpanded = new HashSet<object>();

        /// <summary>
        /// Sorts the children of each branch with the model comparer.
        /// </summary>
        public class BranchComparer : IComparer<object>
        {
            private readonly IComparer<object> mComparer;

            public BranchComparer(IComparer<object> comparer)
            {
                mComparer = comparer;
            }

            public int Compare(object x, object y) => mComparer.Compare(x, y);
        }

        public delegate BranchComparer BranchComparerExtHandler(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2);

        /// <summary>
        /// The tree's branch sorting: a handler of BranchComparerExt supplies the comparer of the
        /// sort column.
        /// </summary>
        public class Tree
        {
            public event BranchComparerExtHandler BranchComparerExt;

            internal BranchComparer GetComparer(OLVColumn col, SortOrder order)
            {
                return BranchComparerExt?.Invoke(col, order, null, SortOrder.None);
            }
        }

        public Tree TreeModel { get; } = new Tree();

        /// <summary>
        /// Raised when a branch has been expanded.
        /// </summary>
        public event EventHandler<TreeBranchExpandedEventArgs> Expanded;

        public CanExpandGetterDelegate CanExpandGetter { get; set; }
        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        /// <summary>
        /// A click on a row that has children expands or collapses it.
        /// </summary>
        public bool CanToggleExpansion { get; set; }

        public IEnumerable GetChildren(object model)
        {
            return CanExpand(model) ? ChildrenGetter(model) ?? new object[0] : new object[0];
        }

        /// <summary>
        /// The model whose children hold this model; null for a root.
        /// </summary>
        public object GetParent(object model)
        {
            var pending = new Stack<object>();
            foreach (object root in Objects)
                pending.Push(root);
            while (pending.Count > 0)
            {
                object parent = pending.Pop();
                foreach (object child in GetChildren(parent))
                {
                    if (Equals(child, model))
                        return parent;
                    pending.Push(child);
                }
            }
            return null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!CanToggleExpansion || !(GetItemAt(e.X, e.Y) is OLVListItem item) || !CanExpand(item.RowObject))
                return;
            if (mExpanded.Contains(item.RowObject))
                Collapse(item.RowObject);
            else
                Expand(item.RowObject);
        }

        public IEnumerable Roots
        {
            get { return Objects; }
            set { SetObjects(value); }
        }

        public bool IsExpanded(object model)
        {
            return mExpanded.Contains(model);
        }

        /// <summary>
        /// Only Expanded is raised, after the rows are rebuilt; TreeListView also raises a
        /// cancellable Expanding event first.
        /// </summary>
        public void Expand(object model)
        {
            if (model != null && mExpanded.Add(model))
            {
                BuildList();
                Expanded?.Invoke(this, new TreeBranchExpandedEventArgs(model, ModelToItem(model)));
            }
        }

        public void Collapse(object model)
        {
            if (model != null && mExpanded.Remove(model))
                BuildList();
        }

        public void ExpandAll()
        {
            var pending = new Stack<object>();
            foreach (object root in Objects)
                pending.Push(root);
            while (pending.Count > 0)
            {
                object model = pending.Pop();
                if (!CanExpand(model) || !mExpanded.Add(model))
                    continue;
                foreach (object child in ChildrenGetter(model) ?? new object[0])
                    pending.Push(child);
            }
            BuildList();
        }

        private bool CanExpand(object model)
        {
            return ChildrenGetter != null && (CanExpandGetter == null || CanExpandGetter(model));
        }

        /// <summary>
        /// Children follow their parent in this depth-first list but get no indentation or expand
        /// glyph here; TreeListView draws both through its tree renderer.
        /// </summary>
        protected override IEnumerable GetRowModels()
        {
            var rows = new List<object>();
            foreach (object root in Objects)
                AddRows(rows, root);
            return rows;
        }

        private void AddRows(List<object> rows, object model)
        {
            rows.Add(model);
            if (!mExpanded.Contains(model) || !CanExpand(model))
                return;
            var children = new List<object>();
            foreach (object child in ChildrenGetter(model) ?? new object[0])
                children.Add(child);
            BranchComparer comparer = TreeModel.GetComparer(SortColumn, SortOrder);
            if (comparer != null)
                children.Sort(comparer);
            foreach (object child in children)
                AddRows(rows, child);
        }
    }
}
