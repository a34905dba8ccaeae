/*
 * Provides base commands for settings dialogs. ShowSettingDialog can always be executed, and its
 * Execute only reports success. ShowPropertySettingDialog adds category icons to a
 * PropertyGridDialog: a subclass supplies images through GetImages and answers the panel's icon
 * requests through GetCategoryIconEvent, and GetCategoryIcon looks up the prepared images.
 * InitCategoryIcons must run with the dialog before any icons appear, and PostExecute removes the
 * handler it registered.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.Commands;
using fmInterfaceBase;

using landaRex;

namespace fmHyperDent.Commands
{
    public class ShowSettingDialog : Command
    {
        public ShowSettingDialog() : base()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            return true;
        }
    }

    public class ShowPropertySettingDialog : ShowSettingDialog
    {
        /// <summary>
        /// Stored by InitCategoryIcons so that PostExecute can remove the icon handler from the
        /// same panel.
        /// </summary>
        private PropertyGridDialog mPropDialog;

        /// <summary>
        /// Maps a category name to its icon, already resized to the standard list icon size. It
        /// stays null until InitCategoryIcons finds usable images.
        /// </summary>
        protected Dictionary<string, Bitmap> mCategoryImgs;

        public ShowPropertySettingDialog() : base()
        {
        }

        /// <summary>
        /// Does nothing for a null dialog, an empty image set, or images whose largest width or
        /// height is not over 1 pixel. The dialog is still stored once it is non-null. Null or
        /// empty keys are dropped, and every remaining image is resized to a square of
        /// StandardListIconSize.
        /// </summary>
        protected void InitCategoryIcons(PropertyGridDialog propDialog)
        {
            if (propDialog == null)
                return;

            mPropDialog = propDialog;

            Dictionary<string, Bitmap> tempImgs = GetImages();

            if ((tempImgs != null) && (tempImgs.Keys.Count > 0) && (tempImgs.Values.Count > 0))
            {
                System.Drawing.Size tmpSz = GraphicsUtil.GetMaxImgSize(new List<Bitmap>(tempImgs.Values));
                if ((tmpSz.Width > 1) && (tmpSz.Height > 1))
                {
                    mCategoryImgs = new Dictionary<string, Bitmap>();

                    Bitmap tmpImg = null;

                    foreach (string strKey in tempImgs.Keys)
                    {
                        if ((strKey == null) || (strKey.Equals(string.Empty)))
                            continue;
                        if (tempImgs.TryGetValue(strKey, out tmpImg))
                        {
                            mCategoryImgs.Add(strKey, GraphicsUtil.ResizeImage(tmpImg, fmInterfaceBase.Globals.StandardListIconSize, fmInterfaceBase.Globals.StandardListIconSize));
                        }
                    }

                    PropertyGridPanelFMDentalProp propPanel = propDialog.PropertyGridPanel;

                    if (propPanel != null)
                    {
                        propPanel.CategoryOLV_HasIcons = true;
                        propPanel.CategoryOLV_IconSize = new System.Drawing.Size(fmInterfaceBase.Globals.StandardListIconSize, fmInterfaceBase.Globals.StandardListIconSize);

                        // Subscribed here and removed in PostExecute through mPropDialog, so both
                        // must refer to the same dialog's panel.
                        propPanel.GetCategoryIconEvent += GetCategoryIconEvent;

                        propPanel.SetCategoryWidth();
                    }
                }
            }
        }

        /// <summary>
        /// Tries a variant with the setCat_ prefix first, so "x" looks up "setCat_x", and falls
        /// back to the plain name when that lookup returns null.
        /// </summary>
        protected Bitmap LoadPreFilteredIcon(string origFileName)
        {
            Bitmap tempBmp = fmInterfaceBase.Globals.GetOverlayBitmap("setCat_" + origFileName, true);
            if(tempBmp != null)
                return tempBmp;

            return fmInterfaceBase.Globals.GetOverlayBitmap(origFileName, true);
        }

        /// <summary>
        /// Returns null for a null or empty key, before the icons are initialised, or for a
        /// category that has no image.
        /// </summary>
        protected Bitmap GetCategoryIcon(string keyStr)
        {
            if ((mCategoryImgs != null) && (mCategoryImgs.Keys.Count > 0) && (mCategoryImgs.Values.Count > 0) && (keyStr != null) && (!keyStr.Equals(string.Empty)))
            {
                Bitmap tmpImg = null;
                if (mCategoryImgs.TryGetValue(keyStr, out tmpImg))
                {
                    return tmpImg;
                }
            }

            return null;
        }

        /// <summary>
        /// The default returns an empty set, so InitCategoryIcons enables no icons unless a
        /// subclass overrides this method.
        /// </summary>
        protected virtual Dictionary<string, Bitmap> GetImages()
        {
            return new Dictionary<string, Bitmap>();
        }

        /// <summary>
        /// The default returns null, meaning no icon. The method is virtual so a subclass can
        /// supply category images.
        /// </summary>
        protected virtual Image GetCategoryIconEvent(PropertyGridBasePanel.CategoryItem cItem)
        {
            return null;
        }

        public override void PostExecute(CommandContext cc)
        {
            if ((mPropDialog != null) && (mPropDialog.PropertyGridPanel != null))
            {
                // Removes the handler added in InitCategoryIcons before the base post-processing
                // runs.
                mPropDialog.PropertyGridPanel.GetCategoryIconEvent -= GetCategoryIconEvent;
            }
            base.PostExecute(cc);
        }
    }
}
