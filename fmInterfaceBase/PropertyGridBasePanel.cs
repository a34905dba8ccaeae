using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase.Components;

namespace fmInterfaceBase
{
    /// <summary>
    /// Panel showing an object in a property grid; grid rows are identified by the
    /// ObjectIDAttribute of their property, and the properties are grouped in categories.
    /// Beside the grid a list of category items (the grid's categories, or the objects of a
    /// list panel) can be shown, each with the icon GetCategoryIconEvent gives it.
    /// </summary>
    public class PropertyGridBasePanel : UserControl
    {
        [AttributeUsage(AttributeTargets.Property)]
        public class ObjectIDAttribute : Attribute
        {
            public string ID { get; }

            public ObjectIDAttribute(string id)
            {
                ID = id;
            }
        }

        /// <summary>
        /// How the categories are shown: all of them grouped, all sorted alphabetically without
        /// groups, only the chosen ones, or no grouping.
        /// </summary>
        public enum CategoryFilter
        {
            None,
            ShowAll,
            Alphabetical,
            OnlySelection,
        }

        /// <summary>
        /// A category: its string id and text.
        /// </summary>
        public class CategoryItem
        {
            public string StringId { get; }
            public string Text { get; }

            /// <summary>
            /// The object the item stands for (a list panel's entry); null for a grid category.
            /// </summary>
            public object ItemObject { get; set; }

            /// <summary>
            /// The translated caption.
            /// </summary>
            public string ItemName => ToString();

            public CategoryItem(string stringId, string text)
            {
                StringId = stringId;
                Text = text;
            }

            public CategoryItem(string stringId, string text, object itemObject)
                : this(stringId, text)
            {
                ItemObject = itemObject;
            }

            /// <summary>
            /// A category given as "stringId|text" (or just a text).
            /// </summary>
            public static CategoryItem Parse(string idAndText)
            {
                if (string.IsNullOrEmpty(idAndText))
                    return new CategoryItem(string.Empty, string.Empty);
                int bar = idAndText.IndexOf('|');
                return bar < 0 ? new CategoryItem(idAndText, idAndText)
                    : new CategoryItem(idAndText.Substring(0, bar), idAndText.Substring(bar + 1));
            }

            public override string ToString()
            {
                return AppLogic.MultiLanguageUtil.TranslateStringID(StringId, Text);
            }
        }

        public delegate Image GetCategoryIconHandler(CategoryItem cItem);

        /// <summary>
        /// Asked for the icon of each item of the category list.
        /// </summary>
        public event GetCategoryIconHandler GetCategoryIconEvent;

        protected CustomPropertyGrid mPropertyGrid;
        protected ListView mCategoryList;
        private bool mCategoryHasIcons;
        private Size mCategoryIconSize = new Size(Globals.StandardListIconSize, Globals.StandardListIconSize);

        public PropertyGridBasePanel()
        {
            mPropertyGrid = new CustomPropertyGrid { Dock = DockStyle.Fill };
            mCategoryList = new ListView
            {
                Dock = DockStyle.Left,
                View = View.Details,
                HeaderStyle = ColumnHeaderStyle.None,
                FullRowSelect = true,
                HideSelection = false,
                MultiSelect = false,
                Visible = false,
            };
            mCategoryList.Columns.Add(string.Empty, 150);
            mCategoryList.SelectedIndexChanged += (s, e) => OnCategorySelectionChanged();
            Controls.Add(mPropertyGrid);
            Controls.Add(mCategoryList);
        }

        /// <summary>
        /// The category list shows icons (from GetCategoryIconEvent); setting it shows the list.
        /// </summary>
        public bool CategoryOLV_HasIcons
        {
            get { return mCategoryHasIcons; }
            set
            {
                mCategoryHasIcons = value;
                if (value)
                    mCategoryList.Visible = mCategoryList.Items.Count > 0;
                RefreshCategoryIcons();
            }
        }

        public Size CategoryOLV_IconSize
        {
            get { return mCategoryIconSize; }
            set
            {
                mCategoryIconSize = value;
                RefreshCategoryIcons();
            }
        }

        /// <summary>
        /// Fills the category list; it is shown when it has items and a subclass or icons ask for it.
        /// </summary>
        protected void SetCategoryItems(IEnumerable<CategoryItem> items, bool show)
        {
            mCategoryList.BeginUpdate();
            mCategoryList.Items.Clear();
            foreach (CategoryItem item in items)
                mCategoryList.Items.Add(new ListViewItem(item.ItemName) { Tag = item });
            mCategoryList.EndUpdate();
            mCategoryList.Visible = (show || mCategoryHasIcons) && mCategoryList.Items.Count > 0;
            RefreshCategoryIcons();
        }

        protected List<CategoryItem> GetCategoryItems()
        {
            var result = new List<CategoryItem>();
            foreach (ListViewItem lvi in mCategoryList.Items)
                result.Add((CategoryItem)lvi.Tag);
            return result;
        }

        /// <summary>
        /// The chosen items of the category list.
        /// </summary>
        public List<CategoryItem> SelectedCategoryItems
        {
            get
            {
                var result = new List<CategoryItem>();
                foreach (ListViewItem lvi in mCategoryList.SelectedItems)
                    result.Add((CategoryItem)lvi.Tag);
                return result;
            }
        }

        /// <summary>
        /// A chosen grid category is selected in the grid.
        /// </summary>
        protected virtual void OnCategorySelectionChanged()
        {
            List<CategoryItem> selected = SelectedCategoryItems;
            if (selected.Count != 1 || selected[0].ItemObject != null)
                return;
            GridItem item = mPropertyGrid.SelectedGridItem;
            while (item?.Parent != null)
                item = item.Parent;
            if (item == null)
                return;
            foreach (GridItem category in item.GridItems)
            {
                if (category.GridItemType == GridItemType.Category && category.Label == selected[0].ItemName)
                {
                    category.Expanded = true;
                    category.Select();
                    return;
                }
            }
        }

        private void RefreshCategoryIcons()
        {
            var images = new ImageList { ImageSize = mCategoryIconSize, ColorDepth = ColorDepth.Depth32Bit };
            foreach (ListViewItem lvi in mCategoryList.Items)
            {
                Image icon = mCategoryHasIcons ? GetCategoryIconEvent?.Invoke((CategoryItem)lvi.Tag) : null;
                lvi.ImageIndex = -1;
                if (icon != null)
                {
                    images.Images.Add(icon);
                    lvi.ImageIndex = images.Images.Count - 1;
                }
            }
            ImageList old = mCategoryList.SmallImageList;
            mCategoryList.SmallImageList = images;
            old?.Dispose();
            SetCategoryWidth();
        }

        /// <summary>
        /// The category list is as wide as its widest caption with the icon.
        /// </summary>
        public void SetCategoryWidth()
        {
            int width = 50;
            foreach (ListViewItem lvi in mCategoryList.Items)
                width = Math.Max(width, TextRenderer.MeasureText(lvi.Text, mCategoryList.Font).Width);
            if (mCategoryHasIcons)
                width += mCategoryIconSize.Width + 4;
            width += 2 * Globals.StandardControlMarginSize + SystemInformation.VerticalScrollBarWidth;
            mCategoryList.Columns[0].Width = width - SystemInformation.VerticalScrollBarWidth;
            mCategoryList.Width = width;
        }

        public PropertyGrid PropertyGrid => mPropertyGrid;

        /// <summary>
        /// Shows or hides the description row under the grid.
        /// </summary>
        public void EnableHelpRow(bool show)
        {
            mPropertyGrid.HelpVisible = show;
        }
    }
}
