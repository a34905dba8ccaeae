/*
 * Lets a property grid pick one part type for a CustomItemList from a drop-down object-type list,
 * and paints the selected item's part-type icon next to the value. EditValue preselects the
 * current item by name and hooks a selection handler that closes the drop-down. It then maps the
 * picked object back to a CustomItem by comparing ToString text, falling back to the first item.
 * Icons come from the part type itself or from a shared image list of part-type icons keyed by
 * base identifier.
 */
using fmInterfaceBase;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using Sylenix.Dental;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;
using fmInterfaceBase.Components;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace fmHyperDent
{
    /// <summary>
    /// UIPartTypeFilterEditor zeigt im PropertyGrid einen Editor an, um filterbare PartTypen auszuwählen.
    /// </summary>
    public sealed class UIPartTypeFilterEditor : UITypeEditor, IDisposable
    {
        #region members
        public const int ColorRectWidth = 18;
        public const int ColorRectMargin = 1;

        private static HatchBrush HBrush = null;
        /// <summary>
        /// Shared by all instances; it is built once, at the standard list icon size, on the first
        /// lookup that needs it.
        /// </summary>
        private static ImageList mImageList = null;

        private IWindowsFormsEditorService mWinEditService = null;
        /// <summary>
        /// List_Init creates it once and later calls reuse it; its inner ObjectListView raises the
        /// selection event.
        /// </summary>
        private Dialogs.Object.ObjectTypeListView mObjectTypeListView = null;

        private CustomItemList mCustomItemList = null; // Intern gespeicherte aktuelle Liste
        #endregion

        #region construction / dispose
        public UIPartTypeFilterEditor()
        {
        }
        #endregion

        #region base overrides
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
           return UITypeEditorEditStyle.DropDown;
        }

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext typeDescContext)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e == null)
                return;

            CustomItemList value = e.Value as CustomItemList;
            if (value == null)
                return;

            CustomItem item = value.SelectedItem;
            if (item == null)
                return;

            Rectangle r = e.Bounds;
            Graphics g = e.Graphics;
            RectangleF rect = new RectangleF(r.X + ColorRectMargin, r.Y + ColorRectMargin, ColorRectWidth, r.Height - 2 * ColorRectMargin);

            IPartType iPT = item.Tag as IPartType;
            if (iPT != null)
            {
                Image icon = GetIcon(iPT);
                if (icon != null)
                {
                    // Draws the icon over the whole cell, inset 3 pixels left and right and 1
                    // pixel top and bottom, and skips the hatch swatch.
                    e.Graphics.DrawImage(icon, e.Bounds.X + 3, e.Bounds.Y + 1, e.Bounds.Width - 6, e.Bounds.Height - 2);
                    return;
                }
            }

            // Reached when the Tag is not an IPartType or no icon is found. The hatch brush is
            // static and created only once.
            if (HBrush == null)
            {
                HBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Black, CustomPropertyGrid.PropertyGridBackgroundColor);
            }
            e.Graphics.FillRectangle(HBrush, rect);
        }
        /// <summary>
        /// An icon on the part type itself wins and is scaled to a StandardListIconSize square.
        /// Otherwise the shared image list is searched by BaseIdentifierString, and null is
        /// returned when no key matches.
        /// </summary>
        private Image GetIcon(IPartType iPT)
        {
            if (iPT == null)
                return null;

            Bitmap icon = iPT.Icon;
            if (icon != null)
                return landaRex.GraphicsUtil.ResizeImage(icon, Globals.StandardListIconSize, Globals.StandardListIconSize);

            if (mImageList == null)
            {
                mImageList = AppLogic.ImageOperations.GetPartTypeIcons(new Size(Globals.StandardListIconSize, Globals.StandardListIconSize));
            }

            Image img = null;
            if (iPT != null && mImageList.Images.ContainsKey(iPT.BaseIdentifierString)) img = mImageList.Images[mImageList.Images.IndexOfKey(iPT.BaseIdentifierString)];

            return img;
        }


        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no editor service, or with a null value, the value is returned unchanged and no
            // drop-down is shown.
            mWinEditService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (mWinEditService == null)
            {
                return value;
            }

            if (value == null)
                return value;

            mCustomItemList = value as CustomItemList;
            List_Init();

            if (mObjectTypeListView != null)
            {
                CustomItem selItem = mCustomItemList.SelectedItem;
                if (selItem != null)
                {
                    // Preselects by the item's text; nothing is preselected when the list has no
                    // SelectedItem.
                    mObjectTypeListView.SetSelectedByName(selItem.ToString());
                }

                if (mObjectTypeListView.ObjectListView != null)
                {
                    // Hooked only around this drop-down: a selection change closes it, so one
                    // click picks a type.
                    mObjectTypeListView.ObjectListView.SelectedIndexChanged += OnSelectedIndexChanged;
                }
            }

            // Blocks until the drop-down closes, so the selection read afterwards is the final
            // pick.
            mWinEditService.DropDownControl(mObjectTypeListView);

            object retItem = null;
            if (mCustomItemList.Items != null && mObjectTypeListView.SelectedObject != null)
            {
                foreach (CustomItem item in mCustomItemList.Items)
                {
                    if (item == null)
                        continue;

                    // Matched by text; the first item with the same ToString wins.
                    if (mObjectTypeListView.SelectedObject.ToString() == item.ToString())
                    {
                        retItem = item;
                        break;
                    }
                }
            }

            //Wenn kein Typ gefunden wurde, wird der erste Eintrag verwendet
            if (retItem == null && mCustomItemList.Items.Count > 0)
            {
                // Used when nothing was selected or no item matched; with no items the result
                // stays null.
                retItem = mCustomItemList.Items[0];
            }

            value = retItem;

            if (mObjectTypeListView != null && mObjectTypeListView.ObjectListView != null)
            {
                // Removing the handler stops later EditValue calls from stacking a second
                // subscription on the reused view.
                mObjectTypeListView.ObjectListView.SelectedIndexChanged -= OnSelectedIndexChanged;
            }

            return value;
        }
        #endregion

        #region methods
        private void List_Init()
        {
            if (mObjectTypeListView != null)
                return;

            this.mObjectTypeListView = new Dialogs.Object.ObjectTypeListView(true);
            this.mObjectTypeListView.Dock = System.Windows.Forms.DockStyle.Fill;

            mObjectTypeListView.SelectedObject = null;
            mObjectTypeListView.Height = 200;
            // On each resize the columns are refitted and the selected object is scrolled back
            // into view.
            mObjectTypeListView.Resize += OnResize;
        }

        private void OnResize(object sender, EventArgs e)
        {
            mObjectTypeListView?.ObjectListView?.ResizeColumns();
            mObjectTypeListView?.ObjectListView?.EnsureModelVisible(mObjectTypeListView?.ObjectListView?.SelectedObject);
        }

        private void List_Dispose()
        {
            if (mObjectTypeListView != null)
            {
                // Unhooks both handlers before disposing and clears the field, so List_Init can
                // build a new view.
                mObjectTypeListView.Resize -= OnResize;

                if (mObjectTypeListView.ObjectListView != null)
                {
                    mObjectTypeListView.ObjectListView.SelectedIndexChanged -= OnSelectedIndexChanged;
                }
                mObjectTypeListView.Dispose();
                mObjectTypeListView = null;
            }
        }

        /// <summary>
        /// Closing the drop-down lets DropDownControl in EditValue return.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (mWinEditService != null)
            {
                mWinEditService.CloseDropDown();
            }
        }
        #endregion

        #region IDisposable
        //Finalizer
        ~UIPartTypeFilterEditor()
        {
            // The finalizer passes false, so the list view is not disposed from the finalizer
            // thread.
            Dispose(false);
        }

        private bool mHasBeenDisposed = false; //have we been dispoes already? 

        // Public implementation of Dispose pattern callable by consumers. 
        public void Dispose()
        {
            Dispose(true);
            //Tell the GC not to finalize,  since we did the cleanup already, thats what this method is for...
            GC.SuppressFinalize(this);
        }

        // Private implementation of Dispose pattern. 
        private void Dispose(bool disposing)
        {
            // Second and later calls return here; the flag is set even when only the finalizer
            // ran.
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                // get rid of managed resources
                List_Dispose();
            }

            mHasBeenDisposed = true;
        }
        #endregion
    }
}
