/*
 * Lets a property grid pick several colors or blank color schemes for a CustomItemList through a
 * drop-down checked list, and paints a small swatch of the current choice next to the value.
 * EditValue builds the list view once from the list's items and checks the entries whose text
 * matches the currently selected items. It then shows the view as a drop-down and, once it closes,
 * maps the checked entries back to CustomItem objects by comparing their ToString text. PaintValue
 * only reads the value it is given and does not use the drop-down. The view and the last edited
 * list are kept in fields between calls and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;
using fmInterfaceBase.Components;
using fmInterfaceBase.AppLogic;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Color = System.Drawing.Color;

namespace fmHyperDent
{
    /// <summary>
    /// UIColorFilterCheckedEditor zeigt im PropertyGrid einen Editor an, um stil- und farbbasierte Filter auszuwählen.
    /// </summary>
    public sealed class UIColorFilterCheckedEditor : UITypeEditor, IDisposable
    {
        #region members
        /// <summary>
        /// Swatch geometry in pixels: an 18-pixel-wide rectangle inset by 1 pixel from the left,
        /// top and bottom of the paint bounds.
        /// </summary>
        public const int ColorRectWidth = 18;
        public const int ColorRectMargin = 1;
        /// <summary>
        /// Hatch brush for items that are neither a color nor a scheme; it is static and created on
        /// first use, so every instance shares it and it is never rebuilt.
        /// </summary>
        private static HatchBrush HBrush = null;

        private IWindowsFormsEditorService mWinEditService = null;
        /// <summary>
        /// Checked list shown in the drop-down; List_Init creates it on the first EditValue call
        /// and later calls reuse it until it is disposed.
        /// </summary>
        private Components.ColorCheckedListView mColorOLV = null;

        /// <summary>
        /// Set on every EditValue call; List_Init reads its Items when it builds the view.
        /// </summary>
        private CustomItemList mCustomItemList = null; // Intern gespeicherte aktuelle Liste
        #endregion

        #region construction / dispose
        public UIColorFilterCheckedEditor()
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

            // Prefers the first multi-selected item and falls back to the single SelectedItem, so
            // a list with a null or empty SelectedItems still paints.
            CustomItem item = value.SelectedItems?.Count > 0 ? value.SelectedItems[0] : null;
            if (item == null)
                item = value.SelectedItem;
            if (item == null)
                return;

            Rectangle r = e.Bounds;
            Graphics g = e.Graphics;
            RectangleF rect = new RectangleF(r.X + ColorRectMargin, r.Y + ColorRectMargin, ColorRectWidth, r.Height - 2 * ColorRectMargin);

            Sylenix.Dental.Color color = item.Tag as Sylenix.Dental.Color;
            if (color != null)
            {
                using (SolidBrush br = new SolidBrush(Color.FromArgb(color.Red, color.Green, color.Blue)))
                {
                    g.FillRectangle(br, rect);
                }
            }
            else
            {
                BlankColorScheme colorscheme = item.Tag as BlankColorScheme;
                if (colorscheme != null)
                {
                    // The black background shows through wherever no layer band is drawn, for
                    // example when the layer array is null.
                    using (SolidBrush br = new SolidBrush(Color.Black))
                    {
                        g.FillRectangle(br, rect);
                    }

                    double dTotalHeight = r.Height - 2 * ColorRectMargin;

                    // dScale is the sum of all layer heights, and each layer gets its share of the
                    // swatch in percent. Example: heights 2 and 6 with bounds height 16 give
                    // dTotalHeight 14; the first band spans 0 to 25 percent (y 0 to 3.5) and the
                    // second spans 25 to 100 percent (y 3.5 to 14).
                    double dScale = 0;
                    BlankColorSchemeLayer[] layers = colorscheme.GetAllLayers();
                    if (layers != null)
                    {
                        foreach (BlankColorSchemeLayer layer in layers)
                        {
                            dScale += layer.Height;
                        }

                        double dVertPos = 0.0;
                        foreach (BlankColorSchemeLayer layer in layers)
                        {
                            double dStartVertPos = dVertPos;
                            dVertPos += layer.Height * 100.0 / dScale;

                            double y1 = dStartVertPos / 100.0 * dTotalHeight;
                            double y2 = dVertPos / 100.0 * dTotalHeight;

                            RectangleF lr = new RectangleF(r.X + ColorRectMargin, r.Y + ColorRectMargin + (float)y1, ColorRectWidth, (float)(y2 - y1));
                            // Angle 90 makes the gradient run vertically, from TopColor at the
                            // band's top edge to BottomColor at its bottom edge.
                            LinearGradientBrush brush = new LinearGradientBrush(lr, Color.FromArgb((int)layer.TopColor.Red, (int)layer.TopColor.Green, (int)layer.TopColor.Blue),
                                Color.FromArgb((int)layer.BottomColor.Red, (int)layer.BottomColor.Green, (int)layer.BottomColor.Blue), 90);
                            g.FillRectangle(brush, lr);
                        }
                    }
                }
                else
                {
                    if (HBrush == null)
                    {
                        HBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Black, CustomPropertyGrid.PropertyGridBackgroundColor);
                    }
                    e.Graphics.FillRectangle(HBrush, rect);
                }
            }
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The service is stored in a field. Without it there is no drop-down host, and the
            // value is returned unchanged.
            mWinEditService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (mWinEditService == null)
            {
                return value;
            }

            if (value == null)
                return value;

            mCustomItemList = value as CustomItemList;
            // The view is built only once, so later calls keep the entries created from the first
            // list and only refresh the checked state below.
            List_Init();

            List<CustomItem> customItemList = mCustomItemList.SelectedItems;
            if(customItemList != null)
            {
                List<object> checkedObjects = new List<object>();
                foreach (CustomItem customItem in customItemList)
                {
                    if(customItem == null)
                        continue;

                    // Entries are matched by their text, so every list entry whose ToString equals
                    // a selected item's text gets checked.
                    foreach (object objCheck in mColorOLV.Objects)
                    {
                        if (objCheck == null)
                            continue;

                        if (objCheck.ToString() == customItem.ToString())
                            checkedObjects.Add(objCheck);
                    }
                    
                }

                mColorOLV.CheckedObjects = checkedObjects;
            }

            // DropDownControl blocks until the drop-down closes, so the checked state read below
            // is the user's final choice.
            mWinEditService.DropDownControl(mColorOLV);

            // The result is a new List<CustomItem>, not the incoming CustomItemList. It is empty
            // when nothing is checked or when no checked entry maps to an item.
            List<CustomItem> retList = new List<CustomItem>();
            if (mCustomItemList.Items != null && mColorOLV.CheckedObjects != null)
            {
                foreach (object cltObject in mColorOLV.CheckedObjects)
                {
                    if (cltObject == null)
                        continue;

                    ColorDefinition colorDefinition = cltObject as ColorDefinition;
                    if (colorDefinition != null)
                    {
                        foreach (CustomItem customItem in mCustomItemList.Items)
                        {
                            if (customItem == null)
                                continue;

                            BlankColorScheme colorScheme = customItem.Tag as BlankColorScheme;
                            // A checked scheme entry may only match an item whose Tag is a
                            // BlankColorScheme, which keeps a color and a scheme with the same
                            // text apart. The first item with equal text wins.
                            if (colorDefinition.ColorScheme != null && colorScheme == null)
                                continue;

                            if (colorDefinition.ToString() == customItem.ToString())
                            {
                                retList.Add(customItem);
                                break;
                            }
                        }
                    }
                }
            }

            return retList;
        }
        #endregion

        #region methods
        /// <summary>
        /// Fills the view from mCustomItemList. Color tags become color entries, and
        /// BlankColorScheme tags become scheme entries with their layers copied into ColorLayer
        /// values. Items with a null Tag or another Tag type add nothing.
        /// </summary>
        private void List_Init()
        {
            if (mColorOLV != null)
                return;

            this.mColorOLV = new Components.ColorCheckedListView();
            this.mColorOLV.Dock = System.Windows.Forms.DockStyle.Fill;
            mColorOLV.SelectedItem = null;

            foreach (CustomItem item in mCustomItemList.Items)
            {
                if (item == null)
                    continue;

                if (item.Tag != null)
                {
                    Sylenix.Dental.Color c = item.Tag as Sylenix.Dental.Color;
                    if (c != null)
                    {
                        mColorOLV.AddColor(c, c.Name, c.Red, c.Green, c.Blue);
                    }

                    BlankColorScheme colorscheme = item.Tag as BlankColorScheme;
                    if (colorscheme != null)
                    {
                        // A scheme whose layer array is null or empty is still added, with an
                        // empty layer list.
                        List<ColorLayer> layers = new List<ColorLayer>();

                        BlankColorSchemeLayer[] sourceLayers = colorscheme.GetAllLayers();
                        if (sourceLayers != null)
                        {
                            if (sourceLayers.Length > 0)
                            {
                                foreach (BlankColorSchemeLayer layer in sourceLayers)
                                {
                                    if (layer == null)
                                        continue;

                                    layers.Add(new ColorLayer()
                                    {
                                        TopColor = new Sylenix.Utils.RgbColor(layer.TopColor.Red, layer.TopColor.Green, layer.TopColor.Blue),
                                        BottomColor = new Sylenix.Utils.RgbColor(layer.BottomColor.Red, layer.BottomColor.Green, layer.BottomColor.Blue),
                                        Height = layer.Height
                                    });
                                }
                            }
                        }

                        mColorOLV.AddColorScheme(colorscheme, colorscheme.ToString(), layers);
                    }
                }
            }

            // The height fits all rows plus 4 pixels, capped at 480. Example: row height 20 and 10
            // entries give 21 * 10 + 4 = 214; 30 entries would give 634, which is capped at 480.
            mColorOLV.Height = Math.Min((mColorOLV.RowHeight + 1) * mColorOLV.GetItemCount() + 4, 480);
        }

        /// <summary>
        /// Disposes the view and clears the field, so a later List_Init builds a new one.
        /// </summary>
        private void List_Dispose()
        {
            if (mColorOLV != null)
            {
                mColorOLV.Dispose();
                mColorOLV = null;
            }
        }
        #endregion

        #region IDisposable
        //Finalizer
        ~UIColorFilterCheckedEditor()
        {
            // On the finalizer path disposing is false, so the managed list view is not touched.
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
            // Repeated calls return here, so the view is disposed at most once.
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
