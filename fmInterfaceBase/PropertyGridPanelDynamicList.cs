/*
 * Shows a list of property objects beside a nested single-set panel. UpdateList turns each object
 * into a category item that carries the object, and a change of selection in the list hands the
 * first chosen object to the nested panel. The base grid is hidden, so the nested panel is where
 * properties are shown and edited. Dropping a dragged entry moves that object within the
 * underlying list, rebuilds the entries and selects the moved one. The Print and Export buttons
 * are always created, but they are shown at load only when UsePrintDoc or UseExportDoc returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;

namespace fmInterfaceBase
{
    /// <summary>
    /// Property grid panel of a list of property objects: the objects (by their name) in the list
    /// beside the grid, the chosen one's properties in the grid. With drag and drop the objects
    /// can be reordered, which reorders the list itself; Print and Export buttons are shown where
    /// the subclass uses them.
    /// </summary>
    public class PropertyGridPanelDynamicList : PropertyGridBasePanel
    {
        protected UIObjectListEditor.PropertyList mPropList;
        protected DomainModel mModel;
        protected bool mReadOnly;

        private readonly PropertyGridPanelFMDentalProp mItemPanel;
        private readonly FlowLayoutPanel mButtons;

        public PropertyGridPanelDynamicList(UIObjectListEditor.PropertyList propList, DomainModel model, bool allowDragDrop, bool allowMultiSelect, bool readOnly)
        {
            mPropList = propList;
            mModel = model;
            mReadOnly = readOnly;

            // The nested panel starts with no property set and shares this panel's read-only flag;
            // BringToFront puts it first in Controls, so it is docked last and fills the space the
            // left list and bottom buttons leave.
            mItemPanel = new PropertyGridPanelFMDentalProp(null, readOnly, true) { Dock = DockStyle.Fill };
            // The base grid stays hidden, because the nested panel shows the chosen object's
            // properties.
            mPropertyGrid.Visible = false;
            Controls.Add(mItemPanel);
            mItemPanel.BringToFront();

            mButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var print = new Button { Text = MultiLanguageUtil.TranslateStringID("General_Print", "Print"), AutoSize = true, Name = "buttonPrint" };
            var export = new Button { Text = MultiLanguageUtil.TranslateStringID("General_Export", "Export"), AutoSize = true, Name = "buttonExport" };
            print.Click += (s, e) => PrintDoc();
            export.Click += (s, e) => ExportDoc();
            // With RightToLeft flow, the first control added sits rightmost, so Export ends up to
            // the right of Print.
            mButtons.Controls.Add(export);
            mButtons.Controls.Add(print);
            Controls.Add(mButtons);

            mCategoryList.MultiSelect = allowMultiSelect;
            // Reordering is wired only when drag and drop is allowed and the panel is editable,
            // because a drop rewrites the order of the underlying list.
            if (allowDragDrop && !readOnly)
            {
                mCategoryList.AllowDrop = true;
                mCategoryList.ItemDrag += (s, e) => mCategoryList.DoDragDrop(e.Item, DragDropEffects.Move);
                mCategoryList.DragOver += (s, e) => e.Effect = e.Data.GetDataPresent(typeof(ListViewItem)) ? DragDropEffects.Move : DragDropEffects.None;
                mCategoryList.DragDrop += OnListDragDrop;
            }
            // After the rebuild nothing is selected, so the nested panel starts with no
            // properties.
            UpdateList();
        }

        public virtual bool UsePrintDoc { get { return false; } }
        public virtual bool UseExportDoc { get { return false; } }

        public virtual void PrintDoc()
        {
        }

        public virtual void ExportDoc()
        {
        }

        /// <summary>
        /// The chosen entries; their ItemObject is the property object.
        /// </summary>
        public List<CategoryItem> SelectedListItems => SelectedCategoryItems;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The whole button strip is hidden when neither button applies.
            mButtons.Controls["buttonPrint"].Visible = UsePrintDoc;
            mButtons.Controls["buttonExport"].Visible = UseExportDoc;
            mButtons.Visible = UsePrintDoc || UseExportDoc;
        }

        /// <summary>
        /// Lists the objects of the list, each under its "name" value (else its number).
        /// </summary>
        public void UpdateList()
        {
            var items = new List<CategoryItem>();
            if (mPropList?.PropList != null)
            {
                for (int i = 0; i < mPropList.PropList.Count; i++)
                {
                    // A null entry or a missing or non-string "name" falls back to the 1-based
                    // position; for example, an unnamed third object is listed as "3".
                    string name = mPropList.PropList[i]?.GetValue("name") as string;
                    if (string.IsNullOrEmpty(name))
                        name = (i + 1).ToString();
                    items.Add(new CategoryItem(name, name, mPropList.PropList[i]));
                }
            }
            SetCategoryItems(items, true);
            // The new items start unselected, so this call clears the nested panel.
            OnCategorySelectionChanged();
        }

        protected override void OnCategorySelectionChanged()
        {
            List<CategoryItem> selected = SelectedCategoryItems;
            // Even with multi-select, only the first chosen object is shown; an ItemObject that is
            // not an IProperties gives an empty panel.
            mItemPanel.SetProperties(selected.Count > 0 ? selected[0].ItemObject as IProperties : null);
        }

        private void OnListDragDrop(object sender, DragEventArgs e)
        {
            var dragged = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
            // The hit test uses x = 0 and the drop point's client Y, so any horizontal position on
            // a row counts. A drop below the last row finds no item.
            ListViewItem target = mCategoryList.GetItemAt(0, mCategoryList.PointToClient(new System.Drawing.Point(e.X, e.Y)).Y);
            if (dragged == null || mPropList?.PropList == null)
                return;
            int from = dragged.Index;
            // With no target row the object goes to the end. For example, dragging index 0 of four
            // entries onto empty space gives to = 3, and RemoveAt(0) followed by Insert(3) makes
            // it last.
            int to = target?.Index ?? mCategoryList.Items.Count - 1;
            if (from == to)
                return;
            // List indexes match list-view indexes because UpdateList adds exactly one item per
            // list entry, in order.
            Properties moved = mPropList.PropList[from];
            mPropList.PropList.RemoveAt(from);
            mPropList.PropList.Insert(to, moved);
            UpdateList();
            // Selecting the moved entry raises the selection change, so the nested panel shows the
            // moved object.
            mCategoryList.Items[to].Selected = true;
        }
    }
}
