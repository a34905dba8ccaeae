/*
 * Hosts four category-mapping settings panels, one per tab, and sizes the dialog to fit the
 * largest of them. InitializeComponent calls InitializeAdditionalControls, which creates and docks
 * the panels and sets a minimal frame. The constructor then grows that frame by the panels'
 * largest basis size. A panel can close the dialog through its CloseDialogEvent, and every close
 * runs OnFormClosing, which lets the panels cancel it. Dispose unhooks these events and disposes
 * the panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Dental;
using fmHyperDent.Settings.Panels;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Dialogs;
using landaRex;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class CategoryMappingSettingsDialog : Form
    {
        /// <summary>
        /// These keys link each bitmap in SetTabPageImages to its tab page's ImageKey, so both uses
        /// must stay identical.
        /// </summary>
        private const string ImageKeyCoping = "coping";
        private const string ImageKeyUserDefinedAreas = "uda";
        private const string ImageKeyImplantInterface = "implantinterface";
        private const string ImageKeyPlanes = "planes";

        /// <summary>
        /// Created in InitializeAdditionalControls rather than by the designer, and set to null in
        /// Dispose, which is why later code checks them for null.
        /// </summary>
        private CategoryMappingCommonSettingsPanel mCopingSettingsPanel;
        private CategoryMappingUdaSettingsPanel mUserDefinedAreasSettingsPanel;
        private CategoryMappingCommonSettingsPanel mImplantInterfaceSettingsPanel;
        private CategoryMappingCommonSettingsPanel mPlanesSettingPanel;
        /// <summary>
        /// Makes Dispose run its cleanup only once, whichever path reaches it first.
        /// </summary>
        private bool mHasBeenDisposed = false;

        public CategoryMappingSettingsDialog()
        {
            // Set before InitializeComponent so the controls it creates start from the message box
            // font.
            Font = SystemFonts.MessageBoxFont;
            InitializeComponent();
            MaximizeBox = false;

            BackColor = fmInterfaceBaseForm.MainWindowBackgroundColor;

            // Needs the tab pages, so it must come after InitializeComponent.
            SetTabPageImages();

            // The panels exist here only because InitializeComponent has already called
            // InitializeAdditionalControls.
            Size basisSizeCoping = mCopingSettingsPanel.BasisPanelSize;
            Size basisSizeUda = mUserDefinedAreasSettingsPanel.BasisPanelSize;
            Size basisSizeImplIf = mImplantInterfaceSettingsPanel.BasisPanelSize;
            Size basisSizePlanes = mPlanesSettingPanel.BasisPanelSize;

            // Takes the largest size of the four panels so every tab fits. For example, widths of
            // 300, 420, 350 and 380 add 420.
            int basisHeight = Math.Max(Math.Max(basisSizeCoping.Height, basisSizeUda.Height), Math.Max(basisSizeImplIf.Height, basisSizePlanes.Height));
            int basisWidth = Math.Max(Math.Max(basisSizeCoping.Width, basisSizeUda.Width), Math.Max(basisSizeImplIf.Width, basisSizePlanes.Width));
            // Width and Height start from the frame set in InitializeAdditionalControls, so the
            // dialog becomes that frame plus the largest panel.
            Size = new Size(Width + basisWidth, Height + basisHeight);

            // Set after sizing, so together with MaximizeBox false the computed size is the final
            // one.
            FormBorderStyle = FormBorderStyle.Fixed3D;

            // Close raises FormClosing, so a close started by one panel is still checked by all
            // four panels in OnFormClosing.
            mCopingSettingsPanel.CloseDialogEvent += Close;
            mUserDefinedAreasSettingsPanel.CloseDialogEvent += Close;
            mImplantInterfaceSettingsPanel.CloseDialogEvent += Close;
            mPlanesSettingPanel.CloseDialogEvent += Close;
            FormClosing += OnFormClosing;

            MultiLanguageUtil.TranslateCtrl(this);
        }

        /// <summary>
        /// Runs inside InitializeComponent, before the form-level properties are set there.
        /// </summary>
        private void InitializeAdditionalControls()
        {
            mCopingSettingsPanel = new CategoryMappingCommonSettingsPanel(CategoryMappingType.Coping);
            tabPageCoping.Controls.Add(mCopingSettingsPanel);
            mCopingSettingsPanel.Dock = DockStyle.Fill;

            mUserDefinedAreasSettingsPanel = new CategoryMappingUdaSettingsPanel();
            tabPageUserDefinedAreas.Controls.Add(mUserDefinedAreasSettingsPanel);
            mUserDefinedAreasSettingsPanel.Dock = DockStyle.Fill;

            mImplantInterfaceSettingsPanel = new CategoryMappingCommonSettingsPanel(CategoryMappingType.ImplantInterface);
            tabPageImplantInterfaces.Controls.Add(mImplantInterfaceSettingsPanel);
            mImplantInterfaceSettingsPanel.Dock = DockStyle.Fill;

            mPlanesSettingPanel = new CategoryMappingCommonSettingsPanel(CategoryMappingType.Planes);
            tabPagePlanes.Controls.Add(mPlanesSettingPanel);
            mPlanesSettingPanel.Dock = DockStyle.Fill;

            // The minimum height is four caption bars plus two table rows. The minimum width is
            // two standard margins.
            int minHeight = SystemInformation.CaptionHeight * 4 + (int)(2 * Globals.CustomTableLayoutPanelRowHeight);

            int minWidth = Globals.StandardControlMarginSize * 2;
            Size = new Size(minWidth, minHeight);
        }

        /// <summary>
        /// Returns early if the tab control is missing. Each tab page is skipped if it is null.
        /// </summary>
        private void SetTabPageImages()
        {
            if (tabControl == null)
                return;

            Dictionary<string, Bitmap> imgDict = new Dictionary<string, Bitmap>
            {
                { ImageKeyCoping, Globals.GetPreFilteredTabIcon("categoryMapping_coping") },
                { ImageKeyUserDefinedAreas, Globals.GetPreFilteredTabIcon("categoryMapping_userdefinedArea") },
                { ImageKeyImplantInterface, Globals.GetPreFilteredTabIcon("categoryMapping_interfaceGeo") },
                { ImageKeyPlanes, Globals.GetPreFilteredTabIcon("categoryMapping_planes") },
            };
           
            var imgSize = GraphicsUtil.GetMaxImgSize(new List<Bitmap>(imgDict.Values));
            // If the largest icon is no bigger than 1x1, the tabs get no images. Otherwise the
            // images are shown at a fixed 24x24, whatever their source size.
            if (imgSize.Width > 1 && imgSize.Height > 1)
            {
                var imageList = new ImageList { ImageSize = new Size(24, 24) };
                GraphicsUtil.DictionaryToImageList(imgDict, imageList);
                tabControl.ImageList = imageList;

                if (tabPageCoping != null)
                    tabPageCoping.ImageKey = ImageKeyCoping;

                if (tabPageUserDefinedAreas != null)
                    tabPageUserDefinedAreas.ImageKey = ImageKeyUserDefinedAreas;

                if (tabPageImplantInterfaces != null)
                    tabPageImplantInterfaces.ImageKey = ImageKeyImplantInterface;

                if (tabPagePlanes != null)
                    tabPagePlanes.ImageKey = ImageKeyPlanes;
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The `||` chain stops at the first panel whose CloseDown returns false, so later
            // panels are not asked. A null panel gives null, which is not equal to false, so it
            // does not block closing.
            if (mCopingSettingsPanel?.CloseDown() == false ||
                mUserDefinedAreasSettingsPanel?.CloseDown() == false ||
                mImplantInterfaceSettingsPanel?.CloseDown() == false ||
                mPlanesSettingPanel?.CloseDown() == false)
            {
                // Cancels the close and brings the dialog back to the front so the user sees the
                // panel that refused.
                e.Cancel = true;
                Activate();
            }
        }

        /// <summary>
        /// Keys go only to the first visible panel in tab order. When that panel does not handle the
        /// key, or no panel is visible, the form's own dialog-key handling runs.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // ProcessCmdKeyExtern takes a Message by ref, but only keyData is available here, so
            // an empty Message is passed.
            var msg = new Message();
            if (mCopingSettingsPanel?.Visible == true)
                return mCopingSettingsPanel.ProcessCmdKeyExtern(ref msg, keyData) || base.ProcessDialogKey(keyData);

            if (mUserDefinedAreasSettingsPanel?.Visible == true)
                return mUserDefinedAreasSettingsPanel.ProcessCmdKeyExtern(ref msg, keyData) || base.ProcessDialogKey(keyData);

            if (mImplantInterfaceSettingsPanel?.Visible == true)
                return mImplantInterfaceSettingsPanel.ProcessCmdKeyExtern(ref msg, keyData) || base.ProcessDialogKey(keyData);

            if (mPlanesSettingPanel?.Visible == true)
                return mPlanesSettingPanel.ProcessCmdKeyExtern(ref msg, keyData) || base.ProcessDialogKey(keyData);

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Calls Dispose(false), which only sets the flag and calls the base class. The panels and
        /// event handlers are left untouched.
        /// </summary>
        ~CategoryMappingSettingsDialog()
        {
            Dispose(false);
        }

        /// <summary>
        /// This hides Component.Dispose, so it runs only when the call is made through this class's
        /// type. Calls through Form or IDisposable go to the base method, which also calls
        /// Dispose(true).
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                
                // Handlers are removed before the panels are disposed. The fields are then set to
                // null, so OnFormClosing and ProcessDialogKey skip them afterwards.
                FormClosing -= OnFormClosing;

                if (mCopingSettingsPanel != null)
                {
                    mCopingSettingsPanel.CloseDialogEvent -= Close;
                    mCopingSettingsPanel.Dispose();
                    mCopingSettingsPanel = null;
                }

                if (mUserDefinedAreasSettingsPanel != null)
                {
                    mUserDefinedAreasSettingsPanel.CloseDialogEvent -= Close;
                    mUserDefinedAreasSettingsPanel.Dispose();
                    mUserDefinedAreasSettingsPanel = null;
                }

                if (mImplantInterfaceSettingsPanel != null)
                {
                    mImplantInterfaceSettingsPanel.CloseDialogEvent -= Close;
                    mImplantInterfaceSettingsPanel.Dispose();
                    mImplantInterfaceSettingsPanel = null;
                }

                if (mPlanesSettingPanel != null)
                {
                    mPlanesSettingPanel.CloseDialogEvent -= Close;
                    mPlanesSettingPanel.Dispose();
                    mPlanesSettingPanel = null;
                }
            }
            // The flag is set for both disposing values, so a later Dispose(true) after the
            // finalizer path does nothing.
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }
    }
}
