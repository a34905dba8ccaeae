/*
 * Shows a choice list in a drop-down inside the property grid and writes the user's pick back into
 * the edited list. EditValue gets the editor service, fills a drop-down control that is built once
 * and reused, and shows it. The ItemChosen handler closes the drop-down, so EditValue continues.
 * The chosen item is then matched by its trimmed text against the list's items, and the match
 * becomes the only selected item. Subclasses fill in the hooks that List_Init attaches. Dispose
 * detaches those hooks and releases the control.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using fmInterfaceBase.Components;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;

namespace fmInterfaceBase
{
    /// <summary>
    /// Property grid drop-down editor of a choice list (CustomItemList): the items that
    /// GetProfileList gives are shown in a ListBoxButtonControl; the one chosen there becomes
    /// the selected item of the list. Subclasses supply the items, their data text and what the
    /// view button opens.
    /// </summary>
    public class UIListBoxButtonControlEditor : UITypeEditor, IDisposable
    {
        /// <summary>
        /// Built on the first EditValue call and reused for later edits until Dispose sets it back
        /// to null.
        /// </summary>
        protected ListBoxButtonControl mListBoxButtonControl = null;
        /// <summary>
        /// Replaced on each EditValue call; the ItemChosen handler attached in List_Init closes the
        /// drop-down through whichever service was stored last.
        /// </summary>
        private IWindowsFormsEditorService mEditorService = null;
        private bool mHasBeenDisposed = false;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            mEditorService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            var list = value as CustomItemList;
            // Without an editor service, or when the value is not a CustomItemList, nothing can be
            // shown, so the value is returned as it came.
            if (mEditorService == null || list == null)
                return value;

            if (mListBoxButtonControl == null)
                List_Init();
            CustomItem selected = list.SelectedItem;
            // When GetProfileList returns null, the drop-down offers the edited list's own items.
            mListBoxButtonControl.InsertData(selected, GetProfileList(selected) ?? list);

            // DropDownControl does not return until the drop-down closes, so the next line reads
            // the user's final choice.
            mEditorService.DropDownControl(mListBoxButtonControl);

            CustomItem chosen = mListBoxButtonControl.GetSelectedItem();
            // If nothing was chosen, the list's selection is left as it was.
            if (chosen != null)
            {
                string text = chosen.ToString().Trim();
                // Items are compared by trimmed text, so a chosen " A " matches an item "A". If
                // several items match, Find returns the first one.
                CustomItem match = list.Items.Find(i => i.ToString().Trim() == text);
                if (match == null)
                {
                    // A chosen item that is not yet in the list is added as a copy; the loop below
                    // marks it selected.
                    match = new CustomItem(chosen.Tag, chosen.Text, false);
                    list.Items.Add(match);
                }
                // The comparison is by reference, so after the loop only the match is selected and
                // every other item is cleared.
                foreach (CustomItem item in list.Items)
                    item.Selected = item == match;
            }
            return list;
        }

        private void List_Init()
        {
            mListBoxButtonControl = new ListBoxButtonControl();
            mListBoxButtonControl.ViewCustomItemEvent += mListBoxButtonControl_ViewCustomItemEvent;
            mListBoxButtonControl.GetCustomItemDataEvent += mListBoxButtonControl_GetCustomItemDataEvent;
            mListBoxButtonControl.ItemChosen += (s, e) => mEditorService?.CloseDropDown();
            // Runs after the handlers are attached, so a subclass can set up a control that is
            // already wired.
            List_Init_Custom();
        }

        /// <summary>
        /// Sets up the new drop-down control (filters, icons).
        /// </summary>
        protected virtual void List_Init_Custom()
        {
        }

        protected virtual void mListBoxButtonControl_ViewCustomItemEvent(CustomItem selected, Control parentCtrl)
        {
        }

        protected virtual string mListBoxButtonControl_GetCustomItemDataEvent(CustomItem selected)
        {
            return string.Empty;
        }

        /// <summary>
        /// The items to choose from; null shows the edited list's own items.
        /// </summary>
        protected virtual CustomItemList GetProfileList(CustomItem selected)
        {
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing.
            if (mHasBeenDisposed)
                return;
            if (disposing && mListBoxButtonControl != null)
            {
                mListBoxButtonControl.ViewCustomItemEvent -= mListBoxButtonControl_ViewCustomItemEvent;
                mListBoxButtonControl.GetCustomItemDataEvent -= mListBoxButtonControl_GetCustomItemDataEvent;
                mListBoxButtonControl.Dispose();
                // Cleared so that a later EditValue call would build a new control.
                mListBoxButtonControl = null;
            }
            mHasBeenDisposed = true;
        }
    }
}
