/*
 * Configures a details list whose cells are edited in place, with a clickable header, full-row
 * selection and a right-click column chooser. The constructor applies the static SetParameters to
 * itself, and the method can also be applied to other CustomObjectListView instances. Unlike the
 * profile and selection-box lists, free-space filling is turned off and the header stays visible.
 */
using System.Windows.Forms;

using BrightIdeasSoftware;

namespace fmInterfaceBase.Components
{
    public sealed class SettingEditableObjectListView : CustomObjectListView
    {
        public SettingEditableObjectListView()
            : base()
        {
            SetParameters(this);
        }

        public static void SetParameters(CustomObjectListView olv)
        {
            olv.InitializeWithUniformColumWidth = true;
            olv.UseFreeSpaceFilling = false;
            olv.InitializeDefaultEmptyListMessageStyle();
            olv.AdditionalFilter = null;
            olv.AllowColumnReorder = true;
            olv.AllowDrop = false;
            olv.Cursor = Cursors.Default;
            olv.FullRowSelect = true;
            olv.HeaderStyle = ColumnHeaderStyle.Clickable;
            olv.HideSelection = false;
            olv.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.Submenu;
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
            // A double-click on a cell starts editing it, while a single click only selects the
            // row.
            olv.CellEditActivation = ObjectListView.CellEditActivateMode.DoubleClick;
        }
    }
}
