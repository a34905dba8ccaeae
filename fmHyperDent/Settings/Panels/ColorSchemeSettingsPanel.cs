/*
 * Edits blank color schemes inside the settings framework of SettingsBasePanel. Picking a scheme
 * in the profile list fills a layer table of LayerViewModel rows, a gradient preview and a tooth
 * color checklist. The layer buttons change the layers of SelectedColorScheme directly and then
 * rebuild the table from it. The base class drives the create, edit, copy and delete hooks
 * overridden here: create and edit validate the layers, write in the name and the checked tooth
 * colors, and rescale millimetre heights to percent where chosen. All four hooks persist through
 * SaveAll and reload the profile list. Drawn swatches and icons are cached and released in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using landaRex;
using Sylenix.Utils;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using fmHyperDent.Panels;
using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Works through the base panel's mode flags mInEditMode and mInNewMode and its profileOLV
    /// list; SelectedColorScheme is the one place that decides which scheme the layer and tooth
    /// color controls show.
    /// </summary>
    public class ColorSchemeSettingsPanel : SettingsBasePanel
    {
        /// <summary>
        /// Start width of the color and height columns; the height columns never shrink below
        /// ListViewColumnWidthMinimum.
        /// </summary>
        private const Int32 ListViewColumnWidthInitial = 130;
        private const Int32 ListViewColumnWidthMinimum = 80;
        /// <summary>
        /// Width of the '#' column before DPI scaling; at 144 DPI the constructor turns it into 24
        /// * 144 / 96 = 36 pixels.
        /// </summary>
        private const Int32 ListViewColumnWidthFixed = 24;

        /// <summary>
        /// Tolerance used when checking that percent heights add up to 100: a sum of 99.995 passes,
        /// a sum of 99.9 does not.
        /// </summary>
        private const double DoubleAccuracy = 0.01;

        /// <summary>
        /// Aspect names bind columns to LayerViewModel properties by name and are matched
        /// case-insensitively in OnCellToolTipShowing.
        /// </summary>
        public const String AspectNameTopColor = "TopColor";
        public const String AspectNameBottomColor = "BottomColor";
        private const String AspectNameHeight = "Height";
        private const String AspectNameHeightInMm = "HeightInMm";

        /// <summary>
        /// Side length of the add and remove button images and the height of the profile icons and
        /// their icon slot.
        /// </summary>
        private const int sItemHeight = 18;

        /// <summary>
        /// Value the virtual height box is reset to on each call of SetSelectedObjectData that gets
        /// past the base check.
        /// </summary>
        private static readonly Decimal DefaultVirtualBlankHeight = 10m;
        /// <summary>
        /// Lower bound and step of the virtual height box, lower bound of the inline height
        /// editors, and step of the height editor in the fourth shown column.
        /// </summary>
        internal static readonly Decimal MinimumLayerHeightInMm = 0.1m;

        /// <summary>
        /// Static, so it is shared by every instance of the panel; seeded once from all tooth
        /// colors when a color dialog first opens, then replaced by the dialog's custom colors
        /// after each confirmed pick.
        /// </summary>
        private static List<int> CustomColors = null;

        /// <summary>
        /// Created lazily by the ColorSchemeSet property; every lookup, add, remove and SaveAll in
        /// this panel goes through this one instance.
        /// </summary>
        private BlankColorSchemeSet mColorSchemeSet;
        /// <summary>
        /// Created lazily by the ColorSet property and only read to seed the color dialog's custom
        /// colors.
        /// </summary>
        private ColorSet mColorSet;
        /// <summary>
        /// Layer table columns in a fixed order: 0 '#', 1 top color, 2 bottom color, 3 height in
        /// percent, 4 height in mm. UpdateColumnsVisibility and the cell edit handlers index into
        /// this order, so reordering the array changes their behaviour.
        /// </summary>
        private BrightIdeasSoftware.OLVColumn[] mColumns;
        /// <summary>
        /// Single column of the tooth color checklist, showing a color swatch and the color's name.
        /// </summary>
        private BrightIdeasSoftware.OLVColumn[] mToothColorColumns;

        private CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private Label labelName;
        private GroupBox groupBoxData;
        private CustomTableLayoutPanel CustomTableLayoutPanelData;
        private Label labelLayerHeightUnit;
        private CustomTableLayoutPanel CustomTableLayoutPanelLayerHeightUnit;
        private RadioButton radioButtonLayerHeightUnitEditInPercent;
        private RadioButton radioButtonLayerHeightUnitEditInMm;
        private Label labelVirtualBlankHeight;
        private NumericUpDown numericUpDownVirtualBlankHeight;
        private Label labelVirtualBlankHeightMm;
        private CustomTableLayoutPanel CustomTableLayoutPanelLayerColumn;
        private CustomTableLayoutPanel CustomTableLayoutPanelToothColorColumn;
        private Label labelLayers;
        private SettingEditableObjectListView listViewLayers;
        private fmHyperDent.Components.BlankColorSchemePreview layersPreview;
        private CustomTableLayoutPanel CustomTableLayoutPanelLayers;
        private Button buttonAddLayer;
        private Button buttonRemoveLayer;
        private Button buttonMoveLayerUp;
        private Button buttonMoveLayerDown;
        private Label labelSeparatorLine;
        private Label labelToothColors;
        private CustomTableLayoutPanel CustomTableLayoutPanelToothColors;
        private SelectionBoxObjectListView listViewToothColors;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Never returns null; the set is built on first use.
        /// </summary>
        private BlankColorSchemeSet ColorSchemeSet
        {
            get
            {
                if (mColorSchemeSet == null) { mColorSchemeSet = new BlankColorSchemeSet(); }
                return mColorSchemeSet;
            }
        }

        private ColorSet ColorSet
        {
            get
            {
                if (mColorSet == null) { mColorSet = new ColorSet(); }
                return mColorSet;
            }
        }

        /// <summary>
        /// TopColor header column definition
        /// </summary>
        private BrightIdeasSoftware.OLVColumn mColumnHeaderTopColor = new BrightIdeasSoftware.OLVColumn()
        {
            AspectName = AspectNameTopColor,
            MinimumWidth = ListViewColumnWidthMinimum,

            Text = MultiLanguageUtil.TranslateStringID("Form_Settings_Blank_TopColor", "Top color"),
            Width = ListViewColumnWidthInitial,

            FillsFreeSpace = true,
            Renderer = new ColorRenderer(),
        };

        /// <summary>
        /// Data to retrieve the BottomColor value from an item to list view 
        /// </summary>
        private BrightIdeasSoftware.OLVColumn mColumnHeaderBottomColor = new BrightIdeasSoftware.OLVColumn()
        {
            AspectName = AspectNameBottomColor,
            MinimumWidth = ListViewColumnWidthMinimum,

            Text = MultiLanguageUtil.TranslateStringID("Form_Settings_Blank_BottomColor", "Bottom color"),
            Width = ListViewColumnWidthInitial,

            FillsFreeSpace = true,
            Renderer = new ColorRenderer(),
        };

        /// <summary>
        /// Maximum colorscheme layers
        /// </summary>
        private int mMaxLayers = NestedPartPresentation.MaxSupportedColorschemeLayers();

        /// <summary>
        /// Scheme being built while the base panel is in new mode; created and disposed in
        /// buttonNew_Click and returned by SelectedColorScheme in that mode.
        /// </summary>
        private BlankColorScheme mNewColorScheme = null;

        /// <summary>
        /// -1 marks the scaled row height as not yet computed; ShowColorSchemeRow fills it on its
        /// first call.
        /// </summary>
        private float CustomTableLayoutPanelLayerColumnRowHeight = -1f;

        /// <summary>
        /// Every bitmap drawn by GetToothColorAspectImage and GetProfileIcon is listed here so
        /// Dispose can release it; the two caches below only look images up.
        /// </summary>
        List<Image> mImagesToRelease = new List<Image>();

        /// <summary>
        /// Swatch cache keyed by tooth color, so each color is drawn once.
        /// </summary>
        private Dictionary<Sylenix.Dental.Color, Image> mToothColorImages = new Dictionary<Sylenix.Dental.Color, Image>();

        /// <summary>
        /// Icon cache keyed by ProfileItem.
        /// </summary>
        private Dictionary<ProfileItem, Image> mProfileIcons = new Dictionary<ProfileItem, Image>();

        /// <summary>
        /// Order matters here: the column arrays must exist before InitializeComponent adds them to
        /// the list views, the permission flags are applied before the lists are filled, and the mm
        /// radio handler is attached last so that nothing set up above triggers it.
        /// </summary>
        public ColorSchemeSettingsPanel()
        {
            // define columns here, as we have to patch the size depending on DPI
            // Don't change column width for colors, because existing settings with color scheme may
            // break. In future, check OLVColumn::RebuildColums() how width is changed.
            Int32 width = ListViewColumnWidthFixed;
            // CreateGraphics reports the screen DPI; the fixed column is scaled from the 96 DPI
            // baseline.
            Graphics graphics = CreateGraphics();
            // DPI values will be the same for x and y axis: https://stackoverflow.com/questions/160631/how-do-i-get-the-operating-system-dpi-setting-in-a-wpf-application
            if (graphics != null) { width = (Int32)(width * CreateGraphics().DpiX / 96); }
            this.mColumns = new BrightIdeasSoftware.OLVColumn[]
            {
				new BrightIdeasSoftware.OLVColumn()
				{
                    // The '#' column has no aspect name and takes its text from GetAspectId, which
                    // is why OnCellToolTipShowing gives it no tooltip.
                    AspectGetter = this.GetAspectId,
                    Text = "#", 
                    IsEditable = false,
                    MaximumWidth = width,
                    MinimumWidth = width,
                    Width = width,
                    FillsFreeSpace = true,
				},
                mColumnHeaderTopColor,
                mColumnHeaderBottomColor,
                new BrightIdeasSoftware.OLVColumn
                {
                    AspectName = AspectNameHeight,
                    AspectToStringFormat = "{0:0.0}",
                    MinimumWidth = ListViewColumnWidthMinimum,
                    Text = $"{MultiLanguageUtil.TranslateStringID("Math_Height", AspectNameHeight)} [{MultiLanguageUtil.TranslateStringID("Math_Percentage_Sign", "%")}]",
                    Width = ListViewColumnWidthInitial,
                    FillsFreeSpace = true,
                },
                new BrightIdeasSoftware.OLVColumn
                {
                    AspectName = AspectNameHeightInMm,
                    AspectToStringFormat = "{0:0.0}",
                    MinimumWidth = ListViewColumnWidthMinimum,
                    Text = $"{MultiLanguageUtil.TranslateStringID("Math_Height", AspectNameHeight)} [{MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm")}]",
                    Width = ListViewColumnWidthInitial,
                    DataType = typeof(double),
                    FillsFreeSpace = true,
                },
            };

            this.mToothColorColumns = new BrightIdeasSoftware.OLVColumn[]
            {
                new BrightIdeasSoftware.OLVColumn()
                {
                    // Swatch image and text are computed for each row by GetToothColorAspectImage
                    // and GetToothColorAspectId.
                    ImageGetter = this.GetToothColorAspectImage,
                    AspectGetter = this.GetToothColorAspectId,
                    MinimumWidth = ListViewColumnWidthMinimum,
                    Width = ListViewColumnWidthInitial,
                    FillsFreeSpace = true,
                },
            };

            InitializeComponent();

            // Profile rows reserve a 30 x 18 slot for the icons drawn in GetProfileIcon.
            ProfileOLV_HasIcons = true;
            ProfileOLV_IconSize = new Size(30, sItemHeight);

            InitializeButtonImages();
            Globals.SetLabelFont(this);

            CopyMultipleAllowed = true;

            // Basis height is two scaled standard row heights plus the data table's absolute
            // height plus 125 scaled pixels; the += on its own value doubles the first term. With
            // a row height of 25, scale 1 and a table of 107, this gives 25 + 25 + 107 + 125 =
            // 282.
            mBasisSize.Height = (int)(Globals.CustomTableLayoutPanelRowHeight * CurrentScalingFactor.Height);
            mBasisSize.Height += mBasisSize.Height + (int)Math.Round(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelData));
            mBasisSize.Height += (int)(125 * CurrentScalingFactor.Height);

            // Runs before any data is loaded, so the permission flags from AppGlobals are applied
            // from the start.
            LoadSettings();

            InitializeButtons();

            InitializeDataControl(groupBoxData);

            InitializeToothColors();

            HideResetButton();
            HideImportButton();
            HidePrintButton();

            // Fills the profile list and selects a row; when there are no schemes it refreshes the
            // data controls with nothing selected instead.
            GetProfiles();

            AllowMultiSelect = true;

            // Attached only now, after all controls carry their start values.
            SetRadioButtonLayerHeightUnitEditInMmCheckedChangedEnabled(true);
        }

        /// <summary>
        /// SetSelectedObjectData detaches the mm handler around a programmatic radio change and
        /// reattaches it here; calls must be paired, or the handler is lost or attached twice.
        /// </summary>
        private void SetRadioButtonLayerHeightUnitEditInMmCheckedChangedEnabled(bool value)
        {
            if (value)
            {
                radioButtonLayerHeightUnitEditInMm.CheckedChanged += RadioButtonLayerHeightUnitEditInMm_CheckedChanged;
            }
            else
            {
                radioButtonLayerHeightUnitEditInMm.CheckedChanged -= RadioButtonLayerHeightUnitEditInMm_CheckedChanged;
            }
        }

        /// <summary>
        /// Both buttons share one tooltip object; the add and remove bitmaps are resized to 18 x 18
        /// before insertion.
        /// </summary>
        private void InitializeButtons()
        {
            ToolTip tooltip = CustomToolTip.CreateCommonToolTip();

            ControlUtil.InsertButtonImage(
                buttonAddLayer,
                GraphicsUtil.ResizeImage(Globals.GetOverlayBitmap("add", true), sItemHeight, sItemHeight)
            );
            tooltip.SetToolTip(
                buttonAddLayer,
                MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_AddLayer", "Add layer")
            );

            ControlUtil.InsertButtonImage(
                buttonRemoveLayer,
                GraphicsUtil.ResizeImage(Globals.GetOverlayBitmap("remove", true), sItemHeight, sItemHeight)
            );
            tooltip.SetToolTip(
                buttonRemoveLayer,
                MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_RemoveLayer", "Remove layer")
            );
        }

        /// <summary>
        /// Suspends the children of each container and then the containers themselves;
        /// ResumeLayoutControl undoes the same set, so the two must be called as a pair.
        /// </summary>
        private void SuspendLayoutControl()
        {
            SetSuspendLayout(CustomTableLayoutPanelData);
            SetSuspendLayout(this.panelContent);
            SetSuspendLayout(this.CustomTableLayoutPanelContent);
            SetSuspendLayout(this.groupBoxData);
            SetSuspendLayout(this);
            this.CustomTableLayoutPanelData.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.SuspendLayout();
        }

        /// <summary>
        /// Returns a detached copy, so edits made to the live scheme during editing leave the
        /// backup untouched.
        /// </summary>
        protected override object GetBackupObject()
        {
            return CopyOfSelectedColorScheme;
        }

        /// <summary>
        /// Overwrites the target in place. It copies the name, builds a fresh layer list through
        /// the target's own CreateNewLayer from each source layer's colors and height, and hands
        /// the same tooth color objects to AddToothColor. Null tooth colors are skipped and layer
        /// order is kept.
        /// </summary>
        private void CopyColorScheme(BlankColorScheme from, BlankColorScheme to)
        {
            to.Name = from.Name;
            to.RemoveAllLayers();
            BlankColorSchemeLayer[] layers = from.GetAllLayers();
            foreach (BlankColorSchemeLayer layer in layers)
            {
                to.AddLayer(to.CreateNewLayer(layer.TopColor, layer.BottomColor, layer.Height));
            }
            to.ClearToothColors();
            Sylenix.Dental.Color[] toothColors = from.GetToothColors();
            if (toothColors != null)
            {
                foreach (Sylenix.Dental.Color toothColor in toothColors)
                {
                    if (toothColor == null) { continue; }
                    to.AddToothColor(toothColor);
                }
            }
        }

        /// <summary>
        /// Builds a new scheme and copies the selected one into it on every read; the result
        /// belongs to no set until it is added to one.
        /// </summary>
        private BlankColorScheme CopyOfSelectedColorScheme
        {
            get
            {
                BlankColorScheme copySelectedColorScheme = new BlankColorScheme();
                CopyColorScheme(this.SelectedColorScheme, copySelectedColorScheme);
                return copySelectedColorScheme;
            }
        }

        /// <summary>
        /// Restores the edited object from mEditedObjectBackup by copying the backup's name, layers
        /// and tooth colors into obj. If either one is not a BlankColorScheme, nothing happens and
        /// no message appears.
        /// </summary>
        protected override void ResetDataFromBackupObject(object obj)
        {
            if (obj == null || this.mEditedObjectBackup == null) return;

            // no failure wanted, i.e. any issue with savety is unwanted because there is no user interaction possible
            BlankColorScheme backup;
            if ((backup = mEditedObjectBackup as BlankColorScheme) == null) { return; }
            BlankColorScheme currentColorScheme;
            if ((currentColorScheme = obj as BlankColorScheme) == null) { return; }
            CopyColorScheme(backup, currentColorScheme);
        }

        /// <summary>
        /// Resumes the same controls that SuspendLayoutControl suspended, children first, then lays
        /// out the panel and repaints the data table.
        /// </summary>
        private void ResumeLayoutControl()
        {
            SetResumeLayout(this.CustomTableLayoutPanelData);
            SetResumeLayout(this.panelContent);
            SetResumeLayout(this.CustomTableLayoutPanelContent);
            SetResumeLayout(this.groupBoxData);
            SetResumeLayout(this);
            this.CustomTableLayoutPanelData.ResumeLayout();
            this.panelContent.ResumeLayout();
            this.CustomTableLayoutPanelContent.ResumeLayout();
            this.groupBoxData.ResumeLayout();
            ResumeLayout(true);
            CustomTableLayoutPanelData.Refresh();
        }

        /// <summary>
        /// Suspends only the direct children; deeper controls are reached by naming their
        /// containers in SuspendLayoutControl.
        /// </summary>
        private void SetSuspendLayout(Control ctrl)
        {
            if (ctrl != null)
            {
                foreach (var childControl in ctrl.Controls)
                {
                    if (childControl != null)
                    {
                        ((Control)childControl).SuspendLayout();
                    }
                }
            }
        }

        private void SetResumeLayout(Control ctrl)
        {
            if (ctrl != null)
            {
                foreach (var childControl in ctrl.Controls)
                {
                    if (childControl != null)
                    {
                        ((Control)childControl).ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Reads two flags from AppGlobals: without colorSchemeEdit SetNoEdit is called, and
        /// without colorSchemeCreateDel SetNoCreateDelete is called. The casts require both values
        /// to be stored as bool. With no AppGlobals instance, neither restriction is applied.
        /// </summary>
        private void LoadSettings()
        {
            if (AppGlobals.Instance() != null)
            {
                bool colorSchemeEdit = (bool)AppGlobals.Instance().GetValue("colorSchemeEdit");
                if (!colorSchemeEdit)
                {
                    SetNoEdit();
                }

                colorSchemeEdit = (bool)AppGlobals.Instance().GetValue("colorSchemeCreateDel");
                if (!colorSchemeEdit)
                {
                    SetNoCreateDelete();
                }
            }
        }

        /// <summary>
        /// Rebuilds the profile list while trying to keep the same row index selected.
        /// </summary>
        protected override void GetProfiles()
        {
            // Only a single selection is remembered; with several rows or none selected, row 0 is
            // chosen after reloading.
            int selectedIndex = 0;
            if (profileOLV != null && profileOLV.GetItemCount() > 0 && profileOLV.SelectedIndices.Count == 1)
            {
                selectedIndex = profileOLV.SelectedIndex;
            }

            profileOLV.ClearObjects();

            BlankColorScheme[] colorSchemes = ColorSchemeSet.GetAll();
            if (colorSchemes != null && colorSchemes.Length > 0)
            {
                // Sorted with BlankColorScheme's own comparison before listing.
                Array.Sort(colorSchemes);

                foreach (BlankColorScheme colorScheme in colorSchemes)
                {
                    if (colorScheme == null) { continue; }
                    // Schemes with IsLocalOnly are shown blue and italic, all others black and
                    // regular; the row text comes from ColorSchemeNameComplete.
                    profileOLV.AddObject(new ProfileItem(
                        colorScheme,
                        colorScheme.Name,
                        ColorSchemeNameComplete(colorScheme),
                        colorScheme.IsLocalOnly ? System.Drawing.Color.Blue : System.Drawing.Color.Black,
                        colorScheme.IsLocalOnly ? FontStyle.Italic : FontStyle.Regular));
                }

                // If rows were removed and the old index is now past the end, the selection falls
                // back to row 0; for example, index 5 with only 5 rows left selects row 0.
                if (selectedIndex < profileOLV.GetItemCount())
                {
                    profileOLV.SelectedIndex = selectedIndex;
                }
                else
                {
                    profileOLV.SelectedIndex = 0;
                }

                profileOLV.EnsureVisible(profileOLV.SelectedIndex);
                UpdateOLVSize();
            }
            else
            {
                SetSelectedObjectData();
            }
        }

        /// <summary>
        /// Builds the row text as the name, then ' - [', then either the all-colors text or 'Tooth
        /// colors: ' followed by the color names joined with ', ', then ']'. A scheme 'Base' with
        /// colors A1 and A2 gives 'Base - [Tooth colors: A1, A2]'. For both the scheme and its
        /// colors the display name is preferred over the name.
        /// </summary>
        private string ColorSchemeNameComplete(BlankColorScheme colorScheme)
        {
            if (colorScheme == null) return String.Empty;

            System.Text.StringBuilder colorSchemeNameInList = new System.Text.StringBuilder();

            if (!String.IsNullOrEmpty(colorScheme.ObjectDisplayName)) { colorSchemeNameInList.Append(colorScheme.ObjectDisplayName); }
            else if (!String.IsNullOrEmpty(colorScheme.Name)) { colorSchemeNameInList.Append(colorScheme.Name); }

            colorSchemeNameInList.Append(" - [");

            if (colorScheme.AllToothColorsSupported)
            {
                colorSchemeNameInList.Append(MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_AllToothColors", "All tooth colors"));
            }
            else
            {
                colorSchemeNameInList.Append(MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_ToothColors", "Tooth colors"));
                colorSchemeNameInList.Append(": ");
                Sylenix.Dental.Color[] colorSchemeToothColors = colorScheme.GetToothColors();
                if (colorSchemeToothColors != null)
                {
                    // True until the first name is written, so the separator goes only between
                    // names; null colors add neither a name nor a separator.
                    bool firstAdded = true;
                    foreach (Sylenix.Dental.Color toothColor in colorSchemeToothColors)
                    {
                        if (toothColor == null) { continue; }
                        if (!firstAdded) colorSchemeNameInList.Append(", ");
                        if (!String.IsNullOrEmpty(toothColor.ObjectDisplayName)) { colorSchemeNameInList.Append(toothColor.ObjectDisplayName); }
                        else if (!String.IsNullOrEmpty(toothColor.Name)) { colorSchemeNameInList.Append(toothColor.Name); }
                        firstAdded = false;
                    }
                }
            }

            colorSchemeNameInList.Append("]");
            return colorSchemeNameInList.ToString();
        }

        /// <summary>
        /// Chooses which scheme the data controls work on: the edited object while editing,
        /// mNewColorScheme while creating, otherwise the scheme behind the selected profile row,
        /// else null. While mEditedObject holds a scheme in edit mode, changing the list selection
        /// does not redirect layer changes.
        /// </summary>
        private BlankColorScheme SelectedColorScheme
        {
            get
            {
                if (mInEditMode && !mInNewMode && mEditedObject != null && mEditedObject.ItemObject is BlankColorScheme)
                {
                    return mEditedObject.ItemObject as BlankColorScheme;
                }
                else if (!mInEditMode && mInNewMode && mNewColorScheme != null)
                {
                    return mNewColorScheme;
                }
                else if (this.profileOLV != null && this.profileOLV.SelectedObject != null && this.profileOLV.SelectedObject is ProfileItem && (this.profileOLV.SelectedObject as ProfileItem).ItemObject != null)
                {
                    return (this.profileOLV.SelectedObject as ProfileItem).ItemObject as BlankColorScheme;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// A false base result means nothing is shown and the controls stay as they are. Otherwise
        /// the unit returns to percent, the virtual height to 10, and the layer table, preview and
        /// tooth color checks are reloaded.
        /// </summary>
        protected override bool SetSelectedObjectData()
        {
            if (!base.SetSelectedObjectData())
            {
                return false;
            }
            else
            {
                // The handler is detached so that switching back to percent skips the mm handler;
                // the column and row updates it would make are done explicitly below.
                SetRadioButtonLayerHeightUnitEditInMmCheckedChangedEnabled(false);
                radioButtonLayerHeightUnitEditInPercent.Checked = true;
                SetRadioButtonLayerHeightUnitEditInMmCheckedChangedEnabled(true);

                UpdateColumnsVisibility();
                // If the value changes, ValueChanged pushes it into the rows still listed; those
                // rows are replaced further down anyway.
                numericUpDownVirtualBlankHeight.Value = DefaultVirtualBlankHeight;
                UpdateNumericUpDownVirtualBlankHeightEnabled();

                // Only with one valid row are the toolbar edit, delete and export buttons enabled.
                // Otherwise the layers still come from SelectedColorScheme, which in new mode is
                // the new scheme, and all tooth colors are unchecked.
                if (IsExactlyOneValidItemSelected())
                {
                    SuspendLayoutControl();

                    if (SelectedColorScheme == null) { return false; }

                    SetValuesFromColorSchemeLayers();
                    GetToothColors(SelectedColorScheme);

                    this.mToolBar.EnableEditButton(true);
                    this.mToolBar.EnableDeleteButton(true);
                    this.mToolBar.EnableExportButton(true);

                    ResumeLayoutControl();
                }
                else
                { 
                    SetValuesFromColorSchemeLayers();
                    GetToothColors(null);
                }

                return true;
            }
        }

        /// <summary>
        /// Throws away all rows and makes one LayerViewModel per layer of SelectedColorScheme, in
        /// layer order, each given the current virtual height. A property change on any row redraws
        /// the preview. With no scheme or no layers, the table is left empty.
        /// </summary>
        private void SetValuesFromColorSchemeLayers(bool updatePreview = true)
        {
            listViewLayers.BeginUpdate();
            listViewLayers.ClearObjects();

            BlankColorSchemeLayer[] layers = this.SelectedColorScheme?.GetAllLayers();
            if (layers != null && layers.Length > 0)
            {
                double virtualBlankHeight = (double)numericUpDownVirtualBlankHeight.Value;
                foreach (var layer in layers)
                {
                    LayerViewModel viewModel = new LayerViewModel(layer, virtualBlankHeight);
                    viewModel.PropertyChanged += ViewModel_PropertyChanged;
                    listViewLayers.AddObject(viewModel);
                }
            }

            listViewLayers.EndUpdate();

            if (updatePreview)
            {
                UpdateLayersPreview();
            }
        }

        private void ViewModel_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateLayersPreview();
        }

        /// <summary>
        /// Redraws the preview from the rows in table order, so it follows the table rather than
        /// the scheme; RgbColor channels become opaque drawing colors.
        /// </summary>
        private void UpdateLayersPreview()
        {
            layersPreview.BeginUpdate();
            layersPreview.Clear();

            if (listViewLayers.Objects != null)
            {
                foreach (LayerViewModel viewModel in listViewLayers.Objects)
                {
                    layersPreview.AddLayer(
                        viewModel.Height,
                        System.Drawing.Color.FromArgb(viewModel.TopColor.Red, viewModel.TopColor.Green, viewModel.TopColor.Blue),
                        System.Drawing.Color.FromArgb(viewModel.BottomColor.Red, viewModel.BottomColor.Green, viewModel.BottomColor.Blue)
                    );
                }
            }

            layersPreview.EndUpdate();
        }

        /// <summary>
        /// Pressing New while already creating discards the unsaved scheme, and pressing it while
        /// idle starts a fresh one for SelectedColorScheme to return. In edit mode the field is
        /// left alone. The base handling runs in every case.
        /// </summary>
        protected override void buttonNew_Click(System.Object sender, System.EventArgs e)
        {
            if (mInNewMode)
            {
                mNewColorScheme.Dispose();
                mNewColorScheme = null;
            }
            else if (!mInEditMode && !mInNewMode)
            {
                mNewColorScheme = new BlankColorScheme();
            }

            base.buttonNew_Click(sender, e);
        }

        /// <summary>
        /// Steps in order: name check, layer checks on the new scheme, trimmed name and checked
        /// tooth colors written in, mm heights rescaled to percent, then the scheme is added and
        /// everything saved. If saving throws, the scheme is taken out of the set again and the
        /// list reloaded.
        /// </summary>
        protected override bool CreateNewObject()
        {
            // check for empty or double name
            if (textBoxNewSettingName == null || !CheckForEmptyOrDuplicateName(new LocString("Form_Settings_ColorScheme_CannotCreateColorScheme", "Cannot create color scheme '[p1]', the name is already in use."))) { return false; }
            if (!ValidateParameters()) { return false; }

            // Covers a create without a prior New click, when mNewColorScheme is still null.
            if (mNewColorScheme == null) { mNewColorScheme = new BlankColorScheme(); }

            // error checking for all created objects
            if (mNewColorScheme == null)
            {
                Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_NewObjectError", "Unknown error during color scheme creation process."), MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                return false;
            }

            mNewColorScheme.Name = this.textBoxNewSettingName.Text.Trim();
            mNewColorScheme.ClearToothColors();
            if (listViewToothColors.CheckedObjects != null)
            {
                foreach (object checkedObj in listViewToothColors.CheckedObjects)
                {
                    Sylenix.Dental.Color existingToothColor = checkedObj as Sylenix.Dental.Color;
                    if (existingToothColor == null) { continue; }
                    mNewColorScheme.AddToothColor(existingToothColor);
                }
            }

            // In mm mode the heights are free values; they are rescaled here so the rows add up to
            // 100 before saving.
            if (radioButtonLayerHeightUnitEditInMm.Checked)
            {
                NormalizeLayersTo100Percent();
            }

            ColorSchemeSet.AddBlankColorScheme(mNewColorScheme);
            try
            {
                ColorSchemeSet.SaveAll();
            }
            catch(Exception ex)
            {
                Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                ColorSchemeSet.RemoveBlankColorScheme(mNewColorScheme);
                GetProfiles();
                return false;
            }

            GetProfiles();
            // Reselects the new scheme so it is the one shown after the reload.
            SelectItem(mNewColorScheme);

            return true;
        }

        /// <summary>
        /// Checks the layers of SelectedColorScheme; no scheme counts as valid. It fails with a
        /// message for zero layers and for more than mMaxLayers: with a maximum of 8 and 10 layers,
        /// the message asks for 2 to be removed. In percent mode only, it also fails when heights
        /// miss 100 by more than DoubleAccuracy; three layers of 33.3 sum to 99.9 and fail. Any
        /// exception becomes a message and a failed check.
        /// </summary>
        private bool ValidateParameters()
        {
            if (SelectedColorScheme == null) { return true; }

            try
            {
                BlankColorSchemeLayer[] layers = SelectedColorScheme.GetAllLayers();
                int layerCount = layers != null ? layers.Length : 0;

                if (layerCount == 0)
                {
                    Globals.ShowMessageBox(new LocString("Form_Settings_ColorScheme_Msg_AddLayer", "Please add at least 1 layer before applying").GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                    return false;
                }
                if (layerCount > mMaxLayers)
                {
                    LocString locString = new LocString("Form_Settings_ColorScheme_Msg_LayerCount", "The maximum number of layers is [p1].\nPlease remove at least [p2] layer(s) before applying.");
                    locString.InsertParameter("p1", mMaxLayers.ToString());
                    locString.InsertParameter("p2", layerCount - mMaxLayers);
                    Globals.ShowMessageBox(locString.GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                    return false;
                }
                // validate sum of percent is 100
                if (radioButtonLayerHeightUnitEditInPercent.Checked && Math.Abs(layers.Sum(l => l.Height) - 100) > DoubleAccuracy)
                {
                    Globals.ShowMessageBox(new LocString("Form_Settings_ColorScheme_Msg_LayerHeights", "Please make sure layer heights sum up to 100%").GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                    return false;
                }
            }
            catch(Exception ex)
            {
                Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                return false;
            }            

            return true;
        }

        /// <summary>
        /// The base call must succeed first; then the layers are checked, and the name and checked
        /// tooth colors are written straight into the edited scheme before saving. Success and save
        /// errors both end with a reload that reselects the scheme.
        /// </summary>
        protected override bool EditSelectedObject()
        {
            if (!base.EditSelectedObject() || mEditedObject == null) { return false; }
            if (!ValidateParameters()) { return false; }

            BlankColorScheme blankColorScheme = mEditedObject.ItemObject as BlankColorScheme;

            blankColorScheme.Name = this.textBoxNewSettingName.Text;
            blankColorScheme.ClearToothColors();
            foreach (object checkedObj in listViewToothColors.CheckedObjects)
            {
                Sylenix.Dental.Color existingToothColor = checkedObj as Sylenix.Dental.Color;
                if (existingToothColor == null) { continue; }
                blankColorScheme.AddToothColor(existingToothColor);
            }

            if (radioButtonLayerHeightUnitEditInMm.Checked)
            {
                NormalizeLayersTo100Percent();
            }

            try
            {
                ColorSchemeSet.SaveAll();
            }
            catch (Exception ex)
            {
                Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                GetProfiles();
                SelectItem(blankColorScheme);
                return false;
            }

            GetProfiles();
            SelectItem(blankColorScheme);

            return true;
        }

        /// <summary>
        /// Scales every row so its height is a percentage of the total, rounds each with
        /// Round.Round1, then adjusts in steps of 0.1 until the sum lies between 99.99 and 100.01.
        /// If the sum is too low, 0.1 is added to rows from the first on; if too high, 0.1 is taken
        /// from rows starting at the last, and the order flips on every outer pass. Each loop
        /// returns as soon as the sum crosses its bound.
        /// </summary>
        private void NormalizeLayersTo100Percent()
        {
            if (listViewLayers.Objects == null) { return; }

            List<LayerViewModel> viewModels = new List<LayerViewModel>();
            foreach (var viewModel in listViewLayers.Objects)
            {
                viewModels.Add(viewModel as LayerViewModel);
            }

            var overallHeight = viewModels.Sum(l => l.Height);
            // Example: heights of 2, 2 and 2 mm give 33.33 each. If Round1 turns that into 33.3,
            // the sum of 99.9 is below 99.99, so the first row becomes 33.4 and the sum of 100.0
            // ends the loop.
            viewModels.ForEach(l => l.Height = Round.Round1(l.Height * 100 / overallHeight));

            overallHeight = viewModels.Sum(l => l.Height);
            while (overallHeight < 99.99)
            {
                foreach (var viewModel in viewModels)
                {
                    viewModel.Height += 0.1;
                    overallHeight = viewModels.Sum(l => l.Height);
                    if (overallHeight > 99.99) { return; }
                }
            }

            while (overallHeight > 100.01)
            {
                // Reverse acts only on the local list; the rows in the table keep their order.
                viewModels.Reverse();
                foreach (var viewModel in viewModels)
                {
                    viewModel.Height -= 0.1;
                    overallHeight = viewModels.Sum(l => l.Height);
                    if (overallHeight < 100.01) { return; }
                }
            }
        }

        protected override string PanelLabel
        {
            get
            {
                return MultiLanguageUtil.TranslateStringID("Form_Settings_BlankTypes_ColorSchemes", "Color schemes");
            }
        }

        /// <summary>
        /// Keeps the window from redrawing while the layer buttons are brought in line with the
        /// table; the lock is released in finally. Nothing is updated unless one profile row is
        /// selected or an object is being edited.
        /// </summary>
        protected override void StartEdit()
        {
            try
            {
                Globals.LockWindowUpdate(this.Handle);

                if ((this.profileOLV != null && this.profileOLV.SelectedIndices.Count == 1) || this.mEditedObject != null)
                {
                    BlankColorScheme colorScheme = null;
                    if (this.profileOLV.SelectedObject != null && this.profileOLV.SelectedObject is ProfileItem && (this.profileOLV.SelectedObject as ProfileItem).ItemObject != null)
                    {
                        colorScheme = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as BlankColorScheme;
                    }
                    else
                    {
                        if (this.mEditedObject != null && this.mEditedObject.ItemObject != null)
                        {
                            colorScheme = this.mEditedObject.ItemObject as BlankColorScheme;
                        }
                    }
                    UpdateLayerButtonsEnabled();
                }
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// Add needs room below mMaxLayers and at most one selected row; remove needs any
        /// selection; up and down need exactly one row that is not already first or last. With 3
        /// rows and row 2 selected, down is off because 2 &lt; 2 is false.
        /// </summary>
        private void UpdateLayerButtonsEnabled()
        {
            int itemCount = listViewLayers.GetItemCount();
            int selectedObjectsCount = listViewLayers.SelectedObjects.Count;
            int selectedIndex = listViewLayers.SelectedIndex;

            buttonAddLayer.Enabled = itemCount < mMaxLayers && selectedObjectsCount < 2;
            buttonRemoveLayer.Enabled = selectedObjectsCount > 0;
            buttonMoveLayerUp.Enabled = selectedObjectsCount == 1 && selectedIndex > 0;
            buttonMoveLayerDown.Enabled = selectedObjectsCount == 1 && selectedIndex < itemCount - 1;
        }

        /// <summary>
        /// Locks redraw while the layer column's layout mode is resumed and laid out, then hands
        /// over to the base end-of-edit handling.
        /// </summary>
        protected override void EndEdit()
        {
            try
            {
                Globals.LockWindowUpdate(this.Handle);

                if ((this.profileOLV != null && this.profileOLV.SelectedIndices.Count == 1) || this.mEditedObject != null)
                {
                    BlankColorScheme colorScheme = null;
                    if (this.profileOLV.SelectedObject != null && this.profileOLV.SelectedObject is ProfileItem && (this.profileOLV.SelectedObject as ProfileItem).ItemObject != null)
                    {
                        colorScheme = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as BlankColorScheme;
                    }
                    else
                    {
                        if (this.mEditedObject != null && this.mEditedObject.ItemObject != null)
                        {
                            colorScheme = this.mEditedObject.ItemObject as BlankColorScheme;
                        }
                    }
                }

                this.CustomTableLayoutPanelContent.ResumeLayoutMode();
                this.PerformLayout();
                // Shrinking and restoring the width by one pixel raises two resizes, which makes
                // the docked children lay themselves out again.
                this.Width -= 1;
                this.Width += 1;

                base.EndEdit();
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        /// <summary>
        /// After create and edit, the data controls are reloaded from whatever is selected now.
        /// </summary>
        protected override void Post_CreateNewObject()
        {
            SetSelectedObjectData();
        }

        protected override void Post_EditSelectedObject()
        {
            SetSelectedObjectData();
        }

        /// <summary>
        /// Only a single selected row is copied here. The copy gets copyName and is added and
        /// saved; if saving throws, it is taken out of the set again. Reloading and reselecting
        /// then show the new scheme.
        /// </summary>
        protected override bool CopySelectedObject(string copyName)
        {
            if (profileOLV != null && profileOLV.SelectedIndices.Count == 1)
            {
                BlankColorScheme newColorSchemeFromSelected = CopyOfSelectedColorScheme;
                if (newColorSchemeFromSelected == null)
                {
                    Globals.ShowMessageBox(
                        MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_NewObjectError", "Unknown error during color scheme creation process."),
                        MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                        InfoBox.InformationBoxButtons.OK,
                        InfoBox.InformationBoxIcon.Error
                    );
                    GetProfiles();
                    return false;
                }

                newColorSchemeFromSelected.Name = copyName;
                try
                {
                    ColorSchemeSet.AddBlankColorScheme(newColorSchemeFromSelected);
                    ColorSchemeSet.SaveAll();
                }
                catch (Exception ex)
                {
                    Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                    ColorSchemeSet.RemoveBlankColorScheme(newColorSchemeFromSelected);
                    GetProfiles();
                    return false;
                }
                GetProfiles();
                SelectItem(newColorSchemeFromSelected);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies every selected scheme, taking names from copyNames in order. An empty name skips
        /// that scheme and uses up its place. All copies are saved at once. Afterwards the
        /// copies are found again by name and selected. Scrolling to the last copy and then to the
        /// first leaves the whole range in view, where space allows.
        /// </summary>
        protected override bool CopySelectedObjects(List<string> copyNames)
        {
            if (profileOLV.SelectedObjects != null && copyNames != null)
            {
                string firstNewName = String.Empty;
                // Index into copyNames; it advances for each copied or skipped name, but not for
                // null rows or rows whose profile item holds no object. With A, B and C selected
                // and names 'A2', '' and 'C2', A is copied as A2, B is skipped and C is copied as
                // C2.
                int copyNameIndex = 0;
                foreach (object obj in profileOLV.SelectedObjects)
                {
                    if (obj == null) { continue; }
                    string copyName = copyNames.Count > copyNameIndex ? copyNames[copyNameIndex] : String.Empty;
                    if (String.IsNullOrEmpty(copyName)) { copyNameIndex++; continue; }
                    if (String.IsNullOrEmpty(firstNewName)) { firstNewName = copyName; }

                    ProfileItem profile;
                    if ((profile = obj as ProfileItem) == null || profile.ItemObject == null) { continue; }

                    BlankColorScheme blankColorScheme;
                    if ((blankColorScheme = profile.ItemObject as BlankColorScheme) != null)
                    {
                        // CopyColorScheme overwrites the name with the source's, which is why
                        // copyName is written again afterwards.
                        BlankColorScheme newBlankColorScheme = ColorSchemeSet.CreateNew(copyName);
                        CopyColorScheme(blankColorScheme, newBlankColorScheme);
                        newBlankColorScheme.Name = copyName;
                        ColorSchemeSet.AddBlankColorScheme(newBlankColorScheme);
                    }
                    copyNameIndex++;
                }

                try
                {
                    ColorSchemeSet.SaveAll();
                }
                catch (Exception ex)
                {
                    Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                    GetProfiles();
                    return false;
                }

                GetProfiles();

                // Copies are found again by ItemName in the reloaded list; for each name the first
                // matching row wins, and names without a match are left out.
                List<ProfileItem> newItems = new List<ProfileItem>();
                foreach (var copyName in copyNames)
                {
                    if (String.IsNullOrEmpty(copyName)) { continue; }

                    ProfileItem foundItem = null;
                    foreach (var item in profileOLV.Objects)
                    {
                        if (item == null) { continue; }
                        ProfileItem profileItem;
                        if ((profileItem = item as ProfileItem) == null) { continue; }
                        if (profileItem.ItemName == copyName) { foundItem = profileItem; break; }
                    }

                    if (foundItem != null) { newItems.Add(foundItem); }
                }

                profileOLV.SelectedObjects?.Clear();
                profileOLV.SelectedObjects = newItems;

                if (newItems.Count > 0)
                {
                    profileOLV.EnsureModelVisible(newItems[newItems.Count - 1]);
                    profileOLV.EnsureModelVisible(newItems[0]); /* scroll view to first item */
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only BlankColorScheme objects are exported; anything else, or a null exporter, is
        /// ignored.
        /// </summary>
        protected override void Export(HDDBExport hddbExport, object obj)
        {
            BlankColorScheme myColorScheme;
            if ((myColorScheme = obj as BlankColorScheme) == null) { return; }
            hddbExport?.ExportObject(myColorScheme);
        }

        protected override void DeleteGetWarningMessagesSingle(ref LocString locStrMsg, Object obj)
        {
            BlankColorScheme blankColorScheme;
            if ((blankColorScheme = obj as BlankColorScheme) != null)
            {
                locStrMsg = new LocString("Form_Settings_ColorScheme_DeleteType", "Delete the color scheme '[p1]' ?");
                locStrMsg.InsertParameter("p1", blankColorScheme.Name);
            }
        }

        protected override void DeleteGetWarningMessagesMultiple(ref LocString locStrMsg)
        {
            locStrMsg = new LocString("Form_Settings_ColorScheme_DeleteTypes", "Delete all selected color schemes?");
        }

        /// <summary>
        /// Refuses to delete a scheme that any blank type refers to, comparing with ==, and names
        /// that blank type in the message. A new BlankTypeSet is read on each call. Otherwise the
        /// scheme is removed from the set in memory only; DeleteSaveToDatabase writes the change.
        /// </summary>
        protected override bool DeleteSingleObject(Object obj)
        {
            BlankColorScheme myColorScheme;
            bool isValid = ((myColorScheme = obj as BlankColorScheme) != null && ColorSchemeSet != null);
            if (isValid)
            {
                BlankTypeSet myBlankTypes = new BlankTypeSet();
                if (myBlankTypes != null)
                {
                    BlankType[] blankTypes = myBlankTypes.GetAll();
                    if (blankTypes != null && blankTypes.Length > 0)
                    {
                        foreach (var type in blankTypes)
                        {
                            if (type.ColorScheme == myColorScheme)
                            {
                                LocString errMsg = new LocString("Form_Settings_ColorScheme_DeleteColorScheme_Cannot", "The color scheme '[p1]' cannot be deleted!\nIt is connected to the blank type '[p2]'.");
                                errMsg.InsertParameter("p1", myColorScheme.Name);
                                errMsg.InsertParameter("p2", type.Name);
                                LocString errTitle = new LocString("Msg_Title_Error", "Error");
                                Globals.ShowMessageBox(errMsg.GetString(), errTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
                ColorSchemeSet.RemoveBlankColorScheme(myColorScheme);
                return true;
            }
            return false;
        }

        protected override void DeleteSaveToDatabase()
        {
            if (ColorSchemeSet != null)
            {
                ColorSchemeSet.SaveAll();
            }
        }

        protected override void DeleteDoneUpdateList()
        {
            GetProfiles();
        }

        /// <summary>
        /// Puts a scheme back into the set in memory; like removal, it is stored only when SaveAll
        /// runs.
        /// </summary>
        protected override void DeleteAddToDatabase(Object obj)
        {
            BlankColorScheme myColorScheme;
            bool isValid = ((myColorScheme = obj as BlankColorScheme) != null && ColorSchemeSet != null);
            if (isValid)
            {
                ColorSchemeSet.AddBlankColorScheme(myColorScheme);
            }
        }

        private void ButtonAddLayer_Click(object sender, EventArgs e)
        {
            AddLayer();
            UpdateLayerButtonsEnabled();
            UpdateNumericUpDownVirtualBlankHeightEnabled();
        }

        /// <summary>
        /// Inserts a new layer right after the selected row, or after the last row when none is
        /// selected, and selects it. Its top color repeats the bottom color of the row above, and
        /// its bottom color repeats the top color of the row below, with white at an open end. Its
        /// height fills up to 100: rows of 40 and 50 give 10, and rows already summing to 100 or
        /// more give 0.1.
        /// </summary>
        private void AddLayer()
        {
            listViewLayers.BeginUpdate();

            // Index of the last row, or -1 for an empty table; an empty table therefore gives
            // height 100 and two white colors.
            int itemCount = listViewLayers.GetItemCount() - 1;
            int selectedLayerIndex = listViewLayers.SelectedIndex;

            if (selectedLayerIndex == -1)
            {
                selectedLayerIndex = itemCount;
            }

            // A lazy view over the current rows; it is read before the table is rebuilt, so it
            // still sees the old rows.
            IEnumerable<LayerViewModel> viewModels = listViewLayers.Objects?.Cast<LayerViewModel>();
            double height = 100;
            if (selectedLayerIndex > -1)
            {
                height -= viewModels.Sum(l => l.Height);
                height = Math.Max(height, 0.1);
            }

            RgbColor topColor = selectedLayerIndex > -1 
                ? viewModels.ElementAt(selectedLayerIndex).BottomColor 
                : new RgbColor(255, 255, 255);

            // Compares with the row count minus one, so only a selected row that has a row below
            // it borrows that row's top color.
            RgbColor bottomColor = selectedLayerIndex < listViewLayers.GetItemCount() - 1 
                ? viewModels.ElementAt(selectedLayerIndex + 1).TopColor 
                : new RgbColor(255, 255, 255);

            BlankColorSchemeLayer newLayerItem = SelectedColorScheme.CreateNewLayer(topColor, bottomColor, height);
            // Appending and inserting differ only in the scheme call; both leave
            // selectedLayerIndex on the new layer's position.
            if (selectedLayerIndex == itemCount)
            {
                SelectedColorScheme.AddLayer(newLayerItem);
                selectedLayerIndex += 1;
            }
            else
            {
                SelectedColorScheme.InsertLayer(newLayerItem, selectedLayerIndex += 1);
            }

            // The table is rebuilt from the scheme so the new row appears in place; this also
            // redraws the preview.
            SetValuesFromColorSchemeLayers();

            listViewLayers.SelectedIndex = selectedLayerIndex;
            EnsureSelectedLayerVisible();

            listViewLayers.EndUpdate();
        }

        private void ButtonRemoveLayer_Click(Object sender, EventArgs e)
        {
            RemoveSelectedLayers();
            UpdateLayerButtonsEnabled();
            UpdateNumericUpDownVirtualBlankHeightEnabled();
        }

        private void ButtonMoveLayerUp_Click(Object sender, EventArgs e)
        {
            MoveSelectedLayerUp();
            UpdateLayerButtonsEnabled();
            UpdateLayersPreview();
        }

        /// <summary>
        /// Swaps the selected layer with the one above it in the scheme and moves the row to match,
        /// without rebuilding the table. SwapLayers(i--, i) passes the old index and then the
        /// decremented one: with row 2 selected, it swaps 2 and 1 and the row ends at index 1.
        /// </summary>
        private void MoveSelectedLayerUp()
        {
            int selectedLayerIndex = listViewLayers.SelectedIndex;

            if (selectedLayerIndex > 0)
            {
                SelectedColorScheme.SwapLayers(selectedLayerIndex--, selectedLayerIndex);
                listViewLayers.MoveObjects(selectedLayerIndex, listViewLayers.SelectedObjects);
                // The row that moved down is refreshed so that its '#' text, taken from the
                // scheme's order, is redrawn.
                listViewLayers.RefreshItem((BrightIdeasSoftware.OLVListItem)listViewLayers.Items[selectedLayerIndex + 1]);
                listViewLayers.SelectedIndex = selectedLayerIndex;

                EnsureSelectedLayerVisible();
            }
        }

        private void ButtonMoveLayerDown_Click(Object sender, EventArgs e)
        {
            MoveSelectedLayerDown();
            UpdateLayerButtonsEnabled();
            UpdateLayersPreview();
        }

        /// <summary>
        /// Moving row i down is done as moving row i + 1 up. With row 1 of 3 selected, row 2 is
        /// selected and swapped with 1, then row 2 is selected again so the layer that went down
        /// stays selected.
        /// </summary>
        private void MoveSelectedLayerDown()
        {
            int selectedLayerIndex = listViewLayers.SelectedIndex;

            if (selectedLayerIndex < listViewLayers.GetItemCount())
            {
                listViewLayers.SelectedIndex = ++selectedLayerIndex;
                MoveSelectedLayerUp();
                listViewLayers.SelectedIndex = selectedLayerIndex;

                EnsureSelectedLayerVisible();
            }
        }

        /// <summary>
        /// Removes every selected layer from the scheme by its row index, walking the selection
        /// from its end. When the selection is in row order, higher indices go first and the lower
        /// ones still point at the same layers. The table is not rebuilt until all are removed.
        /// </summary>
        private void RemoveSelectedLayers()
        {
            // Saved because the rebuild below clears the table. Its Y is multiplied by the row
            // height when scrolling back, so a Y of 5 with 18-pixel rows scrolls 90 pixels.
            Point scrollDistance = listViewLayers.LowLevelScrollPosition;
            for (int scanIndex = listViewLayers.SelectedObjects.Count - 1; scanIndex >= 0; scanIndex--)
            {
                int index = listViewLayers.IndexOf(listViewLayers.SelectedObjects[scanIndex]);
                if (index < 0) { continue; }
                SelectedColorScheme.RemoveLayer(index);
            }

            SetValuesFromColorSchemeLayers();

            if (listViewLayers.GetItemCount() > 0)
            {
                Rectangle r = listViewLayers.GetItemRect(0);
                int itemHeight = r.Height;
                listViewLayers.LowLevelScroll(0, scrollDistance.Y * itemHeight);
            }
        }

        /// <summary>
        /// No tooltip when cell editing is off, or for a column without an aspect name such as '#'.
        /// The color and height columns get a double-click hint.
        /// </summary>
        private void OnCellToolTipShowing(Object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e)
        {
            if (((BrightIdeasSoftware.ObjectListView)sender).CellEditActivation == BrightIdeasSoftware.ObjectListView.CellEditActivateMode.None ||
                String.IsNullOrEmpty(e.Column.AspectName)) { return; }

            if (StringUtil.EqualsNonCaseSensitive(e.Column.AspectName, AspectNameTopColor))
            {
                e.Text = MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_TopColorTooltip", "Double click to change top color value");
            }
            else if (StringUtil.EqualsNonCaseSensitive(e.Column.AspectName, AspectNameBottomColor))
            {
                e.Text = MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_BottomColorTooltip", "Double click to change bottom color value");
            }
            else if (StringUtil.EqualsNonCaseSensitive(e.Column.AspectName, AspectNameHeight)
                     || StringUtil.EqualsNonCaseSensitive(e.Column.AspectName, AspectNameHeightInMm))
            {
                e.Text = MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_HeightTooltip", "Double click to change height value");
            }
        }

        /// <summary>
        /// Outside edit mode the layer buttons keep their state.
        /// </summary>
        private void OnSelectionChanged(Object sender, EventArgs e)
        {
            if (mInEditMode)
            {
                UpdateLayerButtonsEnabled();
            }
        }

        /// <summary>
        /// Color columns never use an inline editor: a color dialog opens on the row's current
        /// color, a confirmed pick is written to the view model, and the cell edit is cancelled in
        /// every case. Height cells get a NumericUpDown limited to 0.1 to 100 with one decimal
        /// place.
        /// </summary>
        private void OnCellEditStarting(Object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            LayerViewModel viewModel;

            if ((viewModel = e.RowObject as LayerViewModel) == null) { return; }

            if (e.Column == this.mColumnHeaderTopColor || e.Column == this.mColumnHeaderBottomColor)
            {
                ColorDialog myDialog = new ColorDialog();
                myDialog.AllowFullOpen = true;
                myDialog.AnyColor = true;
                myDialog.ShowHelp = false;
                myDialog.SolidColorOnly = true;

                // Seeded only while the static list is still null, from ColorValue of every tooth
                // color; afterwards it keeps whatever custom colors the user left in the dialog.
                if (CustomColors == null)
                {
                    CustomColors = new List<int>();
                    Sylenix.Dental.Color[] colors = ColorSet.GetAll();
                    foreach (var c in colors) { CustomColors.Add(c.ColorValue); }
                }

                myDialog.CustomColors = CustomColors.ToArray();

                if (e.Column == this.mColumnHeaderTopColor)
                {
                    myDialog.Color = System.Drawing.Color.FromArgb(viewModel.TopColor.Red, viewModel.TopColor.Green, viewModel.TopColor.Blue);
                }
                else if (e.Column == this.mColumnHeaderBottomColor)
                {
                    myDialog.Color = System.Drawing.Color.FromArgb(viewModel.BottomColor.Red, viewModel.BottomColor.Green, viewModel.BottomColor.Blue);
                }

                if (myDialog.ShowDialog() == DialogResult.OK)
                {
                    if (myDialog.CustomColors != null)
                    {
                        CustomColors = myDialog.CustomColors.ToList();
                    }

                    if (e.Column == this.mColumnHeaderTopColor)
                    {
                        viewModel.TopColor = new RgbColor(myDialog.Color.R, myDialog.Color.G, myDialog.Color.B);
                    }
                    else if (e.Column == this.mColumnHeaderBottomColor)
                    {
                        viewModel.BottomColor = new RgbColor(myDialog.Color.R, myDialog.Color.G, myDialog.Color.B);
                    }
                }

                // Cancelled even after a pick, because the value is already set on the view model
                // and no inline editor should open.
                e.Cancel = true;
            }
            else if(e.Control is NumericUpDown control)
            {
                control.DecimalPlaces = 1;
                // Columns holds the columns currently shown, so index 3 is whichever height column
                // is in use; only that column gets the 0.1 step.
                if (e.Column == this.listViewLayers.Columns[3])
                {
                    control.Increment = MinimumLayerHeightInMm;
                }
                control.Minimum = MinimumLayerHeightInMm;
                control.Maximum = 100;
            }
        }

        /// <summary>
        /// Height values are rounded with Round.Round1 before they are stored. Cancelled edits and
        /// the color columns, which never reach an editor, are left alone.
        /// </summary>
        private void OnCellEditFinishing(Object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            if (e.Cancel) { return; }

            if (e.Column == this.mColumnHeaderTopColor || e.Column == this.mColumnHeaderBottomColor)
            {
                return;
            }
            else if (e.Column == this.listViewLayers.Columns[3] || e.Column == this.listViewLayers.Columns[4])
            {
                e.NewValue = Round.Round1((e.NewValue as IConvertible).ToDouble(null));
            }
        }

        /// <summary>
        /// The row number is the 1-based position of the row's layer in the scheme, so it follows
        /// the scheme's order. The third layer shows '3', and a layer that is not found shows '0'.
        /// </summary>
        private Object GetAspectId(Object rowObject)
        {
            if (SelectedColorScheme == null) { return null; }

            return (Array.IndexOf(SelectedColorScheme.GetAllLayers(), ((rowObject as LayerViewModel).GetBlankColorSchemeLayer())) + 1).ToString();
        }

        /// <summary>
        /// Display name if present, else the color's name.
        /// </summary>
        private Object GetToothColorAspectId(Object rowObject)
        {
            Sylenix.Dental.Color toothColor = rowObject as Sylenix.Dental.Color;
            if (toothColor == null) { return null; }
            if (!String.IsNullOrEmpty(toothColor.ObjectDisplayName)) { return toothColor.ObjectDisplayName; }
            return toothColor.Name;
        }

        /// <summary>
        /// Draws a 30 x 20 bitmap with a swatch inset 2 pixels and a black frame, caches it per
        /// color and lists it for disposal. After the rectangle shrinks to 29 x 19, the swatch is
        /// 26 x 15. Pens.Black is a shared system pen and is not disposed here.
        /// </summary>
        private Object GetToothColorAspectImage(Object rowObject)
        {
            Sylenix.Dental.Color toothColor = rowObject as Sylenix.Dental.Color;
            if (toothColor == null) { return null; }

            Image cachedImage;
            if (mToothColorImages.TryGetValue(toothColor, out cachedImage)) { return cachedImage; }

            Pen pen = Pens.Black;
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, 30, 20);

            Bitmap graphicsImage = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(graphicsImage))
            {
                r = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);

                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(toothColor.Red, toothColor.Green, toothColor.Blue)))
                {
                    g.FillRectangle(brush, r.X + 2, r.Y + 2, 26, r.Height - 4);
                }
                g.DrawRectangle(pen, r.X + 2, r.Y + 2, 26, r.Height - 4);
            }
            mImagesToRelease.Add(graphicsImage);
            mToothColorImages[toothColor] = graphicsImage;
            return graphicsImage;
        }

        /// <summary>
        /// Passes the new height to every row, then rebuilds the list so the shown values follow.
        /// </summary>
        private void NumericUpDownVirtualBlankHeight_ValueChanged(object sender, EventArgs e)
        {
            SetVirtualBlankHeightValueForAllLayers((double)numericUpDownVirtualBlankHeight.Value);
            listViewLayers.BuildList();
        }

        /// <summary>
        /// A cleared text box would show nothing while Value keeps its last number, so the text is
        /// put back from Value.
        /// </summary>
        private void NumericUpDownVirtualBlankHeight_LostFocus(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(numericUpDownVirtualBlankHeight.Text))
            {
                numericUpDownVirtualBlankHeight.Text = numericUpDownVirtualBlankHeight.Value.ToString();
            }
        }

        private void SetVirtualBlankHeightValueForAllLayers(double value)
        {
            if (listViewLayers.Objects == null) { return; }

            foreach (var viewModel in listViewLayers.Objects)
            {
                if (viewModel is LayerViewModel castedViewModel)
                {
                    castedViewModel.SetVirtualBlankHeight(value);
                }
            }
        }

        /// <summary>
        /// The two radio buttons share a container and toggle together, so this runs on every unit
        /// switch, not only when mm is chosen. It swaps the height column, shows or hides the
        /// virtual height row, and has the preview scale heights to 100 percent in mm mode.
        /// </summary>
        private void RadioButtonLayerHeightUnitEditInMm_CheckedChanged(object sender, EventArgs e)
        {
            UpdateColumnsVisibility();
            UpdateNumericUpDownVirtualBlankHeightEnabled();
            EnsureSelectedLayerVisible();
            layersPreview.NormalizeDisplayTo100Percent = radioButtonLayerHeightUnitEditInMm.Checked;
        }

        private void EnsureSelectedLayerVisible()
        {
            int selectedObject = listViewLayers.SelectedIndex;
            if (selectedObject > -1)
            {
                this.listViewLayers.EnsureVisible(selectedObject);
            }
        }

        /// <summary>
        /// Shows row 2 of the layer column, the virtual height row, only in mm mode while creating
        /// or editing; otherwise it collapses the row to height 0.
        /// </summary>
        private void UpdateNumericUpDownVirtualBlankHeightEnabled()
        {
            ShowColorSchemeRow(2, radioButtonLayerHeightUnitEditInMm.Checked && (mInNewMode || mInEditMode));
        }

        private void ShowColorSchemeRow(int rowIndex, bool show)
        {
            // Computed on first use from the info-line row height times the vertical scaling, for
            // example 25 x 1.5 = 37.5, and reused afterwards.
            if (CustomTableLayoutPanelLayerColumnRowHeight == -1f)
            {
                CustomTableLayoutPanelLayerColumnRowHeight = Globals.CustomTableLayoutPanelRowHeightInfoLine * CurrentScalingFactor.Height;
            }

            if (show)
            {
                ControlUtil.SetTableRowVisibility(
                    CustomTableLayoutPanelLayerColumn,
                    rowIndex,
                    CustomTableLayoutPanelLayerColumnRowHeight,
                    true
                );
            }
            else
            {
                ControlUtil.SetTableRowVisibility(
                    CustomTableLayoutPanelLayerColumn,
                    rowIndex,
                    0,
                    false
                );
            }
        }

        /// <summary>
        /// Fills the checklist once with every tooth color from a fresh ColorSet; which colors are
        /// checked is set per scheme by GetToothColors.
        /// </summary>
        protected void InitializeToothColors()
        {
            if (listViewToothColors == null) return;

            ColorSet colorSet = new ColorSet();

            Sylenix.Dental.Color[] colors = colorSet.GetAll();
            if (colors != null)
            {
                listViewToothColors.AddObjects(colors);
            }
        }

        /// <summary>
        /// A double-click flips the check mark instead of opening an editor; the edit itself is
        /// always cancelled.
        /// </summary>
        private void OnToothColorsCellEditStarting(Object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            BrightIdeasSoftware.ObjectListView myObjectListView = sender as BrightIdeasSoftware.ObjectListView;
            if (myObjectListView.IsChecked(e.RowObject))
                myObjectListView.UncheckObject(e.RowObject);
            else
                myObjectListView.CheckObject(e.RowObject);

            e.Cancel = true;
        }

        private void OnToothColorsCellEditFinishing(Object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
        }

        private void OnToothColorsItemChecked(Object sender, ItemCheckedEventArgs e)
        {
        }

        /// <summary>
        /// Unchecks all colors, then checks the scheme's own; a null scheme leaves all of them
        /// unchecked. UserCheck is switched off for these programmatic changes and restored in
        /// finally, even if a call throws.
        /// </summary>
        private void GetToothColors(BlankColorScheme colorScheme)
        {
            try
            {
                ((CustomObjectListView)listViewToothColors).UserCheck = false;
                listViewToothColors.UncheckObjects(listViewToothColors.Objects);
                Sylenix.Dental.Color[] myToothColors = colorScheme?.GetToothColors();
                if (myToothColors != null)
                {
                    listViewToothColors.CheckObjects(myToothColors);
                }
            }
            finally
            {
                ((CustomObjectListView)listViewToothColors).UserCheck = true;
            }
        }

        /// <summary>
        /// Shows the percent column (AllColumns[3]) in percent mode and the mm column
        /// (AllColumns[4]) otherwise. The shown column takes over the hidden one's width, and
        /// RebuildColumns applies the change.
        /// </summary>
        private void UpdateColumnsVisibility()
        {
            BrightIdeasSoftware.OLVColumn columnToHide, columnToShow;

            if (radioButtonLayerHeightUnitEditInPercent.Checked)
            {
                columnToHide = this.listViewLayers.AllColumns[4];
                columnToShow = this.listViewLayers.AllColumns[3];
            }
            else
            {
                columnToHide = this.listViewLayers.AllColumns[3];
                columnToShow = this.listViewLayers.AllColumns[4];
            }

            columnToHide.IsVisible = false;
            columnToShow.Width = columnToHide.Width;
            columnToShow.IsVisible = true;

            this.listViewLayers.RebuildColumns();
        }

        private void InitializeButtonImages()
        {
            ControlUtil.InsertButtonImage(buttonMoveLayerUp, Globals.GetImage("arrowUp_16px"));
            ControlUtil.InsertButtonImage(buttonMoveLayerDown, Globals.GetImage("arrowDown_16px"));
        }

        /// <summary>
        /// Draws a 26 x 18 icon: a black 24 x 14 strip starting at y = 2, each layer filled with a
        /// gradient whose share of the 14 pixels matches its share of the summed heights, then a
        /// black frame. Results are cached per ProfileItem and listed for disposal. Null items,
        /// objects that are not schemes, and null layer arrays give no icon.
        /// </summary>
        protected override Image GetProfileIcon(ProfileItem pItem)
        {
            if (pItem == null || pItem.ItemObject == null) return null;

            Image cachedIcon;
            if (mProfileIcons.TryGetValue(pItem, out cachedIcon)) { return cachedIcon; }

            // draw color scheme item (with set before added by AddObject in GetProfiles)
            BlankColorScheme theColorScheme = pItem.ItemObject as BlankColorScheme;
            if (theColorScheme == null) return null;

            BlankColorSchemeLayer[] theLayers = theColorScheme.GetAllLayers();
            if (theLayers == null) return null;

            // create a new bitmap
            Bitmap theBitmap = new Bitmap(26, sItemHeight);
            using (Graphics theGraphics = Graphics.FromImage(theBitmap))
            {
                // draw the outlines of the colorscheme image
                RectangleF theRectangle = new RectangleF(0, 2, 24, 14);
                using (SolidBrush theOutlineBrush = new SolidBrush(System.Drawing.Color.Black))
                {
                    theGraphics.FillRectangle(theOutlineBrush, theRectangle);
                }

                // draw the layers inside the outlines
                double theLayerHeight = 14, theTotalHeight = 0;
                foreach (BlankColorSchemeLayer theColorschemeLayer in theLayers)
                {
                    theTotalHeight += theColorschemeLayer.Height;
                }

                double theCurrentLayerHeight = 0;
                foreach (BlankColorSchemeLayer theColorschemeLayer in theLayers)
                {
                    // determine top and bottom of the gradient
                    double theTopPercent = theCurrentLayerHeight;
                    // This is the running top position in percent of the strip. theTopY and theBottomY
                    // convert the layer's start and end into pixels.
                    theCurrentLayerHeight += (theColorschemeLayer.Height * 100 / theTotalHeight);
                    // Example: heights of 25 and 75 sum to 100, so the first layer spans 0 to 3.5
                    // pixels and the second 3.5 to 14, both shifted down 2 by the strip's top.
                    double theTopY = theTopPercent / 100 * theLayerHeight;
                    double theBottomY = theCurrentLayerHeight / 100 * theLayerHeight;

                    // define the gradient brush for the layer and draw the layer
                    RectangleF theLayerRect = new RectangleF(0, 2 + (float)theTopY, 24, (float)(theBottomY - theTopY));

                    // An angle of 90 runs the gradient downwards, from the top color at the
                    // layer's upper edge to the bottom color at its lower edge.
                    LinearGradientBrush theGradientBrush = new LinearGradientBrush(
                        theLayerRect,
                        System.Drawing.Color.FromArgb(theColorschemeLayer.TopColor.Red, theColorschemeLayer.TopColor.Green, theColorschemeLayer.TopColor.Blue),
                        System.Drawing.Color.FromArgb(theColorschemeLayer.BottomColor.Red, theColorschemeLayer.BottomColor.Green, theColorschemeLayer.BottomColor.Blue),
                        90
                    );

                    theGraphics.FillRectangle(theGradientBrush, theLayerRect);
                }
                // The frame is drawn last so it sits over the layer edges.
                theGraphics.DrawRectangle(Pens.Black, theRectangle.X, theRectangle.Y, theRectangle.Width, theRectangle.Height);
            }

            this.mImagesToRelease.Add(theBitmap);
            mProfileIcons[pItem] = theBitmap;

            return theBitmap;
        }

        /// <summary>
        /// Unsubscribes the list view handlers and disposes every bitmap in mImagesToRelease, which
        /// covers both caches. Removing a freshly built delegate works because delegates compare
        /// equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (listViewLayers != null)
                {
                    listViewLayers.SelectionChanged -= new EventHandler(OnSelectionChanged);
                    listViewLayers.CellToolTipShowing -= new EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(OnCellToolTipShowing);

                    // editing
                    listViewLayers.CellEditStarting -= new BrightIdeasSoftware.CellEditEventHandler(OnCellEditStarting);
                    listViewLayers.CellEditFinishing -= new BrightIdeasSoftware.CellEditEventHandler(OnCellEditFinishing);
                }

                if (listViewToothColors != null)
                {
                    // editing
                    listViewToothColors.CellEditStarting -= new BrightIdeasSoftware.CellEditEventHandler(OnToothColorsCellEditStarting);
                    listViewToothColors.CellEditFinishing -= new BrightIdeasSoftware.CellEditEventHandler(OnToothColorsCellEditFinishing);

                    listViewToothColors.ItemChecked -= new ItemCheckedEventHandler(OnToothColorsItemChecked);
                }

                if (mImagesToRelease != null)
                {
                    foreach (var img in mImagesToRelease)
                    {
                        if (img == null) { continue; }
                        img.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a content table holding the data group box, and inside it a
        /// three-column table with the layer column (70%), a 1-pixel separator and the tooth color
        /// column (30%). The layer column has five rows: unit label, unit radios, the virtual
        /// height row (row 2, shown or hidden by ShowColorSchemeRow), layers label, and the table
        /// with preview and layer buttons. The column arrays from the constructor are added to both
        /// list views here.
        /// </summary>
        private void InitializeComponent()
        {
            this.CustomTableLayoutPanelContent = new CustomTableLayoutPanel();
            this.groupBoxData = new GroupBox();
            this.CustomTableLayoutPanelData = new CustomTableLayoutPanel();
            this.labelName = new Label();
            this.labelLayerHeightUnit = new Label();
            this.CustomTableLayoutPanelLayerHeightUnit = new CustomTableLayoutPanel();
            this.radioButtonLayerHeightUnitEditInPercent = new RadioButton();
            this.radioButtonLayerHeightUnitEditInMm = new RadioButton();
            this.labelVirtualBlankHeight = new Label();
            this.numericUpDownVirtualBlankHeight = new NumericUpDown();
            this.labelVirtualBlankHeightMm = new Label();
            this.labelLayers = new Label();
            this.listViewLayers = new SettingEditableObjectListView();
            this.layersPreview = new Components.BlankColorSchemePreview();
            this.CustomTableLayoutPanelLayerColumn = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelToothColorColumn = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelLayers = new CustomTableLayoutPanel();
            this.buttonAddLayer = new Button();
            this.buttonRemoveLayer = new Button();
            this.buttonMoveLayerUp = new Button();
            this.buttonMoveLayerDown = new Button();
            this.labelSeparatorLine = new Label();
            this.labelToothColors = new Label();
            this.CustomTableLayoutPanelToothColors = new CustomTableLayoutPanel();
            this.listViewToothColors = new SelectionBoxObjectListView();
            this.panelContent.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.CustomTableLayoutPanelData.SuspendLayout();
            this.CustomTableLayoutPanelLayerColumn.SuspendLayout();
            this.CustomTableLayoutPanelLayerHeightUnit.SuspendLayout();
            this.CustomTableLayoutPanelLayers.SuspendLayout();
            this.CustomTableLayoutPanelToothColorColumn.SuspendLayout();
            this.CustomTableLayoutPanelToothColors.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.CustomTableLayoutPanelContent);
            this.panelContent.Size = new System.Drawing.Size(500, 334);
            // 
            // CustomTableLayoutPanelContent
            // 
            this.CustomTableLayoutPanelContent.ColumnCount = 1;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Controls.Add(this.groupBoxData, 0, 0);
            this.CustomTableLayoutPanelContent.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Margin = new Padding(4);
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 1;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.TabIndex = 3;
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.CustomTableLayoutPanelData);
            this.groupBoxData.Dock = DockStyle.Fill;
            this.groupBoxData.Margin = new Padding(4);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Padding = new Padding(4);
            this.groupBoxData.TabIndex = 2;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Tag = "General_Data";
            this.groupBoxData.Text = "Data";
            // 
            // CustomTableLayoutPanelData
            // 
            this.CustomTableLayoutPanelData.ColumnCount = 3;
            this.CustomTableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.CustomTableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            this.CustomTableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelLayerColumn, 0, 0);
            this.CustomTableLayoutPanelData.Controls.Add(this.labelSeparatorLine, 1, 0);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelToothColorColumn, 2, 0);
            this.CustomTableLayoutPanelData.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelData.Margin = new Padding(4, 0, 4, 0);
            this.CustomTableLayoutPanelData.Name = "CustomTableLayoutPanelData";
            this.CustomTableLayoutPanelData.RowCount = 1;
            this.CustomTableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelData.TabIndex = 0;
            // 
            // labelSeparatorLine
            // 
            ControlUtil.SetLabelToSeparatorLine(ref labelSeparatorLine, Orientation.Vertical);
            this.labelSeparatorLine.Margin = new Padding(0, 6, 0, 6);
            // 
            // labelName
            // 
            this.labelName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelName.AutoSize = true;
            this.labelName.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.labelName.Location = new Point(3, 11);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(344, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Tag = "General_Name";
            this.labelName.Text = "Name";
            // 
            // labelLayerHeightUnit
            // 
            this.labelLayerHeightUnit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelLayerHeightUnit.AutoSize = true;
            this.labelLayerHeightUnit.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.labelLayerHeightUnit.Name = "labelLayerHeightUnit";
            this.labelLayerHeightUnit.Tag = "Form_Settings_ColorScheme_LayerHeightUnit";
            this.labelLayerHeightUnit.Text = "Layer height unit";
            // 
            // CustomTableLayoutPanelLayerHeightUnit
            // 
            this.CustomTableLayoutPanelLayerColumn.SetColumnSpan(this.CustomTableLayoutPanelLayerHeightUnit, 4);
            this.CustomTableLayoutPanelLayerHeightUnit.ColumnCount = 2;
            this.CustomTableLayoutPanelLayerHeightUnit.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLayerHeightUnit.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLayerHeightUnit.Controls.Add(this.radioButtonLayerHeightUnitEditInPercent, 0, 0);
            this.CustomTableLayoutPanelLayerHeightUnit.Controls.Add(this.radioButtonLayerHeightUnitEditInMm, 1, 0);
            this.CustomTableLayoutPanelLayerHeightUnit.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLayerHeightUnit.Name = "CustomTableLayoutPanelLayerHeightUnit";
            this.CustomTableLayoutPanelLayerHeightUnit.RowCount = 1;
            this.CustomTableLayoutPanelLayerHeightUnit.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLayerHeightUnit.TabIndex = 2;
            // 
            // radioButtonLayerHeightUnitEditInPercent
            // 
            this.radioButtonLayerHeightUnitEditInPercent.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonLayerHeightUnitEditInPercent.AutoSize = true;
            this.radioButtonLayerHeightUnitEditInPercent.Checked = true;
            this.radioButtonLayerHeightUnitEditInPercent.Location = new Point(3, 8);
            this.radioButtonLayerHeightUnitEditInPercent.Name = "radioButtonLayerHeightUnitEditInPercent";
            this.radioButtonLayerHeightUnitEditInPercent.TabIndex = 0;
            this.radioButtonLayerHeightUnitEditInPercent.TabStop = true;
            this.radioButtonLayerHeightUnitEditInPercent.Tag = "Form_Settings_ColorScheme_EditInPercent";
            this.radioButtonLayerHeightUnitEditInPercent.Text = "Edit in %";
            this.radioButtonLayerHeightUnitEditInPercent.UseVisualStyleBackColor = true;
            // 
            // radioButtonLayerHeightUnitEditInMm
            // 
            this.radioButtonLayerHeightUnitEditInMm.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.radioButtonLayerHeightUnitEditInMm.AutoSize = true;
            this.radioButtonLayerHeightUnitEditInMm.Location = new Point(3, 31);
            this.radioButtonLayerHeightUnitEditInMm.Name = "radioButtonLayerHeightUnitEditInMm";
            this.radioButtonLayerHeightUnitEditInMm.TabIndex = 1;
            this.radioButtonLayerHeightUnitEditInMm.TabStop = true;
            this.radioButtonLayerHeightUnitEditInMm.Tag = "Form_Settings_ColorScheme_EditInMm";
            this.radioButtonLayerHeightUnitEditInMm.Text = "Edit in mm";
            this.radioButtonLayerHeightUnitEditInMm.UseVisualStyleBackColor = true;
            // 
            // labelVirtualBlankHeight
            // 
            this.labelVirtualBlankHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelVirtualBlankHeight.AutoSize = true;
            this.labelVirtualBlankHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.labelVirtualBlankHeight.Name = "labelVirtualBlankHeight";
            this.labelVirtualBlankHeight.Tag = "Form_Settings_ColorScheme_VirtualBlankHeight";
            this.labelVirtualBlankHeight.Text = "Virtual part height";
            // 
            // numericUpDownVirtualBlankHeight
            // 
            this.CustomTableLayoutPanelData.SetColumnSpan(this.numericUpDownVirtualBlankHeight, 2);
            this.numericUpDownVirtualBlankHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownVirtualBlankHeight.DecimalPlaces = 1;
            this.numericUpDownVirtualBlankHeight.Increment = MinimumLayerHeightInMm;
            this.numericUpDownVirtualBlankHeight.Minimum = MinimumLayerHeightInMm;
            this.numericUpDownVirtualBlankHeight.Name = "numericUpDownVirtualBlankHeight";
            this.numericUpDownVirtualBlankHeight.Value = DefaultVirtualBlankHeight;
            this.numericUpDownVirtualBlankHeight.TabIndex = 3;
            this.numericUpDownVirtualBlankHeight.LostFocus += this.NumericUpDownVirtualBlankHeight_LostFocus;
            this.numericUpDownVirtualBlankHeight.ValueChanged += this.NumericUpDownVirtualBlankHeight_ValueChanged;
            // 
            // labelVirtualBlankHeightMm
            // 
            this.labelVirtualBlankHeightMm.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelVirtualBlankHeightMm.AutoSize = true;
            this.labelVirtualBlankHeightMm.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.labelVirtualBlankHeightMm.Name = "labelVirtualBlankHeightMm";
            this.labelVirtualBlankHeightMm.Tag = "Math_Millimeter_Short";
            this.labelVirtualBlankHeightMm.Text = "mm";
            // 
            // CustomTableLayoutPanelLayerColumn
            // 
            this.CustomTableLayoutPanelLayerColumn.ColumnCount = 4;
            this.CustomTableLayoutPanelLayerColumn.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.OperationPanelLabelColumnWidth));
            this.CustomTableLayoutPanelLayerColumn.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLayerColumn.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelLayerColumn.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.labelLayerHeightUnit, 0, 0);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.CustomTableLayoutPanelLayerHeightUnit, 0, 1);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.labelVirtualBlankHeight, 0, 2);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.numericUpDownVirtualBlankHeight, 1, 2);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.labelVirtualBlankHeightMm, 2, 2);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.labelLayers, 0, 3);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.listViewLayers, 0, 4);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.layersPreview, 1, 4);
            this.CustomTableLayoutPanelLayerColumn.Controls.Add(this.CustomTableLayoutPanelLayers, 2, 4);
            this.CustomTableLayoutPanelLayerColumn.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLayerColumn.Name = "CustomTableLayoutPanelLayerColumn";
            this.CustomTableLayoutPanelLayerColumn.RowCount = 5;
            this.CustomTableLayoutPanelLayerColumn.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.CustomTableLayoutPanelLayerColumn.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelLayerColumn.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.CustomTableLayoutPanelLayerColumn.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.CustomTableLayoutPanelLayerColumn.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLayerColumn.TabIndex = 5;
            // 
            // labelLayers
            // 
            this.CustomTableLayoutPanelLayerColumn.SetColumnSpan(this.labelLayers, 4);
            this.labelLayers.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelLayers.AutoSize = true;
            this.labelLayers.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.labelLayers.Name = "labelLayers";
            this.labelLayers.Tag = "Form_Settings_ColorScheme_Layers";
            this.labelLayers.Text = "Layers";
            // 
            // listViewLayers
            // 
            this.listViewLayers.AllowColumnReorder = true;
            this.listViewLayers.AllowSelection = true;
            this.listViewLayers.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.CustomTableLayoutPanelData.SetColumnSpan(this.listViewLayers, 2);
            this.listViewLayers.ColumResize = ColumnResizeMode.AllVisibleColumnsNotSetByUser;
            this.listViewLayers.Cursor = Cursors.Default;
            this.listViewLayers.Dock = DockStyle.Fill;
            this.listViewLayers.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_ColorScheme_LayersEmptyListMessage", "No layers were created for this color scheme");
            this.listViewLayers.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.listViewLayers.FullRowSelect = true;
            this.listViewLayers.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewLayers.HideSelection = false;
            this.listViewLayers.InitializeWithUniformColumWidth = false;
            this.listViewLayers.Name = "listViewLayers";
            this.listViewLayers.OwnerDraw = true;
            this.listViewLayers.SelectColumnsOnRightClick = false;
            this.listViewLayers.ShowCommandMenuOnRightClick = false;
            this.listViewLayers.ShowFilterMenuOnRightClick = false;
            this.listViewLayers.ShowGroups = false;
            this.listViewLayers.ShowImagesOnSubItems = true;
            this.listViewLayers.ShowItemToolTips = true;
            this.listViewLayers.TabIndex = 4;
            this.listViewLayers.UseCompatibleStateImageBehavior = false;
            this.listViewLayers.UseCustomSelectionColors = true;
            this.listViewLayers.UseFreeSpaceFilling = true;
            this.listViewLayers.UseHotItem = true;
            this.listViewLayers.View = View.Details;
            this.listViewLayers.CellEditFinishing += this.OnCellEditFinishing;
            this.listViewLayers.CellEditStarting += this.OnCellEditStarting;
            this.listViewLayers.CellToolTipShowing += this.OnCellToolTipShowing;
            this.listViewLayers.SelectionChanged += this.OnSelectionChanged;
            this.listViewLayers.Columns.AddRange(this.mColumns);
            this.listViewLayers.AllColumns.AddRange(this.mColumns);
            // 
            // layersPreview
            // 
            this.layersPreview.BorderStyle = BorderStyle.FixedSingle;
            this.layersPreview.Dock = DockStyle.Fill;
            this.layersPreview.Name = "layersPreview";
            // 
            // CustomTableLayoutPanelLayers
            // 
            this.CustomTableLayoutPanelLayers.ColumnCount = 1;
            this.CustomTableLayoutPanelLayers.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelLayers.Controls.Add(this.buttonAddLayer, 0, 0);
            this.CustomTableLayoutPanelLayers.Controls.Add(this.buttonRemoveLayer, 0, 1);
            this.CustomTableLayoutPanelLayers.Controls.Add(this.buttonMoveLayerUp, 0, 2);
            this.CustomTableLayoutPanelLayers.Controls.Add(this.buttonMoveLayerDown, 0, 3);
            this.CustomTableLayoutPanelLayers.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelLayers.Name = "CustomTableLayoutPanelLayers";
            this.CustomTableLayoutPanelLayers.RowCount = 4;
            this.CustomTableLayoutPanelLayers.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLayers.RowStyles.Add(new RowStyle(SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelLayers.RowStyles.Add(new RowStyle(SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelLayers.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.CustomTableLayoutPanelLayers.TabIndex = 5;
            // 
            // buttonAddLayer
            // 
            this.buttonAddLayer.Dock = DockStyle.Bottom;
            this.buttonAddLayer.FlatStyle = FlatStyle.Flat;
            this.buttonAddLayer.MaximumSize = new Size(26, 26);
            this.buttonAddLayer.MinimumSize = new Size(26, 26);
            this.buttonAddLayer.Name = "buttonAddLayer";
            this.buttonAddLayer.Margin = new Padding(2, 2, 2, 2);
            this.buttonAddLayer.Padding = new Padding(0, 0, 1, 1);
            this.buttonAddLayer.Size = new Size(26, 26);
            this.buttonAddLayer.TabIndex = 0;
            this.buttonAddLayer.UseVisualStyleBackColor = true;
            this.buttonAddLayer.Click += new EventHandler(this.ButtonAddLayer_Click);
            // 
            // buttonRemoveLayer
            // 
            this.buttonRemoveLayer.Dock = DockStyle.Bottom;
            this.buttonRemoveLayer.FlatStyle = FlatStyle.Flat;
            this.buttonRemoveLayer.MaximumSize = new Size(26, 26);
            this.buttonRemoveLayer.MinimumSize = new Size(26, 26);
            this.buttonRemoveLayer.Name = "buttonRemoveLayer";
            this.buttonRemoveLayer.Margin = new Padding(2, 2, 2, 2);
            this.buttonRemoveLayer.Padding = new Padding(0, 0, 1, 1);
            this.buttonRemoveLayer.Size = new Size(26, 26);
            this.buttonRemoveLayer.TabIndex = 1;
            this.buttonRemoveLayer.UseVisualStyleBackColor = true;
            this.buttonRemoveLayer.Click += new EventHandler(this.ButtonRemoveLayer_Click);
            // 
            // buttonMoveLayerUp
            // 
            this.buttonMoveLayerUp.Dock = DockStyle.Top;
            this.buttonMoveLayerUp.FlatStyle = FlatStyle.Flat;
            this.buttonMoveLayerUp.MaximumSize = new Size(26, 26);
            this.buttonMoveLayerUp.MinimumSize = new Size(26, 26);
            this.buttonMoveLayerUp.Name = "buttonMoveLayerUp";
            this.buttonMoveLayerUp.Margin = new Padding(2, 2, 2, 2);
            this.buttonMoveLayerUp.Padding = new Padding(0, 0, 1, 1);
            this.buttonMoveLayerUp.Size = new Size(26, 26);
            this.buttonMoveLayerUp.TabIndex = 2;
            this.buttonMoveLayerUp.UseVisualStyleBackColor = true;
            this.buttonMoveLayerUp.Click += new EventHandler(this.ButtonMoveLayerUp_Click);
            // 
            // buttonMoveLayerDown
            // 
            this.buttonMoveLayerDown.Dock = DockStyle.Top;
            this.buttonMoveLayerDown.FlatStyle = FlatStyle.Flat;
            this.buttonMoveLayerDown.MaximumSize = new Size(26, 26);
            this.buttonMoveLayerDown.MinimumSize = new Size(26, 26);
            this.buttonMoveLayerDown.Name = "buttonMoveLayerDown";
            this.buttonMoveLayerDown.Margin = new Padding(2, 2, 2, 2);
            this.buttonMoveLayerDown.Padding = new Padding(0, 0, 1, 1);
            this.buttonMoveLayerDown.Size = new Size(26, 26);
            this.buttonMoveLayerDown.TabIndex = 2;
            this.buttonMoveLayerDown.UseVisualStyleBackColor = true;
            this.buttonMoveLayerDown.Click += new EventHandler(this.ButtonMoveLayerDown_Click);
            // 
            // CustomTableLayoutPanelToothColorColumn
            // 
            this.CustomTableLayoutPanelToothColorColumn.ColumnCount = 4;
            this.CustomTableLayoutPanelToothColorColumn.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelToothColorColumn.Controls.Add(this.labelToothColors, 0, 0);
            this.CustomTableLayoutPanelToothColorColumn.Controls.Add(this.CustomTableLayoutPanelToothColors, 0, 1);
            this.CustomTableLayoutPanelToothColorColumn.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelToothColorColumn.Name = "CustomTableLayoutPanelToothColorColumn";
            this.CustomTableLayoutPanelToothColorColumn.RowCount = 2;
            this.CustomTableLayoutPanelToothColorColumn.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.CustomTableLayoutPanelToothColorColumn.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelToothColorColumn.TabIndex = 5;
            // 
            // labelToothColors
            // 
            this.CustomTableLayoutPanelData.SetColumnSpan(this.labelToothColors, 4);
            this.labelToothColors.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelToothColors.AutoSize = true;
            this.labelToothColors.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.labelToothColors.Name = "labelToothColors";
            this.labelToothColors.TabIndex = 8;
            this.labelToothColors.Tag = "Form_Settings_ColorScheme_ToothColors";
            this.labelToothColors.Text = "Tooth colors";
            // 
            // CustomTableLayoutPanelToothColors
            // 
            this.CustomTableLayoutPanelToothColors.ColumnCount = 1;
            this.CustomTableLayoutPanelToothColors.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelToothColors.Controls.Add(this.listViewToothColors, 0, 0);
            this.CustomTableLayoutPanelToothColors.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelToothColors.Margin = new Padding(0, 0, -3, 0);
            this.CustomTableLayoutPanelToothColors.Name = "CustomTableLayoutPanelToothColors";
            this.CustomTableLayoutPanelToothColors.RowCount = 1;
            this.CustomTableLayoutPanelToothColors.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelToothColors.TabIndex = 10;
            // 
            // listViewToothColors
            // 
            this.listViewToothColors.AllowSelection = true;
            this.listViewToothColors.ColumResize = ColumnResizeMode.AllVisibleColumnsNotSetByUser;
            this.listViewToothColors.Cursor = Cursors.Default;
            this.listViewToothColors.Dock = DockStyle.Fill;
            this.listViewToothColors.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_General_EmptyListMsg", "This list is empty");
            this.listViewToothColors.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.listViewToothColors.FullRowSelect = true;
            this.listViewToothColors.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewToothColors.HideSelection = false;
            this.listViewToothColors.InitializeWithUniformColumWidth = false;
            this.listViewToothColors.Name = "listViewToothColors";
            this.listViewToothColors.OwnerDraw = true;
            this.listViewToothColors.SelectColumnsOnRightClick = false;
            this.listViewToothColors.ShowCommandMenuOnRightClick = false;
            this.listViewToothColors.ShowFilterMenuOnRightClick = false;
            this.listViewToothColors.ShowGroups = false;
            this.listViewToothColors.ShowImagesOnSubItems = true;
            this.listViewToothColors.ShowItemToolTips = true;
            this.listViewToothColors.TabIndex = 4;
            this.listViewToothColors.UseCompatibleStateImageBehavior = false;
            this.listViewToothColors.UseCustomSelectionColors = true;
            this.listViewToothColors.UseFreeSpaceFilling = true;
            this.listViewToothColors.UseHotItem = true;
            this.listViewToothColors.View = View.Details;
            this.listViewToothColors.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewToothColors.CheckBoxes = true;
            this.listViewToothColors.RowHeight = 19;
            this.listViewToothColors.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.listViewToothColors.CellEditStarting += this.OnToothColorsCellEditStarting;
            this.listViewToothColors.CellEditFinishing += this.OnToothColorsCellEditFinishing;
            this.listViewToothColors.ItemChecked += this.OnToothColorsItemChecked;
            this.listViewToothColors.Columns.AddRange(this.mToothColorColumns);
            this.listViewToothColors.AllColumns.AddRange(this.mToothColorColumns);
            // 
            // ColorSchemeSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Margin = new Padding(4, 6, 4, 6);
            this.Name = "ColorSchemeSettingsPanel";
            this.Size = new Size(850, 426);
            this.panelContent.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.groupBoxData.ResumeLayout(false);
            this.CustomTableLayoutPanelData.ResumeLayout(false);
            this.CustomTableLayoutPanelData.PerformLayout();
            this.CustomTableLayoutPanelLayerColumn.ResumeLayout(false);
            this.CustomTableLayoutPanelLayerColumn.PerformLayout();
            this.CustomTableLayoutPanelLayerHeightUnit.ResumeLayout(false);
            this.CustomTableLayoutPanelLayerHeightUnit.PerformLayout();
            this.CustomTableLayoutPanelLayers.ResumeLayout(false);
            this.CustomTableLayoutPanelLayers.PerformLayout();
            this.CustomTableLayoutPanelToothColorColumn.ResumeLayout(false);
            this.CustomTableLayoutPanelToothColorColumn.PerformLayout();
            this.CustomTableLayoutPanelToothColors.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
