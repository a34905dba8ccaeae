using System;
using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Drop-down of a list editor: an optional filter panel, the list of items (with icons), the
    /// data of the selected item and a button that opens the item. A double click (or Enter)
    /// chooses the selected item.
    /// </summary>
    public class ListBoxButtonControl : UserControl
    {
        public delegate Image GetIconHandler(CustomItem item);
        public delegate string GetCustomItemDataHandler(CustomItem item);
        public delegate void ViewCustomItemHandler(CustomItem item, Control parentCtrl);

        /// <summary>
        /// Asked for the icon of each item when the list shows icons.
        /// </summary>
        public event GetIconHandler GetIconEvent;

        /// <summary>
        /// Asked for the text shown under the list for the selected item.
        /// </summary>
        public event GetCustomItemDataHandler GetCustomItemDataEvent;

        /// <summary>
        /// The "view" button was pressed for the selected item.
        /// </summary>
        public event ViewCustomItemHandler ViewCustomItemEvent;

        /// <summary>
        /// An item was chosen (double click or Enter).
        /// </summary>
        public event EventHandler ItemChosen;

        private readonly ListView mList;
        private readonly TextBox mItemData;
        private readonly Button mViewButton;
        private PropertyGridPanelFiltering mFilterPanel;
        private bool mHasIcons;
        private Size mIconSize = new Size(Globals.StandardListIconSize, Globals.StandardListIconSize);

        public ListBoxButtonControl()
        {
            mList = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                HeaderStyle = ColumnHeaderStyle.None,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
            };
            mList.Columns.Add(string.Empty, 200);
            mList.SelectedIndexChanged += (s, e) => UpdateItemData();
            mList.DoubleClick += (s, e) => Choose();
            mList.KeyDown += (s, e) => { if (e.KeyCode == System.Windows.Forms.Keys.Enter) Choose(); };
            mList.Resize += (s, e) => mList.Columns[0].Width = Math.Max(50, mList.ClientSize.Width - 4);

            mItemData = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, BorderStyle = BorderStyle.None };
            mViewButton = new Button { Dock = DockStyle.Right, Text = "...", Width = 30 };
            mViewButton.Click += (s, e) => ViewCustomItemEvent?.Invoke(GetSelectedItem(), this);
            var dataRow = new Panel { Dock = DockStyle.Bottom, Height = 2 * Font.Height + 8 };
            dataRow.Controls.Add(mItemData);
            dataRow.Controls.Add(mViewButton);

            Controls.Add(mList);
            Controls.Add(dataRow);
            Size = new Size(250, 300);
        }

        /// <summary>
        /// The filter panel above the list, shown while ShowFilterPanel is set.
        /// </summary>
        public PropertyGridPanelFiltering FilterPanel
        {
            get
            {
                if (mFilterPanel == null)
                {
                    mFilterPanel = new PropertyGridPanelFiltering(false) { Dock = DockStyle.Top, Visible = false };
                    Controls.Add(mFilterPanel);
                }
                return mFilterPanel;
            }
        }

        public bool ShowFilterPanel
        {
            get { return mFilterPanel != null && mFilterPanel.Visible; }
            set { FilterPanel.Visible = value; }
        }

        /// <summary>
        /// The filter panel is as high as its filter rows.
        /// </summary>
        public void SetFilterPanelHeight()
        {
            FilterPanel.SetHeightFromRows(Math.Max(1, FilterPanel.FilterCount));
        }

        public bool ProfileOLV_HasIcons
        {
            get { return mHasIcons; }
            set
            {
                mHasIcons = value;
                UpdateIcons();
            }
        }

        public Size ProfileOLV_IconSize
        {
            get { return mIconSize; }
            set
            {
                mIconSize = value;
                UpdateIcons();
            }
        }

        public int ItemCount => mList.Items.Count;

        /// <summary>
        /// Lists the items; the given item (else the list's own selected one) is selected.
        /// </summary>
        public void InsertData(CustomItem selected, CustomItemList list)
        {
            mList.BeginUpdate();
            mList.Items.Clear();
            if (list != null)
            {
                CustomItem toSelect = selected ?? list.SelectedItem;
                foreach (CustomItem item in list.Items)
                {
                    var lvi = new ListViewItem(item.ToString()) { Tag = item };
                    mList.Items.Add(lvi);
                    if (toSelect != null && (item == toSelect || item.ToString().Trim() == toSelect.ToString().Trim()))
                        lvi.Selected = true;
                }
            }
            mList.EndUpdate();
            UpdateIcons();
            UpdateItemData();
        }

        public CustomItem GetSelectedItem()
        {
            return mList.SelectedItems.Count > 0 ? mList.SelectedItems[0].Tag as CustomItem : null;
        }

        private void Choose()
        {
            if (GetSelectedItem() != null)
                ItemChosen?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateItemData()
        {
            CustomItem item = GetSelectedItem();
            mItemData.Text = item != null ? GetCustomItemDataEvent?.Invoke(item) ?? string.Empty : string.Empty;
            mViewButton.Enabled = item != null && ViewCustomItemEvent != null;
        }

        private void UpdateIcons()
        {
            var images = new ImageList { ImageSize = mIconSize, ColorDepth = ColorDepth.Depth32Bit };
            foreach (ListViewItem lvi in mList.Items)
            {
                Image icon = mHasIcons ? GetIconEvent?.Invoke(lvi.Tag as CustomItem) : null;
                lvi.ImageIndex = -1;
                if (icon != null)
                {
                    images.Images.Add(icon);
                    lvi.ImageIndex = images.Images.Count - 1;
                }
            }
            ImageList old = mList.SmallImageList;
            mList.SmallImageList = images;
            old?.Dispose();
        }
    }
}
