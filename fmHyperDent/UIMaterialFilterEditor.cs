/*
 * Provides a property-grid drop-down editor that shows a material list and returns the matching
 * entry from the edited CustomItemList. EditValue gets the editor service, builds the list view on
 * first use, preselects the current item by its text and subscribes to SelectedIndexChanged so
 * that picking a row closes the drop-down. DropDownControl then blocks until the drop-down closes,
 * after which the chosen object is mapped back to an item by text. The list view is kept across
 * edits, and its handlers are released in Dispose(true).
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using InfoBox;

using landaRex;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;

using fmHyperDent.Dialogs.Object;
using fmHyperDent.Settings.Dialogs;
using fmHyperDent.AppLogic;

namespace fmHyperDent
{
    public sealed class UIMaterialFilterEditor : UITypeEditor, IDisposable
    {
        /// <summary>
        /// Kept as a field because OnSelectedIndexChanged needs it to close the drop-down that
        /// EditValue opened.
        /// </summary>
        private IWindowsFormsEditorService mWinEditService = null;
        /// <summary>
        /// Built once by List_Init and reused by later EditValue calls until List_Dispose.
        /// </summary>
        private MaterialListView mMaterialListView = null;
        /// <summary>
        /// Must be assigned before List_Init runs, because List_Init reads its Height to clamp the
        /// list height.
        /// </summary>
        private CustomItemList mCustomItemList = null;

        /// <summary>
        /// Guards Dispose(bool) so repeated calls do nothing.
        /// </summary>
        private bool mHasBeenDisposed = false;

        public UIMaterialFilterEditor()
                                : base()
        {
            return;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            mWinEditService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // Without the editor service no drop-down can be shown, so the value is returned
            // unchanged.
            if (mWinEditService == null) return value;

            if (value == null) return value;

            mCustomItemList = value as CustomItemList;
            List_Init();
            if(mMaterialListView != null)//NOTE: When editor is opened, the SelectedIndexChanged is triggered for apparent reasons initiated by the control.
                                        //The following statements are a workaround and execute onLoad
            {
                // Preselection runs before the handler is attached, so selecting the current item
                // here does not close the drop-down at once.
                CustomItem selectedItem = mCustomItemList.SelectedItem;
                if (selectedItem != null)
                {
                    mMaterialListView.SetSelectedByName(selectedItem.ToString());
                }
                if (mMaterialListView.ObjectListView != null)
                {
                    mMaterialListView.ObjectListView.SelectedIndexChanged += OnSelectedIndexChanged;
                }
            }

            // Blocks until CloseDropDown is called from OnSelectedIndexChanged or the user
            // dismisses the drop-down.
            mWinEditService.DropDownControl(mMaterialListView);

            CustomItem item = null;
            // Items are matched by comparing ToString texts, and the first match wins.
            if (mCustomItemList.Items != null && mMaterialListView.SelectedObject != null)
            {
                foreach (CustomItem ci in mCustomItemList.Items)
                {
                    if (ci == null)
                        continue;

                    if (mMaterialListView.SelectedObject.ToString() == ci.ToString())
                    {
                        item = ci;
                        break;
                    }
                }
            }
            // With no match the first item is used, so the result is not left null while items
            // exist.
            if (item == null && mCustomItemList.Items.Count > 0)
                item = mCustomItemList.Items[0];

            value = item;

            if(mMaterialListView != null && mMaterialListView.ObjectListView != null)//NOTE: When editor is opened, the SelectedIndexChanged is triggered for apparent reasons initiated by the control.
                                                                                    //The following statements are a workaround and execute onLoad
            {
                // Each EditValue call attaches the handler again on the reused list view, so it is
                // removed here to keep at most one subscription.
                mMaterialListView.ObjectListView.SelectedIndexChanged -= OnSelectedIndexChanged;
            }

            return value;
        }
        private void List_Init()
        {
            if (mMaterialListView != null)
                return;

            // The height starts at 200 and shrinks to the list's Height when that is smaller, e.g.
            // a Height of 120 gives 120.
            mMaterialListView = new MaterialListView(true);
            mMaterialListView.Dock = DockStyle.Fill;
            mMaterialListView.SetSelectedObject(null);
            mMaterialListView.Height = 200;
            if (mCustomItemList != null && mCustomItemList.Height < mMaterialListView.Height)
                mMaterialListView.Height = mCustomItemList.Height;
            mMaterialListView.Layout += OnLayout;
        }
        private void OnLayout(object sender, LayoutEventArgs e)
        {
            if(mMaterialListView != null)
            {
                // The handler detaches itself while resizing columns so that layouts raised by the
                // resize do not re-enter it, then reattaches.
                mMaterialListView.Layout -= OnLayout;
                if(mMaterialListView.ObjectListView != null)
                {
                    mMaterialListView.ObjectListView.ResizeColumns();
                }
                mMaterialListView.Layout += OnLayout;
            }
        }
        private void List_Dispose()
        {
            if (mMaterialListView != null)
            {
                // Handlers are detached before disposal, and the field is nulled so a later
                // List_Init builds a fresh view.
                mMaterialListView.Layout -= OnLayout;
                if (mMaterialListView.ObjectListView != null)
                {
                    mMaterialListView.ObjectListView.SelectedIndexChanged -= OnSelectedIndexChanged;
                }
                mMaterialListView.Dispose();
                mMaterialListView = null;
            }
        }
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if(mWinEditService != null)
            {
                mWinEditService.CloseDropDown();
            }
        }

        ~UIMaterialFilterEditor()
        {
            // The finalizer passes false, so only the flag is set and the managed list view is not
            // touched.
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                this.List_Dispose();
            }

            mHasBeenDisposed = true;
        }
    }
}
