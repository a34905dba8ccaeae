/*
 * Lets a property grid pick exactly one color or blank color scheme for a CustomItemList through a
 * drop-down list box, and paints a swatch of the selected item next to the value. Each EditValue
 * call clears and refills the list box from the value's items and preselects the current item. It
 * also hooks SelectedIndexChanged, so that picking an entry closes the drop-down at once. After
 * the drop-down closes, the chosen entry is mapped back to a CustomItem by comparing ToString
 * text, falling back to the first item, and the handler is removed again. The list box is created
 * lazily and kept until Dispose.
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
using Color = System.Drawing.Color;

namespace fmHyperDent
{
    /// <summary>
    /// UIColorFilterEditor zeigt im PropertyGrid einen Editor an, um stil- und farbbasierte Filter auszuwählen.
    /// </summary>
    public sealed class UIColorFilterEditor : UITypeEditor, IDisposable
    {
        #region members
        public const int ColorRectWidth = 18;
        public const int ColorRectMargin = 1;
        /// <summary>
        /// Static hatch brush, created on first use and shared by all instances. It is used for
        /// items whose Tag is neither a color nor a scheme.
        /// </summary>
        private static HatchBrush HBrush = null;

        private IWindowsFormsEditorService mWinEditService = null;
        /// <summary>
        /// List box shown in the drop-down; List_Init creates it once, and every EditValue call
        /// refills it.
        /// </summary>
        private CustomColorListBox mColorListBox = null;

        private CustomItemList mCustomItemList = null; // Intern gespeicherte aktuelle Liste
        #endregion

        #region construction / dispose
        public UIColorFilterEditor()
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

            // Only the single SelectedItem is painted; if there is none, nothing is drawn.
            CustomItem item = value.SelectedItem;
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
                    // The black fill stays visible wherever no layer band is drawn, for example
                    // when the scheme has no layers.
                    using (SolidBrush br = new SolidBrush(Color.Black))
                    {
                        g.FillRectangle(br, rect);
                    }

                    double dTotalHeight = r.Height - 2 * ColorRectMargin;

                    // Each band's height is its layer height divided by the sum of all layer
                    // heights. Example: three layers of height 1 with bounds height 20 give
                    // dTotalHeight 18 and bands of 6 pixels starting at y 0, 6 and 12.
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
            // Without an editor service, or for a null value, nothing is shown and the value comes
            // back unchanged.
            mWinEditService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (mWinEditService == null)
            {
                return value;
            }

            if (value == null)
                return value;

            mCustomItemList = value as CustomItemList;
            List_Init();

            if (mColorListBox != null)
            {
                // The list box outlives a single call, so clearing it first keeps entries from an
                // earlier edit from piling up.
                mColorListBox.Items.Clear();
                // Leer-Eintrag manuell hinzufügen
                mColorListBox.Items.Add(MultiLanguageUtil.TranslateStringID("General_Filter_None", "-"));

                // Color tags become color entries, and BlankColorScheme tags become scheme entries
                // with copied layers. Items with a null Tag or another Tag type add no entry.
                foreach (CustomItem item in mCustomItemList.Items)
                {
                    if (item == null)
                        continue;

                    if (item.Tag != null)
                    {
                        Sylenix.Dental.Color c = item.Tag as Sylenix.Dental.Color;
                        if (c != null)
                        {
                            mColorListBox.AddColor(c, c.Name, c.Red, c.Green, c.Blue);
                        }

                        BlankColorScheme colorscheme = item.Tag as BlankColorScheme;
                        if (colorscheme != null)
                        {
                            List<ColorLayer> layers = new List<ColorLayer>();

                            BlankColorSchemeLayer[] sourceLayers = colorscheme.GetAllLayers();
                            if (sourceLayers != null)
                            {
                                // A scheme with a null or empty layer array is still added, with
                                // an empty layer list.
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

                            mColorListBox.AddColorScheme(colorscheme, colorscheme.ToString(), layers);
                        }
                    }
                }

                CustomItem selItem = mCustomItemList.SelectedItem;
                if (selItem != null)
                {
                    BlankColorScheme colorscheme = selItem.Tag as BlankColorScheme;
                    // Preselects the entry by text. The second argument is true when the current
                    // item's Tag is not a scheme.
                    mColorListBox.Select(selItem.ToString(), colorscheme == null);
                }

                // The handler is subscribed only for this call: any selection change closes the
                // drop-down, so one click picks a value. Subscribing after the preselection above
                // means the preselection cannot trigger the close.
                mColorListBox.SelectedIndexChanged += OnSelectedIndexChanged;
            }

            // Blocks until the drop-down is closed, either by a selection or by the user
            // dismissing it.
            mWinEditService.DropDownControl(mColorListBox);

            object retItem = null;
            // Only a ColorDefinition selection can match. A scheme definition matches only an item
            // whose Tag is a BlankColorScheme, and the first item with equal text wins.
            if (mCustomItemList.Items != null && mColorListBox.SelectedItem != null)
            {
                ColorDefinition colorDefinition = mColorListBox.SelectedItem as ColorDefinition;
                if (colorDefinition != null)
                {
                    foreach (CustomItem item in mCustomItemList.Items)
                    {
                        if (item == null)
                            continue;

                        BlankColorScheme colorScheme = item.Tag as BlankColorScheme;
                        if (colorDefinition.ColorScheme != null && colorScheme == null)
                            continue;

                        if (colorDefinition.ToString() == item.ToString())
                        {
                            retItem = item;
                            break;
                        }
                    }
                }
            }

            //Wenn keine Farbe gefunden wurde, wird die erste Farbe verwendet
            if (retItem == null && mCustomItemList.Items.Count > 0)
            {
                // Items[0] is returned when no match is found, including when nothing or a
                // non-ColorDefinition entry was selected. With an empty Items list the result
                // stays null.
                retItem = mCustomItemList.Items[0];
            }

            // The returned object is the matched CustomItem itself, not the incoming
            // CustomItemList.
            value = retItem;

            if (mColorListBox != null)
            {
                // Unsubscribing here stops the next EditValue call from adding a second handler to
                // the reused list box.
                mColorListBox.SelectedIndexChanged -= OnSelectedIndexChanged;
            }

            return value;
        }
        #endregion

        #region methods
        private void List_Init()
        {
            if (mColorListBox != null)
                return;

            this.mColorListBox = new CustomColorListBox();
            this.mColorListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            // Only creates the empty list box; EditValue fills in its entries.
            mColorListBox.SelectedItem = null;
        }

        /// <summary>
        /// Removes the handler before disposing and clears the field, so a later List_Init builds a
        /// new box.
        /// </summary>
        private void List_Dispose()
        {
            if (mColorListBox != null)
            {
                if (mColorListBox != null)
                {
                    mColorListBox.SelectedIndexChanged -= OnSelectedIndexChanged;
                }
                mColorListBox.Dispose();
                mColorListBox = null;
            }
        }

        /// <summary>
        /// Closes the drop-down on any selection change, which lets DropDownControl in EditValue
        /// return.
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
        ~UIColorFilterEditor()
        {
            // The finalizer passes false, so the list box is left to its own finalization.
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
            // This guard makes Dispose run only once; the flag is set whether or not managed
            // cleanup ran.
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
