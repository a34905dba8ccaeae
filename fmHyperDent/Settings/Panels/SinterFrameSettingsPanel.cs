/*
 * Edits sinter frame profiles in a settings panel. profileOLV lists the profiles of
 * frameProfileSet, and selecting one runs SetSelectedObjectData: it fills the checkboxes and
 * numeric fields, picks the matching Material in the combobox by CompareTo, and reads the
 * default-for-material state from the set. Checkbox handlers enable dependent fields only in edit
 * or new mode, swap the top-offset and center-offset rows, and rebuild the preview image name in
 * HandleOperationImage. Create, edit, copy and delete change the set in memory, call SaveAll and
 * then GetProfiles, which replaces the set and selects the first row. mDisableChkDefault keeps
 * programmatic loading apart from user clicks.
 */
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using fmHyperDent.Dialogs.Object;
using fmHyperDent.Settings.Panels;
using landaRex;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;
using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Builds on SettingsBasePanel, which supplies profileOLV, the mInEditMode and mInNewMode
    /// flags, mToolBar, mEditedObject, mEditedObjectBackup and helpers such as SelectItem. The
    /// overrides below add the sinter-frame steps for listing, creating, editing, copying,
    /// exporting, resetting and deleting profiles. All persistent changes go through
    /// frameProfileSet: each override either changes that set and saves it, or only reads values
    /// from the form controls.
    /// </summary>
    public class SinterFrameSettingsPanel : SettingsBasePanel
    {
        /// <summary>
        /// Guard flag raised while SetSelectedObjectData writes the material combobox, the filter
        /// text and the default checkbox. While it is set, Materials_CBox_SelectedIndexChanged
        /// skips clearing the default box and rewriting the filter text.
        /// checkBoxDefaultProfile_CheckedChanged skips any SetAsDefault or RemoveAsDefault.
        /// Displaying a profile therefore never changes which profile is the stored default. Each
        /// time SetSelectedObjectData raises the flag, it clears it again a few statements later.
        /// </summary>
        bool mDisableChkDefault;

        /// <summary>
        /// All materials returned by MaterialSet.GetAll, sorted in place by Material's own
        /// ordering. The same objects become the combobox items after the general-group entry, so a
        /// combobox selection is one of these instances. Profiles carry their own Material objects
        /// and are matched to these by CompareTo. The field stays null when GetAll returns null.
        /// </summary>
        Material[] mMaterials;
        /// <summary>
        /// List view hosted as the combobox drop-down. GetMaterials creates it, and
        /// Materials_CBox_SelectedIndexChanged pushes the combobox choice into it.
        /// Materials_OLV_SelectedIndexChanged pushes a list click back into the combobox while the
        /// combobox handler is detached, so the two never call each other in a loop.
        /// </summary>
        MaterialListView mMaterialListView;

        /// <summary>
        /// The profile set used by the list, default, create, edit, copy and delete operations.
        /// GetProfiles creates a new set on every reload and fills the list from it.
        /// GetBackupObject also replaces it with a new set before creating its temporary snapshot.
        /// A reference kept from an earlier set is therefore not the one that later calls operate
        /// on.
        /// </summary>
        SinterFrameProfileSet frameProfileSet;

        #region Designer Support
        /// <summary>
        /// Order matters in this constructor. Controls are built and sized before the minimum
        /// height is measured, and the edit permission is applied before any data is loaded.
        /// GetMaterials must run before GetProfiles, because GetProfiles selects the first profile,
        /// which runs SetSelectedObjectData. That method looks up the profile's material among the
        /// combobox items; with the combobox still empty, the material would stay unselected.
        /// </summary>
        public SinterFrameSettingsPanel()
        {
            InitializeComponent();  // Required for Windows Form Designer support

            // Special adjustments to initialized fonts
            InitializeSinterFrameParameter();
            Globals.SetLabelFont(this);

            // Misc
            CopyMultipleAllowed = true;

            // The checkbox font set in InitializeFilterControls is bold. Reading it here keeps
            // that bold style when the family and size are switched to the system message-box font
            // below.
            Font defaultFont = checkBoxDefaultForMaterial.Font;
            // A new font matching the system message-box font replaces the designer font of the
            // default checkbox; only the style is kept. Dispose later disposes this font.
            checkBoxDefaultForMaterial.Font = ObjectCache.GetFont(SystemFonts.MessageBoxFont.FontFamily.Name, SystemFonts.MessageBoxFont.Size, defaultFont.Style);

            // Adjust the row heights
            CustomTableLayoutPanelContent.RowStyles[0] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxData, false) - 30); // 30 is height of drop-down button
            CustomTableLayoutPanelContent.RowStyles[1] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxFiltering, false));
            // The base size is measured while row 0 is still absolute. The data group box height,
            // minus 30 for the drop-down button, plus the filter group height are summed before
            // row 0 is switched to percent on the next line. Swapping these two steps would
            // measure a percent row and give the wrong minimum size.
            mBasisSize.Height += Margin.Vertical + Padding.Vertical + (int)Math.Round(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContent));
            // Once the size is measured, row 0 goes back to 100 percent so the data group
            // stretches with the panel.
            CustomTableLayoutPanelContent.RowStyles[0] = new RowStyle(SizeType.Percent, 100);

            // Load user settings
            LoadSettings();

            // This panel offers no reset, import or print, so those toolbar buttons are hidden.
            HideResetButton();
            HideImportButton();
            HidePrintButton();

            // Initialize the data group box
            InitializeDataControl(groupBoxData, groupBoxFiltering);

            // Initialize the control values
            GetMaterials();
            // If profiles exist, this ends with the first row selected and its values shown.
            // Otherwise the form is filled from the set's default profile as a template.
            GetProfiles();
        }

        // Initializes the sintering frame parameter image and dependent controls
        private void InitializeSinterFrameParameter()
        {
            // The picture box and image row 16 are sized to the image loaded in the designer. The
            // row keeps that height when later images are swapped in, so all variants are expected
            // to share this size.
            if (pictureBoxSinterFrameParameters != null && pictureBoxSinterFrameParameters.Image != null)
            {
                // Sizing from the current image needs InitializeComponent to have loaded the base
                // image first. It must also happen before HandleOperationImage, at the end of this
                // method, replaces that image with a flagged variant. Example: if the base image
                // were 300 × 246 px, the picture box would become 300 × 246 and row 16 would be
                // 246 px high.
                pictureBoxSinterFrameParameters.Size = pictureBoxSinterFrameParameters.Image.Size;
                CustomTableLayoutPanelData.RowStyles[16].Height = pictureBoxSinterFrameParameters.Image.Size.Height;
            }

            // The initial enabled states follow the designer defaults of the checkboxes. Center
            // offset is not set here, unlike in the handlers.
            if (mCustomUpDownSinterFrameWallHeight != null && checkBoxSinterFrameUsesReducedHeight != null)
            {
                // At this point the three checkboxes still hold their designer default, Checked =
                // false. Wall height, the top-align checkbox and top offset therefore start
                // disabled. Later only the handlers in edit or new mode and CheckDependencies
                // enable them, so the form stays read-only while profiles are browsed.
                mCustomUpDownSinterFrameWallHeight.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                checkBoxSinterFrameWallTopAlignPart.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                mCustomUpDownSinterFrameWallTopOffset.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
            }

            if (mCustomUpDownSinterFrameBaseThickness != null && checkBoxSinterFrameUsesBase != null)
            {
                mCustomUpDownSinterFrameBaseThickness.Enabled = checkBoxSinterFrameUsesBase.Checked;
            }

            // In WinForms, a disabled container makes its child controls report Enabled = false as
            // well. The plate checkbox and the plate thickness inside this row are therefore
            // greyed together while the base is off, whatever their own Enabled values are.
            if (CustomTableLayoutPanelSinterFrameSupportPlateThickness != null && checkBoxSinterFrameUsesBase != null)
            {
                CustomTableLayoutPanelSinterFrameSupportPlateThickness.Enabled = checkBoxSinterFrameUsesBase.Checked;
            }

            // The plate thickness also follows its own checkbox. Together with the container
            // above, the thickness field is usable only when both the base and the plate are
            // checked. For example, base on and plate off leaves the plate checkbox clickable but
            // its thickness disabled.
            if (mCustomUpDownSinterFrameSupportPlateThickness != null && checkBoxSinterFrameUsesSupportPlate != null)
            {
                mCustomUpDownSinterFrameSupportPlateThickness.Enabled = checkBoxSinterFrameUsesSupportPlate.Checked;
            }

            // The handlers are attached after the initial states are set, so setting them does not
            // trigger the handlers.
            checkBoxSinterFrameUsesReducedHeight.CheckedChanged += UpdateSinteringFrameParameters_ReducedHeightChanged;
            // Top align has its own handler because, besides the preview image, it changes the
            // table layout by showing either row 4 or row 5.
            checkBoxSinterFrameWallTopAlignPart.CheckedChanged += UpdateSinteringFrameParameters_TopAlignChanged;
            checkBoxSinterFrameUsesBase.CheckedChanged += UpdateSinteringFrameParameters_UsesBaseChanged;
            checkBoxSinterFrameUsesSupportPlate.CheckedChanged += UpdateSinteringFrameParameters_UsesSupportPlateChanged;
            checkBoxSinterFrameAddBaseConnectors.CheckedChanged += UpdateSinteringFrameParameters_UsesSupportPlateChanged;

            // This shows the image matching the designer checkbox states before any profile is
            // loaded.
            HandleOperationImage();
        }

        /// <summary>
        /// Example of the browse-mode path: loading a profile with WallReducedHeight true sets this
        /// checkbox, and the handler skips the enabling block. The preview then switches to an
        /// "_UsesRedHeight" image while the height field stays disabled.
        /// </summary>
        private void UpdateSinteringFrameParameters_ReducedHeightChanged(object sender, EventArgs e)
        {
            // Enabled states follow the checkbox only in edit or new mode, so browsing profiles
            // never unlocks the inputs. The preview is redrawn in every mode because loading a
            // profile also toggles this checkbox.
            if (mInEditMode || mInNewMode)
            {
                if (mCustomUpDownSinterFrameWallHeight != null && checkBoxSinterFrameUsesReducedHeight != null)
                {
                    mCustomUpDownSinterFrameWallHeight.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                    // Center offset is tied to reduced height here and in CheckDependencies, but
                    // not in InitializeSinterFrameParameter.
                    mCustomUpDownSinterFrameWallCenterOffset.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                    checkBoxSinterFrameWallTopAlignPart.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                    mCustomUpDownSinterFrameWallTopOffset.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                }
            }
            // HandleOperationImage reads all five checkboxes as they are at this moment.
            // SetSelectedObjectData sets them one after another, so intermediate images can be
            // assigned during loading. The final call at the end of SetSelectedObjectData settles
            // the image.
            HandleOperationImage();
        }
        
        private void UpdateSinteringFrameParameters_TopAlignChanged(object sender, EventArgs e)
        {
            // Globals.LockWindowUpdate is given this panel's Handle here and IntPtr.Zero in the
            // finally block. Reading Handle creates the window handle if it does not exist yet.
            // The finally block passes IntPtr.Zero on every path, including when a row change
            // throws.
            try
            {
                // To prevent flickering
                Globals.LockWindowUpdate(Handle);
                // A missing checkbox makes the lifted comparison null == true, which is false.
                // That case falls into the center-offset layout instead of throwing.
                bool topAlign = checkBoxSinterFrameWallTopAlignPart?.Checked == true;
                if (topAlign)
                {
                    // Rows 4 and 5 hold center offset and top offset. Top align shows the
                    // top-offset row at 30 px and collapses the center-offset row to 0; the else
                    // branch does the reverse, so exactly one of them is visible.
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 4, 0, false);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 5, 30, true);
                }
                else
                {
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 4, 30, true);
                    ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 5, 0, false);
                }
            }
            finally { Globals.LockWindowUpdate(IntPtr.Zero); } // To prevent flickering
            // The preview is redrawn on a top-align change only in edit or new mode. Row
            // visibility, however, is switched in every mode, so loading a profile also swaps the
            // top-offset and center-offset rows.
            if (mInEditMode || mInNewMode) HandleOperationImage();
        }

        private void UpdateSinteringFrameParameters_UsesBaseChanged(object sender, EventArgs e)
        {
            // Unlike the reduced-height handler, the preview is redrawn here only in edit or new
            // mode. A base change while a profile is being loaded gets its image from the final
            // HandleOperationImage in SetSelectedObjectData.
            if (mInEditMode || mInNewMode)
            {
                if (mCustomUpDownSinterFrameBaseThickness != null && checkBoxSinterFrameUsesBase != null)
                {
                    mCustomUpDownSinterFrameBaseThickness.Enabled = checkBoxSinterFrameUsesBase.Checked;
                }

                if (CustomTableLayoutPanelSinterFrameSupportPlateThickness != null && checkBoxSinterFrameUsesBase != null)
                {
                    // The whole support-plate row, including its own checkbox, depends on the
                    // base. A plate is meaningless without a base, which matches the image naming
                    // rule.
                    CustomTableLayoutPanelSinterFrameSupportPlateThickness.Enabled = checkBoxSinterFrameUsesBase.Checked;
                }
                // Example: with base, plate and connectors on, the image name ends in
                // "_UsesBase_UsesPlate_UsesAddCon". Turning the base off gives
                // "_NoBase_NoPlate_UsesAddCon", although the plate checkbox itself stays checked.
                HandleOperationImage();
            }
        }

        /// <summary>
        /// Whichever checkbox raised the event, the handler reads the plate checkbox into the
        /// thickness field's Enabled state and redraws the preview from all five checkboxes. The
        /// result depends only on the current checkbox states, not on the sender. Outside edit or
        /// new mode it does nothing, and SetSelectedObjectData draws the final image itself.
        /// </summary>
        private void UpdateSinteringFrameParameters_UsesSupportPlateChanged(object sender, EventArgs e)
        {
            if (mInEditMode || mInNewMode)
            {
                if (mCustomUpDownSinterFrameSupportPlateThickness != null && checkBoxSinterFrameUsesSupportPlate != null)
                {
                    mCustomUpDownSinterFrameSupportPlateThickness.Enabled = checkBoxSinterFrameUsesSupportPlate.Checked;
                }
                HandleOperationImage();
            }
        }

        private void UpdateSinteringFrameParameters_AddBaseConnectorsChanged(object sender, EventArgs e)
        {
            if (mInEditMode || mInNewMode)
            {
                HandleOperationImage();
            }
        }

        // Load user settings
        private void LoadSettings()
        {
            // The edit permission comes from a global value, and a missing value means editing is
            // allowed. The cast throws if the stored value is not a bool.
            object edit = AppGlobals.Instance()?.GetValue("sinterFrameSettingEdit");
            bool bEdit = edit != null ? (bool)edit : true;
            if (!bEdit)
            {
                // SetNoEdit comes from the base panel. It runs before the toolbar buttons are
                // hidden and before materials and profiles are loaded. This panel reads the global
                // permission value only here, at construction.
                SetNoEdit();
            }
        }

        // Loads materials from database and initializes its controls
        private void GetMaterials()
        {
            // Without the combobox nothing is set up, so mMaterialListView stays null and
            // mMaterials stays unread. The null checks in the combobox handler and in Dispose
            // allow for this.
            if (comboBoxMaterials == null)
            {
                return;
            }

            //Initialize the combobox
            comboBoxMaterials.AllowResizeDropDown = true;
            comboBoxMaterials.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.UseDropSize;
            // The drop-down list is half the combobox width and 200 px high.
            comboBoxMaterials.DropSize = new Size(comboBoxMaterials.Width / 2, 200);
            // TabIndex 0 replaces the designer value 11, so the material picker moves ahead of its
            // designer position in the tab order of the data table.
            comboBoxMaterials.TabIndex = 0;
            comboBoxMaterials.FormattingEnabled = true;
            // The designer named this control "comboBoxMaterials". Here it is renamed to
            // "comboBoxType" at runtime, so any lookup by name must use the new name.
            comboBoxMaterials.Name = "comboBoxType";
            comboBoxMaterials.DropDown += Materials_DropDown;

            // Initialize the type list 
            mMaterialListView = new MaterialListView();
            mMaterialListView.Dock = DockStyle.Fill;
            // With no selected object at the start, the list shows no highlight until
            // Materials_DropDown or the combobox handler passes a material in.
            mMaterialListView.SetSelectedObject(null);
            // Every cell shows the same hint text. Dispose removes this handler again before it
            // disposes the list view.
            mMaterialListView.ObjectListView.CellToolTipShowing += Materials_CellToolTipShowing;
            // The handler is removed before it is added, so calling this method again never
            // attaches it twice.
            mMaterialListView.ObjectListView.SelectedIndexChanged -= Materials_OLV_SelectedIndexChanged;
            mMaterialListView.ObjectListView.SelectedIndexChanged += Materials_OLV_SelectedIndexChanged;

            // From here on, the hosted list view is what the user clicks to choose a material. Its
            // SelectedIndexChanged handler copies the choice into the combobox.
            comboBoxMaterials.DropDownControl = mMaterialListView;

            comboBoxMaterials.SelectedIndexChanged -= Materials_CBox_SelectedIndexChanged;
            comboBoxMaterials.SelectedIndexChanged += Materials_CBox_SelectedIndexChanged;

            // The combobox always starts with the general group entry, followed by the sorted
            // materials. A null or empty material array leaves only that entry.
            comboBoxMaterials.Items.Clear();

            // GeneralGroup is an entry supplied by the list view and fails
            // IsValidMaterialSelected. Choosing it makes CreateNewObject refuse to create a
            // profile, makes an edit save no material, and turns into null in every "as Material"
            // cast in this panel.
            comboBoxMaterials.Items.Add(mMaterialListView.GeneralGroup);

            MaterialSet set = new MaterialSet();
            // A new MaterialSet is asked for all materials each time GetMaterials runs. mMaterials
            // keeps the array, and the combobox receives the same objects.
            mMaterials = set.GetAll();

            if ((mMaterials != null) && (mMaterials.Length > 0))
            {
                // Sorting uses Material's IComparable ordering, the same CompareTo that
                // SetSelectedObjectData and the list-view handler use to match materials. The
                // combobox lists the materials in that order after the general-group entry.
                Array.Sort(mMaterials);
                comboBoxMaterials.Items.AddRange(mMaterials);
            }
        }

        // Actions before the drop-down list of the materials combobox is shown
        private void Materials_DropDown(object sender, EventArgs e)
        {
            // Before the list opens, it is synchronized to the combobox selection; the general
            // group or no selection gives null.
            Material mat = comboBoxMaterials.SelectedItem != null ? comboBoxMaterials.SelectedItem as Material : null;
            // A null argument clears the list view's selection. Opening the drop-down while the
            // general group, or nothing, is selected therefore shows no highlighted material.
            mMaterialListView.SetSelectedObject(mat);
        }

        // Event handler if the user hovers the mouse over the materials list
        private void Materials_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
        {
            // The same translated hint is shown for every cell. As in the other translation calls
            // in this panel, the second argument is the fallback text paired with the string ID.
            e.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadPart_AssignMaterial", "Click to assign material");
        }

        // Event handler if the user selects a an item in the materials list
        private void Materials_OLV_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((mMaterialListView != null) && (mMaterialListView.ObjectListView != null))
            {
                // A click that leaves nothing selected, such as deselecting a row, returns here.
                // It neither touches the combobox nor closes the drop-down.
                if (mMaterialListView.ObjectListView.SelectedObject != null)
                {
                    if (comboBoxMaterials != null)
                    {
                        try
                        {
                            // The combobox handler is detached while the selection is pushed from
                            // the list view back into the combobox. Otherwise the handler would
                            // write the selection back into the list view and rerun the
                            // default-checkbox logic. The finally block reattaches it even if the
                            // search throws.
                            comboBoxMaterials.SelectedIndexChanged -= Materials_CBox_SelectedIndexChanged;
                            // The list-view selection is read after the combobox handler is
                            // detached. An object that is not a Material, such as the general
                            // group, matches no combobox entry and leaves the combobox selection
                            // unchanged.
                            object selObj = mMaterialListView.ObjectListView.SelectedObject;
                            if (selObj is Material mat)
                            {
                                foreach (var item in comboBoxMaterials.Items)
                                {
                                    if (item == null) { continue; }
                                    if (item is Material m)
                                    {
                                        // Matching uses CompareTo for the same reason as in
                                        // SetSelectedObjectData: the list view's object and the
                                        // combobox entry may be different instances.
                                        if (m.CompareTo(mat) == 0)
                                        {
                                            comboBoxMaterials.SelectedItem = m;
                                            break;
                                        }
                                    }
                                }
                            }
                            // The drop-down closes after any list click, including one on an entry
                            // that matches no Material, such as the general group.
                            comboBoxMaterials.HideDropDown();
                        } 
                        finally { comboBoxMaterials.SelectedIndexChanged += Materials_CBox_SelectedIndexChanged; } 
                    }
                }
            }
        }

        // Event handler when the user has selected an item in the materials combobox
        private void Materials_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // mMaterialListView is null only when GetMaterials returned early. In that case there
            // is no list to synchronise, and the filter text is not updated either.
            if (sender == null || mMaterialListView == null)
            {
                return;
            }

            // This cast assumes the sender is the materials CustomComboBox. Another sender would
            // give null and throw.
            mMaterialListView.SetSelectedObject((sender as CustomComboBox.CustomComboBox).SelectedItem);
            // While a profile is being loaded, the filter text and the default flag must not
            // change. They are only touched for user-driven material changes.
            if (!mDisableChkDefault)
            {
                // Choosing a different material unchecks "default for". The default belongs to the
                // old material, so it no longer applies to the new one. Nothing is unchecked when
                // the text is empty, meaning no material was shown before.
                if ((checkBoxDefaultForMaterial.Checked) && (textBoxFilteringMaterial.Text != ""))
                {
                    // The text test still sees the previous material name, because the text box is
                    // overwritten only by the next statement. Example: with "default for" checked
                    // for material A, choosing B unchecks the box. That raises
                    // checkBoxDefaultProfile_CheckedChanged, which, with one profile selected,
                    // calls RemoveAsDefault for that profile before the text becomes B.
                    checkBoxDefaultForMaterial.Checked = false;
                }
                // The filter text box mirrors the chosen material's display text. This
                // dereferences SelectedItem, so the combobox must hold a selection when this runs
                // outside profile loading.
                textBoxFilteringMaterial.Text = comboBoxMaterials.SelectedItem.ToString();
            }
        }

        // Loads sinter frame from database and initializes the GUI elements
        protected override void GetProfiles()
        {
            // Clearing first leaves the list holding only wrappers built from the set read below.
            // Nothing from the previous set stays selectable.
            profileOLV.ClearObjects();

            // Every reload replaces the set. The create, edit, copy, delete and default operations
            // that follow act on the profiles read here, and the default state shown by
            // SetSelectedObjectData comes from this set.
            frameProfileSet = new SinterFrameProfileSet();
            SinterFrameProfile[] sinterFrames = frameProfileSet.GetAll();
            if ((sinterFrames != null) && (sinterFrames.Length > 0))
            {
                // Array.Sort relies on SinterFrameProfile implementing IComparable, which sets the
                // list order.
                Array.Sort(sinterFrames);
                foreach (SinterFrameProfile sinterFrame in sinterFrames)
                {
                    if (sinterFrame == null)
                        continue;

                    // Each row wraps the profile itself as ItemObject, which SetSelectedObjectData
                    // and the copy methods read back. The row's ItemName is the profile's Name,
                    // and CopySelectedObjects matches copy names against it.
                    profileOLV.AddObject(new ProfileItem(sinterFrame, sinterFrame.Name, System.Drawing.Color.Black, FontStyle.Regular, null));
                }

                // After each reload the first profile is selected, which triggers a data refresh.
                // Callers that want a different profile must select it again afterwards.
                profileOLV.SelectedIndex = 0;
                profileOLV.EnsureVisible(0);
                UpdateOLVSize();
            }
            else
            {
                // With no profiles at all, the form is filled from the set's default profile
                // through the no-selection branch.
                SetSelectedObjectData();
            }
        }

        // Checks whether a material was selected in comboBoxType
        protected bool IsValidMaterialSelected
        {
            // CreateNewObject reads this to refuse saving without a material. The backup, copy and
            // SetSinterFrameValues paths read it to choose between the selected Material and null.
            get
            {
                if (comboBoxMaterials != null)
                {
                    // A selection counts only when it is a Material or derives from Material,
                    // which excludes the general group entry.
                    return (comboBoxMaterials.SelectedItem != null) && (CommonUtil.IsFromBaseType(typeof(Material), comboBoxMaterials.SelectedItem));
                }
                else return false;
            }
        }

        // Initializes GUI with information about the selected object
        protected override bool SetSelectedObjectData()
        {
            // If the base class rejects the selection, only the preview is refreshed. The controls
            // keep their previous values.
            if (!base.SetSelectedObjectData())
            {
                HandleOperationImage();
                return false;
            }

            // With zero or several rows selected, the else branch shows the set's default profile
            // as a template instead of any selected profile's values.
            if (IsExactlyOneValidItemSelected())
            {
                // IsExactlyOneValidItemSelected guarantees a single ProfileItem, so this cast
                // chain assumes its ItemObject is a SinterFrameProfile.
                SinterFrameProfile frame = (profileOLV.SelectedObject as ProfileItem).ItemObject as SinterFrameProfile;

                // Only user-defined profiles can be edited, deleted or exported. Built-in ones
                // stay read-only, but they can still be copied.
                mToolBar.EnableEditButton(frame.IsUserdefined);
                mToolBar.EnableDeleteButton(frame.IsUserdefined);
                mToolBar.EnableExportButton(frame.IsUserdefined);

                // Setting Checked raises the handlers immediately. Reduced height is set first, so
                // its handler has already run when the height and top align follow. The top-align
                // handler swaps rows 4 and 5 before the two offsets are filled. The base and plate
                // checkboxes likewise come before their thicknesses.
                checkBoxSinterFrameUsesReducedHeight.Checked = frame.WallReducedHeight;
                // Stored doubles are cast to decimal for the controls. SetSinterFrameValues and
                // CreateNewSinterFrameProfile cast the control values back to double, so a value
                // makes a double, decimal, double round trip when a profile is edited and saved.
                mCustomUpDownSinterFrameWallHeight.Value = (decimal)frame.WallHeight;
                checkBoxSinterFrameWallTopAlignPart.Checked = frame.WallTopAlignPart;
                mCustomUpDownSinterFrameWallTopOffset.Value = (decimal)frame.WallTopOffset;
                mCustomUpDownSinterFrameWallCenterOffset.Value = (decimal)frame.WallCenterOffset;
                mCustomUpDownSinterFrameWallThickness.Value = (decimal)frame.WallThickness;
                checkBoxSinterFrameUsesBase.Checked = frame.UsesBase;
                mCustomUpDownSinterFrameBaseThickness.Value = (decimal)frame.BaseThickness;
                mCustomUpDownSinterFrameBaseExtendedWidth.Value = (decimal)frame.BaseExtendedWidth;
                checkBoxSinterFrameUsesSupportPlate.Checked = frame.UsesSupportPlate;
                mCustomUpDownSinterFrameSupportPlateThickness.Value = (decimal)frame.SupportPlateThickness;
                checkBoxSinterFrameAddBaseConnectors.Checked = frame.AddBaseConnectors;

                // The flag keeps the material combobox and default-checkbox handlers from treating
                // the programmatic loading below as user actions. Without it, clearing the
                // selection or setting Checked would reset or write the profile's default state
                // while the profile is only being displayed.
                mDisableChkDefault = true;
                // The selection and text are cleared first so a profile with no material, or a
                // material missing from the list, never shows the previous profile's material.
                comboBoxMaterials.SelectedItem = null;
                textBoxFilteringMaterial.Text = string.Empty;
                // The default checkbox is disabled during loading and enabled again only after the
                // material and default state are set.
                checkBoxDefaultForMaterial.Enabled = false;
                checkBoxDefaultForMaterial.Checked = false;
                // For a profile without a material, the combobox stays unselected after the
                // clearing above. frame.Mat?.Name below then passes null to Text, which a WinForms
                // TextBox shows as an empty string.
                if (frame.Mat != null)
                {
                    foreach (var item in comboBoxMaterials.Items)
                    {
                        if (item == null) { continue; }
                        Material m = item as Material;
                        if (m == null) { continue; }
                        // Materials are matched by CompareTo rather than by reference. The
                        // profile's Mat and the combobox items are separate objects, so an
                        // equality test by reference would never select anything.
                        if (frame.Mat.CompareTo(m) == 0)
                        {
                            comboBoxMaterials.SelectedItem = item;
                            break;
                        }
                    }
                }
                // The text is set outside the match loop. The material name therefore shows even
                // when the profile's material is not among the combobox items; in that case the
                // combobox stays unselected.
                textBoxFilteringMaterial.Text = frame.Mat?.Name;
                // The box is enabled for every loaded profile, built-in ones included. Its handler
                // needs neither edit nor new mode, only one selected row and the flag cleared, so
                // the default state can be changed by a single click while browsing.
                checkBoxDefaultForMaterial.Enabled = true;
                // IsADefault is asked of the set held in frameProfileSet. The checkbox therefore
                // reflects that set's state, not a freshly loaded one.
                checkBoxDefaultForMaterial.Checked = frameProfileSet.IsADefault(frame);
                // The flag is cleared last, so only later user clicks reach the default handler.
                mDisableChkDefault = false;
            }
            else
            {
                // With no single selection, the form shows the values of the set's default profile
                // as a template for a new one. The new SinterFrameProfileSet is never null, so the
                // check below always passes.
                SinterFrameProfileSet set = new SinterFrameProfileSet();
                if (set != null)
                {
                    // GetDefaultSinterFrameProfile may return null. The controls then keep their
                    // previous values, the filter text and default box are left as they were, and
                    // only the image is refreshed at the end.
                    SinterFrameProfile frame = set.GetDefaultSinterFrameProfile();
                    if (frame != null)
                    {
                        // The fields are set in the same order as in the single-selection branch,
                        // so the checkbox handlers fire in the same sequence. No toolbar button is
                        // changed in this branch.
                        checkBoxSinterFrameUsesReducedHeight.Checked = frame.WallReducedHeight;
                        mCustomUpDownSinterFrameWallHeight.Value = (decimal)frame.WallHeight;
                        checkBoxSinterFrameWallTopAlignPart.Checked = frame.WallTopAlignPart;
                        mCustomUpDownSinterFrameWallTopOffset.Value = (decimal)frame.WallTopOffset;
                        mCustomUpDownSinterFrameWallCenterOffset.Value = (decimal)frame.WallCenterOffset;
                        mCustomUpDownSinterFrameWallThickness.Value = (decimal)frame.WallThickness;
                        checkBoxSinterFrameUsesBase.Checked = frame.UsesBase;
                        mCustomUpDownSinterFrameBaseThickness.Value = (decimal)frame.BaseThickness;
                        mCustomUpDownSinterFrameBaseExtendedWidth.Value = (decimal)frame.BaseExtendedWidth;
                        checkBoxSinterFrameUsesSupportPlate.Checked = frame.UsesSupportPlate;
                        mCustomUpDownSinterFrameSupportPlateThickness.Value = (decimal)frame.SupportPlateThickness;
                        checkBoxSinterFrameAddBaseConnectors.Checked = frame.AddBaseConnectors;

                        // Unlike the single-selection branch, this branch does not disable the
                        // default checkbox, so it keeps whatever Enabled state it had before.
                        mDisableChkDefault = true;
                        checkBoxDefaultForMaterial.Checked = false;
                        // The material text and default box are cleared under the flag so no stale
                        // default state is shown or written. The combobox selection is left as it
                        // was.
                        textBoxFilteringMaterial.Text = "";
                        mDisableChkDefault = false;
                    }
                }
            }

            // Both branches reach this call after every checkbox has its final value. The preview
            // therefore matches the form as shown, even in browse mode, where the base, plate and
            // top-align handlers skip redrawing.
            HandleOperationImage();

            return true;
        }

        // Decides which operation parameter image will be shown
        private void HandleOperationImage()
        {
            // A missing checkbox counts as unchecked, so the name still has all five parts when a
            // control is absent.
            bool bUsesRedHeight = checkBoxSinterFrameUsesReducedHeight != null ? checkBoxSinterFrameUsesReducedHeight.Checked : false;
            bool bUsesTopAlign = checkBoxSinterFrameWallTopAlignPart != null ? checkBoxSinterFrameWallTopAlignPart.Checked : false;
            bool bUsesBase = checkBoxSinterFrameUsesBase != null ? checkBoxSinterFrameUsesBase.Checked : false;
            bool bUsesPlate = checkBoxSinterFrameUsesSupportPlate != null ? checkBoxSinterFrameUsesSupportPlate.Checked : false;
            bool bAddCon = checkBoxSinterFrameAddBaseConnectors != null ? checkBoxSinterFrameAddBaseConnectors.Checked : false;

            StringBuilder imageCode = new StringBuilder(); // The top part to enable reduced height and top align parameters
            // The image key is built from five flags, each with two states, in a fixed order:
            // reduced height, top align, base, plate, connectors. Because of the two dependencies
            // on the lines below, only 3 × 3 × 2 = 18 of the 32 combinations can occur, and each
            // needs an image with exactly that name.
            imageCode.Append("operation_sinterFrame_parameters");
            // Worked example: reduced height on, top align on, base on, plate off and connectors
            // on give
            // "operation_sinterFrame_parameters_UsesRedHeight_UsesTopAlign_UsesBase_NoPlate_UsesAddCon".
            // Renaming an image resource, or reordering these appends, breaks the lookup for the
            // affected combinations.
            imageCode.Append(bUsesRedHeight ? "_UsesRedHeight" : "_NoRedHeight");
            // The top-align part only counts while reduced height is on, so an image name with
            // "_UsesTopAlign" never pairs with "_NoRedHeight". Example: reduced height off and top
            // align on gives "operation_sinterFrame_parameters_NoRedHeight_NoTopAlign_..." rather
            // than a top-align image.
            imageCode.Append(bUsesRedHeight && bUsesTopAlign ? "_UsesTopAlign" : "_NoTopAlign");
            imageCode.Append(bUsesBase ? "_UsesBase" : "_NoBase");
            // The support plate only counts when a base is used, so "_UsesPlate" always comes
            // after "_UsesBase". With the base off and the plate on, the name still ends in
            // "_NoBase_NoPlate".
            imageCode.Append(bUsesBase && bUsesPlate ? "_UsesPlate" : "_NoPlate");
            // Connectors are appended with no dependency, so they double every reduced-height and
            // base combination. That gives the factor 2 in the count of 18.
            imageCode.Append(bAddCon ? "_UsesAddCon" : "_NoAddCon");

            string imageName = imageCode.ToString();
            // The builder always starts with a fixed prefix, so the name is never empty here. The
            // check only guards the assignment.
            if (!string.IsNullOrEmpty(imageName))
            {
                // If no image is found under the composed name, the picture box gets whatever the
                // lookup returns for an unknown key; the cast with "as" gives null rather than
                // throwing.
                pictureBoxSinterFrameParameters.Image = Globals.GetImage(imageName) as Image;
            }
        }

        // Event handler when checkbox in filter is checked or unchecked
        private void checkBoxDefaultProfile_CheckedChanged(object sender, EventArgs e)
        {
            // While the flag is raised the change is ignored completely. The Checked value that
            // SetSelectedObjectData writes from IsADefault therefore never feeds back into
            // SetAsDefault or RemoveAsDefault.
            if (!mDisableChkDefault)
            {
                // Default marking applies only to a single selected profile. With zero or several
                // selected, the box changes visually but nothing is stored.
                if (profileOLV.SelectedIndices.Count == 1)
                {
                    try
                    {
                        // The handler detaches itself before it may set Checked = false after a
                        // declined overwrite. Without this the reset would reenter the handler and
                        // call RemoveAsDefault. The finally block reattaches it on every path,
                        // including the early return.
                        checkBoxDefaultForMaterial.CheckedChanged -= checkBoxDefaultProfile_CheckedChanged;

                        // Normally the set is the one from the last GetProfiles. A new one is
                        // created here only if none exists yet, so the default calls below always
                        // have a set to work on.
                        if (frameProfileSet == null)
                        {
                            frameProfileSet = new SinterFrameProfileSet();
                        }

                        SinterFrameProfile selProfile = (profileOLV.SelectedObject as ProfileItem).ItemObject as SinterFrameProfile;
                        // A profile without a material cannot be a default, so checking or
                        // unchecking the box then has no effect on the set.
                        if ((selProfile != null) && (selProfile.Mat != null))
                        {
                            // CheckedChanged fires after the value has changed. True means the box
                            // has just been ticked and the profile should become the default;
                            // false means it has just been cleared.
                            if (checkBoxDefaultForMaterial.Checked)
                            {
                                // Only profiles of the same material are checked for an existing
                                // default. The CompareTo test below filters again in case GetAll
                                // returns profiles of other materials.
                                SinterFrameProfile[] frames = frameProfileSet.GetAll(selProfile.Mat);
                                if (frames != null)
                                {
                                    foreach (SinterFrameProfile frame in frames)
                                    {
                                        if ((frame == null) || (frame.Mat == null))
                                            continue;

                                        if (frame.Mat.CompareTo(selProfile.Mat) != 0)
                                            continue;

                                        // Each existing default of this material, possibly
                                        // including the selected profile itself, needs a Yes
                                        // before SetAsDefault runs. One No cancels the whole
                                        // change and unchecks the box.
                                        if (frameProfileSet.IsADefault(frame))
                                        {
                                            LocString locStrQuestion = new LocString("Form_Settings_Profile_OverwriteDefault",
                                                $"The profile '[p1]' is already default for the material '[p2]'. Overwrite?");
                                            // [p1] and [p2] are the placeholders in the fallback
                                            // text. p1 receives the name of the profile that is
                                            // already the default, and p2 the material name.
                                            locStrQuestion.InsertParameter("p1", frame.Name);
                                            locStrQuestion.InsertParameter("p2", selProfile.Mat.Name);
                                            // The object array passes the title, buttons and icon:
                                            // a translated "Warning" title, Yes and No buttons and
                                            // a question icon. Any result other than Yes counts as
                                            // a refusal.
                                            InformationBoxResult res = Globals.ShowMessageBox(locStrQuestion.GetString(),
                                                new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning"), InformationBoxButtons.YesNo, InformationBoxIcon.Question });
                                            if (res != InformationBoxResult.Yes)
                                            {
                                                checkBoxDefaultForMaterial.Checked = false;
                                                return;
                                            }
                                        }
                                    }
                                }
                                // SetAsDefault is reached only after every conflicting default was
                                // confirmed. Nothing is saved here; persisting is left to the set.
                                frameProfileSet.SetAsDefault(selProfile);
                            }
                            else
                            {
                                // Clearing the box removes the selected profile as default for its
                                // material, and no confirmation is asked.
                                frameProfileSet.RemoveAsDefault(selProfile);
                            }
                        }
                    }
                    finally
                    {
                        checkBoxDefaultForMaterial.CheckedChanged += checkBoxDefaultProfile_CheckedChanged;
                    }
                }
            }
        }

        // Creates a new sinter frame profile from the GUI
        protected override bool CreateNewObject()
        {
            // The name check runs first, so an empty or duplicate name is reported before a
            // missing material. The LocString passed holds the message for a name already in use,
            // with [p1] standing for the name.
            if (textBoxNewSettingName == null ||
                !CheckForEmptyOrDuplicateName(new LocString("Form_Settings_SinterFrame_CannotCreateProfile", "Cannot create sinter frame profile '[p1]', the name is already in use.")))
            {
                return false;
            }

            /// IMPLEMENTATION ///
            if (!IsValidMaterialSelected)
            {
                LocString locStrInvalidMat = new LocString("Msg_SelectSpecificPlease", "Please select material");
                // The message text has the placeholder p1, filled with the translated word
                // "material".
                locStrInvalidMat.InsertParameter("p1", MultiLanguageUtil.TranslateStringID("General_material", "material"));
                LocString locStrError = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(locStrInvalidMat.GetString(), new object[] { locStrError.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error });
                // Nothing has been added to the set at this point, so returning false needs no
                // cleanup.
                return false;
            }

            // IsValidMaterialSelected has already passed, so the selection is not null and the
            // "as" cast yields a real Material here.
            Material material = comboBoxMaterials.SelectedItem != null ? comboBoxMaterials.SelectedItem as Material : null;
            // CreateNewSinterFrameProfile is expected to add the profile to frameProfileSet, since
            // the failure path removes it again and the success path only saves.
            SinterFrameProfile frame = frameProfileSet.CreateNewSinterFrameProfile(textBoxNewSettingName.Text,
                    checkBoxSinterFrameUsesReducedHeight.Checked,
                    (double)mCustomUpDownSinterFrameWallHeight.Value,
                    checkBoxSinterFrameWallTopAlignPart.Checked,
                    (double)mCustomUpDownSinterFrameWallTopOffset.Value,
                    (double)mCustomUpDownSinterFrameWallCenterOffset.Value,
                    (double)mCustomUpDownSinterFrameWallThickness.Value,
                    checkBoxSinterFrameUsesBase.Checked ? (double)mCustomUpDownSinterFrameBaseThickness.Value : 0,
                    (double)mCustomUpDownSinterFrameBaseExtendedWidth.Value,
                    checkBoxSinterFrameUsesSupportPlate.Checked ? (double)mCustomUpDownSinterFrameSupportPlateThickness.Value : 0,
                    checkBoxSinterFrameAddBaseConnectors.Checked,
                    material);
            try
            {
                // SaveAll writes the whole set. If it throws, the new profile is removed from
                // memory and the list is reloaded, so the display never shows an unsaved entry.
                frameProfileSet.SaveAll();
            }
            catch (Exception e)
            {
                // The profile removed is the very object that CreateNewSinterFrameProfile
                // returned, so only the new profile leaves the set. GetProfiles then rebuilds the
                // list from a newly created set.
                Globals.ShowMessageBox(e.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
                frameProfileSet.RemoveSinterFrameProfile(frame);
                GetProfiles();
                return false;
            }

            GetProfiles();
            // GetProfiles rebuilds the list and selects row 0, so the new profile has to be
            // selected again afterwards.
            SelectItem(frame);

            return true;
        }

        // Sets the values of a sinter frame profile
        private void SetSinterFrameValues(SinterFrameProfile profile)
        {
            // Writes the form into an existing profile in place. EditSelectedObject, its only
            // caller in this panel, saves the old values first so it can undo this after a failed
            // save.
            if (profile != null)
            {
                profile.Name = textBoxNewSettingName.Text;
                // No UsesBase or UsesSupportPlate value is written here. Those checkbox states
                // reach the profile only as the 0 written below for an unchecked thickness.
                // Reduced height, top align, wall height and both offsets, in contrast, are stored
                // as shown even when reduced height is off.
                profile.WallReducedHeight = checkBoxSinterFrameUsesReducedHeight.Checked;
                profile.WallHeight = (double)mCustomUpDownSinterFrameWallHeight.Value;
                profile.WallTopAlignPart = checkBoxSinterFrameWallTopAlignPart.Checked;
                profile.WallTopOffset = (double)mCustomUpDownSinterFrameWallTopOffset.Value;
                profile.WallCenterOffset = (double)mCustomUpDownSinterFrameWallCenterOffset.Value;
                profile.WallThickness = (double)mCustomUpDownSinterFrameWallThickness.Value;
                // This mirrors CreateNewObject: an unchecked base or plate saves 0, so on reload
                // the thickness reads 0 even if a value was entered earlier.
                profile.BaseThickness = checkBoxSinterFrameUsesBase.Checked ? (double)mCustomUpDownSinterFrameBaseThickness.Value : 0;
                profile.BaseExtendedWidth = (double)mCustomUpDownSinterFrameBaseExtendedWidth.Value;
                profile.SupportPlateThickness = checkBoxSinterFrameUsesSupportPlate.Checked ? (double)mCustomUpDownSinterFrameSupportPlateThickness.Value : 0;
                profile.AddBaseConnectors = checkBoxSinterFrameAddBaseConnectors.Checked;

                Material m = comboBoxMaterials.SelectedItem != null ? comboBoxMaterials.SelectedItem as Material : null;
                // A material is stored only if the selected item really is a Material. The
                // general-group entry results in null.
                profile.Mat = IsValidMaterialSelected ? m : null;
            }
        }
        
        // Sets the values of a sintering frame
        private void SetSinterFrameValues(SinterFrameProfile from, SinterFrameProfile to)
        {
            // If either side is null, nothing is copied, so ResetDataFromBackupObject then leaves
            // its target unchanged.
            if (from == null || to == null)
            {
                return;
            }

            // Every stored field is copied, including Name and Mat. The default-for-material state
            // is not a profile field and is not copied.
            to.Name = from.Name;
            to.WallReducedHeight = from.WallReducedHeight;
            to.WallHeight = from.WallHeight;
            to.WallTopAlignPart = from.WallTopAlignPart;
            to.WallTopOffset = from.WallTopOffset;
            to.WallCenterOffset = from.WallCenterOffset;
            to.WallThickness = from.WallThickness;
            to.BaseThickness = from.BaseThickness;
            to.BaseExtendedWidth = from.BaseExtendedWidth;
            to.SupportPlateThickness = from.SupportPlateThickness;
            to.AddBaseConnectors = from.AddBaseConnectors;
            // Material is a reference type, as the "as Material" casts require, so after this line
            // both profiles refer to one and the same Material object.
            to.Mat = from.Mat;
        }

        // Creates an object with information from GUI to save its data before
        // changes are made (used for reset)
        protected override object GetBackupObject()
        {
            // A non-null set is replaced by a fresh one so the temporary profile below is created
            // in a set that holds nothing else. If the set is null, the call below dereferences
            // null.
            if (frameProfileSet != null)
            {
                // Clear
                frameProfileSet = new SinterFrameProfileSet();
            }

            Material material = comboBoxMaterials.SelectedItem != null ? comboBoxMaterials.SelectedItem as Material : null;
            // The backup snapshots the raw control values, including base and plate thickness even
            // when their checkboxes are off, so a reset restores exactly what was displayed.
            SinterFrameProfile frame = frameProfileSet.CreateNewSinterFrameProfile(textBoxNewSettingName.Text,
                        checkBoxSinterFrameUsesReducedHeight.Checked,
                        (double)mCustomUpDownSinterFrameWallHeight.Value,
                        checkBoxSinterFrameWallTopAlignPart.Checked,
                        (double)mCustomUpDownSinterFrameWallTopOffset.Value,
                        (double)mCustomUpDownSinterFrameWallCenterOffset.Value,
                        (double)mCustomUpDownSinterFrameWallThickness.Value,
                        (double)mCustomUpDownSinterFrameBaseThickness.Value,
                        (double)mCustomUpDownSinterFrameBaseExtendedWidth.Value,
                        (double)mCustomUpDownSinterFrameSupportPlateThickness.Value,
                        checkBoxSinterFrameAddBaseConnectors.Checked,
                        IsValidMaterialSelected ? material : null);
            // The snapshot is taken out of the set right away. It serves only as a value holder
            // and must never be saved as a profile.
            frameProfileSet.RemoveSinterFrameProfile(frame);

            // ResetDataFromBackupObject expects the stored backup to be a SinterFrameProfile like
            // this one. With any other type, the reset changes nothing.
            return frame;
        }

        // Resets the GUI of the panel to the values of the specified object
        protected override void ResetDataFromBackupObject(object obj)
        {
            if ((obj == null) || (mEditedObjectBackup == null))
                return;

            // Reset copies from the stored backup into the given profile, and both must be
            // SinterFrameProfile; any other type leaves obj unchanged.
            if (!(mEditedObjectBackup is SinterFrameProfile editFrame))
                return;
            if (!(obj is SinterFrameProfile frame))
                return;

            // Only the profile object passed in changes. The form controls are not touched here,
            // so displaying the restored values is left to the caller.
            SetSinterFrameValues(editFrame, frame);
        }

        /// <summary>
        /// Example: entering edit on a profile with the base off leaves the base thickness and the
        /// whole support-plate row disabled, even though edit mode is now on. They become usable
        /// only when the user ticks the base checkbox, whose handler then applies the same rules.
        /// </summary>
        protected override void buttonEdit_Click(object sender, EventArgs e)
        {
            // The base class switches modes first. CheckDependencies then reads mInEditMode and
            // sets the enabled states to match the loaded checkboxes.
            base.buttonEdit_Click(sender, e);

            // Call dependencies only at last event method
            CheckDependencies();
        }

        /// <summary>
        /// New mode starts from the values currently shown, either the selected profile or the
        /// default template. CheckDependencies applies the enabling rules to those values.
        /// </summary>
        protected override void buttonNew_Click(object sender, EventArgs e)
        {
            // The same order as for edit: first new mode is set, then the dependent controls are
            // enabled.
            base.buttonNew_Click(sender, e);

            // Call dependencies only at last event method
            CheckDependencies();
        }

        // For initialization or updating of parameter dependencies in edit or copy mode
        private void CheckDependencies()
        {
            // Outside edit or new mode nothing changes. Unlike the checkbox handlers, this sets
            // every dependent control in one pass and does not redraw the preview image.
            if (mInNewMode || mInEditMode)
            {
                if (mCustomUpDownSinterFrameWallHeight != null && checkBoxSinterFrameUsesReducedHeight != null)
                {
                    mCustomUpDownSinterFrameWallHeight.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                    mCustomUpDownSinterFrameWallCenterOffset.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                    checkBoxSinterFrameWallTopAlignPart.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                    mCustomUpDownSinterFrameWallTopOffset.Enabled = checkBoxSinterFrameUsesReducedHeight.Checked;
                }

                if (mCustomUpDownSinterFrameBaseThickness != null && checkBoxSinterFrameUsesBase != null)
                {
                    mCustomUpDownSinterFrameBaseThickness.Enabled = checkBoxSinterFrameUsesBase.Checked;
                }

                if (CustomTableLayoutPanelSinterFrameSupportPlateThickness != null && checkBoxSinterFrameUsesBase != null)
                {
                    CustomTableLayoutPanelSinterFrameSupportPlateThickness.Enabled = checkBoxSinterFrameUsesBase.Checked;
                }

                if (mCustomUpDownSinterFrameSupportPlateThickness != null && checkBoxSinterFrameUsesSupportPlate != null)
                {
                    mCustomUpDownSinterFrameSupportPlateThickness.Enabled = checkBoxSinterFrameUsesSupportPlate.Checked;
                }
            }
        }

        // Replaces the selected sinter frame with a new sinter frame based
        // on the GUI's settings
        protected override bool EditSelectedObject()
        {
            bool edit = base.EditSelectedObject();
            // The base class decides whether editing may proceed and sets mEditedObject. A
            // refusal, or no edited object, stops before any field is changed.
            if (!edit || mEditedObject == null) { return false; }

            /// IMPLEMENTATION ///
            SinterFrameProfile actile = mEditedObject.ItemObject as SinterFrameProfile;
            // Each field is saved before the form values are written into the live object, because
            // SetSinterFrameValues changes the profile in place. If saving fails, the old values
            // are restored field by field so memory matches the stored data again.
            string sOldName = actile.Name;
            bool bOldReducedHeight = actile.WallReducedHeight;
            double dOldHeight = actile.WallHeight;
            bool bOldTopAlign = actile.WallTopAlignPart;
            double dOldTopOffset = actile.WallTopOffset;
            double dOldCenterOffset = actile.WallCenterOffset;
            double dOldThickness = actile.WallThickness;
            double dOldBaseThickness = actile.BaseThickness;
            double dOldExtendedWidth = actile.BaseExtendedWidth;
            double dOldPlateThickness = actile.SupportPlateThickness;
            bool bOldAddConnectors = actile.AddBaseConnectors;
            Material oldMaterial = actile.Mat;
            // This writes into the very object held by the set, so a successful SaveAll persists
            // it directly.
            SetSinterFrameValues(actile);
            try
            {
                frameProfileSet.SaveAll();
            }
            catch (Exception e)
            {
                Globals.ShowMessageBox(e.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
                // The values are restored in the order they were saved. A field added to
                // SetSinterFrameValues must also be saved above and restored here, or a failed
                // save would leave it changed in memory.
                actile.Name = sOldName;
                actile.WallReducedHeight = bOldReducedHeight;
                actile.WallHeight = dOldHeight;
                actile.WallTopAlignPart = bOldTopAlign;
                actile.WallTopOffset = dOldTopOffset;
                actile.WallCenterOffset = dOldCenterOffset;
                actile.WallThickness = dOldThickness;
                actile.BaseThickness = dOldBaseThickness;
                actile.BaseExtendedWidth = dOldExtendedWidth;
                actile.SupportPlateThickness = dOldPlateThickness;
                actile.AddBaseConnectors = bOldAddConnectors;
                actile.Mat = oldMaterial;

                GetProfiles();
                // The list is rebuilt on failure too, and the unchanged profile is selected again
                // so the form shows its restored values.
                SelectItem(actile);

                return false;
            }

            GetProfiles();
            // SelectItem receives the profile object, not a list wrapper, because GetProfiles has
            // just built new ProfileItem wrappers.
            SelectItem(actile);
            return true;
        }

        // Creates a copy of the selected sinter frame and saves it to the hddb
        protected override bool CopySelectedObject(string copyName)
        {
            // With any other selection count, nothing is copied and false is returned.
            if (profileOLV.SelectedIndices.Count == 1)
            {
                // A single copy takes its values from the form controls, not from the selected
                // profile. Unsaved edits shown in the form are therefore copied, and base and
                // plate thickness are taken as shown even when their checkboxes are off.
                Material material = comboBoxMaterials.SelectedItem != null ? comboBoxMaterials.SelectedItem as Material : null;
                // Unlike CreateNewObject, this makes no material check, so a general-group
                // selection produces a copy without a material. The name comes from the copyName
                // argument, not from the text box.
                SinterFrameProfile sinterFrame = frameProfileSet.CreateNewSinterFrameProfile(copyName,
                    checkBoxSinterFrameUsesReducedHeight.Checked,
                    (double)mCustomUpDownSinterFrameWallHeight.Value,
                    checkBoxSinterFrameWallTopAlignPart.Checked,
                    (double)mCustomUpDownSinterFrameWallTopOffset.Value,
                    (double)mCustomUpDownSinterFrameWallCenterOffset.Value,
                    (double)mCustomUpDownSinterFrameWallThickness.Value,
                    (double)mCustomUpDownSinterFrameBaseThickness.Value,
                    (double)mCustomUpDownSinterFrameBaseExtendedWidth.Value,
                    (double)mCustomUpDownSinterFrameSupportPlateThickness.Value,
                    checkBoxSinterFrameAddBaseConnectors.Checked,
                    IsValidMaterialSelected ? material : null);
                // SaveAll writes the whole set, the new copy included.
                try
                {
                    frameProfileSet.SaveAll();
                }
                catch (Exception e)
                {
                    Globals.ShowMessageBox(e.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
                    // On a failed save the copy is removed from memory so the set matches the
                    // stored data.
                    frameProfileSet.RemoveSinterFrameProfile(sinterFrame);

                    GetProfiles();
                    return false;
                }

                GetProfiles();
                // The copy is selected after the reload, since GetProfiles itself selects row 0.
                SelectItem(sinterFrame);

                return true;
            }
            else return false;
        }

        // Creates copies of the selected sinter frames and save them to the hddb
        protected override bool CopySelectedObjects(List<string> copyNames)
        {
            // A null selection or a null name list copies nothing and returns false.
            if (profileOLV.SelectedObjects != null && copyNames != null)
            {
                string sNameToSelect = string.Empty;
                // iCopyCount is the current position in copyNames. Example with the names "A", ""
                // and "C" for three selected profiles: the first is copied as A, the second is
                // skipped but uses index 1, and the third is copied as C.
                int iCopyCount = 0;
                foreach (var item in profileOLV.SelectedObjects)
                {
                    if (item == null) { continue; }
                    // Copy names are matched to selected objects by position. A missing or empty
                    // name skips that object but uses up its place, so later objects still read
                    // their own names.
                    string copyName = (copyNames.Count > iCopyCount) ? copyNames[iCopyCount] : string.Empty;
                    if (string.IsNullOrEmpty(copyName))
                    {
                        iCopyCount++;
                        continue;
                    }
                    if (string.IsNullOrEmpty(sNameToSelect))
                    {
                        // The first usable name is remembered in sNameToSelect.
                        sNameToSelect = copyName;
                    }
                    ProfileItem profileItem = item as ProfileItem;
                    if ((profileItem == null) || (profileItem.ItemObject == null)) { continue; }

                    if (profileItem.ItemObject is SinterFrameProfile sinterFrame)
                    {
                        // Multi-copy takes values from each stored profile, not from the form, so
                        // the stored base and plate thickness are copied as they are.
                        SinterFrameProfile copySinterFrame = frameProfileSet.CreateNewSinterFrameProfile(copyName,
                            sinterFrame.WallReducedHeight, sinterFrame.WallHeight,
                            sinterFrame.WallTopAlignPart, sinterFrame.WallTopOffset,
                            sinterFrame.WallCenterOffset, sinterFrame.WallThickness,
                            sinterFrame.BaseThickness, sinterFrame.BaseExtendedWidth,
                            sinterFrame.SupportPlateThickness, sinterFrame.AddBaseConnectors,
                            sinterFrame.Mat);
                        // The copy is added to the set explicitly here, while
                        // CreateNewSinterFrameProfile is also used elsewhere without an add.
                        // Whether this adds it twice depends on that method.
                        frameProfileSet.AddSinterFrameProfile(copySinterFrame);
                    }
                    iCopyCount++;
                }

                try
                {
                    frameProfileSet.SaveAll();
                }
                catch (Exception e)
                {
                    Globals.ShowMessageBox(e.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
                    // On a failed save, the copies stay in memory and only the list is reloaded;
                    // nothing is removed here.
                    GetProfiles();
                    return false;
                }

                GetProfiles();

                // The new wrappers are collected in copyNames order, not in the order of the
                // original selection.
                List<ProfileItem> listProfile = new List<ProfileItem>();
                // The copies are found again by display name after the reload, since GetProfiles
                // creates new ProfileItem wrappers. A name used by more than one profile selects
                // only the first match.
                foreach (string copyName in copyNames)
                {
                    // Empty names are skipped here too, just as the copies for them were skipped
                    // above.
                    if (string.IsNullOrEmpty(copyName)) { continue; }
                    ProfileItem foundProfile = null;
                    foreach (var item in profileOLV.Objects)
                    {
                        if (item == null) { continue; }
                        ProfileItem profileItem = item as ProfileItem;
                        if (profileItem == null) { continue; }

                        // ItemName is the profile Name given in GetProfiles. String == compares
                        // ordinally and case-sensitively, so "Copy" does not match "copy".
                        if (profileItem.ItemName == copyName)
                        {
                            foundProfile = profileItem;
                            break;
                        }
                    }
                    if (foundProfile != null)
                    {
                        listProfile.Add(foundProfile);
                    }
                }

                profileOLV.SelectedObjects?.Clear();

                // Assigning the list selects exactly the copies found. When none were found the
                // list is empty, and no row stays selected.
                profileOLV.SelectedObjects = listProfile;

                if (listProfile.Count > 0)
                {
                    // The last copy is scrolled into view first and the first copy after that, so
                    // the visible area ends up at the start of the new selection.
                    profileOLV.EnsureModelVisible(listProfile[listProfile.Count - 1]);
                    profileOLV.EnsureModelVisible(listProfile[0]);
                }

                // True is returned once SaveAll has succeeded, even if every name was empty and no
                // copy was made.
                return true;
            }
            else return false;
        }

        // Exports the sinter frame to a file set in the export dialog
        protected override void Export(HDDBExport hddbExport, object obj)
        {
            // Only SinterFrameProfile objects are exported. Other objects, or a null exporter, are
            // silently skipped.
            if (hddbExport == null || obj == null || !(obj is SinterFrameProfile frame))
                return;
            // The panel only checks the object's type; writing the export is left entirely to
            // hddbExport.
            hddbExport.ExportObject(frame);
        }

        // Sets a specific warning message for the delete process
        // of a single selected item
        protected override void DeleteGetWarningMessagesSingle(ref LocString locStrMsg, object obj)
        {
            // Objects of other types leave locStrMsg as the caller passed it in.
            if (obj is SinterFrameProfile frame)
            {
                // The fallback text is an interpolated string with the name, and p1 is filled as
                // well, so either form of the translated text shows the profile name.
                locStrMsg = new LocString("Form_Settings_SinterFrame_DeleteProfile", $"Delete the sinter frame profile '{frame.Name}' ?");
                locStrMsg.InsertParameter("p1", frame.Name);
            }
        }

        // Sets a specific warning message for the delete process 
        // of multiple selected items
        protected override void DeleteGetWarningMessagesMultiple(ref LocString locStrMsg)
        {
            // This message takes no parameter, so neither the number nor the names of the selected
            // profiles appear in it.
            locStrMsg = new LocString("Form_Settings_SinterFrame_DeleteProfiles", "Delete all selected sinter frame profiles?");
        }

        // Deletes a single sinter frame item (only deletes locally)
        protected override bool DeleteSingleObject(object obj)
        {
            // A delete only removes the profile from the in-memory set. DeleteSaveToDatabase
            // writes the change, and DeleteAddToDatabase puts a profile back.
            SinterFrameProfile frame = obj as SinterFrameProfile;
            // False tells the caller that nothing was removed, because obj is not a
            // SinterFrameProfile or there is no set yet.
            bool bUseable = (frame != null) && (frameProfileSet != null);
            if (bUseable)
            {
                frameProfileSet.RemoveSinterFrameProfile(frame);
                return true;
            }
            else return false;
        }

        // Deletes multiple items in the hddb
        protected override void DeleteSaveToDatabase()
        {
            // If the set is null, nothing is written and no error is raised.
            frameProfileSet?.SaveAll();
        }

        // Is called after the delete process of a single or multiple objects
        protected override void DeleteDoneUpdateList()
        {
            // The reload also selects the first remaining profile, or shows the default template
            // when no profiles remain.
            GetProfiles();
        }

        // Adds a sinter frame item to the profile set
        protected override void DeleteAddToDatabase(object obj)
        {
            SinterFrameProfile frame = obj as SinterFrameProfile;
            bool bUseable = (frame != null) && (frameProfileSet != null);
            if (bUseable)
            {
                // Only the in-memory set changes here; this method saves nothing.
                frameProfileSet.AddSinterFrameProfile(frame);
            }
        }
        #endregion

        #region Properties
        // Property to give the panel a common name
        protected override string PanelLabel
        {
            // The label is translated on every read, so it follows the language active at that
            // moment.
            get { return MultiLanguageUtil.TranslateStringID("Milling_SinteringFrames", "Sinter frames"); }
        }
        #endregion

        #region ComponentDesigner generated code
        /// <summary>
        /// Outer table with the data group in row 0 and the filter group in row 1. The constructor
        /// replaces both designer row styles with measured heights.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private System.Windows.Forms.GroupBox groupBoxData;
        /// <summary>
        /// Two-column table of parameter rows. Code addresses its rows by number, 4 and 5 for the
        /// offsets and 16 for the preview, so inserting a row shifts those numbers.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelData;
        private System.Windows.Forms.GroupBox groupBoxFiltering;
        private CustomTableLayoutPanel CustomTableLayoutPanelFiltering;
        private CustomTextBox textBoxFilteringMaterial;
        private System.Windows.Forms.CheckBox checkBoxDefaultForMaterial;
        private System.Windows.Forms.Label labelMaterial;
        private CustomComboBox.CustomComboBox comboBoxMaterials;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallHeightDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallHeight;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopAlignPart;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopOffsetDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallTopOffset;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallCenterOffset;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallThicknessDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallThickness;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseThicknessDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseThickness;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseExtendedWidth;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription;
        /// <summary>
        /// Row container for the plate checkbox, the plate thickness and its unit label. It is
        /// enabled and disabled as a whole with the base checkbox.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameSupportPlateThickness;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameAddBaseConnectors;
        private System.Windows.Forms.Label labelSinterFrameWallHeight;
        private System.Windows.Forms.Label labelSinterFrameWallHeightParameter;
        private System.Windows.Forms.Label labelSinterFrameWallHeightMM;
        private System.Windows.Forms.Label labelSinterFrameWallTopAlignPart;
        private System.Windows.Forms.Label labelSinterFrameWallTopAlignPartParameter;
        private System.Windows.Forms.Label labelSinterFrameWallTopOffset;
        private System.Windows.Forms.Label labelSinterFrameWallTopOffsetParameter;
        private System.Windows.Forms.Label labelSinterFrameWallTopOffsetMM;
        private System.Windows.Forms.Label labelSinterFrameWallCenterOffset;
        private System.Windows.Forms.Label labelSinterFrameWallCenterOffsetParameter;
        private System.Windows.Forms.Label labelSinterFrameWallCenterOffsetMM;
        private System.Windows.Forms.Label labelSinterFrameWallThickness;
        private System.Windows.Forms.Label labelSinterFrameWallThicknessParameter;
        private System.Windows.Forms.Label labelSinterFrameWallThicknessMM;
        private System.Windows.Forms.Label labelSinterFrameBaseWidth;
        private System.Windows.Forms.Label labelSinterFrameBaseWidthParameter;
        private System.Windows.Forms.Label labelSinterFrameBaseWidthMM;
        private System.Windows.Forms.Label labelSinterFrameBaseExtendedWidth;
        private System.Windows.Forms.Label labelSinterFrameBaseExtendedWidthParameter;
        private System.Windows.Forms.Label labelSinterFrameBaseExtendedWidthMM;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateThickness;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateThicknessParameter;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateThicknessMM;
        private System.Windows.Forms.Label labelSinterFrameAddBaseConnectors;
        private System.Windows.Forms.Label labelSinterFrameAddBaseConnectorsParameter;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameWallGroup;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameBaseGroup;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameSupportPlateGroup;
        private CustomTableLayoutPanel CustomTableLayoutPanelSinterFrameAdditionalGroup;
        private System.Windows.Forms.Label labelSinterFrameWallGroup;
        private System.Windows.Forms.Label labelSinterFrameWallGroupSeparator;
        private System.Windows.Forms.Label labelSinterFrameBaseGroup;
        private System.Windows.Forms.Label labelSinterFrameBaseGroupSeparator;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateGroup;
        private System.Windows.Forms.Label labelSinterFrameSupportPlateGroupSeparator;
        private System.Windows.Forms.Label labelSinterFrameAdditionalGroup;
        private System.Windows.Forms.Label labelSinterFrameAdditionalGroupSeparator;
        /// <summary>
        /// Preview image. InitializeSinterFrameParameter fixes its size and row height from the
        /// first image, and HandleOperationImage replaces the image after checkbox changes.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxSinterFrameParameters;

        /// <summary>
        /// Null is already the default value of a reference field, and CreateControls assigns each
        /// of these before use.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSinterFrameUsesReducedHeight = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameWallHeight = null;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameWallTopAlignPart = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameWallTopOffset = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameWallCenterOffset = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameWallThickness = null;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameUsesBase = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameBaseThickness = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameBaseExtendedWidth = null;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameUsesSupportPlate = null;
        private CustomNumericUpDownControl mCustomUpDownSinterFrameSupportPlateThickness = null;
        private System.Windows.Forms.CheckBox checkBoxSinterFrameAddBaseConnectors = null;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; base.Dispose is called in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // The handlers are removed before base.Dispose disposes the child controls, so no
                // checkbox event reaches this panel while it is being torn down.
                checkBoxSinterFrameUsesReducedHeight.CheckedChanged -= UpdateSinteringFrameParameters_ReducedHeightChanged;
                checkBoxSinterFrameWallTopAlignPart.CheckedChanged -= UpdateSinteringFrameParameters_TopAlignChanged;
                checkBoxSinterFrameUsesBase.CheckedChanged -= UpdateSinteringFrameParameters_UsesBaseChanged;
                checkBoxSinterFrameUsesSupportPlate.CheckedChanged -= UpdateSinteringFrameParameters_UsesSupportPlateChanged;
                checkBoxSinterFrameAddBaseConnectors.CheckedChanged -= UpdateSinteringFrameParameters_AddBaseConnectorsChanged;

                // This disposes the font that the constructor assigned from ObjectCache to the
                // default checkbox.
                checkBoxDefaultForMaterial?.Font?.Dispose();

                if (mMaterialListView != null)
                {
                    if (mMaterialListView.ObjectListView != null)
                    {
                        mMaterialListView.ObjectListView.CellToolTipShowing -= Materials_CellToolTipShowing;
                        mMaterialListView.ObjectListView.SelectedIndexChanged -= Materials_OLV_SelectedIndexChanged;
                    }
                    // The list view is disposed here after its handlers are removed, because it
                    // serves as the combobox drop-down control and belongs to no container of this
                    // panel.
                    mMaterialListView.Dispose();
                }

                if (comboBoxMaterials != null)
                {
                    comboBoxMaterials.DropDown -= Materials_DropDown;
                    comboBoxMaterials.SelectedIndexChanged -= Materials_CBox_SelectedIndexChanged;

                    comboBoxMaterials.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CreateControls();
            this.SuspendControls();
            this.InitializeControls();
            this.ResumeControls();
        }

        // Creates and initializes all controls but not the tab pages and other containers
        private void CreateControls()
        {
            // Only instances are created here. No property is set, so the order of creation has no
            // effect on layout or tab order.
            this.CustomTableLayoutPanelContent = new CustomTableLayoutPanel();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelData = new CustomTableLayoutPanel();
            this.comboBoxMaterials = new CustomComboBox.CustomComboBox();
            this.labelMaterial = new System.Windows.Forms.Label();
            this.groupBoxFiltering = new System.Windows.Forms.GroupBox();
            this.CustomTableLayoutPanelFiltering = new CustomTableLayoutPanel();
            this.checkBoxDefaultForMaterial = new System.Windows.Forms.CheckBox();
            this.textBoxFilteringMaterial = new fmInterfaceBase.Components.CustomTextBox();
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallHeight = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallThickness = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameBaseThickness = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameWallTopOffset = new CustomTableLayoutPanel();
            // The three enabling checkboxes get no Text. Their captions come from the description
            // labels in the left column of the same row.
            this.checkBoxSinterFrameUsesReducedHeight = new System.Windows.Forms.CheckBox();
            this.checkBoxSinterFrameUsesBase = new System.Windows.Forms.CheckBox();
            this.checkBoxSinterFrameUsesSupportPlate = new System.Windows.Forms.CheckBox();
            this.labelSinterFrameWallHeight = new System.Windows.Forms.Label();
            this.labelSinterFrameWallHeightParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameWallHeightMM = new System.Windows.Forms.Label();
            this.labelSinterFrameWallTopAlignPart = new System.Windows.Forms.Label();
            this.labelSinterFrameWallTopAlignPartParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameWallTopOffset = new System.Windows.Forms.Label();
            this.labelSinterFrameWallTopOffsetParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameWallTopOffsetMM = new System.Windows.Forms.Label();
            this.labelSinterFrameWallCenterOffset = new System.Windows.Forms.Label();
            this.labelSinterFrameWallCenterOffsetParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameWallCenterOffsetMM = new System.Windows.Forms.Label();
            this.labelSinterFrameWallThickness = new System.Windows.Forms.Label();
            this.labelSinterFrameWallThicknessParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameWallThicknessMM = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseWidth = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseWidthParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseWidthMM = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseExtendedWidth = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseExtendedWidthParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseExtendedWidthMM = new System.Windows.Forms.Label();
            this.labelSinterFrameSupportPlateThickness = new System.Windows.Forms.Label();
            this.labelSinterFrameSupportPlateThicknessParameter = new System.Windows.Forms.Label();
            this.labelSinterFrameSupportPlateThicknessMM = new System.Windows.Forms.Label();
            this.labelSinterFrameAddBaseConnectors = new System.Windows.Forms.Label();
            this.labelSinterFrameAddBaseConnectorsParameter = new System.Windows.Forms.Label();
            this.checkBoxSinterFrameAddBaseConnectors = new System.Windows.Forms.CheckBox();
            this.checkBoxSinterFrameWallTopAlignPart = new System.Windows.Forms.CheckBox();
            this.mCustomUpDownSinterFrameWallHeight = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.mCustomUpDownSinterFrameWallTopOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.mCustomUpDownSinterFrameWallCenterOffset = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.mCustomUpDownSinterFrameWallThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.mCustomUpDownSinterFrameBaseThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.mCustomUpDownSinterFrameBaseExtendedWidth = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.mCustomUpDownSinterFrameSupportPlateThickness = new fmInterfaceBase.Components.CustomNumericUpDownControl();
            this.CustomTableLayoutPanelSinterFrameWallGroup = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameBaseGroup = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup = new CustomTableLayoutPanel();
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup = new CustomTableLayoutPanel();
            this.labelSinterFrameWallGroup = new System.Windows.Forms.Label();
            this.labelSinterFrameWallGroupSeparator = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseGroup = new System.Windows.Forms.Label();
            this.labelSinterFrameBaseGroupSeparator = new System.Windows.Forms.Label();
            this.labelSinterFrameSupportPlateGroup = new System.Windows.Forms.Label();
            this.labelSinterFrameSupportPlateGroupSeparator = new System.Windows.Forms.Label();
            this.labelSinterFrameAdditionalGroup = new System.Windows.Forms.Label();
            this.labelSinterFrameAdditionalGroupSeparator = new System.Windows.Forms.Label();
            this.pictureBoxSinterFrameParameters = new System.Windows.Forms.PictureBox();
        }

        // Suspends changes in the layout of the controls
        // May increase or decrease performance
        private void SuspendControls()
        {
            // panelContent is inherited; InitializeBaseContainerControls adds the outer table to
            // it.
            this.panelContent.SuspendLayout();
            this.CustomTableLayoutPanelContent.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.CustomTableLayoutPanelData.SuspendLayout();
            this.groupBoxFiltering.SuspendLayout();
            this.CustomTableLayoutPanelFiltering.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallHeight.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallThickness.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameBaseThickness.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameWallGroup.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameBaseGroup.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.SuspendLayout();
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.SuspendLayout();
            // The panel itself is suspended last. ResumeControls also resumes it last, just before
            // the single PerformLayout.
            this.SuspendLayout();
        }

        // Resumes changes in the layout of the controls
        private void ResumeControls()
        {
            // Each ResumeLayout(false) skips immediate layout. A single PerformLayout at the end
            // then lays out the whole panel once.
            this.panelContent.ResumeLayout(false);
            this.CustomTableLayoutPanelContent.ResumeLayout(false);
            this.groupBoxData.ResumeLayout(false);
            this.CustomTableLayoutPanelData.ResumeLayout(false);
            this.groupBoxFiltering.ResumeLayout(false);
            this.CustomTableLayoutPanelFiltering.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallHeight.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallThickness.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameBaseThickness.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameWallGroup.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameBaseGroup.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.ResumeLayout(false);
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Initializes the controls (reflects the layout of the controls with code)
        private void InitializeControls()
        {
            // This runs while all layouts are suspended, so none of these property changes
            // triggers a layout pass before ResumeControls.
            this.InitializeBaseContainerControls();
            this.InitializeFilterControls();
            this.InitializeSinterFrameControls();
        }

        private void InitializeBaseContainerControls()
        {
            // The outer table is added to panelContent and docked to fill it.
            this.panelContent.Controls.Add(this.CustomTableLayoutPanelContent);
            this.CustomTableLayoutPanelContent.ColumnCount = 1;
            this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelContent.Controls.Add(this.groupBoxData, 0, 0);
            this.CustomTableLayoutPanelContent.Controls.Add(this.groupBoxFiltering, 0, 1);
            this.CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            this.CustomTableLayoutPanelContent.RowCount = 2;
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // Row 1 starts at 60 px. The constructor overwrites it with the measured height of the
            // filter group.
            this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.CustomTableLayoutPanelContent.TabIndex = 4;

            this.groupBoxData.Controls.Add(this.CustomTableLayoutPanelData);
            this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.TabIndex = 2;
            this.groupBoxData.TabStop = false;
            // Tag holds a key of the same form as the IDs passed to TranslateStringID and
            // LocString, and Text is the matching caption. The parameter-symbol labels use "..."
            // as Tag instead.
            this.groupBoxData.Tag = "General_Data";
            this.groupBoxData.Text = "Data";

            // Font-based autoscaling from a 6 × 13 base lets WinForms rescale the panel when the
            // system font differs.
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Name = "SinterFrameSettingsPanel";
        }

        private void InitializeFilterControls()
        {
            this.labelMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelMaterial.AutoSize = true;
            // Although they are configured with the filter controls, labelMaterial and
            // comboBoxMaterials are placed in row 18 of the data table by
            // InitializeSinterFrameControls.
            this.labelMaterial.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The fixed Location no longer applies once the label sits in a table cell, because
            // TableLayoutPanel positions its children.
            this.labelMaterial.Location = new System.Drawing.Point(3, 81);
            this.labelMaterial.Name = "labelMaterial";
            this.labelMaterial.Size = new System.Drawing.Size(144, 13);
            this.labelMaterial.TabIndex = 10;
            this.labelMaterial.Tag = "General_Material";
            this.labelMaterial.Text = "Material";

            this.comboBoxMaterials.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // DropDownList prevents typing, so a material can only be chosen from the items or
            // from the hosted list view.
            this.comboBoxMaterials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterials.FormattingEnabled = true;
            this.comboBoxMaterials.Name = "comboBoxMaterials";
            this.comboBoxMaterials.TabIndex = 11;

            this.groupBoxFiltering.Controls.Add(this.CustomTableLayoutPanelFiltering);
            this.groupBoxFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFiltering.Name = "groupBoxFiltering";
            this.groupBoxFiltering.TabIndex = 4;
            this.groupBoxFiltering.TabStop = false;
            this.groupBoxFiltering.Tag = "General_Filtering";
            this.groupBoxFiltering.Text = "Filtering";

            this.CustomTableLayoutPanelFiltering.ColumnCount = 2;
            // The first column has the same standard label width as the data table, so the default
            // checkbox lines up with the parameter descriptions above it.
            this.CustomTableLayoutPanelFiltering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDataPanelLabelColumnWidth));
            this.CustomTableLayoutPanelFiltering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelFiltering.Controls.Add(this.checkBoxDefaultForMaterial, 0, 0);
            this.CustomTableLayoutPanelFiltering.Controls.Add(this.textBoxFilteringMaterial, 1, 0);
            this.CustomTableLayoutPanelFiltering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelFiltering.Name = "CustomTableLayoutPanelFiltering";
            this.CustomTableLayoutPanelFiltering.RowCount = 1;
            // The filter group has one 28 px row, holding the default checkbox and the read-only
            // material text box.
            this.CustomTableLayoutPanelFiltering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.CustomTableLayoutPanelFiltering.TabIndex = 0;

            this.checkBoxDefaultForMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxDefaultForMaterial.AutoSize = true;
            this.checkBoxDefaultForMaterial.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxDefaultForMaterial.Location = new System.Drawing.Point(3, 9);
            this.checkBoxDefaultForMaterial.Name = "checkBoxDefaultForMaterial";
            this.checkBoxDefaultForMaterial.Size = new System.Drawing.Size(114, 17);
            this.checkBoxDefaultForMaterial.TabIndex = 3;
            this.checkBoxDefaultForMaterial.Tag = "Form_Settings_SinterFrame_DefProfileFor";
            this.checkBoxDefaultForMaterial.Text = "Default for";
            this.checkBoxDefaultForMaterial.UseVisualStyleBackColor = true;
            // This is the only place the default handler is attached. The handler detaches and
            // reattaches itself around changes it makes.
            this.checkBoxDefaultForMaterial.CheckedChanged += new System.EventHandler(this.checkBoxDefaultProfile_CheckedChanged);

            this.textBoxFilteringMaterial.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxFilteringMaterial.Location = new System.Drawing.Point(123, 7);
            this.textBoxFilteringMaterial.Name = "textBoxFilteringMaterial";
            // This field is display-only. It is written by code from the chosen or loaded
            // material.
            this.textBoxFilteringMaterial.ReadOnly = true;
            this.textBoxFilteringMaterial.Size = new System.Drawing.Size(270, 20);
            this.textBoxFilteringMaterial.TabIndex = 4;
        }

        private void InitializeSinterFrameControls()
        {
            this.CustomTableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelData.ColumnCount = 2;
            // Column 0 holds the description panels at the standard label width. Column 1 holds
            // the value controls and takes the remaining width.
            this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.StandardDataPanelLabelColumnWidth));
            this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // Group header panels span both columns so that their separator line runs across the
            // whole table.
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallGroup, 0, 0);
            this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameWallGroup, 2);
            // The wall rows, in order, are thickness 1, reduced height 2, top align 3, center
            // offset 4 and top offset 5.
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallThicknessDescription, 0, 1);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallThickness, 1, 1);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallHeightDescription, 0, 2);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallHeight, 1, 2);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription, 0, 3);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopAlignPart, 1, 3);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription, 0, 4);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallCenterOffset, 1, 4);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription, 0, 5);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameWallTopOffset, 1, 5);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseGroup, 0, 6);
            this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameBaseGroup, 2);
            // The base rows are thickness at 8 and extended width at 10, with the empty 0 px rows
            // 7 and 9 around them.
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription, 0, 8);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseThickness, 1, 8);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription, 0, 10);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth, 1, 10);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameSupportPlateGroup, 0, 11);
            // The support plate group is given a column span of 11 in a table with 2 columns. The
            // two other group headers span 2.
            this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameSupportPlateGroup, 11);
            // Plate thickness is row 12; its right-hand container is the one disabled together
            // with the base.
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription, 0, 12);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameSupportPlateThickness, 1, 12);
            // The additional group header is row 13, and the connectors row is row 14.
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameAdditionalGroup, 0, 13);
            this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelSinterFrameAdditionalGroup, 2);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription, 0, 14);
            this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelSinterFrameAddBaseConnectors, 1, 14);
            // The preview spans both columns in row 16, between the empty rows 15 and 17.
            this.CustomTableLayoutPanelData.Controls.Add(this.pictureBoxSinterFrameParameters, 0, 16);
            this.CustomTableLayoutPanelData.SetColumnSpan(this.pictureBoxSinterFrameParameters, 2);
            this.CustomTableLayoutPanelData.Controls.Add(this.labelMaterial, 0, 18);
            this.CustomTableLayoutPanelData.Controls.Add(this.comboBoxMaterials, 1, 18);
            this.CustomTableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelData.Name = "CustomTableLayoutPanelData";
            // There are 19 rows. Rows 7, 9, 15 and 17 are 0 px high and stay empty. Row 16 holds
            // the preview image at 246 px, which InitializeSinterFrameParameter replaces with the
            // image height. Row 18 holds the material picker, followed by a percent row for the
            // remaining space.
            this.CustomTableLayoutPanelData.RowCount = 19;
            // Rows 0 to 2 hold the wall header, wall thickness and reduced height, at 30 px each.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            // Row 3 is 35 px for the top-align checkbox. Rows 4 and 5, center offset and top
            // offset, start at 30 px, and one of them is collapsed by the top-align handler.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            // Row 6 holds the base group header.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            // Row 8 holds the base thickness and its checkbox.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            // Rows 10 to 13, at 30 px each, hold extended width, the plate header, plate thickness
            // and the additional-group header.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            // Row 14 is 35 px, like row 3; each of these rows holds a checkbox that carries its
            // own caption.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 246F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            // Row 18 holds the material label and the combobox.
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelData.TabIndex = 0;

            this.CustomTableLayoutPanelSinterFrameWallGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallGroup.ColumnCount = 2;
            // The AutoSize first column fits the group title, and the percent column gives the
            // separator the rest of the width. The base, support-plate and additional group panels
            // use the same two columns.
            this.CustomTableLayoutPanelSinterFrameWallGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelSinterFrameWallGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallGroup.Controls.Add(this.labelSinterFrameWallGroup, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallGroup.Controls.Add(this.labelSinterFrameWallGroupSeparator, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallGroup.Name = "CustomTableLayoutPanelSinterFrameWallGroup";
            this.CustomTableLayoutPanelSinterFrameWallGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallGroup.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ColumnCount = 2;
            // Each description panel is split into the caption, which takes the free width, and a
            // 36 px column for the short parameter symbol label. All seven description panels use
            // this layout.
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Controls.Add(this.labelSinterFrameWallHeight, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Controls.Add(this.labelSinterFrameWallHeightParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Name = "CustomTableLayoutPanelSinterFrameHeightDescription";
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallHeightDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Controls.Add(this.labelSinterFrameWallTopAlignPart, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Controls.Add(this.labelSinterFrameWallTopAlignPartParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Name = "CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription";
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPartDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Controls.Add(this.labelSinterFrameWallTopOffset, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Controls.Add(this.labelSinterFrameWallTopOffsetParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Name = "CustomTableLayoutPanelSinterFrameWallTopOffsetDescription";
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallTopOffsetDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Controls.Add(this.labelSinterFrameWallCenterOffset, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Controls.Add(this.labelSinterFrameWallCenterOffsetParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Name = "CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription";
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallCenterOffsetDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Controls.Add(this.labelSinterFrameWallThickness, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Controls.Add(this.labelSinterFrameWallThicknessParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Name = "CustomTableLayoutPanelSinteringFrameWallThicknessDescription";
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallThicknessDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameBaseGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameBaseGroup.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameBaseGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelSinterFrameBaseGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameBaseGroup.Controls.Add(this.labelSinterFrameBaseGroup, 0, 0);
            this.CustomTableLayoutPanelSinterFrameBaseGroup.Controls.Add(this.labelSinterFrameBaseGroupSeparator, 1, 0);
            this.CustomTableLayoutPanelSinterFrameBaseGroup.Name = "CustomTableLayoutPanelSinterFrameBaseGroup";
            this.CustomTableLayoutPanelSinterFrameBaseGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameBaseGroup.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameBaseGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Controls.Add(this.labelSinterFrameBaseWidth, 0, 0);
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Controls.Add(this.labelSinterFrameBaseWidthParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Name = "CustomTableLayoutPanelSinterFrameBaseWidthDescription";
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameBaseThicknessDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Controls.Add(this.labelSinterFrameBaseExtendedWidth, 0, 0);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Controls.Add(this.labelSinterFrameBaseExtendedWidthParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Name = "CustomTableLayoutPanelSinteringFrameBaseExtendedWidthDescription";
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidthDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Controls.Add(this.labelSinterFrameSupportPlateGroup, 0, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Controls.Add(this.labelSinterFrameSupportPlateGroupSeparator, 1, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Name = "CustomTableLayoutPanelSinterFrameSupportPlateGroup";
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameSupportPlateGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Controls.Add(this.labelSinterFrameSupportPlateThickness, 0, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Controls.Add(this.labelSinterFrameSupportPlateThicknessParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Name = "CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription";
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameSupportPlateThicknessDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            // Three columns: a 32 px cell for the enabling checkbox, the numeric field, and the
            // unit label at the shared unit width. The base-thickness and plate-thickness rows use
            // the same three columns.
            this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnCount = 3;
            this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameWallHeight.Controls.Add(this.checkBoxSinterFrameUsesReducedHeight, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallHeight.Controls.Add(this.mCustomUpDownSinterFrameWallHeight, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallHeight.Controls.Add(this.labelSinterFrameWallHeightMM, 2, 0);
            this.CustomTableLayoutPanelSinterFrameWallHeight.Name = "CustomTableLayoutPanelSinterFrameHeight";
            this.CustomTableLayoutPanelSinterFrameWallHeight.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallHeight.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Dock = System.Windows.Forms.DockStyle.Fill;
            // A single column is enough, because the top-align checkbox shows its own caption and
            // has no unit.
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.ColumnCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Controls.Add(this.checkBoxSinterFrameWallTopAlignPart, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Name = "CustomTableLayoutPanelSinterFrameWallTopAlignPart";
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallTopAlignPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallTopOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.ColumnCount = 2;
            // Rows without an enabling checkbox use two columns, value and unit.
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.Controls.Add(this.mCustomUpDownSinterFrameWallTopOffset, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.Controls.Add(this.labelSinterFrameWallTopOffsetMM, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.Name = "CustomTableLayoutPanelSinterFrameWallTopOffset";
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallTopOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Controls.Add(this.mCustomUpDownSinterFrameWallCenterOffset, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Controls.Add(this.labelSinterFrameWallCenterOffsetMM, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Name = "CustomTableLayoutPanelSinterFrameWallCenterOffset";
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallCenterOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameWallThickness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameWallThickness.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameWallThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameWallThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameWallThickness.Controls.Add(this.mCustomUpDownSinterFrameWallThickness, 0, 0);
            this.CustomTableLayoutPanelSinterFrameWallThickness.Controls.Add(this.labelSinterFrameWallThicknessMM, 1, 0);
            this.CustomTableLayoutPanelSinterFrameWallThickness.Name = "CustomTableLayoutPanelSinteringFrameWallThickness";
            this.CustomTableLayoutPanelSinterFrameWallThickness.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameWallThickness.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameWallThickness.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameBaseThickness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnCount = 3;
            this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameBaseThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameBaseThickness.Controls.Add(this.checkBoxSinterFrameUsesBase, 0, 0);
            this.CustomTableLayoutPanelSinterFrameBaseThickness.Controls.Add(this.mCustomUpDownSinterFrameBaseThickness, 1, 0);
            this.CustomTableLayoutPanelSinterFrameBaseThickness.Controls.Add(this.labelSinterFrameBaseWidthMM, 2, 0);
            this.CustomTableLayoutPanelSinterFrameBaseThickness.Name = "CustomTableLayoutPanelSinterFrameBaseThickness";
            this.CustomTableLayoutPanelSinterFrameBaseThickness.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameBaseThickness.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameBaseThickness.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Controls.Add(this.mCustomUpDownSinterFrameBaseExtendedWidth, 0, 0);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Controls.Add(this.labelSinterFrameBaseExtendedWidthMM, 1, 0);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Name = "CustomTableLayoutPanelSinteringFrameBaseExtendedWidth";
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameBaseExtendedWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnCount = 3;
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Controls.Add(this.checkBoxSinterFrameUsesSupportPlate, 0, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Controls.Add(this.mCustomUpDownSinterFrameSupportPlateThickness, 1, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Controls.Add(this.labelSinterFrameSupportPlateThicknessMM, 2, 0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Name = "CustomTableLayoutPanelSinterFrameSupportPlateThickness";
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameSupportPlateThickness.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.labelSinterFrameWallHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallHeight.AutoSize = true;
            // Caption labels use a 7.8 pt bold font, unit labels 8.25 pt regular and group titles
            // 7.8 pt regular, all fetched through ObjectCache.
            this.labelSinterFrameWallHeight.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallHeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallHeight.Name = "labelSinterFrameHeight";
            this.labelSinterFrameWallHeight.TabIndex = 2;
            this.labelSinterFrameWallHeight.Tag = "Form_Operation_SetSinterFrame_ReducedHeight";
            this.labelSinterFrameWallHeight.Text = "Reduced height";

            this.labelSinterFrameWallHeightParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallHeightParameter.AutoSize = true;
            this.labelSinterFrameWallHeightParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallHeightParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallHeightParameter.Name = "labelSinterFrameHeightParameter";
            this.labelSinterFrameWallHeightParameter.TabIndex = 2;
            this.labelSinterFrameWallHeightParameter.Tag = "...";
            this.labelSinterFrameWallHeightParameter.Text = "w.h";

            this.labelSinterFrameWallTopAlignPart.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallTopAlignPart.AutoSize = true;
            this.labelSinterFrameWallTopAlignPart.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallTopAlignPart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallTopAlignPart.Name = "labelSinterFrameWallTopAlignPart";
            this.labelSinterFrameWallTopAlignPart.TabIndex = 2;
            this.labelSinterFrameWallTopAlignPart.Tag = "Form_Operation_SetSinterFrame_TopAlignPart";
            this.labelSinterFrameWallTopAlignPart.Text = "Top boundary";

            this.labelSinterFrameWallTopAlignPartParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallTopAlignPartParameter.AutoSize = true;
            this.labelSinterFrameWallTopAlignPartParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallTopAlignPartParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallTopAlignPartParameter.Name = "labelSinterFrameWallTopAlignPartParameter";
            this.labelSinterFrameWallTopAlignPartParameter.TabIndex = 2;
            this.labelSinterFrameWallTopAlignPartParameter.Tag = "...";
            this.labelSinterFrameWallTopAlignPartParameter.Text = "t.b";

            this.checkBoxSinterFrameWallTopAlignPart.Dock = System.Windows.Forms.DockStyle.Fill;
            // Enabled here is only the designer state. InitializeSinterFrameParameter then ties it
            // to the reduced-height checkbox, which starts unchecked, so this checkbox is disabled
            // at startup.
            this.checkBoxSinterFrameWallTopAlignPart.Enabled = true;
            this.checkBoxSinterFrameWallTopAlignPart.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxSinterFrameWallTopAlignPart.Name = "checkBoxSinterFrameWallTopAlignPart";
            this.checkBoxSinterFrameWallTopAlignPart.TabIndex = 25;
            this.checkBoxSinterFrameWallTopAlignPart.UseVisualStyleBackColor = true;
            this.checkBoxSinterFrameWallTopAlignPart.Tag = "Form_Operation_SetSinterFrame_TopAlignPart_Descr";
            this.checkBoxSinterFrameWallTopAlignPart.Text = "Align top to part boundary";
            this.checkBoxSinterFrameWallTopAlignPart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxSinterFrameWallTopAlignPart.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.checkBoxSinterFrameUsesReducedHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxSinterFrameUsesReducedHeight.AutoSize = true;
            this.checkBoxSinterFrameUsesReducedHeight.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxSinterFrameUsesReducedHeight.Enabled = true;
            this.checkBoxSinterFrameUsesReducedHeight.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxSinterFrameUsesReducedHeight.Name = "checkBoxSinterFrameUsesReducedHeight";
            this.checkBoxSinterFrameUsesReducedHeight.TabIndex = 25;
            this.checkBoxSinterFrameUsesReducedHeight.UseVisualStyleBackColor = true;

            this.labelSinterFrameWallHeightMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallHeightMM.AutoSize = true;
            this.labelSinterFrameWallHeightMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallHeightMM.Name = "labelSinterFrameHeightMM";
            this.labelSinterFrameWallHeightMM.TabIndex = 2;
            // Every unit label shares this key and the caption "mm".
            this.labelSinterFrameWallHeightMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameWallHeightMM.Text = "mm";
            this.labelSinterFrameWallHeightMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.labelSinterFrameWallTopOffset.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallTopOffset.AutoSize = true;
            this.labelSinterFrameWallTopOffset.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallTopOffset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallTopOffset.Name = "labelSinterFrameWallTopOffset";
            this.labelSinterFrameWallTopOffset.TabIndex = 2;
            this.labelSinterFrameWallTopOffset.Tag = "Form_Operation_SetSinterFrame_TopOffset";
            this.labelSinterFrameWallTopOffset.Text = "Top offset";

            this.labelSinterFrameWallTopOffsetParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallTopOffsetParameter.AutoSize = true;
            this.labelSinterFrameWallTopOffsetParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallTopOffsetParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallTopOffsetParameter.Name = "labelSinterFrameWallTopOffsetParameter";
            this.labelSinterFrameWallTopOffsetParameter.TabIndex = 2;
            this.labelSinterFrameWallTopOffsetParameter.Tag = "...";
            this.labelSinterFrameWallTopOffsetParameter.Text = "t.o";

            this.labelSinterFrameWallTopOffsetMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallTopOffsetMM.AutoSize = true;
            this.labelSinterFrameWallTopOffsetMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallTopOffsetMM.Name = "labelSinterFrameWallTopOffsetMM";
            this.labelSinterFrameWallTopOffsetMM.TabIndex = 2;
            this.labelSinterFrameWallTopOffsetMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameWallTopOffsetMM.Text = "mm";
            this.labelSinterFrameWallTopOffsetMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.labelSinterFrameWallCenterOffset.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallCenterOffset.AutoSize = true;
            this.labelSinterFrameWallCenterOffset.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallCenterOffset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallCenterOffset.Name = "labelSinterFrameWallCenterOffset";
            this.labelSinterFrameWallCenterOffset.TabIndex = 2;
            this.labelSinterFrameWallCenterOffset.Tag = "Form_Operation_SetSinterFrame_CenterOffset";
            this.labelSinterFrameWallCenterOffset.Text = "Center offset";

            this.labelSinterFrameWallCenterOffsetParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallCenterOffsetParameter.AutoSize = true;
            this.labelSinterFrameWallCenterOffsetParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallCenterOffsetParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallCenterOffsetParameter.Name = "labelSinterFrameWallCenterOffsetParameter";
            this.labelSinterFrameWallCenterOffsetParameter.TabIndex = 2;
            this.labelSinterFrameWallCenterOffsetParameter.Tag = "...";
            this.labelSinterFrameWallCenterOffsetParameter.Text = "w.o";

            this.labelSinterFrameWallCenterOffsetMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallCenterOffsetMM.AutoSize = true;
            this.labelSinterFrameWallCenterOffsetMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallCenterOffsetMM.Name = "labelSinterFrameWallCenterOffsetMM";
            this.labelSinterFrameWallCenterOffsetMM.TabIndex = 2;
            this.labelSinterFrameWallCenterOffsetMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameWallCenterOffsetMM.Text = "mm";
            this.labelSinterFrameWallCenterOffsetMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.labelSinterFrameWallThickness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallThickness.AutoSize = true;
            this.labelSinterFrameWallThickness.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallThickness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallThickness.Name = "labelSinterFrameWallThickness";
            this.labelSinterFrameWallThickness.TabIndex = 1;
            this.labelSinterFrameWallThickness.Tag = "Form_Operation_SetSinterFrame_Thickness";
            this.labelSinterFrameWallThickness.Text = "Thickness";

            this.labelSinterFrameWallThicknessParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallThicknessParameter.AutoSize = true;
            this.labelSinterFrameWallThicknessParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallThicknessParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallThicknessParameter.Name = "labelSinterFrameWallThicknessParameter";
            this.labelSinterFrameWallThicknessParameter.TabIndex = 1;
            this.labelSinterFrameWallThicknessParameter.Tag = "...";
            this.labelSinterFrameWallThicknessParameter.Text = "w.t";

            this.labelSinterFrameWallThicknessMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallThicknessMM.AutoSize = true;
            this.labelSinterFrameWallThicknessMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallThicknessMM.Name = "labelSinterFrameWallThicknessMM";
            this.labelSinterFrameWallThicknessMM.TabIndex = 1;
            this.labelSinterFrameWallThicknessMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameWallThicknessMM.Text = "mm";
            this.labelSinterFrameWallThicknessMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.labelSinterFrameBaseWidth.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseWidth.AutoSize = true;
            this.labelSinterFrameBaseWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameBaseWidth.Name = "labelSinterFrameBaseWidth";
            this.labelSinterFrameBaseWidth.TabIndex = 2;
            // The base-thickness caption reuses the wall-thickness key, and so does the
            // plate-thickness caption. All three show the same translated word, and only the group
            // headers tell them apart.
            this.labelSinterFrameBaseWidth.Tag = "Form_Operation_SetSinterFrame_Thickness";
            this.labelSinterFrameBaseWidth.Text = "Thickness";

            this.labelSinterFrameBaseWidthParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseWidthParameter.AutoSize = true;
            this.labelSinterFrameBaseWidthParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseWidthParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameBaseWidthParameter.Name = "labelSinterFrameBaseWidthParameter";
            this.labelSinterFrameBaseWidthParameter.TabIndex = 2;
            this.labelSinterFrameBaseWidthParameter.Tag = "...";
            this.labelSinterFrameBaseWidthParameter.Text = "b.t";

            this.checkBoxSinterFrameUsesBase.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxSinterFrameUsesBase.AutoSize = true;
            this.checkBoxSinterFrameUsesBase.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxSinterFrameUsesBase.Enabled = true;
            this.checkBoxSinterFrameUsesBase.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxSinterFrameUsesBase.Name = "checkBoxSinterFrameUsesBase";
            this.checkBoxSinterFrameUsesBase.TabIndex = 25;
            this.checkBoxSinterFrameUsesBase.UseVisualStyleBackColor = true;

            this.labelSinterFrameBaseWidthMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseWidthMM.AutoSize = true;
            this.labelSinterFrameBaseWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseWidthMM.Name = "labelSinterFrameBaseWidthMM";
            this.labelSinterFrameBaseWidthMM.TabIndex = 2;
            this.labelSinterFrameBaseWidthMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameBaseWidthMM.Text = "mm";
            this.labelSinterFrameBaseWidthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            
            this.labelSinterFrameBaseExtendedWidth.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseExtendedWidth.AutoSize = true;
            this.labelSinterFrameBaseExtendedWidth.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseExtendedWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameBaseExtendedWidth.Name = "labelSinterFrameBaseExtendedWidth";
            this.labelSinterFrameBaseExtendedWidth.TabIndex = 2;
            this.labelSinterFrameBaseExtendedWidth.Tag = "Form_Operation_SetSinterFrame_BaseExtendedWidth";
            this.labelSinterFrameBaseExtendedWidth.Text = "Extended width";

            this.labelSinterFrameBaseExtendedWidthParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseExtendedWidthParameter.AutoSize = true;
            this.labelSinterFrameBaseExtendedWidthParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseExtendedWidthParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameBaseExtendedWidthParameter.Name = "labelSinterFrameBaseExtendedWidthParameter";
            this.labelSinterFrameBaseExtendedWidthParameter.TabIndex = 2;
            this.labelSinterFrameBaseExtendedWidthParameter.Tag = "...";
            this.labelSinterFrameBaseExtendedWidthParameter.Text = "b.w";

            this.labelSinterFrameBaseExtendedWidthMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseExtendedWidthMM.AutoSize = true;
            this.labelSinterFrameBaseExtendedWidthMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseExtendedWidthMM.Name = "labelSinterFrameBaseExtendedWidthMM";
            this.labelSinterFrameBaseExtendedWidthMM.TabIndex = 2;
            this.labelSinterFrameBaseExtendedWidthMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameBaseExtendedWidthMM.Text = "mm";
            this.labelSinterFrameBaseExtendedWidthMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.labelSinterFrameSupportPlateThickness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameSupportPlateThickness.AutoSize = true;
            this.labelSinterFrameSupportPlateThickness.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameSupportPlateThickness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameSupportPlateThickness.Name = "labelSinterFrameSupportPlateThickness";
            this.labelSinterFrameSupportPlateThickness.TabIndex = 2;
            this.labelSinterFrameSupportPlateThickness.Tag = "Form_Operation_SetSinterFrame_Thickness";
            this.labelSinterFrameSupportPlateThickness.Text = "Thickness";

            this.labelSinterFrameSupportPlateThicknessParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameSupportPlateThicknessParameter.AutoSize = true;
            this.labelSinterFrameSupportPlateThicknessParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameSupportPlateThicknessParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameSupportPlateThicknessParameter.Name = "labelSinterFrameSupportPlateThicknessParameter";
            this.labelSinterFrameSupportPlateThicknessParameter.TabIndex = 2;
            this.labelSinterFrameSupportPlateThicknessParameter.Tag = "...";
            this.labelSinterFrameSupportPlateThicknessParameter.Text = "p.t";

            this.checkBoxSinterFrameUsesSupportPlate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxSinterFrameUsesSupportPlate.AutoSize = true;
            this.checkBoxSinterFrameUsesSupportPlate.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxSinterFrameUsesSupportPlate.Enabled = true;
            this.checkBoxSinterFrameUsesSupportPlate.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxSinterFrameUsesSupportPlate.Name = "checkBoxSinterFrameUsesSupportPlate";
            this.checkBoxSinterFrameUsesSupportPlate.TabIndex = 25;
            this.checkBoxSinterFrameUsesSupportPlate.UseVisualStyleBackColor = true;

            this.labelSinterFrameSupportPlateThicknessMM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameSupportPlateThicknessMM.AutoSize = true;
            this.labelSinterFrameSupportPlateThicknessMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameSupportPlateThicknessMM.Name = "labelSinterFrameSupportPlateThicknessMM";
            this.labelSinterFrameSupportPlateThicknessMM.TabIndex = 2;
            this.labelSinterFrameSupportPlateThicknessMM.Tag = "Math_Millimeter_Short";
            this.labelSinterFrameSupportPlateThicknessMM.Text = "mm";
            this.labelSinterFrameSupportPlateThicknessMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            
            // Group titles are anchored left only, so AutoSize keeps them at text width beside the
            // separator.
            this.labelSinterFrameWallGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSinterFrameWallGroup.AutoSize = true;
            this.labelSinterFrameWallGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameWallGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallGroup.Name = "labelSinterFrameWallGroup";
            this.labelSinterFrameWallGroup.TabIndex = 2;
            this.labelSinterFrameWallGroup.Tag = "Form_Operation_SetSinterFrame_Wall";
            this.labelSinterFrameWallGroup.Text = "Wall";

            this.labelSinterFrameWallGroupSeparator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameWallGroupSeparator.AutoSize = false;
            this.labelSinterFrameWallGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // A 1 px high label with a single border and no AutoSize draws the horizontal
            // separator line.
            this.labelSinterFrameWallGroupSeparator.Height = 1;
            this.labelSinterFrameWallGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameWallGroupSeparator.Name = "labelSinterFrameWallGroupSeparator";
            this.labelSinterFrameWallGroupSeparator.TabIndex = 2;
            
            this.labelSinterFrameBaseGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSinterFrameBaseGroup.AutoSize = true;
            this.labelSinterFrameBaseGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameBaseGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameBaseGroup.Name = "labelSinterFrameBaseGroup";
            this.labelSinterFrameBaseGroup.TabIndex = 2;
            this.labelSinterFrameBaseGroup.Tag = "General_Base";
            this.labelSinterFrameBaseGroup.Text = "Base";

            this.labelSinterFrameBaseGroupSeparator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameBaseGroupSeparator.AutoSize = false;
            this.labelSinterFrameBaseGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSinterFrameBaseGroupSeparator.Height = 1;
            this.labelSinterFrameBaseGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameBaseGroupSeparator.Name = "labelSinterFrameBaseGroupSeparator";
            this.labelSinterFrameBaseGroupSeparator.TabIndex = 2;
            
            this.labelSinterFrameSupportPlateGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSinterFrameSupportPlateGroup.AutoSize = true;
            this.labelSinterFrameSupportPlateGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameSupportPlateGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameSupportPlateGroup.Name = "labelSinterFrameSupportPlateGroup";
            this.labelSinterFrameSupportPlateGroup.TabIndex = 2;
            this.labelSinterFrameSupportPlateGroup.Tag = "Form_Operation_SetSinterFrame_SupportPlate";
            this.labelSinterFrameSupportPlateGroup.Text = "Support plate";

            this.labelSinterFrameSupportPlateGroupSeparator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameSupportPlateGroupSeparator.AutoSize = false;
            this.labelSinterFrameSupportPlateGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSinterFrameSupportPlateGroupSeparator.Height = 1;
            this.labelSinterFrameSupportPlateGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameSupportPlateGroupSeparator.Name = "labelSinterFrameSupportPlateGroupSeparator";
            this.labelSinterFrameSupportPlateGroupSeparator.TabIndex = 2;

            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1F));
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Controls.Add(this.labelSinterFrameAdditionalGroup, 0, 0);
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Controls.Add(this.labelSinterFrameAdditionalGroupSeparator, 1, 0);
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Name = "CustomTableLayoutPanelSinterFrameAdditionalGroup";
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameAdditionalGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.labelSinterFrameAdditionalGroup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSinterFrameAdditionalGroup.AutoSize = true;
            this.labelSinterFrameAdditionalGroup.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameAdditionalGroup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameAdditionalGroup.Name = "labelSinterFrameAdditionalGroup";
            this.labelSinterFrameAdditionalGroup.TabIndex = 2;
            this.labelSinterFrameAdditionalGroup.Tag = "General_Additional";
            this.labelSinterFrameAdditionalGroup.Text = "Additional";

            this.labelSinterFrameAdditionalGroupSeparator.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameAdditionalGroupSeparator.AutoSize = false;
            this.labelSinterFrameAdditionalGroupSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSinterFrameAdditionalGroupSeparator.Height = 1;
            this.labelSinterFrameAdditionalGroupSeparator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameAdditionalGroupSeparator.Name = "labelSinterFrameAdditionalGroupSeparator";
            this.labelSinterFrameAdditionalGroupSeparator.TabIndex = 2;

            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ColumnCount = 2;
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Controls.Add(this.labelSinterFrameAddBaseConnectors, 0, 0);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Controls.Add(this.labelSinterFrameAddBaseConnectorsParameter, 1, 0);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Name = "CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription";
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectorsDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.ColumnCount = 1;
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Controls.Add(this.checkBoxSinterFrameAddBaseConnectors, 0, 0);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Name = "CustomTableLayoutPanelSinterFrameAddBaseConnectors";
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.RowCount = 1;
            this.CustomTableLayoutPanelSinterFrameAddBaseConnectors.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.labelSinterFrameAddBaseConnectors.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameAddBaseConnectors.AutoSize = true;
            this.labelSinterFrameAddBaseConnectors.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameAddBaseConnectors.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameAddBaseConnectors.Name = "labelSinterFrameAddBaseConnectors";
            this.labelSinterFrameAddBaseConnectors.TabIndex = 2;
            this.labelSinterFrameAddBaseConnectors.Tag = "Milling_Connectors";
            this.labelSinterFrameAddBaseConnectors.Text = "Connectors";

            this.labelSinterFrameAddBaseConnectorsParameter.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSinterFrameAddBaseConnectorsParameter.AutoSize = true;
            this.labelSinterFrameAddBaseConnectorsParameter.Font = ObjectCache.GetFont("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSinterFrameAddBaseConnectorsParameter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSinterFrameAddBaseConnectorsParameter.Name = "labelSinterFrameAddBaseConnectorsParameter";
            this.labelSinterFrameAddBaseConnectorsParameter.TabIndex = 2;
            this.labelSinterFrameAddBaseConnectorsParameter.Tag = "...";
            this.labelSinterFrameAddBaseConnectorsParameter.Text = "a.c";

            // Docked to fill its one-column cell, like the top-align checkbox, and the caption is
            // in Text.
            this.checkBoxSinterFrameAddBaseConnectors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSinterFrameAddBaseConnectors.Enabled = true;
            this.checkBoxSinterFrameAddBaseConnectors.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxSinterFrameAddBaseConnectors.Name = "checkBoxSinterFrameAddBaseConnectors";
            this.checkBoxSinterFrameAddBaseConnectors.TabIndex = 25;
            this.checkBoxSinterFrameAddBaseConnectors.UseVisualStyleBackColor = true;
            this.checkBoxSinterFrameAddBaseConnectors.Tag = "Form_Operation_SetSinterFrame_AddBaseConnectors";
            this.checkBoxSinterFrameAddBaseConnectors.Text = "Additional connectors on base profile";
            this.checkBoxSinterFrameAddBaseConnectors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxSinterFrameAddBaseConnectors.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // Each up-down control is one pixel taller than its default, at a fixed 100 px width.
            this.mCustomUpDownSinterFrameWallHeight.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallHeight.Size.Height + 1);
            // Every numeric field uses the shared standard margin and stretches with its cell
            // through the left and right anchors.
            this.mCustomUpDownSinterFrameWallHeight.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameWallHeight.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // The decimal array layout is lo, mid, hi, flags, and bits 16 to 23 of flags hold the
            // scale. 131072 is 2 << 16, so this minimum is 5 / 10^2 = 0.05 mm.
            this.mCustomUpDownSinterFrameWallHeight.Minimum = new decimal(new int[] { 5, 0, 0, 131072 });
            // Scale 0, so the wall-height maximum is 100000, far wider than the 50 mm limit on the
            // offsets.
            this.mCustomUpDownSinterFrameWallHeight.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 65536 is 1 << 16, a scale of 1, so each step is 1 / 10 = 0.1 mm while two decimal
            // places are shown.
            this.mCustomUpDownSinterFrameWallHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameWallHeight.DecimalPlaces = 2;
            // The ChangeAllowed mode is shared by all seven numeric inputs.
            this.mCustomUpDownSinterFrameWallHeight.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.mCustomUpDownSinterFrameWallTopOffset.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallTopOffset.Size.Height+1);
            this.mCustomUpDownSinterFrameWallTopOffset.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameWallTopOffset.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // Top offset runs from 0 to 50 mm in 0.1 mm steps, with two decimals shown.
            this.mCustomUpDownSinterFrameWallTopOffset.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.mCustomUpDownSinterFrameWallTopOffset.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.mCustomUpDownSinterFrameWallTopOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameWallTopOffset.DecimalPlaces = 2;
            this.mCustomUpDownSinterFrameWallTopOffset.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.mCustomUpDownSinterFrameWallCenterOffset.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallCenterOffset.Size.Height+1);
            this.mCustomUpDownSinterFrameWallCenterOffset.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameWallCenterOffset.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // -2147483648 sets only the sign bit of flags, with scale 0, so the center offset may
            // range from -50 to +50 mm. It is the only field here that accepts negative values.
            this.mCustomUpDownSinterFrameWallCenterOffset.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.mCustomUpDownSinterFrameWallCenterOffset.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            // Example: starting at 0.00, one step down gives -0.10, and each direction allows 500
            // steps before reaching the 50 mm limit.
            this.mCustomUpDownSinterFrameWallCenterOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameWallCenterOffset.DecimalPlaces = 2;
            this.mCustomUpDownSinterFrameWallCenterOffset.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.mCustomUpDownSinterFrameWallThickness.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameWallThickness.Size.Height+1);
            this.mCustomUpDownSinterFrameWallThickness.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameWallThickness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mCustomUpDownSinterFrameWallThickness.Minimum = new decimal(new int[] { 5, 0, 0, 131072 });
            // 5000 with scale 2 is 50.00, so wall thickness runs from 0.05 to 50 mm.
            this.mCustomUpDownSinterFrameWallThickness.Maximum = new decimal(new int[] { 5000, 0, 0, 131072 });
            this.mCustomUpDownSinterFrameWallThickness.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameWallThickness.DecimalPlaces = 2;
            this.mCustomUpDownSinterFrameWallThickness.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.mCustomUpDownSinterFrameBaseThickness.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameBaseThickness.Size.Height+1);
            this.mCustomUpDownSinterFrameBaseThickness.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameBaseThickness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // A zero minimum lets the base thickness match the 0 that is stored when the base
            // checkbox is off.
            this.mCustomUpDownSinterFrameBaseThickness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            // Base thickness tops out at 50 mm, with the same 0.1 mm step.
            this.mCustomUpDownSinterFrameBaseThickness.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.mCustomUpDownSinterFrameBaseThickness.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameBaseThickness.DecimalPlaces = 2;
            this.mCustomUpDownSinterFrameBaseThickness.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.mCustomUpDownSinterFrameBaseExtendedWidth.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameBaseExtendedWidth.Size.Height+1);
            this.mCustomUpDownSinterFrameBaseExtendedWidth.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameBaseExtendedWidth.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // A minimum of 0 lets a profile store a base with no extended width.
            this.mCustomUpDownSinterFrameBaseExtendedWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.mCustomUpDownSinterFrameBaseExtendedWidth.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.mCustomUpDownSinterFrameBaseExtendedWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameBaseExtendedWidth.DecimalPlaces = 2;
            this.mCustomUpDownSinterFrameBaseExtendedWidth.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.mCustomUpDownSinterFrameSupportPlateThickness.Size = new System.Drawing.Size(100, this.mCustomUpDownSinterFrameSupportPlateThickness.Size.Height+1);
            this.mCustomUpDownSinterFrameSupportPlateThickness.Margin = new System.Windows.Forms.Padding(Globals.StandardControlMarginSize);
            this.mCustomUpDownSinterFrameSupportPlateThickness.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // A zero minimum matches the 0 stored for the plate thickness when the plate checkbox
            // is off.
            this.mCustomUpDownSinterFrameSupportPlateThickness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            // The support plate allows up to 100 mm, twice the base-thickness limit.
            this.mCustomUpDownSinterFrameSupportPlateThickness.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.mCustomUpDownSinterFrameSupportPlateThickness.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.mCustomUpDownSinterFrameSupportPlateThickness.DecimalPlaces = 2;
            this.mCustomUpDownSinterFrameSupportPlateThickness.ValMode = CustomNumericUpDownControl.ValidationMode.ChangeAllowed;

            this.pictureBoxSinterFrameParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxSinterFrameParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxSinterFrameParameters.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            // The base key without flag suffixes is the designer's initial image. It sets the size
            // that InitializeSinterFrameParameter uses for the picture box and row 16.
            this.pictureBoxSinterFrameParameters.Image = (System.Drawing.Image)Globals.GetImage("operation_sinterFrame_parameters");
            // No placeholder image is set for loading; the image is assigned directly from
            // Globals.GetImage.
            this.pictureBoxSinterFrameParameters.InitialImage = null;
            this.pictureBoxSinterFrameParameters.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxSinterFrameParameters.Name = "pictureBoxSinteringFrameParameters";
            // CenterImage does not scale, so each image variant shows at its own pixel size within
            // the fixed row.
            this.pictureBoxSinterFrameParameters.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSinterFrameParameters.TabIndex = 3;
            // TabStop false keeps keyboard focus off the preview.
            this.pictureBoxSinterFrameParameters.TabStop = false;
        }
        #endregion
        #endregion
    }
}
