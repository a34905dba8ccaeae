/*
 * Shows the user-level milling strategy profiles in a list, lets the user filter it by material,
 * part type and machine, and edits the selected profile in a side data panel. The constructor
 * builds one MillStrategyProfileSet and one MillStrategyObjBuffer and gives both to
 * MillStrategyLiteDataPanel, so the list, the data panel and every save act on the same in-memory
 * set. The filter panel's current values drive GetProfiles, which rebuilds the list, and
 * GetBaseProfiles, which offers preset profiles as the base for a new user profile. New, edit,
 * copy and delete overrides change the set and save it at ProfileLevel.User, then call GetProfiles
 * again and restore the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Settings.Panels;
using fmInterfaceBase.Settings.Dialogs;
using fmInterfaceBase.Windows.Dialogs;

using fmHyperDent.AppLogic;
using fmHyperDent.Dialogs.Object;

using System.Windows.Forms.Layout;
using BrightIdeasSoftware;
using fmInterfaceBase.Components;
using Sylenix.Utils;

using Sylenix.Dental;
using fmDental.Graphics;

using fmPrintDocument;
using System.Drawing;
using InfoBox;
using Sylenix.Graph;

namespace fmHyperDent.Settings.Panels {
    public class MillStrategyLiteSettingsPanel : SettingsBasePanel {

        /// <summary>
        /// Name of the list group used for rows without a base profile. The translation is looked
        /// up once and cached in mGeneralGroup. If it comes back null or empty, the lookup runs
        /// again on the next read.
        /// </summary>
        protected static string GeneralGroup {
            get {
                if (string.IsNullOrEmpty(mGeneralGroup)) {
                    mGeneralGroup = MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_NoBaseProfile", "No base profile");
                }
                return mGeneralGroup;
            }
        }

        #region m_members

        private static string mGeneralGroup;

        /// <summary>
        /// Single-cell table that hosts the data panel inside panelContent.
        /// </summary>
        private CustomTableLayoutPanel millStrategyCustomTableLayoutPanel;
        private MillStrategyLiteDataPanel millStrategyLiteDataPanel;

        private GroupBox groupBoxFiltering;
        /// <summary>
        /// Two-row table above the profile list: row 0 holds the filter group box and row 1 takes
        /// the rest of the height.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelListFiltering;

        private PropertyGridPanelFiltering mFilteringPropGridPanel;
        private FilterOperations filterOperations;

        /// <summary>
        /// The one profile set shared with millStrategyLiteDataPanel. Adds and removes made here
        /// are what the data panel's save calls write out, and the reverse also holds.
        /// </summary>
        private MillStrategyProfileSet mMillStartProfileSet;
        /// <summary>
        /// Snapshot of the profiles at every level. CheckProfileNameExists refreshes it before each
        /// name check, so it is never stale at that point.
        /// </summary>
        private MillStrategyProfile[] mMillStartProfiles;

        private Material[] mMaterials;

        /// <summary>
        /// Machine tools read by InitializeData during the first load.
        /// </summary>
        private Machinetool[] allMachines;

        private List<PartTypeItem> partTypesBackup;
        private List<MachineItem> machinetoolsBackup;

        /// <summary>
        /// Shared with the data panel. GetProfiles asks it for each profile's MillStrategy to
        /// decide the row colour and error status.
        /// </summary>
        private MillStrategyObjBuffer mMillStrategyObjBuffer = new MillStrategyObjBuffer();

        /// <summary>
        /// Held as a field only while the base-profile dialog is open, so the double-click handler
        /// can close that dialog with OK.
        /// </summary>
        private GenericDataDialog mBaseProfileDialog;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// The profile set must exist before InitializeComponent, because InitializeComponent
        /// builds the data panel and passes the set to it.
        /// </summary>
        public MillStrategyLiteSettingsPanel() {
            this.mMillStartProfileSet = new MillStrategyProfileSet();
            this.mMillStartProfiles = this.mMillStartProfileSet.GetAll(ProfileLevel.All);

            this.GetMultiDeleteObjectsBundled = true;
            this.CopyMultipleAllowed = true;
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;
            InitializeComponent();
            Globals.SetLabelFont(this);
            // Must run after InitializeComponent, which creates the filter panel and group box
            // that this method measures.
            InitializeFilterPanelSize();

            mBasisSize.Height = 477;

            // Loading data waits for the Load event, so GetProfiles reads a filter panel that is
            // already built and filled.
            this.Load += new EventHandler(OnLoad);
            mToolBar.EnableApplyButton(false);

            this.HideImportButton();
            this.HideResetButton();
            this.HidePrintButton();
        }
        #endregion

        #region FILTER PANEL

        /// <summary>
        /// Loads the lookup data first, because InitializeFilter reads materials, part types and
        /// machines from filterOperations while it builds the filter rows.
        /// </summary>
        private void InitializePanelControls() {
            filterOperations = new FilterOperations();
            filterOperations.InitializeMaterials();
            filterOperations.InitializePartTypes();
            filterOperations.InitializeMachinetools();

            InitializeListFiltering();
        }

        private void InitializeListFiltering() {
            // The inherited base table is split 40/60 between the list column and the content
            // column.
            CustomTableLayoutPanelBase.ColumnStyles[0] = new ColumnStyle(System.Windows.Forms.SizeType.Percent, 40f);
            CustomTableLayoutPanelBase.ColumnStyles[1] = new ColumnStyle(System.Windows.Forms.SizeType.Percent, 60f);

            this.CustomTableLayoutPanelListFiltering = new CustomTableLayoutPanel() { ColumnCount = 1 };
            this.CustomTableLayoutPanelListFiltering.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // Row 0 starts at zero height. InitializeFilterPanelSize later sets it to the measured
            // height of the filter box.
            this.CustomTableLayoutPanelListFiltering.RowCount = 2;
            this.CustomTableLayoutPanelListFiltering.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.CustomTableLayoutPanelListFiltering.RowStyles.Add(
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelListFiltering.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelListFiltering.Dock = System.Windows.Forms.DockStyle.Fill;

            // The list is taken out and added back at row 1, so the filter table can sit above it
            // at row 0 of the same table.
            this.CustomTableLayoutPanelList.Controls.Remove(profileOLV);

            this.CustomTableLayoutPanelList.Controls.Add(this.CustomTableLayoutPanelListFiltering, 0, 0);
            this.CustomTableLayoutPanelList.Controls.Add(this.profileOLV, 0, 1);

            this.profileOLV.ShowGroups = true;
            this.profileOLV.HasCollapsibleGroups = false;

            // Groups rows by the name of their profile's base profile. Example: a profile derived
            // from a preset named "Base A" goes under "Base A". A row that is not a ProfileItem,
            // does not wrap a MillStrategyProfile, or has no base profile goes under GeneralGroup.
            this.mOlvProfileName.GroupKeyGetter = delegate (object rowObject) {
                ProfileItem profileItem = rowObject as ProfileItem;
                if (profileItem == null) {
                    return GeneralGroup;
                }

                MillStrategyProfile profile = profileItem.ItemObject as MillStrategyProfile;
                if (profile == null) {
                    return GeneralGroup;
                }

                MillStrategyProfile baseProfile = profile.BaseProfile;
                if (baseProfile == null) {
                    return GeneralGroup;
                }

                return baseProfile.Name;
            };

            this.groupBoxFiltering = new System.Windows.Forms.GroupBox() {
                Name = "groupBoxFiltering",
                TabStop = false,
                Tag = "Form_Settings_MillStrategyProf_Filter",
                Text = "Show for",
                Dock = System.Windows.Forms.DockStyle.Fill
            };

            this.CustomTableLayoutPanelListFiltering.Controls.Add(this.groupBoxFiltering, 0, 0);

            this.mFilteringPropGridPanel = new PropertyGridPanelFiltering(false) {
                Dock = System.Windows.Forms.DockStyle.Fill
            };

            // Every filter change calls OnFilterValuesUpdated, which rebuilds the list and reports
            // the new row count back to the filter panel.
            mFilteringPropGridPanel.FilterValuesUpdatedEvent +=
                new PropertyGridPanelFiltering.FilterValuesUpdatedEventHandler(
                    this.OnFilterValuesUpdated);

            InitializeFilter();

            this.groupBoxFiltering.Controls.Add(this.mFilteringPropGridPanel);

            #region MILLLINGSTRATEGIE CUSTOM TABLE LAYOUT PANEL

            this.millStrategyCustomTableLayoutPanel = new CustomTableLayoutPanel();
            this.panelContent.Controls.Add(this.millStrategyCustomTableLayoutPanel);

            this.millStrategyCustomTableLayoutPanel.ColumnCount = 1;
            this.millStrategyCustomTableLayoutPanel.ColumnStyles.Add(
                new System.Windows.Forms.ColumnStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));

            this.millStrategyCustomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.millStrategyCustomTableLayoutPanel.Name = "CustomTableLayoutPanelContent";

            this.millStrategyCustomTableLayoutPanel.RowCount = 1;
            this.millStrategyCustomTableLayoutPanel.RowStyles.Add(
                new System.Windows.Forms.RowStyle(
                    System.Windows.Forms.SizeType.Percent, 100F));

            // The data panel gets the same set and buffer that this panel uses, so profiles saved
            // there show up here after the next GetProfiles call.
            this.millStrategyLiteDataPanel = new MillStrategyLiteDataPanel(this.mMillStartProfileSet, this.mMillStrategyObjBuffer);
            this.millStrategyCustomTableLayoutPanel.Controls.Add(
                this.millStrategyLiteDataPanel, 0, 0);

            this.millStrategyLiteDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            // Starts read-only. SetEditLayout switches edit mode on and off later.
            this.millStrategyLiteDataPanel.SetEditMode(false);

            #endregion
        }

        /// <summary>
        /// Builds three filter rows. GetProfiles and GetBaseProfiles read them back using the same
        /// translated labels as keys, so a label changed here has to change in those methods too.
        /// Every row starts with a "none" entry whose ID is the empty string.
        /// </summary>
        private void InitializeFilter() {
            try {
                this.mFilteringPropGridPanel.ClearFilter();

                string mNone = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
                this.mMaterials = this.filterOperations.GetMaterials();
                // Besides "none", the material row has a fixed entry for the general material
                // group. GetProfiles treats that ID as "only profiles whose material filter
                // belongs to no group".
                ArrayList materials = new ArrayList() {
                    new PropertyGridPanelFiltering.enumItem(mNone, "", true),
                    new PropertyGridPanelFiltering.enumItem(GeneralMaterialGroup.GeneralName, GeneralMaterialGroup.GeneralID, true),
                };

                // A null array from filterOperations leaves the row with only its fixed entries.
                // The part type and machine rows below follow the same rule.
                if (this.mMaterials != null) {
                    foreach (Material item in this.mMaterials) {
                        materials.Add(new PropertyGridPanelFiltering.enumItem(item.Name, item.ID, true));
                    }
                }

                this.mFilteringPropGridPanel.AddFilter(
                    materials,
                    MultiLanguageUtil.TranslateStringID("General_Material", "Material"),
                    mNone,
                    false, true, false, "material");

                IPartType[] partTypesArray = this.filterOperations.GetPartTypes();
                ArrayList partTypes = new ArrayList() { new PropertyGridPanelFiltering.enumItem(mNone, "", true) };
                if (partTypesArray != null) {
                    foreach (IPartType item in partTypesArray) {
                        partTypes.Add(new PropertyGridPanelFiltering.enumItem(item.DisplayString, item.IdentifierString, true));
                    }
                }

                this.mFilteringPropGridPanel.AddFilter(
                    partTypes,
                    MultiLanguageUtil.TranslateStringID("General_PartType", "Part type"),
                    mNone,
                    false);

                Machinetool[] machines = this.filterOperations.GetMachinetools();
                ArrayList machinetools = new ArrayList() { new PropertyGridPanelFiltering.enumItem(mNone, "", true) };
                if (machines != null) {
                    foreach (Machinetool item in machines) {
                        machinetools.Add(new PropertyGridPanelFiltering.enumItem(item.Name, item.ID, true));
                    }
                }

                this.mFilteringPropGridPanel.AddFilter(
                    machinetools,
                    MultiLanguageUtil.TranslateStringID("Milling_Machine", "Machine"),
                    mNone,
                    false);
            } catch (Exception e) {
                // On failure the error is shown, and the selection data is refreshed so the data
                // panel matches whatever the list holds.
                Globals.ShowMessageBox(e.Message,
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
                this.SetSelectedObjectData();
            }
        }

        private void InitializeData() {
            this.partTypesBackup = new List<PartTypeItem>();
            this.machinetoolsBackup = new List<MachineItem>();

            this.allMachines = this.filterOperations.GetMachinetools();

            // First fill of the list. It uses the filter values that InitializeFilter has just set
            // up.
            this.GetProfiles();
        }

        /// <summary>
        /// Sizes the filter area to six property-grid rows plus the group box's frame. The same
        /// height goes into row 0 of the filter table and of the list table, and row 1 of the list
        /// table fills the rest.
        /// </summary>
        private void InitializeFilterPanelSize() {
            this.mFilteringPropGridPanel.SetHeightFromRows(6);
            float propGridPanelHeight = this.mFilteringPropGridPanel.GetAbsoluteHeight()
                + landaRex.ControlUtil.GetGroupBoxHeight(this.groupBoxFiltering);

            this.CustomTableLayoutPanelListFiltering.RowStyles[0].Height = propGridPanelHeight;
            this.CustomTableLayoutPanelList.RowStyles[0] = new System.Windows.Forms.RowStyle(
                System.Windows.Forms.SizeType.Absolute, propGridPanelHeight);
            this.CustomTableLayoutPanelList.RowStyles[1] = new System.Windows.Forms.RowStyle(
                System.Windows.Forms.SizeType.Percent, 100F);
        }

        #endregion

        #region MAIN FUNCTIONS

        /// <summary>
        /// Handles the <see cref="UserControl.Load"/> event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void OnLoad(object sender, EventArgs e) {
            try {
                // Removes itself first, so this setup runs once even if Load is raised again.
                this.Load -= new EventHandler(OnLoad);
                this.InitializeData();

                if (millStrategyLiteDataPanel != null) {
                    millStrategyLiteDataPanel.ListViewDefaultsResize();
                }
            } catch (Exception) {
            }

        }

        /// <summary>
        /// Sum of the absolute-height rows in the base table plus the data panel's own minimum,
        /// cast down to int.
        /// </summary>
        public int GetMinimumHeight() {
            return (int)(landaRex.ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelBase)
                + this.millStrategyLiteDataPanel.GetMinimumHeight());
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData) {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Called by the filter panel after any filter value changes. It returns the number of rows
        /// now in the list, or 0 while the list control is missing.
        /// </summary>
        private int OnFilterValuesUpdated() {
            GetProfiles();

            return (this.profileOLV != null)
                ? this.profileOLV.GetItemCount()
                : 0;
        }

        #endregion

        #region OVERRIDE METHODS

        protected override string PanelLabel {
            get {
                return MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_User", "User milling strategy profiles");
            }
        }

        /// <summary>
        /// Drops any unsaved values in the data panel when the panel closes without saving.
        /// </summary>
        protected override void CloseRollback() {
            if (this.millStrategyLiteDataPanel != null)
                this.millStrategyLiteDataPanel.ResetValues();
        }

        /// <summary>
        /// Only after the base close succeeds is the part browser on the main form told to refresh
        /// its selected-object info. The null-conditional calls skip this when the form or the
        /// browser is absent.
        /// </summary>
        public override bool CloseDown() {
            if (base.CloseDown()) {
                Globals.GetApplicationForm()?.BlankPartBrowser?.UpdateSelectedObjectInfo();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the list from the filter's material, part type and machine values and keeps the
        /// selection by name. The finally block always sends the item count to the filter panel and
        /// releases the window lock, even when the catch returns early.
        /// </summary>
        protected override void GetProfiles() {
            try {
                #region Check filter

                String mNone = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
                bool bSelected = true;
                // bSelected is passed by ref to each lookup, and this method does not read it
                // afterwards.
                string materialString = this.mFilteringPropGridPanel.GetSelectedIDFromEnum(
                    MultiLanguageUtil.TranslateStringID("General_Material", "Material"),
                    ref bSelected);

                bool noMaterialGroup = false;
                Material material = null;
                // With the general-group entry chosen, no material is passed to the query. Group
                // membership is filtered later, in the loop over the results.
                if (materialString == GeneralMaterialGroup.GeneralID) {
                    noMaterialGroup = true;
                } else {
                    material = this.filterOperations.GetMaterial(materialString);
                }

                string partString = this.mFilteringPropGridPanel.GetSelectedIDFromEnum(
                    MultiLanguageUtil.TranslateStringID("General_PartType", "Part type"),
                    ref bSelected);
                IPartType partType = this.filterOperations.GetPartType(partString);

                string machineString = this.mFilteringPropGridPanel.GetSelectedIDFromEnum(
                    MultiLanguageUtil.TranslateStringID("Milling_Machine", "Machine"),
                    ref bSelected);
                Machinetool machine = this.filterOperations.GetMachineTool(machineString);

                #endregion

                MillStrategyProfile[] profiles = null;

                // Without a machine there is one query with its fifth argument false. With a
                // machine there are two queries with that argument true, one with the machine and
                // one without, and the results are joined.
                if (machine == null) {
                    profiles = this.mMillStartProfileSet.GetAll(
                        ProfileLevel.User,
                        partType,
                        material,
                        false,
                        false);
                } else {
                    MillStrategyProfile[] profilesWithMachine = this.mMillStartProfileSet.GetAll(
                        ProfileLevel.User,
                        partType,
                        material,
                        false,
                        true,
                        machine);

                    MillStrategyProfile[] profilesWithoutMachine = this.mMillStartProfileSet.GetAll(
                        ProfileLevel.User,
                        partType,
                        material,
                        false,
                        true);

                    // The two results are joined, the profiles without the machine first. Example:
                    // 3 without and 2 with give a 5-slot array, slots 0–2 from the first query and
                    // 3–4 from the second. Array.Sort below then reorders the whole array.
                    profiles = new MillStrategyProfile[profilesWithMachine.Length + profilesWithoutMachine.Length];
                    for (int n = 0; n < profilesWithoutMachine.Length; n++) {
                        profiles[n] = profilesWithoutMachine[n];
                    }
                    for (int n = 0; n < profilesWithMachine.Length; n++) {
                        profiles[n + profilesWithoutMachine.Length] = profilesWithMachine[n];
                    }
                }

                // The redraw lock is only taken once the control is loaded. The finally block
                // releases it under the same condition.
                if (IsLoaded) {
                    Globals.LockWindowUpdate(this.Handle);
                }

                if (this.profileOLV != null) {
                    // The selected row's text is saved before ClearObjects and used afterwards to
                    // select the first row with the same name.
                    string selectedName = string.Empty;
                    if (this.profileOLV.SelectedObject != null) {
                        selectedName = this.profileOLV.SelectedObject.ToString();
                    }

                    this.profileOLV.ClearObjects();

                    if (profiles != null && profiles.Length > 0) {
                        // Uses the profiles' own comparison, so the display order does not depend
                        // on the query order.
                        Array.Sort<MillStrategyProfile>(profiles);

                        foreach (MillStrategyProfile profile in profiles) {
                            if (profile == null)
                                continue;

                            // For the general-group filter, profiles whose material filter belongs
                            // to a group are skipped. Profiles with no material filter, or one
                            // without a group, are kept.
                            if (noMaterialGroup) {
                                if (profile.MaterialFilter != null && profile.MaterialFilter.BelongsToGroup != null)
                                    continue;
                            }

                            MillStrategy strategy = this.mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);
                            bool locals = strategy.ContainsLocalOnlyData();

                            // Profiles whose strategy holds local-only data are drawn blue and
                            // italic, all others black and regular.
                            System.Drawing.Color color = System.Drawing.Color.Black;
                            if (locals)
                                color = System.Drawing.Color.Blue;

                            ItemStatus status = ItemStatus.Normal;
                            ObjectMessages messages = strategy.Messages;
                            if (messages != null) {
                                int issues = 0;
                                // Stops at the first non-null message, so issues is only ever 0 or
                                // 1. A single message is enough to mark the row as Errors.
                                foreach (ObjectMessageItem issue in messages) {
                                    if (issue == null)
                                        continue;

                                    issues++;
                                    break;
                                }
                                if (issues > 0)
                                    status = ItemStatus.Errors;
                            }

                            ProfileItem item = new ProfileItem(
                                profile, profile.Name, color,
                                locals ? FontStyle.Italic : FontStyle.Regular, null) { Status = status };

                            this.profileOLV.AddObject(item);
                        }

                        this.SelectFirstItemWithName(selectedName);

                        //item list
                        this.UpdateOLVSize();
                    } else {
                        //no object found
                        this.SetSelectedObjectData();
                    }
                }
            } catch (Exception e) {
                Globals.ShowMessageBox(e.Message,
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
                this.SetSelectedObjectData();
                return;
            } finally {
                if (this.mFilteringPropGridPanel != null && this.profileOLV != null)
                    this.mFilteringPropGridPanel.SetItemCount(this.profileOLV.GetItemCount());

                if (IsLoaded) {
                    Globals.LockWindowUpdate(IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Reads the same filter as GetProfiles but queries ProfileLevel.Preset. It does not apply
        /// the general-group skip, because choosing that entry only results in a null material
        /// being passed. On an exception it shows the error and returns null, and SetEditLayout
        /// treats null like an empty result.
        /// </summary>
        protected List<MillStrategyProfile> GetBaseProfiles() {
            try {
                #region Check filter

                String mNone = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
                bool bSelected = true;
                string materialString = this.mFilteringPropGridPanel.GetSelectedIDFromEnum(
                    MultiLanguageUtil.TranslateStringID("General_Material", "Material"),
                    ref bSelected);
                Material material = null;
                if (materialString != GeneralMaterialGroup.GeneralID)
                    material = this.filterOperations.GetMaterial(materialString);

                string partString = this.mFilteringPropGridPanel.GetSelectedIDFromEnum(
                    MultiLanguageUtil.TranslateStringID("General_PartType", "Part type"),
                    ref bSelected);
                IPartType partType = this.filterOperations.GetPartType(partString);

                string machineString = this.mFilteringPropGridPanel.GetSelectedIDFromEnum(
                    MultiLanguageUtil.TranslateStringID("Milling_Machine", "Machine"),
                    ref bSelected);
                Machinetool machine = this.filterOperations.GetMachineTool(machineString);

                #endregion

                MillStrategyProfile[] profiles = null;

                if (machine == null) {
                    profiles = this.mMillStartProfileSet.GetAll(
                        ProfileLevel.Preset,
                        partType,
                        material,
                        false,
                        false);
                } else {
                    MillStrategyProfile[] profilesWithMachine = this.mMillStartProfileSet.GetAll(
                        ProfileLevel.Preset,
                        partType,
                        material,
                        false,
                        true,
                        machine);

                    MillStrategyProfile[] profilesWithoutMachine = this.mMillStartProfileSet.GetAll(
                        ProfileLevel.Preset,
                        partType,
                        material,
                        false,
                        true);

                    // The same join as in GetProfiles, profiles without the machine first. The
                    // caller sorts the list afterwards.
                    profiles = new MillStrategyProfile[profilesWithMachine.Length + profilesWithoutMachine.Length];
                    int index = 0;
                    for (; index < profilesWithoutMachine.Length; index++) {
                        profiles[index] = profilesWithoutMachine[index];
                    }
                    for (int count = 0; count < profilesWithMachine.Length; count++) {
                        profiles[count + profilesWithoutMachine.Length] = profilesWithMachine[count];
                    }
                }

                return new List<MillStrategyProfile>(profiles);
            } catch (Exception e) {
                Globals.ShowMessageBox(e.Message,
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Chooses one of three states from the selection. Exactly one valid profile shows that
        /// profile and enables editing. Several rows, or one row that is not a valid profile, show
        /// the collected profiles with editing disabled. Nothing selected clears the panel, or in
        /// new mode shows the new profile's name. Returns false only when the base method returns
        /// false.
        /// </summary>
        protected override bool SetSelectedObjectData() {
            if (!base.SetSelectedObjectData())
                return false;

            bool update = false;
            if (this.profileOLV.SelectedObject != null && this.IsExactlyOneValidItemSelected()) {
                MillStrategyProfile profile = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as MillStrategyProfile;
                if (profile != null) {
                    this.millStrategyLiteDataPanel.Profile = profile;
                    update = true;

                    // For a single profile only the default box is enabled. The relation boxes
                    // stay disabled in every state of this method.
                    this.millStrategyLiteDataPanel.EnableRelationBoxes(false);
                    this.millStrategyLiteDataPanel.EnableDefaultBox(true);
                    this.mToolBar.EnableNewButton(true);
                    this.mToolBar.EnableDeleteButton(true);
                    this.mToolBar.EnableEditButton(true);
                    this.mToolBar.EnableCopyButton(true);
                    this.mToolBar.EnableExportButton(true);
                }
            }
            if (!update) {
                if (this.profileOLV.SelectedObjects != null && this.profileOLV.SelectedObjects.Count > 0) {
                    update = true;
                    List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();
                    // Rows that are null, not ProfileItems or not wrapping a MillStrategyProfile
                    // are skipped, so the list given to the data panel can be shorter than the
                    // selection, or empty.
                    foreach (var obj in this.profileOLV.SelectedObjects) {
                        if (obj == null)
                            continue;

                        ProfileItem part = obj as ProfileItem;
                        if (part == null || part.ItemObject == null)
                            continue;
                        MillStrategyProfile profile = part.ItemObject as MillStrategyProfile;
                        if (profile == null)
                            continue;

                        profiles.Add(profile);
                    }

                    this.millStrategyLiteDataPanel.Profiles = profiles;

                    this.millStrategyLiteDataPanel.EnableRelationBoxes(false);
                    this.millStrategyLiteDataPanel.EnableDefaultBox(false);
                    this.mToolBar.EnableNewButton(true);
                    this.mToolBar.EnableDeleteButton(true);
                    this.mToolBar.EnableEditButton(false);
                    this.mToolBar.EnableCopyButton(true);
                    this.mToolBar.EnableExportButton(true);
                }
            }
            if (!update) {
                // In new mode nothing is selected, yet the name box shows the pending profile's
                // name. The data panel is left as it is because SetEditLayout has already bound it
                // to that profile.
                if (this.mInNewMode)
                    this.textBoxNewSettingName.Text = this.NewUserProfile?.Name;
                else {
                    this.millStrategyLiteDataPanel.Profile = null;
                    this.millStrategyLiteDataPanel.EnableRelationBoxes(false);
                    this.millStrategyLiteDataPanel.EnableDefaultBox(false);
                }
                this.mToolBar.EnableNewButton(true);
                this.mToolBar.EnableDeleteButton(false);
                this.mToolBar.EnableEditButton(false);
                this.mToolBar.EnableCopyButton(false);
                this.mToolBar.EnableExportButton(false);
            }

            return true;
        }
        #endregion

        #region NEW_EDIT_COPY_DELETE

        /// <summary>
        /// Reloads every level before comparing, so a name used by a preset counts as taken too.
        /// The comparison is exact and case-sensitive.
        /// </summary>
        private bool CheckProfileNameExists(string nameToCheck) {
            this.mMillStartProfiles = this.mMillStartProfileSet.GetAll(ProfileLevel.All);
            if (this.mMillStartProfiles != null && this.mMillStartProfiles.Length > 0) {
                foreach (MillStrategyProfile item in this.mMillStartProfiles) {
                    if (item == null)
                        continue;

                    if (item.Name == nameToCheck)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Add New Profile to Database.
        /// </summary>
        /// <returns>TRUE if OK, FALSE on Error.</returns>
        protected override bool CreateNewObject() {
            //Check if name for Profile is empty or duplicate
            if (this.textBoxNewSettingName == null
                || !this.CheckForEmptyOrDuplicateName(
                new LocString("Form_Dialog_SaveProfile_CannotCreate", "Cannot create profile '[p1]', the name is already in use."))) {
                // Stops when the name box is missing or the base name check fails. The LocString's
                // [p1] placeholder is filled with the rejected name.
                return false;
            }

            if (this.NewUserProfile != null) {
                try {
                    // Writes the panel values and the typed name into the profile bound to the
                    // data panel. SetEditLayout binds that to NewUserProfile, so it has to be done
                    // before the profile is added and saved.
                    this.millStrategyLiteDataPanel.SaveDataToObject(this.textBoxNewSettingName.Text);

                    this.mMillStartProfileSet.Add(this.NewUserProfile);

                    this.millStrategyLiteDataPanel.SetSaveChanges(ProfileLevel.User);
                    this.millStrategyLiteDataPanel.SaveChangesFromChachedLevel();
                } catch (Exception ex) {
                    Globals.ShowMessageBox(ex.Message,
                        MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                        InformationBoxButtons.OK, InformationBoxIcon.Error);
                    // If saving fails, the profile is taken back out of the in-memory set and the
                    // list is rebuilt, so an unsaved profile does not appear.
                    this.mMillStartProfileSet.Remove(this.NewUserProfile);
                    this.GetProfiles();
                    return false;
                }
            }

            this.GetProfiles();
            // The list is rebuilt first so the new row exists, then it is selected by comparison
            // with the profile.
            this.SelectItem(this.NewUserProfile);

            return true;
        }

        /// <summary>
        /// Set by SetEditLayout when a new profile is started from a base profile, and cleared to
        /// null at the start of every SetEditLayout call. It is therefore only usable between those
        /// calls.
        /// </summary>
        public MillStrategyProfile NewUserProfile { get; set; }

        /// <summary>
        /// Edit Profile to Database
        /// </summary>
        /// <returns>TRUE if OK, FALSE on Error</returns>
        protected override bool EditSelectedObject() {
            // Continues only when the base edit succeeds and an edited object is recorded.
            if (!base.EditSelectedObject())
                return false;
            if (mEditedObject == null)
                return false;

            string newName = this.textBoxNewSettingName.Text;

            // This call is outside the try, so an exception here is not caught by the error box
            // below.
            this.millStrategyLiteDataPanel.SaveDataToObject(newName);

            try {
                this.millStrategyLiteDataPanel.SetSaveChanges(ProfileLevel.User);
                this.millStrategyLiteDataPanel.SaveChangesFromChachedLevel();
            } catch (Exception ex) {
                Globals.ShowMessageBox(ex.Message,
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
                return false;
            }

            this.GetProfiles();
            // Selects the row by the new name, because a rename can move the profile to a
            // different sorted position.
            this.SelectFirstItemWithName(newName);

            return true;
        }

        protected override void StartEdit() {
            if (this.profileOLV.SelectedIndices.Count == 1 || this.mEditedObject != null) {
                MillStrategyProfile profile;

                if (this.profileOLV.SelectedIndices.Count == 1) {
                    profile = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as MillStrategyProfile;
                } else {
                    profile = this.mEditedObject.ItemObject as MillStrategyProfile;
                }
            }
        }

        protected override bool CopySelectedObject(string copyName) {
            if (this.profileOLV.SelectedIndices.Count == 1) {
                MillStrategyProfile profile = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as MillStrategyProfile;
                if (profile != null) {
                    // The copy is a clone with the new name. It is added to the set and saved at
                    // User level, and on a failed save it is removed again and the list rebuilt.
                    MillStrategyProfile copyProfile = profile.Clone(null);
                    copyProfile.Name = copyName;

                    this.mMillStartProfileSet.Add(copyProfile);

                    try {
                        this.mMillStartProfileSet.SaveChanges(ProfileLevel.User);
                    } catch (Exception ex) {
                        Globals.ShowMessageBox(ex.Message,
                            MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                            InformationBoxButtons.OK, InformationBoxIcon.Error);
                        this.mMillStartProfileSet.Remove(copyProfile);
                        this.GetProfiles();
                        return false;
                    }

                    this.GetProfiles();
                    // Selects by name because the copy is a new row after the rebuild.
                    this.SelectFirstItemWithName(copyName);

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// copyNames is matched by position. The index advances after an object passes the null
        /// check; an empty name skips its object. Each successful copy is saved on its own, and the first
        /// failure stops the loop with earlier copies already saved.
        /// </summary>
        protected override bool CopySelectedObjects(List<string> copyNames) {
            if (this.profileOLV.SelectedObjects != null && copyNames != null) {
                string name = string.Empty;

                int n = 0;
                foreach (var obj in this.profileOLV.SelectedObjects) {
                    if (obj == null)
                        continue;

                    // A missing or empty name still advances n, so the names stay aligned with the
                    // selected objects. Example: selections P1, P2, P3 with names "A", "", "C"
                    // copy P1 as "A" and P3 as "C".
                    string copyName = copyNames.Count > n ? copyNames[n] : string.Empty;
                    if (string.IsNullOrEmpty(copyName)) {
                        n++;
                        continue;
                    }

                    if (string.IsNullOrEmpty(name))
                        name = copyName;

                    ProfileItem profileItem = obj as ProfileItem;
                    if (profileItem == null || profileItem.ItemObject == null)
                        continue;

                    MillStrategyProfile profile = profileItem.ItemObject as MillStrategyProfile;
                    if (profile != null) {
                        MillStrategyProfile copyProfile = profile.Clone(null);
                        copyProfile.Name = copyName;

                        this.mMillStartProfileSet.Add(copyProfile);

                        try {
                            this.mMillStartProfileSet.SaveChanges(ProfileLevel.User);
                        } catch (Exception ex) {
                            Globals.ShowMessageBox(ex.Message,
                                MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                InformationBoxButtons.OK, InformationBoxIcon.Error);
                            this.mMillStartProfileSet.Remove(copyProfile);
                            this.GetProfiles();
                            return false;
                        }
                    }

                    n++;
                }

                this.GetProfiles();

                List<ProfileItem> itemsToSelect = new List<ProfileItem>();

                // Selects, after the rebuild, the first row whose name equals each non-empty copy
                // name. A copy hidden by the current filter has no row and is not selected.
                foreach (string copyName in copyNames) {
                    if (string.IsNullOrEmpty(copyName))
                        continue;

                    ProfileItem item = null;
                    foreach (var obj in this.profileOLV.Objects) {
                        if (obj == null)
                            continue;

                        ProfileItem itemPart = obj as ProfileItem;
                        if (itemPart == null)
                            continue;
                        if (itemPart.ItemName == copyName) {
                            item = itemPart;
                            break;
                        }
                    }
                    if (item != null)
                        itemsToSelect.Add(item);
                }

                if (this.profileOLV.SelectedObjects != null)
                    this.profileOLV.SelectedObjects.Clear();
                this.profileOLV.SelectedObjects = itemsToSelect;

                if (itemsToSelect.Count > 0) {
                    // Scrolls to the last selected copy and then to the first, so the first one is
                    // the row that ends up in view.
                    this.profileOLV.EnsureModelVisible(itemsToSelect[itemsToSelect.Count - 1]);
                    this.profileOLV.EnsureModelVisible(itemsToSelect[0]);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// If obj is not a profile, the message is left unchanged. Otherwise the fallback text
        /// already contains the name, and p1 is also supplied for the translated text.
        /// </summary>
        protected override void DeleteGetWarningMessagesSingle(ref LocString locStrMsg, object obj) {
            MillStrategyProfile profile = obj as MillStrategyProfile;
            if (profile != null) {
                locStrMsg = new LocString("Form_Settings_MillStrategyProf_DeleteProfile", String.Format("Delete the milling strategy profile {0} ?", profile.Name));
                locStrMsg.InsertParameter("p1", profile.Name);
            }
        }

        protected override void DeleteGetWarningMessagesMultiple(ref LocString locStrMsg) {
            locStrMsg = new LocString("Form_Settings_MillStrategyProf_DeleteProfiles", String.Format("Delete all selected milling strategy profiles?"));
        }

        /// <summary>
        /// Removes the profile only from the in-memory set. DeleteSaveToDatabase writes the change.
        /// </summary>
        protected override bool DeleteSingleObject(object obj) {
            MillStrategyProfile profile = obj as MillStrategyProfile;
            if (profile != null && this.mMillStartProfileSet != null) {
                this.mMillStartProfileSet.Remove(profile);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the profiles first and removes them afterwards. Non-profile entries are
        /// ignored, and the method still returns true as long as objs has at least one entry.
        /// </summary>
        protected override bool DeleteMultipleObjects(List<object> objs) {
            if (objs == null || objs.Count == 0 || this.mMillStartProfileSet == null) {
                return false;
            }

            List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();

            foreach (var obj in objs) {
                if (obj == null)
                    continue;

                MillStrategyProfile profile = obj as MillStrategyProfile;
                if (profile != null) {
                    profiles.Add(profile);
                }
            }

            foreach (MillStrategyProfile profile in profiles) {
                if (profile == null)
                    continue;

                this.mMillStartProfileSet.Remove(profile);
            }

            return true;
        }

        /// <summary>
        /// Writes the User level of the set. Delete removals only reach storage through this call.
        /// </summary>
        protected override void DeleteSaveToDatabase() {
            this.mMillStartProfileSet?.SaveChanges(ProfileLevel.User);
        }

        protected override void DeleteDoneUpdateList() {
            this.GetProfiles();
        }

        /// <summary>
        /// Puts a profile back into the in-memory set only, without calling SaveChanges.
        /// </summary>
        protected override void DeleteAddToDatabase(object obj) {
            MillStrategyProfile profile = obj as MillStrategyProfile;
            if (profile != null && this.mMillStartProfileSet != null) {
                this.mMillStartProfileSet.Add(profile);
            }
        }
        #endregion

        #region EXPORT

        protected override bool ExportValidation(string exportFile, List<object> expObjects) {
            if (expObjects == null || expObjects.Count == 0)
                return true;

            List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();

            foreach (var obj in expObjects) {
                if (obj != null && obj is MillStrategyProfile) {
                    profiles.Add(obj as MillStrategyProfile);
                }
            }

            return true;
        }

        /// <summary>
        /// Only MillStrategyProfile objects are exported. Any other object, or a null exporter,
        /// returns without doing anything.
        /// </summary>
        protected override void Export(HDDBExport hddbExport, object obj) {
            if (hddbExport == null || obj == null || !(obj as MillStrategyProfile != null))
                return;
            hddbExport.ExportObject(obj as MillStrategyProfile);
        }

        #endregion

        /// <summary>
        /// Event method on Edit Button Click
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        protected override void buttonEdit_Click(object sender, EventArgs e) {
            Logger log = new Logger("fmHyperDent.Settings.Panels.MillStrategyLiteSettingsPanel.buttonEdit_Click");
            log.Log_UI("buttonEdit_Click begin");
            ProfileItem item = this.profileOLV.SelectedObject as ProfileItem;
            if (item != null && item.ItemObject != null) {
                log.Log_Debug("Reaction to single profile selection");
                MillStrategyProfile profile = item.ItemObject as MillStrategyProfile;
                if (profile != null) {

                    // When already in edit mode, the data panel's values are reset before the base
                    // handler runs, so pending edits are thrown away.
                    if (this.mInEditMode) {
                        log.Log_Trace("Call ResetValues on DataPanel");
                        this.millStrategyLiteDataPanel.ResetValues();
                    }

                    log.Log_Trace("Call buttonEdit_Click base function");
                    base.buttonEdit_Click(sender, e);

                }
            }
        }

        protected override void buttonCopy_Click(object sender, EventArgs e) {
            MillStrategyProfile profile = null;

            if (this.profileOLV.GetItemCount() > 0
                && this.profileOLV.SelectedIndices.Count == 1) {
                profile = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as MillStrategyProfile;
            }

            base.buttonCopy_Click(sender, e);
        }

        /// <summary>
        /// Refreshes the data panel, but only when exactly one row wrapping a MillStrategyProfile
        /// is selected.
        /// </summary>
        protected void ResetFilterValues() {
            if (this.profileOLV != null
                && this.profileOLV.GetItemCount() > 0
                && this.profileOLV.SelectedIndices.Count == 1) {
                MillStrategyProfile profile = (this.profileOLV.SelectedObject as ProfileItem).ItemObject as MillStrategyProfile;
                if (profile != null) {
                    this.SetSelectedObjectData();
                }
            }
        }

        /// <summary>
        /// In new mode, entering edit first asks the user for a preset base profile that matches
        /// the current filter, and builds NewUserProfile from it. Having no base profile,
        /// cancelling the dialog, or confirming without a selection ends new mode through
        /// CancelNew. The filter is disabled while editing, and the data panel's edit mode depends
        /// on whether it holds several profiles.
        /// </summary>
        protected override void SetEditLayout(bool edit) {
            // Cleared on every call, including when edit mode is left, so a pending new profile is
            // only kept during the new-mode edit that created it.
            this.NewUserProfile = null;

            #region Check base profile

            if (this.mInNewMode & edit) {
                MillStrategyProfile baseProfile = null;

                List<MillStrategyProfile> baseProfiles = GetBaseProfiles();
                if (baseProfiles == null || baseProfiles.Count == 0) {
                    Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_NoBaseProfilesAvailable", "No base profiles available"),
                        MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                        InformationBoxButtons.OK, InformationBoxIcon.Error);
                    this.CancelNew();
                    return;
                }

                // Sorted with the profiles' own comparison, so the list box shows the same order
                // as the profile list.
                baseProfiles.Sort();

                string[] profileNames = new string[baseProfiles.Count];
                for (int n = 0; n < baseProfiles.Count; n++) {
                    profileNames[n] = baseProfiles[n].Name;
                }

                this.mBaseProfileDialog =
                    new GenericDataDialog(
                        MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_ChooseBaseProfile", "Choose base profile"),
                        false,
                        false);
                try {
                    this.mBaseProfileDialog.Width = (int)(this.mBaseProfileDialog.Width * 1.5f);
                    this.mBaseProfileDialog.FormBorderStyle = FormBorderStyle.SizableToolWindow;

                    // A list box six standard rows high, filled with the base profile names.
                    ListBox box = (ListBox)this.mBaseProfileDialog.DataPanel.CreateDataRow(
                        "", "", typeof(System.Windows.Forms.ListBox), profileNames,
                        Globals.CustomTableLayoutPanelRowHeight * 6, false, true);
                    if (box != null) {
                        box.Dock = DockStyle.Fill;
                        // A double-click on an item confirms the dialog. The handler is removed
                        // right after the modal dialog returns, so it is only attached while the
                        // dialog is shown.
                        box.MouseDoubleClick += OnBaseProfile_MouseDoubleClick;
                    }

                    //Show dialog and return in case user selects cancel option
                    bool ok = mBaseProfileDialog.ShowDialog(Globals.GetApplicationForm()) == System.Windows.Forms.DialogResult.OK;

                    if (box != null) {
                        box.MouseDoubleClick -= OnBaseProfile_MouseDoubleClick;
                    }

                    if (ok) {
                        if (box.SelectedItem != null) {
                            string selected = box.SelectedItem as string;

                            // Takes the first base profile whose name equals the chosen string.
                            foreach (var profile in baseProfiles) {
                                if (profile.Name == selected) {
                                    baseProfile = profile;
                                    break;
                                }
                            }
                        }
                    } else {
                        this.CancelNew();
                        return;
                    }
                } finally {
                    // The dialog is disposed on every path, including the early returns inside the
                    // try.
                    if (this.mBaseProfileDialog != null) this.mBaseProfileDialog.Dispose();
                }

                if (baseProfile != null) {
                    string newName = baseProfile.Name;
                    int count = 1;
                    string name = string.Empty;
                    // Adds a counter to the base name until no profile at any level uses it.
                    // Example: with "Base A (profile 1)" taken, the counter goes from 1 to 2 and
                    // the name becomes "Base A (profile 2)".
                    do {
                        name = newName + " (profile " + count.ToString() + ")";
                        count++;
                    } while (this.CheckProfileNameExists(name));

                    // The new profile is created at User level from the chosen base and bound to
                    // the data panel, so the editor starts from the base profile's data.
                    this.NewUserProfile = new MillStrategyProfile(name, baseProfile, ProfileLevel.User);

                    if (this.millStrategyLiteDataPanel != null) {
                        this.millStrategyLiteDataPanel.Profile = this.NewUserProfile;
                    }
                } else {
                    this.CancelNew();
                    return;
                }
            }

            #endregion

            if (this.mFilteringPropGridPanel != null) {
                // The filter stays locked while editing, so a filter change cannot rebuild the
                // list under the profile being edited.
                this.mFilteringPropGridPanel.Enabled = !edit;
            }

            #region Select Profiles if multiple

            if (this.millStrategyLiteDataPanel != null) {
                List<MillStrategyProfile> profiles = this.millStrategyLiteDataPanel.Profiles;

                // A non-empty Profiles list means several profiles are selected, and the data
                // panel uses its multi-profile edit mode for that.
                if (edit && profiles != null && profiles.Count > 0) {
                    this.millStrategyLiteDataPanel.SetEditModeMultiProfs(edit);
                } else {
                    this.millStrategyLiteDataPanel.SetEditMode(edit);
                }
            }

            #endregion

            base.SetEditLayout(edit);

            #region Disable name edit

            // Runs after the base layout call, so with several profiles the name box is always
            // left disabled, whatever the base call set.
            if (this.millStrategyLiteDataPanel != null) {
                List<MillStrategyProfile> profiles = this.millStrategyLiteDataPanel.Profiles;

                if (edit && profiles != null && profiles.Count > 0) {
                    if (this.textBoxNewSettingName != null) {
                        this.textBoxNewSettingName.Enabled = false;
                    }
                }
            }

            #endregion
        }

        private void OnBaseProfile_MouseDoubleClick(object sender, MouseEventArgs e) {
            ListBox list = sender as ListBox;
            // IndexFromPoint returns -1 when the double-click lands outside any item, and such a
            // click leaves the dialog open.
            int index = list.IndexFromPoint(e.Location);
            if (index != -1) {
                if (this.mBaseProfileDialog != null) {
                    this.mBaseProfileDialog.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.mBaseProfileDialog.Close();
                }
            }
        }

        /// <summary>
        /// Leaves new mode through the New button's handler, called with a null sender.
        /// </summary>
        protected void CancelNew() {
            this.buttonNew_Click(null, new EventArgs());
        }

        #region PRINT & EXPORT
        /// <summary>
        /// Does nothing unless at least one row is selected. Otherwise the base print handler does
        /// the work.
        /// </summary>
        protected override void buttonPrint_Click(object sender, EventArgs e) {
            if (this.profileOLV == null || this.profileOLV.Objects == null || this.profileOLV.SelectedObjects == null || this.profileOLV.SelectedIndices == null || this.profileOLV.SelectedIndices.Count == 0)
                return;

            List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();
            foreach (ProfileItem obj in this.profileOLV.SelectedObjects) {
                if (obj == null || obj.ItemObject == null)
                    continue;
                profiles.Add(obj.ItemObject as MillStrategyProfile);
            }

            base.buttonPrint_Click(sender, e);
        }

        /// <summary>
        /// Same guard as printing: it only goes on to the base handler when at least one row is
        /// selected.
        /// </summary>
        protected override void buttonExportDoc_Click(object sender, EventArgs e) {
            if (this.profileOLV == null || this.profileOLV.Objects == null || this.profileOLV.SelectedObjects == null || this.profileOLV.SelectedIndices == null || this.profileOLV.SelectedIndices.Count == 0)
                return;

            List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();
            foreach (ProfileItem obj in this.profileOLV.SelectedObjects) {
                if (obj == null || obj.ItemObject == null)
                    continue;
                profiles.Add(obj.ItemObject as MillStrategyProfile);
            }

            base.buttonExportDoc_Click(sender, e);
        }

        protected override string GetPrintTitle() {
            return MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_User", "Milling strategy user profiles");
        }

        protected override landaRex.PrintUtil.GraphicalGroups PrintObjects() {
            landaRex.PrintUtil.GraphicalGroups groups = new landaRex.PrintUtil.GraphicalGroups();
            if (this.profileOLV == null || this.profileOLV.GetItemCount() == 0 || this.profileOLV.Objects == null || this.profileOLV.SelectedObjects == null || this.profileOLV.SelectedIndices == null || this.profileOLV.SelectedIndices.Count == 0)
                return groups;

            List<MillStrategyProfile> profiles = new List<MillStrategyProfile>();
            foreach (ProfileItem obj in this.profileOLV.SelectedObjects) {
                if (obj == null || obj.ItemObject == null)
                    continue;
                profiles.Add(obj.ItemObject as MillStrategyProfile);
            }

            return groups;
        }
        #endregion

        /// <summary>
        /// Clears the selection, then selects and scrolls to the first row whose profile compares
        /// equal to item. When item is null, not a profile, or not in the list, the selection stays
        /// empty. The finally block releases the window lock even after the early return.
        /// </summary>
        protected override void SelectItem(object item) {
            if (this.profileOLV != null) {
                try {
                    Globals.LockWindowUpdate(this.Handle);
                    if (this.profileOLV.SelectedObjects != null) {
                        this.profileOLV.SelectedObjects.Clear();
                    }

                    if (item != null && this.profileOLV.Objects != null) {
                        MillStrategyProfile profileToSelect = item as MillStrategyProfile;
                        if (profileToSelect != null) {
                            foreach (var obj in this.profileOLV.Objects) {
                                if (obj == null)
                                    continue;

                                ProfileItem itemPart = obj as ProfileItem;
                                MillStrategyProfile profile = (itemPart.ItemObject != null) ? itemPart.ItemObject as MillStrategyProfile : null;
                                if (profile != null && profileToSelect != null) {
                                    if (profile.CompareTo(profileToSelect) == 0) {
                                        this.profileOLV.SelectedObject = obj;
                                        this.profileOLV.EnsureModelVisible(obj);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                finally {
                    Globals.LockWindowUpdate(IntPtr.Zero);
                }
            }
        }

        protected override Image GetProfileIcon(ProfileItem pItem) {
            if (pItem == null || pItem.ItemObject == null)
                return null;

            return null;
        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> 
        /// true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The filter event is unsubscribed with a new delegate instance, which works because
            // delegates compare equal when their target and method are the same.
            if (disposing && (components != null)) {
                components.Dispose();

                //EventHandler abmelden
                if (this.mFilteringPropGridPanel != null) {
                    this.mFilteringPropGridPanel.FilterValuesUpdatedEvent -=
                        new PropertyGridPanelFiltering.FilterValuesUpdatedEventHandler(
                            this.OnFilterValuesUpdated);
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the panel's controls, including the filter table and data panel, while layout is
        /// suspended, and resumes layout only once everything has been added.
        /// </summary>
        private void InitializeComponent() {
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InitializePanelControls();
            // 
            // MillStrategyLiteSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MillStrategyLiteSettingsPanel";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
