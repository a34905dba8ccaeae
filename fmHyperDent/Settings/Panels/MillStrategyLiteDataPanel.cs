/*
 * Runs a settings panel for milling strategy profiles. For one selected profile or a list of them,
 * it shows the material, the part types the strategy may serve, machine relations, default
 * assignments and strategy messages. Assigning Profile or Profiles rebuilds every section through
 * SetSelectedObjectData or SetSelectedObjectsData. The parent window turns edit mode on and off:
 * SaveBackup clones the selection, SetEditedStrategy puts an edited strategy on a clone in
 * profileCopy, ResetValues rebuilds the single profile's part-type filters from the backup, and
 * SaveDataToObject writes clone, name, filters and defaults back. Default changes go into the
 * shared profile set and are either saved at once or cached by level for
 * SaveChangesFromChachedLevel.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using fmAppBase.AppLogic;
using fmAppBase.Commands;
using fmAppBase.Components;
using fmAppBase.Windows.Dialogs;
using fmAppBase.Components.Interfaces;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Panels;
using fmUtils;
using landaRex;
using Sylenix.Dental;
using fmHyperDent.Commands;
using fmHyperDent.Controls;


namespace fmHyperDent.Settings.Panels
{
  /// <summary>
  /// Manages the settings dialog of a Mill Strategy profiles.
  /// </summary>
  public class MillStrategyLiteDataPanel : DentalRelationSettingsPanel
  {
    #region Private Consts -----------------------------

    /// <summary>
    /// Key of the part-type relation row. It is used both with GetRow and as the relation key
    /// inside each DefaultItem.
    /// </summary>
    private const string PartType_ID = "General_PartType";
    /// <summary>
    /// Key under which a DefaultItem carries its machine relation. A missing machine relation is
    /// treated as no specific machine (null), and the prompts show that as "All machines".
    /// </summary>
    private const string Machine_ID = "Milling_Machines";

    #endregion
    #region Private Fields -----------------------------

    /// <summary>
    /// Profile set that defaults are read from and written to. Every save in this panel goes
    /// through it.
    /// </summary>
    private Sylenix.Dental.MillStrategyProfileSet mMillStartProfileSet = null;
    /// <summary>
    /// User-level profiles fetched in the constructor. The default-conflict checks scan them for
    /// other profiles already default for the same combination.
    /// </summary>
    private Sylenix.Dental.MillStrategyProfile[] mMillStartProfiles = null;

    /// <summary>
    /// Grid listing strategy messages. It is created in InitializeMessagesDataPanel, and
    /// InsertMessages does nothing while it is null.
    /// </summary>
    private MillStrategyMessageDataGridView mMillStrategyMessageView;
    /// <summary>
    /// Replaced by the scope from BuildModeUtil.Start in OnLoad and in each refresh. OnLoad returns
    /// early when the instance held here reports build mode.
    /// </summary>
    private BuildModeUtil mBuildModeUtil = new BuildModeUtil();

    /// <summary>
    /// Current backup of the part types with their validity (used for reset)
    /// </summary>
    private List<PartTypeItem> partTypesBackup = null;

    /// <summary>
    /// Single selected profile. The Profiles setter nulls this field directly, so the
    /// single-profile refresh does not run.
    /// </summary>
    private Sylenix.Dental.MillStrategyProfile mProfile;

    #region Edit Backup

    /// <summary>
    /// Working clone of Profile in edit mode. SaveDataToObject copies it into Profile, and
    /// InsertMessages shows it in preference to Profile.
    /// </summary>
    private Sylenix.Dental.MillStrategyProfile profileCopy = null;
    /// <summary>
    /// Clones of the multi-selection taken by SaveBackup. They are cleared on leaving edit mode, on
    /// reset and after saving.
    /// </summary>
    private List<Sylenix.Dental.MillStrategyProfile> profileCopies = null;

    /// <summary>
    /// Supplies the milling strategy of a profile through GetMillingStrategyForAssign and feeds the
    /// message grid.
    /// </summary>
    private MillStrategyObjBuffer mMillStrategyObjBuffer = null;

    #endregion

    /// <summary>
    /// Set while a save deferred by SetMillStrategyDefaultsSaving is pending.
    /// SaveChangesFromChachedLevel clears it.
    /// </summary>
    private bool mSaveChanges = false;
    /// <summary>
    /// Level at which the deferred save runs. SetSaveChanges shows how mixed requests collapse to
    /// User.
    /// </summary>
    private Sylenix.Dental.ProfileLevel mSaveChangesLevel = Sylenix.Dental.ProfileLevel.User;

    /// <summary>Support the Edit of the current MillStrategy (in this settings-context: only enabled for user profiles)</summary>
    private bool mSupportsEditMillStrategy = true;

    /// <summary>
    /// Multi-selection. ProfileSelected counts it only when it has at least one entry.
    /// </summary>
    private List<Sylenix.Dental.MillStrategyProfile> mProfiles;

#region Windows Form Designer generated fields
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Two-column table with 120 px for labels and the rest for values, holding the edit-button row
    /// and the material row. It is built in InitializeAdditionalDataPanel, not in the designer
    /// section.
    /// </summary>
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelAdditionalData;
    private System.Windows.Forms.Label labelEditMillStrategy;
    private System.Windows.Forms.Button buttonEditMillStrategy;
    private System.Windows.Forms.Label labelMaterial;
    /// <summary>
    /// Shows the material filter name of Profile, or the translated "none" text.
    /// </summary>
    private System.Windows.Forms.Label valueMaterial;
#endregion

    #endregion
    #region Properties-----------------------------

    /// <summary>
    /// Something counts as selected when there is a single profile or a non-empty list. An empty
    /// list counts as nothing selected.
    /// </summary>
    protected override bool ProfileSelected
    {
      get { return (Profile != null || (Profiles != null && Profiles.Count > 0)); }
    }

    #endregion

    #region SaveChangedLogic -----------------
    private void ResetSaveChanges()
    {
      mSaveChanges = false;
    }

    /// <summary>
    /// The first request after a reset records its level, and any later request at a different
    /// level switches the cached level to User. Example: App then App saves at App; App then User,
    /// or User then App, saves at User.
    /// </summary>
    public void SetSaveChanges(Sylenix.Dental.ProfileLevel level)
    {
      if (mSaveChanges == false) { mSaveChangesLevel = level; }
      mSaveChanges = true;
      if (mSaveChangesLevel != level) { mSaveChangesLevel = Sylenix.Dental.ProfileLevel.User; } // Same as default-value
    }

    /// <summary>
    /// Saves at the cached level whether or not a change was recorded, then clears the flag. The
    /// level itself stays until the next first call to SetSaveChanges.
    /// </summary>
    public void SaveChangesFromChachedLevel()
    {
        mMillStartProfileSet.SaveChanges(mSaveChangesLevel);
        ResetSaveChanges();
    }
    #endregion

    #region Construction -------------------------

    /// <summary>
    /// Creates a new settings panel.
    /// </summary>
    public MillStrategyLiteDataPanel(Sylenix.Dental.MillStrategyProfileSet millStartProfileSet, MillStrategyObjBuffer millStrategyObjBuffer)
    {
      mMillStartProfileSet = millStartProfileSet;
      mMillStartProfiles = mMillStartProfileSet.GetAll(Sylenix.Dental.ProfileLevel.User);
      // The buffer must be stored before InitializeComponent, because that method builds the
      // message grid from mMillStrategyObjBuffer.
      mMillStrategyObjBuffer = millStrategyObjBuffer;
      // The font is set before the controls are built, so controls without a font of their own
      // take it from the panel.
      this.Font = System.Drawing.SystemFonts.MessageBoxFont;
      
      // InitializeComponent also calls InitializePanelControls. Once it returns, the
      // additional-data table, the part-type row, the optional machine row and the message grid
      // all exist.
      InitializeComponent();

      Globals.SetLabelFont(this);
      // Uses the table created during InitializeComponent; called any earlier, it would receive
      // null.
      InitializeAdditionalDataPanelSize(CustomTableLayoutPanelAdditionalData);
      // The part-type backup and the machine list are filled on Load, not in the constructor.
      Load += OnLoad;
    }

    /// <summary>
    /// Runs from inside InitializeComponent after the four designer controls exist, because the
    /// additional-data table places them. Profile is still null here, so InsertPartTypeRelation
    /// receives null; UpdatePartTypeItems fills the row on the next refresh.
    /// </summary>
    private void InitializePanelControls()
    {
      InitializeAdditionalDataPanel();
      InitializeListFiltering();

      InsertPartTypeRelation(Profile);
      if (hyperDENT.cl("multimachines")) InsertMachineRelation(true, true);

      // Messages
      InitializeMessagesDataPanel();

    }
    /// <summary>
    /// Lays out two 35 px rows (edit button, material) and an 8 px spacer row, then hands the table
    /// to the base panel through InsertAdditionalDataPanel.
    /// </summary>
    private void InitializeAdditionalDataPanel()
    {
      CustomTableLayoutPanelAdditionalData = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      CustomTableLayoutPanelAdditionalData.ColumnCount = 2;
      CustomTableLayoutPanelAdditionalData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
      CustomTableLayoutPanelAdditionalData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanelAdditionalData.Controls.Add(this.labelEditMillStrategy, 0, 0);
      CustomTableLayoutPanelAdditionalData.Controls.Add(this.buttonEditMillStrategy, 1, 0);
      CustomTableLayoutPanelAdditionalData.Controls.Add(this.labelMaterial, 0, 1);
      CustomTableLayoutPanelAdditionalData.Controls.Add(this.valueMaterial, 1, 1);
      CustomTableLayoutPanelAdditionalData.Dock = DockStyle.Fill;
      CustomTableLayoutPanelAdditionalData.Name = "CustomTableLayoutPanelAdditionalData";
      // Three rows, with the third used only as spacing; controls go into the first two.
      CustomTableLayoutPanelAdditionalData.RowCount = 3;
      CustomTableLayoutPanelAdditionalData.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
      CustomTableLayoutPanelAdditionalData.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
      CustomTableLayoutPanelAdditionalData.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
      CustomTableLayoutPanelAdditionalData.TabIndex = 0;

      InsertAdditionalDataPanel(CustomTableLayoutPanelAdditionalData);
    }

    private void InitializeListFiltering()
    {
      CustomTableLayoutPanel filterPanel = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      filterPanel.ColumnCount = 1;
      filterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      filterPanel.RowCount = 1;
      filterPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

      filterPanel.Margin = new Padding(0);
      filterPanel.Dock = DockStyle.Fill;

      GroupBox groupBoxFiltering = new GroupBox();
      groupBoxFiltering.Name = "groupBoxFiltering";
      groupBoxFiltering.TabStop = false;
      groupBoxFiltering.Tag = "Form_Settings_MillStrategyProf_Filter";
      groupBoxFiltering.Text = "Show for";
      groupBoxFiltering.Dock = DockStyle.Fill;

      filterPanel.Controls.Add(groupBoxFiltering, 0, 0);
    }

    /// <summary>
    /// ShowMessages runs before the grid is placed in cell (0,0) of the inherited messages table.
    /// </summary>
    private void InitializeMessagesDataPanel()
    {
      ShowMessages();

      // Rows
      mMillStrategyMessageView = new MillStrategyMessageDataGridView(mMillStrategyObjBuffer);
      mMillStrategyMessageView.Dock = DockStyle.Fill;
      this.mMillStrategyMessageView.Margin = new System.Windows.Forms.Padding(1);
      CustomTableLayoutPanelMessages.Controls.Add(mMillStrategyMessageView, 0, 0);
    }
    
    private void OnLoad(object sender, EventArgs e)
    {
      if (mBuildModeUtil.IsInBuildMode) return;
      using ((mBuildModeUtil = BuildModeUtil.Start())) // try => A build mode check is useful when used with a visual designer of some sort
      {
        // The backup starts empty, so a ResetValues before any SaveBackup only clears the type
        // filters and refreshes.
        partTypesBackup = new List<PartTypeItem>();

        // Loads the machine tools into the inherited allMachines list.
        allMachines = MachinetoolSet.GetMachinetools();
      }
    }
    #endregion
    #region API for parent UI -------------------------

    public void HideDataRow_EditMillStrategy()
    {
      mSupportsEditMillStrategy = false;
      // Row 0 of the base data table gets zero height rather than being removed, so the indexes of
      // the other rows stay the same. After this call, SetEditedStrategy ignores edits and
      // SaveDataToObject skips copying profileCopy.
      CustomTableLayoutPanelData.RowStyles[0] = new RowStyle(SizeType.Absolute, 0);
      labelEditMillStrategy.Visible = false;
      buttonEditMillStrategy.Visible = false;
    }

    /// <summary>
    /// Saving the edited MillingStrategy from the callback handler of the parent window.
    /// </summary>
    public void SetEditedStrategy(Sylenix.Dental.MillStrategy strat)
    {
      if (!mSupportsEditMillStrategy) return;

      if (Profile != null)
      {
        // Each call starts from a fresh clone of Profile, so an earlier profileCopy and its edits
        // are replaced, not merged.
        profileCopy = Profile.Clone(null);
        profileCopy.AssignOverridden(strat, true);
      }
    }

    /// <summary>
    /// Called by parent window to set edit mode.
    /// </summary>
    public void SetEditMode(bool isEditModeActive)
    {
      Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("fmHyperDent.Settings.Panels.MillStrategyLiteDataPanel.SetEditMode");
      logger.Log_Debug($"SetEditMode Begin - isEditModeActive={isEditModeActive}");

      // Inside the dialog
      logger.Log_Trace("Handle edit button and material combobox");
      // The edit button and the relation boxes follow the edit state, while the default box is
      // enabled only outside edit mode.
      buttonEditMillStrategy.Enabled = isEditModeActive;

      EnableRelationBoxes(isEditModeActive);

      logger.Log_Trace("Call EnableDefaultBox");
      EnableDefaultBox(!isEditModeActive);

      if (isEditModeActive)
      {
        logger.Log_Trace("Call SaveBackup");
        SaveBackup();
      }
      else
      {
        // Leaving edit mode discards the clones without applying them. SaveDataToObject must run
        // before this for edits in profileCopy to be kept.
        profileCopy = null;
        profileCopies?.Clear();
      }
    }

    /// <summary>
    /// Called by parent window to set edit mode of multi profiles.
    /// </summary>
    public void SetEditModeMultiProfs(bool isEditModeActive)
    {
      // Editing the strategy is never offered for a multi-selection. Unlike SetEditMode, leaving
      // edit mode here keeps the clones and leaves the relation boxes alone.
      buttonEditMillStrategy.Enabled = false;
      EnableDefaultBox(!isEditModeActive);

      if (isEditModeActive) SaveBackup();
    }

    /// <summary>
    /// Backup old values because of reset-button in edit-mode.
    /// </summary>
    protected void SaveBackup()
    {
      // Clones the single profile and each non-null entry of the multi-selection. Any earlier
      // profileCopy is overwritten.
      if (Profile != null)
      {
        profileCopy = Profile.Clone(null);
      }
      if (Profiles != null && Profiles.Count > 0)
      {
        // The list is reused across calls and emptied before it is refilled.
        if (profileCopies == null) profileCopies = new List<Sylenix.Dental.MillStrategyProfile>();
        profileCopies.Clear();

        foreach (var profile in Profiles)
        {
          if (profile == null) continue;
          profileCopies.Add(profile.Clone(null));
        }
      }

      // Part-type validity is backed up only for a single profile. New PartTypeItem objects copy
      // each row item's current IsValid, so later checkbox changes do not alter the backup.
      if (Profile != null)
      {
        if (partTypesBackup == null) partTypesBackup = new List<PartTypeItem>();
        partTypesBackup.Clear();

        // Part types
        string key = PartType_ID;
        IRelationControlRow row = GetRow(key);
        if (row != null)
        {
          List<RelationItem> items = row.GetItems();
          if (items != null)
          {
            foreach (RelationItem item in items)
            {
              PartTypeItem partTypeItem = item as PartTypeItem;
              // Items that are not a PartTypeItem, or have no relation object, are skipped.
              if (partTypeItem == null || partTypeItem.RelationObject == null) continue;

              Sylenix.Dental.IPartType partType = partTypeItem.RelationObject as Sylenix.Dental.IPartType;
              if (partType != null)
                partTypesBackup.Add(new PartTypeItem(partType, partTypeItem.IsValid, key, partType.IdentifierString));
            }
          }
        }
      }
    }

    /// <summary>
    /// Prepare the panel to reset to values as they were before opening the panel.
    /// </summary>
    public void ResetValues()
    {
      // The clones are dropped first, so the refresh below makes InsertMessages show Profile (or
      // Profiles) rather than an edited clone.
      profileCopy = null;
      profileCopies?.Clear();

      if (Profile != null)
      {
        if (partTypesBackup != null) // Only soft-reset => add removed part types
        {
          // Follows the same clear-then-remove rule as SaveDataToObject: all type filters are
          // cleared, then RemoveTypeFilter runs for each type that was invalid when the backup was
          // taken. Example: backup A valid and B invalid clears the filters and then removes B.
          Profile.RemoveAllTypeFilters();
          foreach (PartTypeItem partTypeItem in partTypesBackup)
          {
            if (partTypeItem != null && !partTypeItem.IsValid)
              Profile.RemoveTypeFilter(Sylenix.Dental.MillTemplateType.PartTypeDependent(partTypeItem.RelationObject as Sylenix.Dental.IPartType));
          }
          SetSelectedObjectData();
        }
      }
      else if (Profiles != null && Profiles.Count > 0)
      {
        foreach (Sylenix.Dental.MillStrategyProfile profile in Profiles)
        {
          if (profile == null) continue;
        }

        // For a multi-selection only the display is rebuilt; the profiles themselves are not
        // modified.
        SetSelectedObjectData();
      }
    }

    /// <summary>
    /// Gets or sets the selected settings profile.
    /// </summary>
    public Sylenix.Dental.MillStrategyProfile Profile
    {
      get { return mProfile; }
      // Assigning refreshes the whole panel through SetSelectedObjectData. Profiles is left as it
      // was, so both can be set at the same time.
      set
      {
        mProfile = value;
        SetSelectedObjectData();
      }
    }

    public List<Sylenix.Dental.MillStrategyProfile> Profiles
    {
      get { return mProfiles; }
      // The single selection is cleared through the field, so SetSelectedObjectData does not also
      // run; the multi refresh then sees Profile as null.
      set
      {
        mProfiles = value;
        mProfile = null;
        SetSelectedObjectsData();
      }
    }

    /// <summary>
    /// Activates the current GUI elements based on the current state of this object.
    /// </summary>
    public void SetSelectedObjectData()
    {
      Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("fmHyperDent.Settings.Panels.MillStrategyLiteDataPanel.SetSelectedObjectData");
      logger.Log_Info("SetSelectedObjectData Begin");

      // All updates share one build-mode scope. The part-type and machine rows are rebuilt before
      // defaults and messages, and the list views are resized and laid out last.
      using ((mBuildModeUtil = BuildModeUtil.Start()))
      {
        logger.Log_Trace("SetSelectedMaterial");
        SetSelectedMaterial();
        logger.Log_Trace("UpdatePartTypeItems");
        UpdatePartTypeItems(Profile);
        logger.Log_Trace("UpdateMachineItems");
        // UpdateMachineItems gets true when there is no single profile.
        UpdateMachineItems(Profile == null);

        logger.Log_Trace("InsertDefaults");
        InsertDefaults();
        logger.Log_Trace("InsertMessages");
        InsertMessages();

        logger.Log_Trace("ListViewDefaultsResize");
        ListViewDefaultsResize();
        logger.Log_Trace("ListViewLayout");
        ListViewLayout();
      }
    }

    /// <summary>
    /// Sets the data to the UI of the multi profiles panel.
    /// </summary>
    protected void SetSelectedObjectsData()
    {
      Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("fmHyperDent.Settings.Panels.MillStrategyLiteDataPanel.SetSelectedObjectsData");
      logger.Log_Info("SetSelectedObjectsData Begin");

      using ((mBuildModeUtil = BuildModeUtil.Start()))
      {
        logger.Log_Trace("SetSelectedMaterial");
        SetSelectedMaterial();

        logger.Log_Trace("UpdatePartTypeItems");
        // When reached through the Profiles setter, Profile is null, so UpdatePartTypeItems hides
        // the part-type row for a multi-selection.
        UpdatePartTypeItems(Profile);

        // Both machine updates get true when the multi-selection is missing or empty.
        UpdateMachineItems(Profiles == null || Profiles.Count == 0);
        logger.Log_Trace("UpdateMachineItemsMultiProfs");
        UpdateMachineItemsMultiProfs(Profiles == null || Profiles.Count == 0);

        logger.Log_Trace("InsertDefaults");
        InsertDefaults();
        logger.Log_Trace("InsertMessages");
        InsertMessages();

        logger.Log_Trace("ListViewDefaultsResize");
        ListViewDefaultsResize();
        logger.Log_Trace("ListViewLayout");
        ListViewLayout();
      }
    }

    /// <summary>
    /// Sets the data to the UI of the single profile panel
    /// </summary>
    protected void SetSelectedMaterial()
    {
      // Example: with no single profile, or a profile without a material filter, the label shows
      // the translation of General_Filter_None, with "-" as its fallback text.
      valueMaterial.Text = Profile?.MaterialFilter?.Name ?? MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
    }

    protected void InsertMessages()
    {
      // Takes one source by priority: the edited clone, then the multi-selection clones, then the
      // single profile, then the multi-selection. Null entries are skipped, and the grid gets an
      // empty list when none applies.
      if (mMillStrategyMessageView == null) return;

      List<Sylenix.Dental.MillStrategyProfile> list = new List<Sylenix.Dental.MillStrategyProfile>();
      if (profileCopy != null)
      {
        list.Add(profileCopy);
      }
      else if (profileCopies != null && profileCopies.Count > 0)
      {
        foreach (var profile in profileCopies)
        {
          if (profile == null) continue;
          list.Add(profile);
        }
      }
      else if (Profile != null)
      {
        list.Add(Profile);
      }
      else if (Profiles != null && Profiles.Count > 0)
      {
        foreach (var profile in Profiles)
        {
          if (profile == null) continue;
          list.Add(profile);
        }
      }

      mMillStrategyMessageView.Profiles = list;
    }

    protected override Sylenix.Dental.Machinetool[] GetValidMachines()
    {
      // Null when there is no single profile.
      return Profile?.GetAllMachinetoolFilters();
    }
    #endregion


    #region Defaults ------------------------------

    /// <summary>Override to has validation-check after checking of default-items.
    /// <return>Returns true if the event was handled</return>
    /// </summary>
    protected override bool Defaults_ItemChecked_During(object sender, ItemCheckedEventArgs e)
    {
      // Returning false leaves the event unhandled. The final return true marks it handled
      // whatever the user answered.
      if (mProfile == null || mMillStartProfiles == null) return false;

      DefaultItem defaultItem = (DefaultItem)e.Item.Tag;
      if (defaultItem == null) return false;

      if (e.Item.Checked)
      {
        bool alreadyDefault = false;
        if (mMillStartProfiles != null)
        {
          RelationItem partTypeFilter = defaultItem.GetRelationItem(PartType_ID);
          RelationItem machineFilter = defaultItem.GetRelationItem(Machine_ID);

          Sylenix.Dental.IPartType pType = null;
          if (partTypeFilter != null && partTypeFilter.RelationObject != null)
            pType = partTypeFilter.RelationObject as Sylenix.Dental.IPartType;

          Sylenix.Dental.Machinetool machine = null;
          if (machineFilter != null && machineFilter.RelationObject != null)
            machine = machineFilter.RelationObject as Sylenix.Dental.Machinetool;

          // Without a part-type relation, no conflict check runs and the item simply becomes
          // default.
          if (pType != null)
          {
            // Every other user profile (different ID) that is already default for this part type,
            // this profile's material and the same machine (null meaning none) raises its own
            // prompt. Several conflicts mean several prompts, and each answer overwrites
            // IsDefault, so the last one decides.
            foreach (var profile in mMillStartProfiles)
            {
              if (profile.ID != mProfile.ID && mMillStartProfileSet.IsADefault(Sylenix.Dental.DefaultLevel.hyperDENT, Sylenix.Dental.MillTemplateType.PartTypeDependent(pType), mProfile.MaterialFilter, machine, profile))
              {
                alreadyDefault = true;
                string machineName = MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_AllMachines", "All machines");
                if (machine != null) machineName = machine.Name;
                // string.Format leaves this fallback text unchanged because it has no numbered
                // placeholders; the [p1] to [p3] markers are filled by InsertParameter below.
                Sylenix.Utils.LocString question = new Sylenix.Utils.LocString("Form_Settings_MillStrategyProf_OverwriteDefaultTypeMachine", string.Format("The profile '[p1]' is already default for the type '[p2]' and machine '[p3]'. Overwrite?", profile.Name, pType.DisplayString, machineName));
                question.InsertParameter("p1", profile.Name);
                question.InsertParameter("p2", pType.DisplayString);
                question.InsertParameter("p3", machineName);

                Sylenix.Utils.LocString title = new Sylenix.Utils.LocString("Msg_Title_Warning", "Warning");
                InfoBox.InformationBoxResult result = Globals.ShowMessageBox(question.GetString(), new object[] { title.GetString(), InfoBox.InformationBoxButtons.YesNo, InfoBox.InformationBoxIcon.Question });
                if (result == InfoBox.InformationBoxResult.Yes)
                {
                  // Take over
                  defaultItem.IsDefault = true;
                }
                else
                {
                  // Set back, don't make this profile default
                  listViewDefaults.UserCheck = false;
                  // UserCheck is switched off around this programmatic uncheck, the same bracket
                  // SetAsDefaultIfPossible puts around its list changes.
                  e.Item.Checked = false;
                  defaultItem.IsDefault = false;
                  listViewDefaults.UserCheck = true;
                }
              }
            }
          }
        }

        // Reached when no conflict was found or there was no part type. After a prompt, the answer
        // alone has set IsDefault.
        if (!alreadyDefault)
        {
          defaultItem.IsDefault = true;
        }
      }
      else
      {
        // unchecked          
        defaultItem.IsDefault = false;
      }
      return true;
    }

    /// <summary>
    /// Use to update db in case checkbox is untick
    /// </summary>
    protected override void Defaults_ItemChecked_After(object sender, ItemCheckedEventArgs e, bool isItemsLeftForEvent)
    {
      //For Hyperdent-Mill only fire events when all UI events are managed
      if (!isItemsLeftForEvent && SaveImmediatley)
      {
        // Writes this profile's defaults and saves at once, without caching the save.
        SetMillStrategyDefaultsSaving(false);
      }
    }

    protected override bool IsDefault(DefaultItem defaultItem)
    {
      // Answers for the current profile only. It returns true when the set marks that profile as
      // the hyperDENT-level default for the item's part type, its own material and the item's
      // machine. It returns false without a part type or any of the inputs.
      if (defaultItem == null || mMillStartProfileSet == null || mProfile == null) return false;
      RelationItem partTypeFilter = defaultItem.GetRelationItem(PartType_ID);
      RelationItem machineFilter = defaultItem.GetRelationItem(Machine_ID);

      Sylenix.Dental.IPartType pType = null;
      if (partTypeFilter != null && partTypeFilter.RelationObject != null)
        pType = partTypeFilter.RelationObject as Sylenix.Dental.IPartType;

      Sylenix.Dental.Machinetool machine = null;
      if (machineFilter != null && machineFilter.RelationObject != null)
        machine = machineFilter.RelationObject as Sylenix.Dental.Machinetool;

      if (pType != null)
      {
        return mMillStartProfileSet.IsADefault(Sylenix.Dental.DefaultLevel.hyperDENT, Sylenix.Dental.MillTemplateType.PartTypeDependent(pType), mProfile?.MaterialFilter, machine, mProfile);
      }
      else return false;
    }

    /// <summary>
    /// Checks and marks each default item whose part type equals pType and whose machine matches:
    /// both null, or both set with the same ID. An item without a machine never matches a given
    /// machine. Example: part type P with machine ID 7 matches only the P item for machine 7.
    /// </summary>
    protected void SetAsDefaultIfPossible(Sylenix.Dental.PartType pType, Sylenix.Dental.Machinetool machine)
    {
      if (mProfile != null)
      {
        Sylenix.Dental.MillStrategy strategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(mProfile);

        listViewDefaults.UserCheck = false;
        foreach (ListViewItem lvItem in listViewDefaults.Items)
        {
          DefaultItem item = (DefaultItem)lvItem.Tag;
          if (item != null)
          {
            RelationItem fpType_row_dismat = item.GetRelationItem("General_PartType");
            RelationItem fmachineItem = item.GetRelationItem("Milling_Machines");
            Sylenix.Dental.IPartType ipType = null;
            if (fpType_row_dismat != null && fpType_row_dismat.RelationObject != null)
              ipType = fpType_row_dismat.RelationObject as Sylenix.Dental.IPartType;

            Sylenix.Dental.Machinetool machineItem = null;
            if (fmachineItem != null && fmachineItem.RelationObject != null)
              machineItem = fmachineItem.RelationObject as Sylenix.Dental.Machinetool;

            if (ipType != null)
            {
              if (ipType.EqualsPartType(pType))
              {
                bool identical = false;

                if (machineItem == null && machine == null) identical = true;

                if (machineItem != null && machine != null)
                {
                  if (machineItem.ID == machine.ID) identical = true;
                }

                if (identical)
                {
                  bool defaultExist = false;
                  if (mProfile != null && mMillStartProfiles != null)
                  {
                    foreach (var profile in mMillStartProfiles)
                    {
                      Sylenix.Dental.MillStrategy copiedStrategy;
                      copiedStrategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);

                      // Another profile blocks the change only if its strategy ID differs from
                      // this profile's and it is already default for the combination. Profiles
                      // that share this profile's strategy ID, including this profile itself,
                      // never block.
                      if (copiedStrategy.ID != strategy.ID && mMillStartProfileSet.IsADefault(Sylenix.Dental.DefaultLevel.hyperDENT, Sylenix.Dental.MillTemplateType.PartTypeDependent(ipType), mProfile?.MaterialFilter, machineItem, profile))
                      {
                        defaultExist = true;
                        break;
                      }
                    }
                  }

                  // Take over
                  if (!defaultExist)
                  {
                    // Items are only ever checked, never unchecked, and only when they are not
                    // checked already.
                    if (!lvItem.Checked) lvItem.Checked = true;
                    if (!item.IsDefault) item.IsDefault = true;
                  }
                }
              }
            }
          }
        }
        listViewDefaults.UserCheck = true;
      }
    }

    /// <summary>
    /// Works like the overload above without the machine condition. Every item for pType is
    /// considered, and each item's own machine is used in the conflict check.
    /// </summary>
    protected void SetAsDefaultIfPossible(Sylenix.Dental.IPartType pType)
    {
      if (mProfile != null && pType != null)
      {
        Sylenix.Dental.MillStrategy strategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(mProfile);
        listViewDefaults.UserCheck = false;
        foreach (ListViewItem lvItem in listViewDefaults.Items)
        {
          DefaultItem item = (DefaultItem)lvItem.Tag;
          if (item != null)
          {
            RelationItem fpType_row_dismat = item.GetRelationItem("General_PartType");
            RelationItem fmachineItem = item.GetRelationItem("Milling_Machines");
            Sylenix.Dental.IPartType ipType = null;
            if (fpType_row_dismat != null && fpType_row_dismat.RelationObject != null)
              ipType = fpType_row_dismat.RelationObject as Sylenix.Dental.IPartType;

            Sylenix.Dental.Machinetool machineItem = null;
            if (fmachineItem != null && fmachineItem.RelationObject != null)
              machineItem = fmachineItem.RelationObject as Sylenix.Dental.Machinetool;

            if (ipType != null)
            {
              if (ipType.EqualsPartType(pType))
              {
                bool defaultExist = false;
                if (mMillStartProfiles != null)
                {
                  foreach (var profile in mMillStartProfiles)
                  {
                    Sylenix.Dental.MillStrategy copiedStrategy;
                    copiedStrategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);
                    // The strategy comparison uses IDs from the buffer, so the same strategy
                    // reached through different profiles is not counted as a conflict.
                    if (copiedStrategy.ID != strategy.ID && mMillStartProfileSet.IsADefault(Sylenix.Dental.DefaultLevel.hyperDENT, Sylenix.Dental.MillTemplateType.PartTypeDependent(ipType), mProfile?.MaterialFilter, machineItem, profile))
                    {
                      defaultExist = true;
                      break;
                    }
                  }
                }

                // Take over
                if (!defaultExist)
                {
                  if (!lvItem.Checked) lvItem.Checked = true;
                  if (!item.IsDefault) item.IsDefault = true;
                }
              }
            }
          }
        }
        listViewDefaults.UserCheck = true;
      }
    }

    protected void SetMillStrategyDefaultsSaving(bool cacheSaveChanges)
    {
      if (Profile != null && mMillStartProfileSet != null)
      {
        // Rebuilds this profile's hyperDENT-level defaults from the list. All are removed first,
        // then one is set per item marked IsDefault that has a part type, using the profile's
        // material and the item's machine. Example: marked items (P, no machine) and (P, M) give
        // two defaults; unmarked items give none.
        mMillStartProfileSet.RemoveAsDefault(Sylenix.Dental.DefaultLevel.hyperDENT, mProfile);
        Sylenix.Dental.Material material = mProfile?.MaterialFilter;

        foreach (ListViewItem lvItem in listViewDefaults.Items)
        {
          DefaultItem item = (DefaultItem)lvItem.Tag;
          if (item != null && item.IsDefault)
          {
            RelationItem fpType_row_dismat = item.GetRelationItem("General_PartType");
            RelationItem fmachineItem = item.GetRelationItem("Milling_Machines");
            Sylenix.Dental.IPartType ipType = null;
            if (fpType_row_dismat != null && fpType_row_dismat.RelationObject != null)
              ipType = fpType_row_dismat.RelationObject as Sylenix.Dental.IPartType;

            Sylenix.Dental.Machinetool machineItem = null;
            if (fmachineItem != null && fmachineItem.RelationObject != null)
              machineItem = fmachineItem.RelationObject as Sylenix.Dental.Machinetool;

            if (ipType != null)
            {
              mMillStartProfileSet.SetAsDefault(Sylenix.Dental.DefaultLevel.hyperDENT, Sylenix.Dental.MillTemplateType.PartTypeDependent(ipType), material, machineItem, mProfile);
            }
          }
        }

        // Without SaveImmediatley the set changes in memory only. With cacheSaveChanges the save
        // is deferred through SetSaveChanges(User); otherwise it runs now, and a failure shows in
        // an error box instead of propagating.
        if (SaveImmediatley)
        {
          try
          {
            // Save changes for later saving from other class.
            if (cacheSaveChanges)
            {
              SetSaveChanges(Sylenix.Dental.ProfileLevel.User);
              return;
            }

            mMillStartProfileSet.SaveChanges(Sylenix.Dental.ProfileLevel.User);
          }
          catch (Exception ee)
          {
            Globals.ShowMessageBox(ee.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
          }
        }
      }
    }

    #endregion

    #region Transferring-Data-between-View-and-Model -------------------------

    public bool IsValuesChanged()
    {
      if (Profile != null && profileCopy != null)
      {
      }

      if (Profiles != null && profileCopies != null)
      {
      }

      return false;
    }

    /// <summary>
    /// Fills the listview with available part types and their validity according to the selected profile.
    /// </summary>
    protected override void UpdatePartTypeItems(Sylenix.Dental.MillStrategyProfile profile)
    {
      Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger("fmHyperDent.Settings.Panels.DentalRelationSettingsPanel.UpdatePartTypeItems");
      logger.Log_Info("UpdatePartTypeItems Begin");

      string key = PartType_ID;
      IRelationControlRow currentRow = GetRow(key);
      if (currentRow == null) return;
      logger.Log_Trace("RelationControlRow for PartType found");

      // Items are cleared first, so a hidden row does not keep the previous profile's types.
      currentRow.ClearItemList();

      // The row is hidden when there is no profile or the inherited relation or part-type lists
      // are missing.
      if (profile == null || relations == null || allPartTypes == null)
      {
        currentRow.ShowControl(false);
      }
      else
      {
        try
        {
          logger.Log_Trace("Set SetUserCheck to false");
          currentRow.ShowControl(true);
          // User checking is off while items are added and is switched back on in finally, even if
          // a lookup throws.
          currentRow.SetUserCheck(false);

          logger.Log_Trace("GetValidPartTypes for profile");
          Sylenix.Dental.MillTemplateType[] baseValidTypes = GetValidPartTypes(profile.BaseProfile);
          // Base validity comes from the profile's BaseProfile and the checked state from the
          // profile's own list.
          Sylenix.Dental.MillTemplateType[] userValidTypes = GetValidPartTypes(profile);

          Sylenix.Dental.MillStrategy strategy;
          strategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);
          foreach (Sylenix.Dental.IPartType currentPType in allPartTypes)
          {
            if (strategy.IsValidFor(Sylenix.Dental.MillTemplateType.PartTypeDependent(currentPType)))
            {
              logger.Log_Trace(String.Format("'{0}' is valid for MillingStrategy", currentPType.DisplayString));
              bool baseValid = false;


              // Initialize the set/unset checking (base valid)
              // -------------------------------
              if (baseValidTypes != null)
              {
                foreach (Sylenix.Dental.MillTemplateType validType in baseValidTypes)
                {
                  if (validType == null) continue;
                  // Types are compared by IdentifierString, not by object identity; null entries
                  // in either list are skipped.
                  if (validType.GetPartType().IdentifierString == currentPType.IdentifierString)
                  {
                    logger.Log_Trace(String.Format("'{0}' is set to base-valid for MillingStrategy", currentPType.DisplayString));
                    baseValid = true;
                    break;
                  }
                }
              }

              // Initialize the set/unset checking (user valid)
              // -------------------------------
              bool userValid = false;
              if (userValidTypes != null)
              {
                foreach (Sylenix.Dental.MillTemplateType validType in userValidTypes)
                {
                  if (validType == null) continue;
                  if (validType.GetPartType().IdentifierString == currentPType.IdentifierString)
                  {
                    logger.Log_Trace(String.Format("'{0}' is set to user-valid for MillingStrategy", currentPType.DisplayString));
                    userValid = true;
                    break;
                  }
                }
              }

              // A type appears only if the strategy accepts it and the base profile lists it.
              // Example: the strategy accepts A, B and C, the base lists A and B, the profile
              // lists A; the row shows A checked and B unchecked, and C is left out.
              if (baseValid)
              {
                currentRow.AddItem(new PartTypeItem(currentPType, userValid, key, currentPType.IdentifierString));
              }
            }
          }
        }
        finally
        {
          logger.Log_Trace("Set SetUserCheck to true");
          currentRow.SetUserCheck(true);
        }
      }
    }

    /// <summary>
    /// Save any changes in this Panel to mSelectedProfile. The MillStrategyProfileSet is then saving the data
    /// </summary>
    public void SaveDataToObject(string actualProfileName)
    {
      // The edited clone is copied in first, so the name and part-type filters written after it
      // win over anything the clone carried.
      if (Profile != null)
      {
        if (mSupportsEditMillStrategy)
        {
          if (profileCopy != null)
          {
            Profile.Assign(profileCopy, null);
            profileCopy = null;
          }
        }

        // Set the Profile-Name from ParameterPanel.cs
        Profile.Name = actualProfileName;

        // Part types
        IRelationControlRow ptype_row = GetRow(PartType_ID);
        // Filters follow the row's current unchecked items, using the same clear-then-remove rule
        // as ResetValues. Without the row, the filters are left untouched.
        if (ptype_row != null)
        {
          Profile.RemoveAllTypeFilters();
          List<RelationItem> items = ptype_row.GetUncheckedItems();
          if (items != null)
          {
            foreach (RelationItem item in items)
            {
              if (item == null) continue;

              PartTypeItem itemDummy = item as PartTypeItem;
              if (itemDummy == null || itemDummy.RelationObject == null) continue;

              Sylenix.Dental.IPartType type = itemDummy.RelationObject as Sylenix.Dental.IPartType;
              if (type == null) continue;
              Profile.RemoveTypeFilter(Sylenix.Dental.MillTemplateType.PartTypeDependent(type));
            }
          }
        }

        // Defaults are written to the set, but with SaveImmediatley the save is only cached, so
        // the caller saves once through SaveChangesFromChachedLevel.
        SetMillStrategyDefaultsSaving(true);
      }

      // Clones of a multi-selection are discarded here without being applied.
      profileCopies?.Clear();
    }

    #endregion

    #region Edit the MillingStrategy -------------------------

    private void buttonEditMillStrategy_Click(object sender, EventArgs e)
    {
      if (Profile != null)
      {
        // A profile without material is refused with an error before the editor command runs.
        if (Profile?.MaterialFilter == null)
        {
          Sylenix.Utils.LocString locErrorTitle = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
          Sylenix.Utils.LocString locErrorMessage = new Sylenix.Utils.LocString("Form_Settings_MillStrategyProf_EmptyMaterial", "No material assigned to milling strategy '[name]'.");
          locErrorMessage.InsertParameter("name", mProfile.Name);

          Globals.ShowMessageBox(locErrorMessage.GetString(), new object[] { locErrorTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
          return;
        }

        // profileCopy may be null here, since leaving edit mode nulls it.
        fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CommandExe(new ShowMillStrategyLiteFromSettings(profileCopy, false, Sylenix.Dental.ProfileLevel.App));

        bool setSelectedObjects = true;

        // After the command, the part-type row is compared with the profile's strategy to decide
        // whether the panel must be rebuilt.
        Sylenix.Dental.MillStrategy strategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(Profile);
        Sylenix.Dental.UserPartTypeSet patSet = new Sylenix.Dental.UserPartTypeSet();
        Sylenix.Dental.IPartType[] parTypes = patSet.GetAllTypesSorted();
        // Each valid type first forces the flag back to true, then clears it if the row already
        // holds a type with the same display string. The flag leaving the loop therefore depends
        // only on the last valid type, and with no valid type it stays true.
        foreach (Sylenix.Dental.IPartType partType in parTypes)
        {
          if (strategy.IsValidFor(Sylenix.Dental.MillTemplateType.PartTypeDependent(partType)))
          {
            if (!setSelectedObjects)
            {
              setSelectedObjects = true;
            }

            IRelationControlRow partTypeRow = GetRow(PartType_ID);
            if (partTypeRow != null)
            {
              List<RelationItem> items = partTypeRow.GetItems();
              if (items != null)
              {
                foreach (RelationItem item in items)
                {
                  if (item != null && item.RelationObject != null)
                  {
                    Sylenix.Dental.IPartType pt = item.RelationObject as Sylenix.Dental.IPartType;
                    if (pt == null) continue;
                    if (pt.DisplayString == partType.DisplayString)
                    {
                      setSelectedObjects = false;
                      break;
                    }
                  }
                }
              }
            }
          }
        }

        // When that type is already in the row, a rebuild is still forced if any valid row item is
        // no longer accepted by the strategy.
        if (!setSelectedObjects)
        {
          IRelationControlRow partTypeRow = GetRow(PartType_ID);
          if (partTypeRow != null)
          {
            List<RelationItem> items = partTypeRow.GetItems();
            if (items != null)
            {
              foreach (RelationItem item in items)
              {
                if (item != null && item.RelationObject != null && item.IsValid)
                {
                  Sylenix.Dental.IPartType pt = item.RelationObject as Sylenix.Dental.IPartType;
                  if (pt == null) continue;
                  if (!strategy.IsValidFor(Sylenix.Dental.MillTemplateType.PartTypeDependent(pt)))
                  {
                    setSelectedObjects = true;
                    break;
                  }
                }
              }
            }
          }
        }

        if (setSelectedObjects)
        {
          SetSelectedObjectData();
        }

        // Messages are refreshed even when no rebuild happened.
        InsertMessages();
      }
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The click handler is detached in the same branch that disposes the designer container, and
      // the base class then disposes the rest.
      if (disposing && components != null)
      {
        components.Dispose();
        if (buttonEditMillStrategy != null)
        {
          buttonEditMillStrategy.Click -= new System.EventHandler(this.buttonEditMillStrategy_Click);
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelMaterial = new System.Windows.Forms.Label();
      this.valueMaterial = new System.Windows.Forms.Label();
      this.labelEditMillStrategy = new System.Windows.Forms.Label();
      this.buttonEditMillStrategy = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // labelMaterial
      //
      this.labelMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMaterial.AutoSize = true;
      this.labelMaterial.Font = global::landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMaterial.Name = "labelMaterial";
      this.labelMaterial.TabIndex = 10;
      this.labelMaterial.Tag = Material;
      this.labelMaterial.Text = "Material";
      this.labelMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // valueMaterial
      //
      this.valueMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
      this.valueMaterial.AutoSize = true;
      this.valueMaterial.Font = global::landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.valueMaterial.Name = "valueMaterial";
      this.valueMaterial.TabIndex = 10;
      this.valueMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // labelEditMillStrategy
      //
      this.labelEditMillStrategy.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelEditMillStrategy.AutoSize = true;
      this.labelEditMillStrategy.Font = global::landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelEditMillStrategy.Name = "labelEditMillStrategy";
      this.labelEditMillStrategy.TabIndex = 19;
      this.labelEditMillStrategy.Tag = "Milling_MillStrategy";
      this.labelEditMillStrategy.Text = "Milling strategy";
      this.labelEditMillStrategy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // buttonEditMillStrategy
      //
      this.buttonEditMillStrategy.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.buttonEditMillStrategy.Name = "buttonEditMillStrategy";
      this.buttonEditMillStrategy.TabIndex = 20;
      this.buttonEditMillStrategy.Tag = "Form_Settings_MillStrategyProf_EditParam";
      this.buttonEditMillStrategy.Text = "Edit parameters";
      this.buttonEditMillStrategy.UseVisualStyleBackColor = true;
      this.buttonEditMillStrategy.Click += new System.EventHandler(this.buttonEditMillStrategy_Click);
      //
      // MillStrategyLiteDataPanel
      //
      InitializePanelControls();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "MillStrategyLiteDataPanel";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
