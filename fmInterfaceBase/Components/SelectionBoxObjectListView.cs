/*
 * Sets up a headerless, read-only details list for choosing entries, with full-row selection and a
 * column chooser on right-click. The constructor applies the static SetParameters to itself, and
 * other CustomObjectListView instances can be passed to it too. The settings match
 * ProfileObjectListView's, except that uniform column width is also requested and Scrollable is
 * left unchanged.
 */
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    public class SelectionBoxObjectListView : CustomObjectListView
    {
        public SelectionBoxObjectListView()
            : base()
        {
            SetParameters(this);
        }

        public static void SetParameters(CustomObjectListView olv)
        {
            olv.InitializeWithUniformColumWidth = true;
            olv.UseFreeSpaceFilling = true;
            olv.ShowHeaderInAllViews = false;
            olv.HeaderStyle = ColumnHeaderStyle.None;
            olv.HideSelection = false;

            olv.InitializeDefaultEmptyListMessageStyle();
            // Cell editing is switched off, so rows can be selected but not edited in place.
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
    }
}
