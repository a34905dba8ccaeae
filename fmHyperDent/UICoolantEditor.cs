/*
 * Drop-down property-grid editor that shows the items of a CustomItemList as a checked list and
 * returns the checked ones as a new List<CustomItem>. EditValue builds the list view through
 * List_Init and pre-checks rows whose label matches a current selection. It then attaches
 * OnItemChecked only while the blocking drop-down is open and collects the checked rows
 * afterwards. OnItemChecked enforces exclusivity against CoolantDescriptor.JobCoolantItems: the -1
 * and 0 entries each clear every other check. The list view is kept in a field and released only
 * through Dispose.
 */
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;

namespace fmHyperDent
{
    public sealed class UICoolantEditor : UITypeEditor
    {
        #nullable disable
        private IWindowsFormsEditorService mWinEditService = null;
        private BitfieldCheckedListView mCheckedOLV = null;
        private CustomItemList mCustomItemList = null;
        /// <summary>
        /// Re-entry guard for OnItemChecked, true only while that handler is running.
        /// </summary>
        private bool mCheckedEvaluation = false;
        #nullable enable
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext typeDescContext)
        {
            // DropDown makes the property grid show an arrow button and call EditValue to host a
            // control beneath the property.
            return UITypeEditorEditStyle.DropDown;
        }
        [RefreshProperties(RefreshProperties.All)]
        public override object EditValue(ITypeDescriptorContext typeDescContext, IServiceProvider provider, object value)
        {
            // Without a Windows Forms editor service there is nowhere to show the list, so the
            // incoming value is returned unchanged.
            mWinEditService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (mWinEditService is null)
            {
                return value;
            }
            if (value is null)
            {
                return value;
            }
            mCustomItemList = value as CustomItemList;
            List_Init();
            // Pre-checking happens only when SelectedItems really is a List<CustomItem>; any other
            // collection type leaves every row unchecked.
            List<CustomItem>? stoolItems = mCustomItemList.SelectedItems as List<CustomItem>;
            if (stoolItems is not null)
            {
                List<object> checkedObjs = new List<object>();
                foreach (CustomItem item in stoolItems)
                {
                    if (item is null)
                        continue;
                    // Rows are matched by ToString text rather than by reference. A selected item
                    // therefore checks every row that carries the same label.
                    foreach (object? obj in mCheckedOLV.Objects)
                    {
                        if (obj is null)
                            continue;
                        if (obj.ToString() == item.ToString())
                            checkedObjs.Add(obj);
                    }
                }
                // Checks are set before the handler is attached on the next line, so this initial
                // state is not rewritten by the exclusivity rules.
                mCheckedOLV.CheckedObjects = checkedObjs;
            }
            mCheckedOLV.ItemChecked += OnItemChecked;
            // DropDownControl blocks until the drop-down closes, so the handler is attached only
            // while the user interacts and is removed right after.
            mWinEditService.DropDownControl(mCheckedOLV);
            mCheckedOLV.ItemChecked -= OnItemChecked;
            // The result is a fresh List<CustomItem> of the checked rows, not the CustomItemList
            // that came in.
            List<CustomItem> kinfolde = new List<CustomItem>();
            if (mCheckedOLV.CheckedObjects is not null)
            {
                foreach (object? obj in mCheckedOLV.CheckedObjects)
                {
                    CustomItem? item = obj as CustomItem;
                    if (item is null)
                        continue;
                    kinfolde.Add(item);
                }
            }
            return kinfolde;
        }
        private void OnItemChecked(object? sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // CheckObject and UncheckObject below change check states. If those changes raise
            // ItemChecked again, the nested call returns at once instead of re-applying the rules.
            if (mCheckedEvaluation == true)
                return;

            try
            {
                mCheckedEvaluation = true;
                BrightIdeasSoftware.OLVListItem? olvli = e.Item as BrightIdeasSoftware.OLVListItem;
                if (olvli is null)
                    return;
                bool itemChecked = olvli.Checked;
                object? rowOblect = olvli.RowObject;
                if (rowOblect is null)
                    return;
                CustomItem? item = rowOblect as CustomItem;
                if (item is null)
                    return;
                bool isOffItem = false, isSexptItem = false;
                // Classifies the toggled row by finding the JobCoolantItems entry with the same
                // label. Value -1 sets isOffItem and value 0 sets isSexptItem; any other value
                // sets neither flag.
                foreach (EnumItem? eitem in CoolantDescriptor.JobCoolantItems)
                {
                    if (eitem is null)
                        continue;
                    if (eitem.ToString() != item.ToString())
                        continue;
                    // JobCoolantItems values are all ints, so this unboxing cast holds for every
                    // entry.
                    int trgId = (int)eitem.Value!;
                    if (trgId == -1)
                    {
                        isOffItem = true;
                        break;
                    }
                    else if (trgId == 0)
                    {
                        isSexptItem = true;
                        break;
                    }
                }

                if (isOffItem)
                {
                    // Checking the -1 row unchecks every other row, making it exclusive.
                    if (itemChecked)
                    {
                        foreach (object? obj in mCheckedOLV.Objects)
                        {
                            if (obj is null)
                                continue;
                            CustomItem? customItem = obj as CustomItem;
                            if (customItem is null)
                                continue;
                            if (customItem == item)
                                continue;
                            //uncheck
                            if (mCheckedOLV.IsChecked(customItem))
                            {
                                mCheckedOLV.UncheckObject(customItem);
                            }
                        }
                    }
                    else
                    {
                        //check off
                        foreach (object? obj in mCheckedOLV.Objects)
                        {
                            if (obj is null)
                                continue;
                            CustomItem? customItem = obj as CustomItem;
                            if (customItem is null)
                                continue;
                            foreach (EnumItem? eitem in CoolantDescriptor.JobCoolantItems)
                            {
                                if (eitem is null)
                                    continue;
                                if (eitem.ToString() != customItem.ToString())
                                    continue;
                                int trgId = (int)eitem.Value!;
                                if (trgId == 0)
                                {
                                    mCheckedOLV.CheckObject(customItem);
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (isSexptItem)
                {
                    // Checking the 0 row clears all other checks, mirroring the -1 case.
                    if (itemChecked)
                    {
                        foreach (object? obj in mCheckedOLV.Objects)
                        {
                            if (obj is null)
                                continue;
                            CustomItem? customItem = obj as CustomItem;
                            if (customItem is null)
                                continue;
                            if (customItem == item)
                                continue;
                            //uncheck
                            if (mCheckedOLV.IsChecked(customItem))
                            {
                                mCheckedOLV.UncheckObject(customItem);
                            }
                        }
                    }
                    else
                    {
                        // Unchecking the 0 row directly is undone by re-checking it. It can only
                        // be cleared by checking another row.
                        mCheckedOLV.CheckObject(item);
                    }
                }
                else
                {
                    // Checking any other row clears the -1 and 0 rows, so numbered rows can be
                    // combined with each other but not with those two. Unchecking such a row
                    // changes nothing else and can leave no row checked.
                    if (itemChecked)
                    {
                        foreach (object? obj in mCheckedOLV.Objects)
                        {
                            if (obj is null)
                                continue;
                            CustomItem? customItem = obj as CustomItem;
                            if (customItem is null)
                                continue;
                            foreach (EnumItem? eitem in CoolantDescriptor.JobCoolantItems)
                            {
                                if (eitem is null)
                                    continue;
                                if (eitem.ToString() != customItem.ToString())
                                    continue;
                                int trgId = (int)eitem.Value!;
                                if (trgId == -1 || trgId == 0)
                                {
                                    if (mCheckedOLV.IsChecked(customItem))
                                    {
                                        mCheckedOLV.UncheckObject(customItem);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The guard is reset in finally, so an early return above does not leave the
                // handler disabled.
                mCheckedEvaluation = false;
            }
        }
        /// <summary>
        /// Builds a new list view on each call to EditValue and replaces the field, skipping null
        /// items.
        /// </summary>
        private void List_Init()
        {
            if (mCustomItemList is null)
                return;
            mCheckedOLV = new BitfieldCheckedListView();
            mCheckedOLV.Dock = System.Windows.Forms.DockStyle.Fill;
            foreach (var item in mCustomItemList.Items)
            {
                if (item is null)
                    continue;
                mCheckedOLV.AddObject(item);
            }
            // The height fits every row plus a small margin, capped at 480 pixels. For example,
            // with RowHeight 17 and 10 rows it is 18*10+4 = 184; with 40 rows it would be 724, so
            // 480 is used.
            mCheckedOLV.Height = Math.Min((mCheckedOLV.RowHeight + 1) * mCheckedOLV.GetItemCount() + 4, 480);
        }

        private void List_Dispose()
        {
            // Nulling the field after disposal makes repeated calls do nothing.
            if (mCheckedOLV is not null)
            {
                mCheckedOLV.Dispose();
                mCheckedOLV = null;
            }
        }

        #nullable enable
        #region IDisposable
        /// <summary>
        /// Makes Dispose(bool) run its body at most once.
        /// </summary>
        bool mHasBeenDisposed = false;

        /// <summary>
        /// For use in a destructor
        /// </summary>
        ~UICoolantEditor()
        {
            // Passes false so the list view, a managed control, is not touched from the finalizer
            // thread.
            Dispose(false);
        }

        /// <summary>
        /// For use in explicit code disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The list view is already released, so the finalizer has nothing left to do and is
            // skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the drop-down list when disposing
        /// </summary>
        /// <param name="disposing">Disposing flag</param>
        private void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                List_Dispose();
            }

            mHasBeenDisposed = true;
        }
        #endregion
    }
}
