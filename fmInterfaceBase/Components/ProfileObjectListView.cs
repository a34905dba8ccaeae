/*
 * Configures a list as a headerless, read-only details view with full-row selection. It exposes
 * the current selection either as indices or as each selected object's ToString text. The
 * constructor applies SetParameters to itself after the base constructor runs, and the static
 * method can also be applied to any other CustomObjectListView. The query methods read the
 * control's selection on each call and keep no state of their own.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    public class ProfileObjectListView : CustomObjectListView
    {
        public ProfileObjectListView()
            : base()
        {
            SetParameters(this);
        }

        /// <summary>
        /// Turns off cell editing and hides the header. Keeps the selection highlighted when focus
        /// leaves, and turns on hot-item tracking and owner drawing. The right-click menu offers
        /// column selection as a submenu.
        /// </summary>
        public static void SetParameters(CustomObjectListView olv)
        {
            olv.UseFreeSpaceFilling = true;
            olv.Scrollable = true;
            olv.ShowHeaderInAllViews = false;
            olv.HeaderStyle = ColumnHeaderStyle.None;
            olv.HideSelection = false;

            olv.InitializeDefaultEmptyListMessageStyle();
            olv.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.None;

            olv.AdditionalFilter = null;
            olv.AllowColumnReorder = true;
            olv.AllowDrop = false;
            olv.Cursor = Cursors.Default;
            olv.FullRowSelect = true;
            olv.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            olv.ShowCommandMenuOnRightClick = true;
            olv.ShowGroups = false;
            olv.ShowImagesOnSubItems = true;
            olv.ShowItemToolTips = true;
            olv.UseAlternatingBackColors = false;
            olv.UseCompatibleStateImageBehavior = false;
            olv.UseHotItem = true;
            olv.View = View.Details;
            olv.CheckBoxes = false;
            olv.OwnerDraw = true;
        }

        public int CustomGetLastSelectedIndex()
        {
            // Returns the control's SelectedIndex unchanged, with no separate tracking of
            // selection order.
            return this.SelectedIndex;
        }

        public List<int> CustomGetSelectedIndices()
        {
            // SelectedIndices yields boxed ints, hence the cast below. The list is presized to the
            // selection count.
            List<int> listIndex = new List<int>(this.SelectedIndices.Count);
            foreach (var i in this.SelectedIndices)
            {
                listIndex.Add((int)i);
            }
            return listIndex;
        }

        public string CustomGetLastSelectedName()
        {
            if (this.SelectedObject != null)
                return this.SelectedObject.ToString();

            // Returns an empty string, not null, when nothing is selected.
            return "";
        }

        public List<string> CustomGetSelectedNames()
        {
            List<string> listName = new List<string>();
            if (this.SelectedObjects.Count == 0)
                return listName;

            foreach (var item in this.SelectedObjects)
            {
                // Null entries are skipped, so the result can hold fewer names than there are
                // selected objects.
                if (item == null)
                    continue;

                listName.Add(item.ToString());
            }
            return listName;
        }
    }
}
