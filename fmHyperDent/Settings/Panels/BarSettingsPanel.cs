/*
 * Provides the settings panel where bar profiles are listed, shown, created, edited, copied,
 * deleted and marked as the default profile for a material. The constructor builds the layout,
 * fills the profile-type and ends-type combo boxes, measures the panel height and applies the edit
 * setting. It then loads the materials and after them the profiles. SetSelectedObjectData copies a
 * selected profile into the numeric inputs, the two type combo boxes and the material combo box,
 * while mDisableChkDefault keeps the material and checkbox handlers from reacting. The create,
 * edit and copy overrides build or change profiles in the shared pinProfileSet from the editor
 * values and call SaveAll; on failure they undo the in-memory change and rebuild the list with
 * GetProfiles. The two type setters also show or hide table rows, so only the fields that apply to
 * the chosen cross section and end shape are visible.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using fmInterfaceBase.Settings.Panels;

namespace fmHyperDent.Settings.Panels
{
  /// <summary>
  /// Members used here but not declared here, such as profileOLV, mToolBar, textBoxNewSettingName,
  /// mBasisSize, mEditedObject and mEditedObjectBackup, come from the base panel class. The
  /// overrides below fill in the steps the base class runs for create, edit, copy, delete and
  /// export.
  /// </summary>
  public class BarSettingsPanel : SettingsBasePanel
  {
    #region private members

    /// <summary>
    /// Guard flag shared by Materials_CBox_SelectedIndexChanged and
    /// checkBoxDefaultProfile_CheckedChanged. It is false except inside the two blocks of
    /// SetSelectedObjectData that fill controls, and each of those blocks sets it back to false at
    /// its end.
    /// </summary>
    bool mDisableChkDefault = false;

    /// <summary>
    /// Materials read by GetMaterials, sorted in place. The combo box holds these same instances
    /// after its first item, the general group. The field keeps whatever GetAll returned, including
    /// null.
    /// </summary>
    private Sylenix.Dental.Material[] mMaterials = null;
    /// <summary>
    /// List view used as the drop-down area of the material combo box. It is created in
    /// GetMaterials and disposed in Dispose. Its selection and the combo box selection are kept in
    /// step by the two SelectedIndexChanged handlers.
    /// </summary>
    private fmHyperDent.Dialogs.Object.MaterialListView mMaterialListView = null;

    /// <summary>
    /// The profile set that every list item comes from. GetProfiles replaces it with a new set on
    /// each call. Create, edit, copy, delete and the default mark all work on this field, and
    /// changes are written through its SaveAll.
    /// </summary>
    private Sylenix.Dental.BarProfileSet pinProfileSet = null;

    /// <summary>
    /// Numeric inputs for the profile fields, created in InitializeNumericUpDown. Their Value is
    /// decimal while the profile stores double, so every read from a profile and every write back
    /// to one casts between the two types.
    /// </summary>
    private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownDiameter;
    private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownWidth;
    private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownHeight;
    private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownAngle;
    private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownIntrusionDistance;
    private fmInterfaceBase.Components.CustomNumericUpDownControl mCustomUpDownConeHeight;

    #endregion

    #region new components
    /// <summary>
    /// Outer table with two rows: the data group box on top and the filtering group box below. The
    /// constructor rewrites both row styles while it measures the panel height.
    /// </summary>
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelContent;
    private GroupBox groupBoxData;
    /// <summary>
    /// Two-column table of labels and inputs. Its row indices are fixed by InitializeComponent and
    /// used by number in HandleProfileTypeRows and HandleEndsTypeRows, so inserting or moving a row
    /// there means changing those numbers too.
    /// </summary>
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelData;
    private Label labelProfileType;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelProfileType;
    private ComboBox comboBoxProfileType;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelDiameter;
    private Label labelDiameter;
    private Label labelDiameterMM;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelWidth;
    private Label labelWidth;
    private Label labelWidthMM;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelHeight;
    private Label labelHeight;
    private Label labelHeightMM;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelAngle;
    private Label labelAngle;
    private Label labelAngleDeg;
    private Label labelEndsType;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelEndsType;
    private ComboBox comboBoxEndsType;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelIntrusionDistance;
    private Label labelIntrusionDistance;
    private Label labelIntrusionDistanceMM;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelConeHeight;
    private Label labelConeHeight;
    private Label labelConeHeightMM;

    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelProfileGroup;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelEndsGroup;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelAssignmentGroup;
    private Label labelProfileGroup;
    private Label labelProfileGroupSeparator;
    private Label labelEndsGroup;
    private Label labelEndsGroupSeparator;
    private Label labelAssignmentGroup;
    private Label labelAssignmentGroupSeparator;
    private Label labelMaterial;
    /// <summary>
    /// Holds the general group as item 0 followed by the sorted materials. Its drop-down area shows
    /// mMaterialListView instead of a plain item list.
    /// </summary>
    private CustomComboBox.CustomComboBox comboBoxMaterials;
    private GroupBox groupBoxFiltering;
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanelFiltering;
    private fmInterfaceBase.Components.CustomTextBox textBoxFilteringMaterial;
    /// <summary>
    /// Shows, and lets the user change, whether the selected profile is a default in pinProfileSet.
    /// Its CheckedChanged handler is attached in InitMaterialDefault.
    /// </summary>
    private CheckBox checkBoxDefaultForMaterial;

    private System.ComponentModel.IContainer components = null;

    #endregion

    #region ctors

    public BarSettingsPanel()
    {
      // Control creation comes first, because every later Init call and the sizing code below read
      // the controls that InitializeComponent creates.
      InitializeComponent();
      // The numeric inputs are created next. The two type boxes then set the first row visibility
      // through their setters.
      InitializeNumericUpDown();
      InitProfileTypeBox();
      InitEndsTypeBox();
      fmInterfaceBase.Globals.SetLabelFont(this);
      // Set to true. CopySelectedObjects below handles the case of several selected profiles.
      CopyMultipleAllowed = true;

      //The default font has the § character. Workaround:
      Font standardFont = checkBoxDefaultForMaterial.Font;
      // The checkbox keeps the style of its current font, which InitMaterialDefault set to bold,
      // but takes the family and size of the system message-box font. The font is fetched from a
      // shared font cache.
      checkBoxDefaultForMaterial.Font = landaRex.ObjectCache.GetFont
        (System.Drawing.SystemFonts.MessageBoxFont.FontFamily.Name,
        System.Drawing.SystemFonts.MessageBoxFont.Size,
        standardFont.Style);
      
      //Set Size
      CustomTableLayoutPanelContent.RowStyles[0] = new RowStyle(System.Windows.Forms.SizeType.Absolute, landaRex.ControlUtil.GetControlAbsoluteHeight(groupBoxData, false));
      // Row 0 is briefly given the data group box's own height so the table's total height can be
      // measured. The measured height is added to mBasisSize, and row 0 then goes back to filling
      // the remaining space.
      CustomTableLayoutPanelContent.RowStyles[1] = new RowStyle(System.Windows.Forms.SizeType.Absolute, landaRex.ControlUtil.GetControlAbsoluteHeight(groupBoxFiltering, false));
      // Worked example: with a vertical margin of 6, a vertical padding of 6 and a measured table
      // height of 412.6, the basis height grows by 6 + 6 + 413 = 425 pixels.
      mBasisSize.Height += Margin.Vertical + Padding.Vertical + (int)Math.Round(landaRex.ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelContent)); 
      CustomTableLayoutPanelContent.RowStyles[0] = new RowStyle(System.Windows.Forms.SizeType.Percent, 100f);

      // If editing of these settings is switched off, the panel is put into no-edit mode here,
      // before the toolbar buttons are hidden and the data control is attached.
      LoadSettings();

      // Only the reset, import and print buttons are hidden. Edit, delete and export stay on the
      // toolbar, and SetSelectedObjectData enables them for each selected profile.
      HideResetButton();
      HideImportButton();
      HidePrintButton();

      //Attach data contol to panel
      InitializeDataControl(groupBoxData, groupBoxFiltering);

      // Materials must be loaded before profiles. GetProfiles selects the first profile, and
      // SetSelectedObjectData then looks up that profile's material among the combo box items.
      GetMaterials();
      GetProfiles();
    }

    #endregion

    #region initialization
    /// <summary>
    /// Creates the six numeric inputs and sets their range, step, number of decimals and validation
    /// mode.
    /// </summary>
    private void InitializeNumericUpDown()
    {
      // One decimal-places value from the global configuration applies to all five length fields.
      // The angle field alone uses whole numbers.
      int nrDec = Globals.NrDecimalDigits();

      // Each helper call creates a numeric input for the given field table, whose column 1 already
      // holds the unit label. Diameter, width and height accept 0.1 to 100 in steps of 0.1.
      // Example: with two decimals configured, a diameter shows as 2.50.
      mCustomUpDownDiameter = CreateNumericUpDown(CustomTableLayoutPanelDiameter, string.Empty);
      mCustomUpDownDiameter.Minimum = 0.1m;
      mCustomUpDownDiameter.Maximum = 100.0m;
      mCustomUpDownDiameter.Increment = 0.1m;
      mCustomUpDownDiameter.DecimalPlaces = nrDec;
      mCustomUpDownDiameter.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.IntegerOrFloat;

      mCustomUpDownWidth = CreateNumericUpDown(CustomTableLayoutPanelWidth, string.Empty);
      mCustomUpDownWidth.Minimum = 0.1m;
      mCustomUpDownWidth.Maximum = 100.0m;
      mCustomUpDownWidth.Increment = 0.1m;
      mCustomUpDownWidth.DecimalPlaces = nrDec;
      mCustomUpDownWidth.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.IntegerOrFloat;

      mCustomUpDownHeight = CreateNumericUpDown(CustomTableLayoutPanelHeight, string.Empty);
      mCustomUpDownHeight.Minimum = 0.1m;
      mCustomUpDownHeight.Maximum = 100.0m;
      mCustomUpDownHeight.Increment = 0.1m;
      mCustomUpDownHeight.DecimalPlaces = nrDec;
      mCustomUpDownHeight.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.IntegerOrFloat;

      mCustomUpDownAngle = CreateNumericUpDown(CustomTableLayoutPanelAngle, string.Empty);
      // The angle runs from 0 to 30 in steps of 1. DecimalPlaces is 0 and the validation mode
      // accepts integers only.
      mCustomUpDownAngle.Minimum = 0.0m;
      mCustomUpDownAngle.Maximum = 30.0m;
      mCustomUpDownAngle.Increment = 1.0m;
      mCustomUpDownAngle.DecimalPlaces = 0;
      mCustomUpDownAngle.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.IntegerOnly;

      // Intrusion distance and cone height may be 0, unlike diameter, width and height, whose
      // minimum is 0.1. Both go up to 50.
      mCustomUpDownIntrusionDistance = CreateNumericUpDown(CustomTableLayoutPanelIntrusionDistance, string.Empty);
      mCustomUpDownIntrusionDistance.Minimum = 0.0m;
      mCustomUpDownIntrusionDistance.Maximum = 50.0m;
      mCustomUpDownIntrusionDistance.Increment = 0.1m;
      mCustomUpDownIntrusionDistance.DecimalPlaces = nrDec;
      mCustomUpDownIntrusionDistance.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.IntegerOrFloat;

      mCustomUpDownConeHeight = CreateNumericUpDown(CustomTableLayoutPanelConeHeight, string.Empty);
      mCustomUpDownConeHeight.Minimum = 0.0m;
      mCustomUpDownConeHeight.Maximum = 50.0m;
      mCustomUpDownConeHeight.Increment = 0.1m;
      mCustomUpDownConeHeight.DecimalPlaces = nrDec;
      mCustomUpDownConeHeight.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.IntegerOrFloat;
    }
    #endregion

    #region settings
    /// <summary>
    /// Reads the application flag that decides whether bar settings may be edited, and puts the
    /// panel into no-edit mode when the flag is false.
    /// </summary>
    private void LoadSettings()
    {
      // Without an AppGlobals instance no check is made, and the panel stays editable.
      if (Sylenix.Dental.AppGlobals.Instance() != null)
      {
        // The stored value is unboxed directly as bool.
        bool v = (bool)Sylenix.Dental.AppGlobals.Instance().GetValue("sinterPinSettingEdit");

        if (!v)
        {
          SetNoEdit();
          return;
        }
      }
    }
    #endregion

    #region profile type
    /// <summary>
    /// Exposes the profile type through the combo box text. Reading always gives CIRCLE or
    /// ELLIPTICAL. Writing selects the matching translated item and updates the row visibility.
    /// </summary>
    public Sylenix.Dental.BarProfileType Param_ProfileType
    {
      get
      {
        // SelectedItem is null while no item is chosen. The as-cast then passes null, which
        // ProfileTypeFromString turns into CIRCLE.
        return ProfileTypeFromString(comboBoxProfileType.SelectedItem as string);
      }
      set
      {
        // The handler is detached so that setting the value from code does not run
        // HandleProfileTypeRows twice. The rows are updated explicitly on the next line and the
        // handler is attached again afterwards.
        comboBoxProfileType.SelectedIndexChanged -= OnProfileType_SelectedValueChanged;
        // The items are the same translated strings that ProfileTypeToString returns, so the combo
        // box finds the matching item by string equality.
        comboBoxProfileType.SelectedItem = ProfileTypeToString(value);
        HandleProfileTypeRows();
        comboBoxProfileType.SelectedIndexChanged += OnProfileType_SelectedValueChanged;
      }
    }

    /// <summary>
    /// Turns a profile type into the translated text that serves both as the combo box item and as
    /// the lookup key. Any enum value other than ELLIPTICAL gets the circle text.
    /// </summary>
    private string ProfileTypeToString(Sylenix.Dental.BarProfileType type)
    {
      switch (type)
      {
        case Sylenix.Dental.BarProfileType.CIRCLE:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "Circle");

        case Sylenix.Dental.BarProfileType.ELLIPTICAL:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "Ellipse");

        default:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "Circle");
      }
    }

    /// <summary>
    /// This matches the translated display text, not an enum name. An empty, null or unknown string
    /// maps to CIRCLE.
    /// </summary>
    private Sylenix.Dental.BarProfileType ProfileTypeFromString(string type)
    {
      if (string.IsNullOrEmpty(type))
        return Sylenix.Dental.BarProfileType.CIRCLE;

      // The comparison uses the text of the current language, which ProfileTypeToString produces
      // again on each call. A string built in another language would not match and would read as
      // CIRCLE.
      if (ProfileTypeToString(Sylenix.Dental.BarProfileType.ELLIPTICAL) == type)
        return Sylenix.Dental.BarProfileType.ELLIPTICAL;

      return Sylenix.Dental.BarProfileType.CIRCLE;
    }

    /// <summary>
    /// Fills the profile-type combo box, attaches its change handler and selects the starting
    /// value.
    /// </summary>
    private void InitProfileTypeBox()
    {
      // The items are added as circle, then ellipse. Code in this class selects them by text, not
      // by index.
      comboBoxProfileType.Items.Add(ProfileTypeToString(Sylenix.Dental.BarProfileType.CIRCLE));
      comboBoxProfileType.Items.Add(ProfileTypeToString(Sylenix.Dental.BarProfileType.ELLIPTICAL));
      // The handler is attached before the first Param_ProfileType assignment. The setter detaches
      // it and attaches it again, so after this call it is attached exactly once.
      comboBoxProfileType.SelectedIndexChanged += OnProfileType_SelectedValueChanged;
      // A new panel starts with an elliptical profile. The setter shows the width, height and
      // angle rows for it.
      Param_ProfileType = Sylenix.Dental.BarProfileType.ELLIPTICAL;
    }

    /// <summary>
    /// Shows only the rows that apply to the selected cross-section. The row indices follow the
    /// layout in InitializeComponent: 2 diameter, 3 width, 4 height, 5 angle. 35 is the row height
    /// used there.
    /// </summary>
    private void HandleProfileTypeRows()
    {
      try
      {
        // Redrawing is frozen while several rows change height at once. The finally block always
        // releases the lock, even if a step throws.
        fmInterfaceBase.Globals.LockWindowUpdate(Handle);
        // The getter reads the combo box text back, so the switch sees the value just selected,
        // whether it came from the setter or from the user.
        switch (Param_ProfileType)
        {
          // A circle needs only the diameter, so the width, height and angle rows collapse to
          // height 0.
          case Sylenix.Dental.BarProfileType.CIRCLE:
            // Worked example: an ellipse shows three rows of 35 pixels (105) and a circle shows
            // one (35), so switching from ELLIPTICAL to CIRCLE shrinks the data table by 70
            // pixels.
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 2, 35, true);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 3, 0, false);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 4, 0, false);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 5, 0, false);
            break;
          case Sylenix.Dental.BarProfileType.ELLIPTICAL:
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 2, 0, false);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 3, 35, true);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 4, 35, true);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 5, 35, true);
            break;
        }
      }
      finally
      {
        // Passing IntPtr.Zero lifts the update lock, so the window repaints once with the new row
        // layout.
        fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
      }
    }

    #endregion

    #region end type
    /// <summary>
    /// The getter and setter follow the same pattern as Param_ProfileType. The handler is detached
    /// while the value is set from code.
    /// </summary>
    public Sylenix.Dental.BarEndsType Param_EndsType
    {
      // Any text other than the cone or sphere text, including no selection, reads as FLAT.
      get
      {
        return EndsTypeFromString(comboBoxEndsType.SelectedItem as string);
      }
      set
      {
        comboBoxEndsType.SelectedIndexChanged -= OnEndsType_SelectedValueChanged;
        comboBoxEndsType.SelectedItem = EndsTypeToString(value);
        HandleEndsTypeRows();
        comboBoxEndsType.SelectedIndexChanged += OnEndsType_SelectedValueChanged;
      }
    }

    /// <summary>
    /// Runs for selection changes while the handler is attached. Param_ProfileType detaches it
    /// during its own change and updates the rows itself.
    /// </summary>
    private void OnProfileType_SelectedValueChanged(Object sender, EventArgs e)
    {
      HandleProfileTypeRows();
    }

    /// <summary>
    /// Turns an end type into its translated display text. ROUND is shown as the sphere text, and
    /// any value other than ROUND or CONICAL gets the flat text.
    /// </summary>
    private string EndsTypeToString(Sylenix.Dental.BarEndsType type)
    {
      switch (type)
      {
        case Sylenix.Dental.BarEndsType.FLAT:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Geometry_Flat", "Flat");

        case Sylenix.Dental.BarEndsType.ROUND:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Geometry_Sphere", "Sphere");

        case Sylenix.Dental.BarEndsType.CONICAL:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Geometry_Cone", "Cone");

        default:
          return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Geometry_Flat", "Flat");
      }
    }

    /// <summary>
    /// Empty, null or unrecognised text maps to FLAT.
    /// </summary>
    private Sylenix.Dental.BarEndsType EndsTypeFromString(string type)
    {
      if (string.IsNullOrEmpty(type))
        return Sylenix.Dental.BarEndsType.FLAT;

      // Each test translates the enum value again, so the match always uses the text of the
      // current language.
      if (EndsTypeToString(Sylenix.Dental.BarEndsType.CONICAL) == type)
        return Sylenix.Dental.BarEndsType.CONICAL;

      if (EndsTypeToString(Sylenix.Dental.BarEndsType.ROUND) == type)
        return Sylenix.Dental.BarEndsType.ROUND;

      return Sylenix.Dental.BarEndsType.FLAT;
    }

    /// <summary>
    /// Fills the ends-type combo box in the order Flat, Sphere, Cone, attaches the handler, then
    /// selects the starting value through the setter.
    /// </summary>
    private void InitEndsTypeBox()
    {
      comboBoxEndsType.Items.Add(EndsTypeToString(Sylenix.Dental.BarEndsType.FLAT));
      comboBoxEndsType.Items.Add(EndsTypeToString(Sylenix.Dental.BarEndsType.ROUND));
      comboBoxEndsType.Items.Add(EndsTypeToString(Sylenix.Dental.BarEndsType.CONICAL));
      // The attach-then-set order is the same as in InitProfileTypeBox, so the handler ends up
      // attached once.
      comboBoxEndsType.SelectedIndexChanged += OnEndsType_SelectedValueChanged;
      // New panels start with conical ends, which shows the cone height row.
      Param_EndsType = Sylenix.Dental.BarEndsType.CONICAL;
    }

    /// <summary>
    /// Row 9 is the cone height row in the data table. Only CONICAL shows it. FLAT, ROUND and any
    /// other value hide it.
    /// </summary>
    private void HandleEndsTypeRows()
    {
      try
      {
        fmInterfaceBase.Globals.LockWindowUpdate(Handle);
        // Worked example: switching from CONICAL to FLAT or ROUND removes the 35-pixel cone height
        // row. Switching back adds it again.
        switch (Param_EndsType)
        {
          case Sylenix.Dental.BarEndsType.FLAT:
          case Sylenix.Dental.BarEndsType.ROUND:
          default:
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 9, 0, false);
            break;
          case Sylenix.Dental.BarEndsType.CONICAL:
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelData, 9, 35, true);
            break;
        }
      }
      finally
      {
        fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
      }
    }

    /// <summary>
    /// Runs for user changes. Param_EndsType detaches it and updates the row itself.
    /// </summary>
    private void OnEndsType_SelectedValueChanged(Object sender, EventArgs e)
    {
      HandleEndsTypeRows();
    }

    #endregion

    #region material
    /// <summary>
    /// Sets up the material combo box with a MaterialListView as its drop-down. The method returns
    /// early if the combo box was never created.
    /// </summary>
    private void GetMaterials()
    {
      if (comboBoxMaterials == null)
        return;

      // Resizing of the drop-down is turned on, and its size mode is set before DropSize is given.
      comboBoxMaterials.AllowResizeDropDown = true;
      comboBoxMaterials.DropDownSizeMode = CustomComboBox.CustomComboBox.SizeMode.ExternalInitial;
      // The drop-down starts at half the combo box width and 200 pixels high. The user may resize
      // it.
      comboBoxMaterials.DropSize = new Size(comboBoxMaterials.Width / 2, 200);

      this.comboBoxMaterials.TabIndex = 0;
      this.comboBoxMaterials.FormattingEnabled = true;
      this.comboBoxMaterials.Name = "comboBoxType";
      this.comboBoxMaterials.DropDown += new System.EventHandler(Materials_DropDown);

      // The list view fills the drop-down area and starts with nothing selected.
      mMaterialListView = new fmHyperDent.Dialogs.Object.MaterialListView();
      mMaterialListView.Dock = System.Windows.Forms.DockStyle.Fill;
      mMaterialListView.SetSelectedObject(null);
      // Every cell in the list gets the same translated tooltip from Materials_CellToolTipShowing.
      mMaterialListView.ObjectListView.CellToolTipShowing += new EventHandler<ToolTipShowingEventArgs>(Materials_CellToolTipShowing);
      // Each handler is removed before it is added, so running this setup again does not subscribe
      // it twice.
      mMaterialListView.ObjectListView.SelectedIndexChanged -= new System.EventHandler(Materials_OLV_SelectedIndexChanged);
      mMaterialListView.ObjectListView.SelectedIndexChanged += new System.EventHandler(Materials_OLV_SelectedIndexChanged);

      // From here on, opening the combo box shows this list view instead of its plain item list.
      comboBoxMaterials.DropDownControl = mMaterialListView;
      comboBoxMaterials.SelectedIndexChanged -= new System.EventHandler(Materials_CBox_SelectedIndexChanged);
      comboBoxMaterials.SelectedIndexChanged += new System.EventHandler(Materials_CBox_SelectedIndexChanged);

      //Get All Materials
      this.comboBoxMaterials.Items.Clear();
      // The general group is always the first item. It is not a Material, so
      // IsValidMaterialSelected rejects it.
      this.comboBoxMaterials.Items.Add(mMaterialListView.GeneralGroup);
      // A new material set is created only to read the materials. It is not kept in a field.
      Sylenix.Dental.MaterialSet materialSet = new Sylenix.Dental.MaterialSet();
      // If GetAll does not return a Material array, only the general group is listed.
      mMaterials = materialSet.GetAll();
      // With a null or empty result the combo box holds only the general group.
      if ((mMaterials != null) && (mMaterials.Length > 0))
      {
        // Sorting uses the materials' own comparison, so the list order follows
        // Material.CompareTo.
        Array.Sort(mMaterials);
        // The same Material instances go into the combo box, so a later match by CompareTo selects
        // one of these objects.
        this.comboBoxMaterials.Items.AddRange(mMaterials);
      }
    }

    /// <summary>
    /// Before the list opens, the material currently chosen in the combo box is highlighted. A
    /// non-material item highlights nothing.
    /// </summary>
    private void Materials_DropDown(object sender, EventArgs e)
    {
      Sylenix.Dental.Material currentMaterialSelected =
        this.comboBoxMaterials.SelectedItem != null ? this.comboBoxMaterials.SelectedItem
        as Sylenix.Dental.Material : null;

      this.mMaterialListView.SetSelectedObject(currentMaterialSelected);
    }

    private void Materials_CellToolTipShowing(object sender, ToolTipShowingEventArgs e)
    {
      // The tooltip text is set through the event arguments, which replaces the text the cell
      // would otherwise show.
      e.Text = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadPart_AssignMaterial", "Click to assign material");
    }

    /// <summary>
    /// Copies a click in the drop-down list back into the combo box, then closes the drop-down.
    /// </summary>
    private void Materials_OLV_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // A missing list view, an empty selection in the list or a missing combo box ends the
      // handler without changing anything. A cleared selection in the list stops at the second
      // check.
      if (this.mMaterialListView == null
        || this.mMaterialListView.ObjectListView == null)
        return;

      if (this.mMaterialListView.ObjectListView.SelectedObject == null)
        return;

      if (this.comboBoxMaterials == null)
        return;

      try
      {
        // The combo handler is detached so that setting SelectedItem here does not push the
        // selection back into the list. The finally block always re-attaches it.
        comboBoxMaterials.SelectedIndexChanged -= Materials_CBox_SelectedIndexChanged;

        object selectedModel = mMaterialListView.ObjectListView.SelectedObject;
        Sylenix.Dental.Material selectedMaterial = selectedModel as Sylenix.Dental.Material;

        // If the selected object is not a Material, the combo box keeps its selection, but the
        // drop-down still closes below.
        if (selectedMaterial != null)
        {
          // Items are scanned in order. The general group entry is skipped because it is not a
          // Material, and the first match ends the loop.
          foreach (object listItem in comboBoxMaterials.Items)
          {
            if (listItem == null)
              continue;

            Sylenix.Dental.Material material = listItem as Sylenix.Dental.Material;

            if (material != null)
            {
              // Items are matched with CompareTo rather than by reference, because the list view
              // may hold other instances of the same material.
              if (material.CompareTo(selectedMaterial) == 0)
              {
                this.comboBoxMaterials.SelectedItem = material;
                break;
              }
            }
          } //endfor
        }

        // The drop-down closes even when no combo box item matched.
        comboBoxMaterials.HideDropDown();
      }
      finally
      {
        comboBoxMaterials.SelectedIndexChanged += Materials_CBox_SelectedIndexChanged;
      }
    }

    /** Triggered when user select an item in the list */
    private void Materials_CBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
      if (sender == null || this.mMaterialListView == null)
        return;

      // The selected item, whether the general group or a Material, is passed to the list view as
      // it is.
      this.mMaterialListView.SetSelectedObject((sender as ComboBox).SelectedItem);

      // While a profile is being loaded into the controls, mDisableChkDefault is set and these
      // side effects are skipped.
      if (!this.mDisableChkDefault)
      {
        // Picking another material clears the default mark on screen, because the mark belonged to
        // the previously shown material.
        if (checkBoxDefaultForMaterial.Checked && textBoxFilteringMaterial.Text != "")
        {
          checkBoxDefaultForMaterial.Checked = false;
        }
        // The text box shows the item's ToString. For the general group this is that entry's own
        // text.
        textBoxFilteringMaterial.Text = comboBoxMaterials.SelectedItem.ToString();
      }
    }

    #endregion
    
    #region bar profile

    /// <summary>
    /// Reloads all profiles from a fresh BarProfileSet. In-memory changes that were never saved are
    /// lost, and pinProfileSet is replaced. The first profile is then selected. With no profiles,
    /// the default profile's values are shown instead.
    /// </summary>
    protected override void GetProfiles()
    {
      profileOLV.ClearObjects();

      pinProfileSet = new Sylenix.Dental.BarProfileSet();
      Sylenix.Dental.BarProfile[] barProfiles = pinProfileSet.GetAll();
      if ((barProfiles != null) && (barProfiles.Length > 0))
      {
        // The sort uses the profiles' own comparison, so the list order follows
        // BarProfile.CompareTo rather than the order GetAll returns.
        Array.Sort(barProfiles);
        foreach (Sylenix.Dental.BarProfile profile in barProfiles)
        {
          if (profile == null)
            continue;

          // Every list item is drawn in black, regular font. The profile itself is kept as the
          // item's ItemObject.
          profileOLV.AddObject(new ProfileItem(profile, profile.Name, Color.Black, FontStyle.Regular, null));
        }
        // Selecting index 0 makes the first sorted profile the current one. Callers that want
        // another profile call SelectItem afterwards.
        profileOLV.SelectedIndex = 0;
        profileOLV.EnsureVisible(0);
        UpdateOLVSize();
      }
      else
        SetSelectedObjectData();
    }

    /// <summary>
    /// True only when a real Material is chosen. It is false for no selection and for the general
    /// group entry.
    /// </summary>
    protected bool IsValidMaterialSelected
    {
      get
      {
        // A missing combo box counts as no valid material.
        if (this.comboBoxMaterials != null)
        {
          return ((comboBoxMaterials.SelectedItem != null) && (landaRex.CommonUtil.IsFromBaseType(typeof(Sylenix.Dental.Material), comboBoxMaterials.SelectedItem)));
        }
        return false;
      }
    }

    /// <summary>
    /// Fills the editor from the selection. If exactly one valid profile is selected, its values
    /// are shown. Otherwise the values of the default bar profile are shown.
    /// </summary>
    protected override bool SetSelectedObjectData()
    {
      // If the base class rejects the selection, the controls are left unchanged.
      if (!base.SetSelectedObjectData()) return false;

      // The helper comes from the base class. The casts below rely on it having confirmed a single
      // ProfileItem that holds a BarProfile.
      if (IsExactlyOneValidItemSelected())
      {
        Sylenix.Dental.BarProfile barProfile = (profileOLV.SelectedObject as ProfileItem).ItemObject as Sylenix.Dental.BarProfile;

        // Built-in profiles cannot be edited, deleted or exported. Only user-defined ones enable
        // these buttons.
        mToolBar.EnableEditButton(barProfile.IsUserdefined);
        mToolBar.EnableDeleteButton(barProfile.IsUserdefined);
        mToolBar.EnableExportButton(barProfile.IsUserdefined);

        // Each stored double is cast to decimal for its numeric input. Example: a stored diameter
        // of 2.5 becomes 2.5m and is shown with the configured number of decimals.
        Param_ProfileType = barProfile.ProfileType;
        mCustomUpDownDiameter.Value = (decimal)barProfile.Diameter;
        mCustomUpDownWidth.Value = (decimal)barProfile.Width;
        mCustomUpDownHeight.Value = (decimal)barProfile.Height;
        mCustomUpDownAngle.Value = (decimal)barProfile.Angle;
        Param_EndsType = barProfile.EndsType;
        mCustomUpDownIntrusionDistance.Value = (decimal)barProfile.IntrusionDistance;
        mCustomUpDownConeHeight.Value = (decimal)barProfile.ConeHeight;

        // The flag stays set until the end of this block. It stops the material and checkbox
        // handlers from changing data while the controls are filled from the profile.
        mDisableChkDefault = true;
        // The material selection is cleared first. If the profile's material is not among the
        // combo box items, the combo box then ends with no selection instead of keeping the
        // previous profile's material.
        comboBoxMaterials.SelectedItem=null;
        textBoxFilteringMaterial.Text = string.Empty;
        // The checkbox is disabled while the controls are filled and enabled again once the
        // material name is known.
        checkBoxDefaultForMaterial.Enabled = false;
        checkBoxDefaultForMaterial.Checked = false;
        // A profile without a material leaves the combo box empty and the material text blank.
        if (barProfile.Mat != null)
        {
          // The match uses CompareTo, so the profile's material and the combo box item need not be
          // the same instance.
          foreach (var item in comboBoxMaterials.Items)
          {
            if (item == null) continue;

            Sylenix.Dental.Material m = item as Sylenix.Dental.Material;
            if (m == null) continue;

            if (barProfile.Mat.CompareTo(m) == 0)
            {
              comboBoxMaterials.SelectedItem = item;
              break;
            }
          }
        }
        // The text box takes the name of the profile's own material, even when no combo box item
        // matched it.
        textBoxFilteringMaterial.Text = barProfile.Mat == null ? "" : barProfile.Mat.Name;
        checkBoxDefaultForMaterial.Enabled = true;
        // The checkbox shows whether the set currently marks this profile as a default.
        if (pinProfileSet.IsADefault(barProfile))
        {
          checkBoxDefaultForMaterial.Checked = true;
        }
        else
        {
          checkBoxDefaultForMaterial.Checked = false;
        }
        mDisableChkDefault = false;
      }
      else
      {
        // With no selection or a multiple selection, the default profile's values are shown. The
        // material combo box is not changed in this case.
        Sylenix.Dental.BarProfileSet set = new Sylenix.Dental.BarProfileSet();
        if (set != null)
        {
          // GetDefaultBarProfile may return null. In that case the controls keep whatever values
          // they showed before.
          Sylenix.Dental.BarProfile profile = set.GetDefaultBarProfile();
          if (profile != null)
          {
            Param_ProfileType = profile.ProfileType;
            mCustomUpDownDiameter.Value = (decimal)profile.Diameter;
            mCustomUpDownWidth.Value = (decimal)profile.Width;
            mCustomUpDownHeight.Value = (decimal)profile.Height;
            mCustomUpDownAngle.Value = (decimal)profile.Angle;
            Param_EndsType = profile.EndsType;
            mCustomUpDownIntrusionDistance.Value = (decimal)profile.IntrusionDistance;
            mCustomUpDownConeHeight.Value = (decimal)profile.ConeHeight;
            // Only the checkbox and text box changes are guarded here. The type setters and
            // numeric inputs have no handler that touches the default marks.
            mDisableChkDefault = true;
            checkBoxDefaultForMaterial.Checked = false;
            textBoxFilteringMaterial.Text = "";
            mDisableChkDefault = false;
          }
        }
      }
      // true is returned whenever the base class accepted the selection, whichever branch ran.
      return true;
    }

    /// <summary>
    /// Marks or unmarks the selected profile as the default for its material. This runs only for a
    /// user change with exactly one profile selected. A profile without a material is ignored.
    /// </summary>
    private void checkBoxDefaultProfile_CheckedChanged(object sender, EventArgs e)
    {
      // A change made while a profile is being loaded arrives with the flag set and is ignored.
      if (!mDisableChkDefault)
      {
        // With no profile or several profiles selected, a click changes only the checkbox, not the
        // set.
        if (profileOLV.SelectedIndices.Count == 1)
        {
          try
          {
            // The handler is detached so that reverting Checked on the No answer does not call
            // this method again.
            checkBoxDefaultForMaterial.CheckedChanged -= checkBoxDefaultProfile_CheckedChanged;
            // A set is created here if none exists yet, so the lookups below always have a set to
            // work on.
            if (pinProfileSet == null)
            {
              pinProfileSet = new Sylenix.Dental.BarProfileSet();
            }
            Sylenix.Dental.BarProfile profile = (profileOLV.SelectedObject as ProfileItem).ItemObject as Sylenix.Dental.BarProfile;
            if ((profile != null) && (profile.Mat != null))
            {
              if (checkBoxDefaultForMaterial.Checked)
              {
                // Only profiles of the same material are checked. The user is asked once for every
                // profile that is already a default for it.
                Sylenix.Dental.BarProfile[] barProfiles = pinProfileSet.GetAll(profile.Mat);
                if (barProfiles != null)
                {
                  // Worked example: if profiles A and B of the same material are already defaults,
                  // the user is asked about A and then B. Answering No for B unchecks the box and
                  // returns, and no default changes, because SetAsDefault runs only after the
                  // loop.
                  foreach (Sylenix.Dental.BarProfile p in barProfiles)
                  {
                    if ((p == null)||(p.Mat == null))
                      continue;

                    if (p.Mat.CompareTo(profile.Mat)!=0)
                      continue;;

                    if (pinProfileSet.IsADefault(p))
                    {
                      // The [p1] and [p2] markers in the message are filled by the two
                      // InsertParameter calls that follow.
                      Sylenix.Utils.LocString locStrMsg = new Sylenix.Utils.LocString
                        ("Form_Settings_Profile_OverwriteDefault", string.Format("The profile '[p1]' is already default for the material '[p2]'. Overwrite?",p.Name,profile.Mat.Name));
                      locStrMsg.InsertParameter("p1", p.Name);
                      locStrMsg.InsertParameter("p2", profile.Mat.Name);

                      InfoBox.InformationBoxResult r = fmInterfaceBase.Globals.ShowMessageBox(locStrMsg.GetString(), fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning"), InfoBox.InformationBoxButtons.YesNo, InfoBox.InformationBoxIcon.Warning);

                      // Any answer other than Yes unchecks the box and leaves every default
                      // unchanged.
                      if (r != InfoBox.InformationBoxResult.Yes)
                      {
                        // Setting Checked here runs no handler because it is detached. The finally
                        // block still attaches it again after the return.
                        checkBoxDefaultForMaterial.Checked = false;
                        return;
                      }
                    }
                  }
                }
                // The profile is marked only after every confirmation. Whether earlier defaults
                // for the material are cleared is left to SetAsDefault.
                pinProfileSet.SetAsDefault(profile);
              }
              else
              {
                // Unchecking removes only this profile's default mark. No other profile is
                // promoted.
                pinProfileSet.RemoveAsDefault(profile);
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

    /// <summary>
    /// Creates a profile from the current editor values. The name must be non-empty and unused, and
    /// a real material must be selected. The new profile is saved at once.
    /// </summary>
    protected override bool CreateNewObject()
    {
      // A missing name box or a rejected name ends creation with false before anything is shown or
      // changed.
      if (textBoxNewSettingName == null || !CheckForEmptyOrDuplicateName(
          new Sylenix.Utils.LocString("Form_Settings_Bar_CannotCreateProfile", "Cannot create bar profile '[p1]', the name is already in use.")))
        return false;

      if (!IsValidMaterialSelected)
      {
        Sylenix.Utils.LocString locStrMsg = new Sylenix.Utils.LocString("Msg_SelectSpecificPlease", "Please select material");
        // The message text takes the translated word for material as its p1 parameter.
        locStrMsg.InsertParameter("p1", fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_material", "material"));
        Sylenix.Utils.LocString locStrCap = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
        fmInterfaceBase.Globals.ShowMessageBox(locStrMsg.GetString(), locStrCap.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
        return false;
      }

      // IsValidMaterialSelected has passed, so this cast yields a Material here.
      Sylenix.Dental.Material mat = this.comboBoxMaterials.SelectedItem != null ? this.comboBoxMaterials.SelectedItem as Sylenix.Dental.Material : null;
      
      // All nine values come from the inputs, so the fields of hidden rows, such as the diameter
      // of an elliptical profile, are stored with whatever the input holds.
      Sylenix.Dental.BarProfile newObject = pinProfileSet.CreateNewBarProfile(textBoxNewSettingName.Text, Param_ProfileType, (double)mCustomUpDownDiameter.Value, (double)mCustomUpDownWidth.Value, (double)mCustomUpDownHeight.Value, (double)mCustomUpDownAngle.Value, Param_EndsType, (double)mCustomUpDownIntrusionDistance.Value, (double)mCustomUpDownConeHeight.Value, mat);
      try { pinProfileSet.SaveAll(); }
      catch (Exception ex)
      {
        fmInterfaceBase.Globals.ShowMessageBox(ex.Message, fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
        // If saving fails, the new profile is taken out of the set again so the set matches the
        // stored data, and the list is reloaded.
        pinProfileSet.RemoveBarProfile(newObject);
        GetProfiles();
        return false;
      }

      GetProfiles();
      // GetProfiles has selected the first item, so the new profile is selected explicitly.
      SelectItem(newObject);
      return true;
    }

    /// <summary>
    /// Writes the editor values into an existing profile. If the general group is selected, the
    /// material becomes null.
    /// </summary>
    private void SetBarValues(Sylenix.Dental.BarProfile profile)
    {
      if (profile != null)
      {
        // The name comes from the same text box that CreateNewObject reads.
        profile.Name = textBoxNewSettingName.Text;
        profile.ProfileType = Param_ProfileType;
        profile.Diameter = (double)mCustomUpDownDiameter.Value;
        profile.Width = (double)mCustomUpDownWidth.Value;
        profile.Height = (double)mCustomUpDownHeight.Value;
        profile.Angle = (double)mCustomUpDownAngle.Value;
        profile.EndsType = Param_EndsType;
        profile.IntrusionDistance = (double)mCustomUpDownIntrusionDistance.Value;
        profile.ConeHeight = (double)mCustomUpDownConeHeight.Value;
        Sylenix.Dental.Material mat = this.comboBoxMaterials.SelectedItem != null ? this.comboBoxMaterials.SelectedItem as Sylenix.Dental.Material : null;
        profile.Mat = IsValidMaterialSelected? mat : null;
      }
    }

    /// <summary>
    /// Copies every edited field from one profile to another. Nothing happens if either profile is
    /// null.
    /// </summary>
    private void SetBarValues(Sylenix.Dental.BarProfile from, Sylenix.Dental.BarProfile to)
    {
      if ((from == null) || (to == null))
        return;

      to.Name = from.Name;
      to.ProfileType = from.ProfileType;
      to.Diameter = from.Diameter;
      to.Width = from.Width;
      to.Height = from.Height;
      to.Angle = from.Angle;
      to.EndsType = from.EndsType;
      to.IntrusionDistance = from.IntrusionDistance;
      to.ConeHeight = from.ConeHeight;
      // The material is assigned by reference. Both profiles then point at the same Material
      // object.
      to.Mat = from.Mat;
    }

    /// <summary>
    /// Builds a detached profile from the current editor values. It is created through the set and
    /// removed again straight away, so it does not stay in the set.
    /// </summary>
    protected override object GetBackupObject()
    {
      // A set is created if none exists, so CreateNewBarProfile can serve as the factory for the
      // snapshot.
      if (pinProfileSet == null)
      {
        pinProfileSet = new Sylenix.Dental.BarProfileSet();
      }
      Sylenix.Dental.Material mat = this.comboBoxMaterials.SelectedItem != null ? this.comboBoxMaterials.SelectedItem as Sylenix.Dental.Material : null;
      // Unlike CreateNewObject, a valid material is not required here. Selecting the general group
      // stores null.
      Sylenix.Dental.BarProfile newObject = pinProfileSet.CreateNewBarProfile(textBoxNewSettingName.Text, Param_ProfileType, (double)mCustomUpDownDiameter.Value, (double)mCustomUpDownWidth.Value, (double)mCustomUpDownHeight.Value, (double)mCustomUpDownAngle.Value, Param_EndsType, (double)mCustomUpDownIntrusionDistance.Value, (double)mCustomUpDownConeHeight.Value, IsValidMaterialSelected ? mat : null);
      pinProfileSet.RemoveBarProfile(newObject);
      return newObject;
    }

    /// <summary>
    /// Restores the fields of obj from the backup kept by the base class. Nothing happens if obj or
    /// the backup is missing or is not a BarProfile.
    /// </summary>
    protected override void ResetDataFromBackupObject(object obj)
    {
      if ((obj == null) || (mEditedObjectBackup == null))
        return;

      Sylenix.Dental.BarProfile backup = mEditedObjectBackup as Sylenix.Dental.BarProfile;
      if (backup == null)
        return;

      Sylenix.Dental.BarProfile profile = obj as Sylenix.Dental.BarProfile;
      if (profile == null)
        return;

      // Every field, including the name and the material, is overwritten from the backup.
      SetBarValues(backup, profile);
    }

    /// <summary>
    /// Writes the editor values into the selected profile and saves them. If saving fails, the
    /// profile gets its previous values back. The base method decides whether editing may go on,
    /// and mEditedObject holds the list item being edited.
    /// </summary>
    protected override bool EditSelectedObject()
    {
      if (!base.EditSelectedObject())
        return false;

      if (mEditedObject == null)
        return false;

      // The old values are kept so the profile can be put back exactly if saving fails.
      Sylenix.Dental.BarProfile barProfile = mEditedObject.ItemObject as Sylenix.Dental.BarProfile;
      string oldName = barProfile.Name;
      Sylenix.Dental.BarProfileType oldProfileType = barProfile.ProfileType;
      double oldDiameter = barProfile.Diameter;
      double oldWidth = barProfile.Width;
      double oldHeight = barProfile.Height;
      double oldAngle = barProfile.Angle;
      Sylenix.Dental.BarEndsType oldEndsType = barProfile.EndsType;
      double oldIntrusionDistance = barProfile.IntrusionDistance;
      double oldConeHeight = barProfile.ConeHeight;
      Sylenix.Dental.Material oldMat = barProfile.Mat;

      //save changed values
      SetBarValues(barProfile);

      // After a failed save, the object in memory is restored field by field. The list is then
      // reloaded and the profile selected again.
      try { pinProfileSet.SaveAll(); } catch (Exception ex)
      {
        fmInterfaceBase.Globals.ShowMessageBox(ex.Message, fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
        //restore values from backup
        barProfile.Name = oldName;
        barProfile.ProfileType = oldProfileType;
        barProfile.Diameter = oldDiameter;
        barProfile.Width = oldWidth;
        barProfile.Height = oldHeight;
        barProfile.Angle = oldAngle;
        barProfile.EndsType = oldEndsType;
        barProfile.IntrusionDistance = oldIntrusionDistance;
        barProfile.ConeHeight = oldConeHeight;
        barProfile.Mat = oldMat;

        GetProfiles();
        SelectItem(barProfile);
        return false;
      }

      // Rebuilding the list selects the first item, so the edited profile is selected again on
      // purpose.
      GetProfiles();
      SelectItem(barProfile);
      return true;
    }

    /// <summary>
    /// The copy takes the values shown in the editor, not the stored profile, so unsaved edits on
    /// screen carry over into it.
    /// </summary>
    protected override Boolean CopySelectedObject(String copyName)
    {
      // A single copy needs exactly one selected item. Otherwise false is returned and nothing is
      // created.
      if (profileOLV.SelectedIndices.Count == 1)
      {
        Sylenix.Dental.Material mat = this.comboBoxMaterials.SelectedItem != null ? this.comboBoxMaterials.SelectedItem as Sylenix.Dental.Material : null;
        // This works like CreateNewObject, but selecting the general group gives the copy a null
        // material instead of stopping the copy.
        Sylenix.Dental.BarProfile newObject = pinProfileSet.CreateNewBarProfile(copyName, Param_ProfileType, (double)mCustomUpDownDiameter.Value, (double)mCustomUpDownWidth.Value, (double)mCustomUpDownHeight.Value, (double)mCustomUpDownAngle.Value, Param_EndsType, (double)mCustomUpDownIntrusionDistance.Value, (double)(double)mCustomUpDownConeHeight.Value, IsValidMaterialSelected ? mat : null);
        try { pinProfileSet.SaveAll(); }
        catch (Exception ex)
        {
          fmInterfaceBase.Globals.ShowMessageBox(ex.Message, fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
          // The failed copy is taken out of the set before the list is rebuilt.
          pinProfileSet.RemoveBarProfile(newObject);
          GetProfiles();
          return false;
        }

        GetProfiles();
        SelectItem(newObject);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Copies each selected profile from its stored values, pairing it with copyNames by position.
    /// Entries without a name are skipped. The name index moves on only after an item has passed
    /// the null and name checks.
    /// </summary>
    protected override Boolean CopySelectedObjects(List<String> copyNames)
    {
      if ((profileOLV.SelectedObjects != null)
        && (copyNames != null))
      {
        string newSelectedItemName = string.Empty;

        // Worked example: three selected profiles with the names "A2", "" and "C2" give a copy
        // named A2 (i becomes 1). The second profile is skipped (i becomes 2), and the third is
        // copied as C2 (i becomes 3).
        int i = 0;
        foreach (var obj in profileOLV.SelectedObjects)
        {
          if (obj == null) continue;

          string copyName = (copyNames.Count > i) ? copyNames[i] : string.Empty;
          if (string.IsNullOrEmpty(copyName)) { i++; continue; }
          if (string.IsNullOrEmpty(newSelectedItemName))
            newSelectedItemName = copyName;

          ProfileItem item = obj as ProfileItem;
          if (item == null || item.ItemObject == null) continue;

          Sylenix.Dental.BarProfile profile = item.ItemObject as Sylenix.Dental.BarProfile;
          if (profile != null)
          {
            // The copy takes the stored values of the source profile, not the values in the
            // editor, and is created inside pinProfileSet.
            Sylenix.Dental.BarProfile newObject = pinProfileSet.CreateNewBarProfile(copyName, profile.ProfileType, profile.Diameter, profile.Width, profile.Height, profile.Angle, profile.EndsType, profile.IntrusionDistance, profile.ConeHeight, profile.Mat);
          }
          i++;
        }

        // All copies are saved in one call. If saving fails, the list is reloaded from storage and
        // false is returned.
        try { pinProfileSet.SaveAll(); }
        catch (Exception ex)
        {
          fmInterfaceBase.Globals.ShowMessageBox(ex.Message, fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
          // GetProfiles puts a new set into pinProfileSet, so the copies that were not saved are
          // no longer in the set this panel uses.
          GetProfiles();
          return false;
        }

        GetProfiles();

        // GetProfiles creates new list items, so the copies are found again by name in order to
        // select them.
        List<ProfileItem> newSelected = new List<ProfileItem>();
        // Names are looked up in the order of copyNames. Each name selects the first list item
        // whose ItemName equals it, and a name with no match adds nothing.
        foreach (String copyName in copyNames)
        {
          if (string.IsNullOrEmpty(copyName))
            continue;
          ProfileItem newProfileItem = null;
          foreach (var obj in profileOLV.Objects)
          {
            if (obj == null)
              continue;
            ProfileItem prof = obj as ProfileItem;
            if (prof == null)
              continue;
            if (prof.ItemName == copyName)
            {
              newProfileItem = prof;
              break;
            }
          }

          if (newProfileItem != null)
          {
            newSelected.Add(newProfileItem);
          }
        }

        if (profileOLV.SelectedObjects != null)
          this.profileOLV.SelectedObjects.Clear();

        profileOLV.SelectedObjects = newSelected;
        if (newSelected.Count > 0)
        {
          // The last copy is scrolled into view first and then the first, so the top of the new
          // selection is what stays visible.
          profileOLV.EnsureModelVisible(newSelected[newSelected.Count - 1]);
          profileOLV.EnsureModelVisible(newSelected[0]);
        }

        // true is returned once saving has succeeded, even if no copy was found again for
        // selecting.
        return true;
      }
      // A null selection collection or a null name list returns false without creating anything.
      return false;
    }

    /// <summary>
    /// Only BarProfile objects are exported. Any other object, or a missing exporter, is ignored.
    /// </summary>
    protected override void Export(Sylenix.Dental.HDDBExport hddbExport, object obj)
    {
      if ((hddbExport == null) || (obj == null) || ((obj as Sylenix.Dental.BarProfile) == null))
        return;

      hddbExport.ExportObject(obj as Sylenix.Dental.DomainObject);
    }

    /// <summary>
    /// For an object that is not a BarProfile, the message passed in stays as it is.
    /// </summary>
    protected override void DeleteGetWarningMessagesSingle(ref Sylenix.Utils.LocString locStrMsg, object obj)
    {
      Sylenix.Dental.BarProfile profile = obj as Sylenix.Dental.BarProfile;
      if (profile != null)
      {
        // The formatted string is the fallback text. The translated text receives the name through
        // p1.
        locStrMsg = new Sylenix.Utils.LocString("Form_Settings_Bar_DeleteProfile", string.Format("Delete the bar profile {0} ?", profile.Name));
        locStrMsg.InsertParameter("p1", profile.Name);
      }
    }

    /// <summary>
    /// Replaces the message for a multiple delete. No profile names are inserted.
    /// </summary>
    protected override void DeleteGetWarningMessagesMultiple(ref Sylenix.Utils.LocString locStrMsg)
    {
      locStrMsg = new Sylenix.Utils.LocString("Form_Settings_Bar_DeleteProfiles", "Delete all selected bar profiles?");
    }

    /// <summary>
    /// Removes the profile from the set in memory only. DeleteSaveToDatabase writes the change, and
    /// DeleteAddToDatabase can put the profile back.
    /// </summary>
    protected override Boolean DeleteSingleObject(object obj)
    {
      Sylenix.Dental.BarProfile profile = obj as Sylenix.Dental.BarProfile;
      if ((profile != null) && (pinProfileSet != null))
      {
        pinProfileSet.RemoveBarProfile(profile);
        return true;
      }
      return false;
    }

    /// <summary>
    /// All pending removals are written by one SaveAll. An exception from it is not caught here, so
    /// it reaches the caller.
    /// </summary>
    protected override void DeleteSaveToDatabase()
    {
      if (pinProfileSet != null)
        pinProfileSet.SaveAll();
    }

    /// <summary>
    /// Rebuilds the list from a new set once deletion is done.
    /// </summary>
    protected override void DeleteDoneUpdateList()
    {
      GetProfiles();
    }

    /// <summary>
    /// Adds the profile back to the current set in memory only. This method saves nothing.
    /// </summary>
    protected override void DeleteAddToDatabase(object obj)
    {
      Sylenix.Dental.BarProfile profile = obj as Sylenix.Dental.BarProfile;
      if ((profile != null) && (pinProfileSet != null))
      {
        pinProfileSet.AddBarProfile(profile);
      }
    }
    #endregion

    #region override functions
    /// <summary>
    /// The panel's caption, translated again on every read.
    /// </summary>
    protected override string PanelLabel
    {
      get
      {
        return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Milling_Bars", "Bars");
      }
    }
    #endregion

    /// <summary>
    /// The material handlers are detached before the list view and the combo box are disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The control cleanup runs only for an explicit dispose with a non-null components
      // container. base.Dispose runs in every case.
      if (disposing && (components != null))
      {
        components.Dispose();

        if (checkBoxDefaultForMaterial != null)
        {
          if (checkBoxDefaultForMaterial.Font != null) checkBoxDefaultForMaterial.Font.Dispose();
        }
        if (mMaterialListView != null)
        {
          if (mMaterialListView.ObjectListView != null)
          {
            // The handlers are removed before the list view is disposed, so no event can reach
            // this panel through it during disposal.
            mMaterialListView.ObjectListView.CellToolTipShowing -= Materials_CellToolTipShowing;
            mMaterialListView.ObjectListView.SelectedIndexChanged -= Materials_OLV_SelectedIndexChanged;
          }
          mMaterialListView.Dispose();
        }

        if (this.comboBoxMaterials != null)
        {
          this.comboBoxMaterials.DropDown -= Materials_DropDown;

          this.comboBoxMaterials.SelectedIndexChanged -= Materials_CBox_SelectedIndexChanged;

          this.comboBoxMaterials.Dispose();
        }
      }
      
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The data table has 12 rows of 35 pixels and a final row that fills the
    /// rest. Rows 2 to 5 and row 9 are shown or hidden by HandleProfileTypeRows and
    /// HandleEndsTypeRows.
    /// </summary>
    private void InitializeComponent()
    {
      this.CreateControls();
      this.SetSuspendLayout();

      // 
      // panelContent
      //

      this.panelContent.Controls.Add(this.CustomTableLayoutPanelContent);

      this.CustomTableLayoutPanelContent.ColumnCount = 1;
      this.CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelContent.Controls.Add(this.groupBoxData, 0, 0);
      this.CustomTableLayoutPanelContent.Controls.Add(this.groupBoxFiltering, 0, 1);
      this.CustomTableLayoutPanelContent.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
      this.CustomTableLayoutPanelContent.RowCount = 2;
      this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60f));
      this.CustomTableLayoutPanelContent.TabIndex = 4;

      //
      // groupBoxData
      //
      this.groupBoxData.Controls.Add(this.CustomTableLayoutPanelData);
      this.groupBoxData.Dock = DockStyle.Fill;
      this.groupBoxData.Name = "groupBoxData";
      this.groupBoxData.TabIndex = 2;
      this.groupBoxData.TabStop = false;
      this.groupBoxData.Tag = "General_Data";
      this.groupBoxData.Text = "Data";
      
      // 
      // CustomTableLayoutPanelData
      //
      this.CustomTableLayoutPanelData.ColumnCount = 2;
      this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth));
      this.CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelProfileGroup, 0, 0);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelProfileType, 0, 1);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelProfileType, 1, 1);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelDiameter, 0, 2);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelDiameter, 1, 2);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelWidth, 0, 3);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelWidth, 1, 3);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelHeight, 0, 4);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelHeight, 1, 4);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelAngle, 0, 5);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelAngle, 1, 5);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelEndsGroup, 0, 6);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelEndsType, 0, 7);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelEndsType, 1, 7);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelIntrusionDistance, 0, 8);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelIntrusionDistance, 1, 8);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelConeHeight, 0, 9);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelConeHeight, 1, 9);
      this.CustomTableLayoutPanelData.Controls.Add(this.CustomTableLayoutPanelAssignmentGroup, 0, 10);
      this.CustomTableLayoutPanelData.Controls.Add(this.labelMaterial, 0, 11);
      this.CustomTableLayoutPanelData.Controls.Add(this.comboBoxMaterials, 1, 11);
      this.CustomTableLayoutPanelData.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelData.Name = "CustomTableLayoutPanelData";
      this.CustomTableLayoutPanelData.RowCount = 13;
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35f));
      this.CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelData.TabIndex = 0;

      this.InitProfileGroup();
      this.InitProfileType();
      this.InitDiameter();
      this.InitWidth();
      this.InitHeight();
      this.InitAngle();
      this.InitEndsGroup();
      this.InitEndsType();
      this.InitIntrusionDistance();
      this.InitConeHeight();
      this.InitAssignmentGroup();
      this.InitMaterial();
      this.InitMaterialDefault();
      // 
      // BarSettingsPanel
      // 

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "BarSettingsPanel";

      this.SetResumeLayout();
    }

    /// <summary>
    /// Only creates the controls. Their properties and parents are set by the Init methods that
    /// InitializeComponent calls afterwards. The numeric inputs are not created here but in
    /// InitializeNumericUpDown.
    /// </summary>
    private void CreateControls()
    {
      this.CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.groupBoxData = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelData = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.CustomTableLayoutPanelDiameter = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelDiameter = new System.Windows.Forms.Label();
      this.labelDiameterMM = new System.Windows.Forms.Label();
      this.CustomTableLayoutPanelAngle = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelAngleDeg = new System.Windows.Forms.Label();
      this.labelAngle = new System.Windows.Forms.Label();
      this.labelProfileType = new System.Windows.Forms.Label();
      this.CustomTableLayoutPanelProfileType = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.comboBoxProfileType = new System.Windows.Forms.ComboBox();
      this.CustomTableLayoutPanelWidth = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelWidth = new System.Windows.Forms.Label();
      this.labelWidthMM = new System.Windows.Forms.Label();
      this.CustomTableLayoutPanelHeight = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelHeight = new System.Windows.Forms.Label();
      this.labelHeightMM = new System.Windows.Forms.Label();
      this.labelEndsType = new System.Windows.Forms.Label();
      this.CustomTableLayoutPanelEndsType = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.comboBoxEndsType = new System.Windows.Forms.ComboBox();
      this.CustomTableLayoutPanelIntrusionDistance = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelIntrusionDistance = new System.Windows.Forms.Label();
      this.labelIntrusionDistanceMM = new System.Windows.Forms.Label();
      this.CustomTableLayoutPanelConeHeight = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelConeHeight = new System.Windows.Forms.Label();
      this.labelConeHeightMM = new System.Windows.Forms.Label();

      this.CustomTableLayoutPanelProfileGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.CustomTableLayoutPanelEndsGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.CustomTableLayoutPanelAssignmentGroup = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.labelProfileGroup = new System.Windows.Forms.Label();
      this.labelProfileGroupSeparator = new System.Windows.Forms.Label();
      this.labelEndsGroup = new System.Windows.Forms.Label();
      this.labelEndsGroupSeparator = new System.Windows.Forms.Label();
      this.labelAssignmentGroup = new System.Windows.Forms.Label();
      this.labelAssignmentGroupSeparator = new System.Windows.Forms.Label();
      this.labelMaterial = new System.Windows.Forms.Label();
      this.comboBoxMaterials = new CustomComboBox.CustomComboBox();
      this.groupBoxFiltering = new System.Windows.Forms.GroupBox();
      this.CustomTableLayoutPanelFiltering = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      this.checkBoxDefaultForMaterial = new System.Windows.Forms.CheckBox();
      this.textBoxFilteringMaterial = new fmInterfaceBase.Components.CustomTextBox();
    }

    /// <summary>
    /// Suspends layout on the containers that receive child controls, so adding the children does
    /// not start a layout pass for each one. SetResumeLayout releases them again.
    /// </summary>
    private void SetSuspendLayout()
    {
      this.panelContent.SuspendLayout();
      this.CustomTableLayoutPanelContent.SuspendLayout();
      this.groupBoxData.SuspendLayout();
      this.CustomTableLayoutPanelData.SuspendLayout();
      this.CustomTableLayoutPanelDiameter.SuspendLayout();
      this.CustomTableLayoutPanelAngle.SuspendLayout();
      this.CustomTableLayoutPanelProfileType.SuspendLayout();
      this.CustomTableLayoutPanelWidth.SuspendLayout();
      this.CustomTableLayoutPanelHeight.SuspendLayout();
      this.CustomTableLayoutPanelEndsType.SuspendLayout();
      this.CustomTableLayoutPanelIntrusionDistance.SuspendLayout();
      this.CustomTableLayoutPanelConeHeight.SuspendLayout();
      this.groupBoxFiltering.SuspendLayout();
      this.CustomTableLayoutPanelFiltering.SuspendLayout();
      this.SuspendLayout();
    }
    /// <summary>
    /// Resumes layout on the same containers without an immediate layout pass, then one
    /// PerformLayout on the panel lays everything out at once.
    /// </summary>
    private void SetResumeLayout()
    {
      this.panelContent.ResumeLayout(false);
      this.CustomTableLayoutPanelContent.ResumeLayout(false);
      this.groupBoxData.ResumeLayout(false);
      this.CustomTableLayoutPanelData.ResumeLayout(false);
      this.CustomTableLayoutPanelDiameter.ResumeLayout(false);
      this.CustomTableLayoutPanelAngle.ResumeLayout(false);
      this.CustomTableLayoutPanelProfileType.ResumeLayout(false);
      this.CustomTableLayoutPanelWidth.ResumeLayout(false);
      this.CustomTableLayoutPanelHeight.ResumeLayout(false);
      this.CustomTableLayoutPanelEndsType.ResumeLayout(false);
      this.CustomTableLayoutPanelIntrusionDistance.ResumeLayout(false);
      this.CustomTableLayoutPanelConeHeight.ResumeLayout(false);
      this.groupBoxFiltering.ResumeLayout(false);
      this.CustomTableLayoutPanelFiltering.ResumeLayout(false);

      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Builds the cross-section heading in row 0: a text column sized to the heading and a
    /// stretching column that holds the separator line.
    /// </summary>
    private void InitProfileGroup()
    {
      this.CustomTableLayoutPanelProfileGroup.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelProfileGroup.ColumnCount = 2;
      this.CustomTableLayoutPanelProfileGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1));
      this.CustomTableLayoutPanelProfileGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelProfileGroup.Controls.Add(this.labelProfileGroup, 0, 0);
      this.CustomTableLayoutPanelProfileGroup.Controls.Add(this.labelProfileGroupSeparator, 1, 0);
      this.CustomTableLayoutPanelProfileGroup.Name = "CustomTableLayoutPanelProfileGroup";
      this.CustomTableLayoutPanelProfileGroup.Margin = new Padding(0);
      this.CustomTableLayoutPanelProfileGroup.RowCount = 1;
      this.CustomTableLayoutPanelProfileGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      // The group heading spans both columns of the data table, as do the other group headings.
      this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelProfileGroup, 2);

      this.labelProfileGroup.Anchor = AnchorStyles.Left;
      this.labelProfileGroup.AutoSize = true;
      // Headings use a smaller regular font than the bold field labels below them.
      this.labelProfileGroup.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelProfileGroup.Margin = new Padding(2, 0, 2, 0);
      this.labelProfileGroup.Name = "labelProfileGroup";
      this.labelProfileGroup.TabIndex = 2;
      this.labelProfileGroup.Tag = "Geometry_CrossSection";
      this.labelProfileGroup.Text = "Cross section";

      this.labelProfileGroupSeparator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      this.labelProfileGroupSeparator.AutoSize = false;
      this.labelProfileGroupSeparator.BorderStyle = BorderStyle.FixedSingle;
      // The separator is a one-pixel bordered label stretched across its column, drawing a line
      // after the heading text.
      this.labelProfileGroupSeparator.Height = 1;
      this.labelProfileGroupSeparator.Margin = new Padding(2, 0, 2, 0);
      this.labelProfileGroupSeparator.Name = "labelProfileGroupSeparator";
      this.labelProfileGroupSeparator.TabIndex = 2;

    }

    /// <summary>
    /// Row 1 of the data table: a bold label and a drop-down list that takes no typed text. Its
    /// items are added later by InitProfileTypeBox.
    /// </summary>
    private void InitProfileType()
    {
      this.labelProfileType.Anchor = AnchorStyles.Left;
      this.labelProfileType.AutoSize = true;
      this.labelProfileType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelProfileType.Name = "labelProfileType";
      this.labelProfileType.Tag = "General_Type";
      this.labelProfileType.Text = "Type";
      this.labelProfileType.TextAlign = ContentAlignment.TopCenter;

      this.CustomTableLayoutPanelProfileType.ColumnCount = 1;
      this.CustomTableLayoutPanelProfileType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelProfileType.Controls.Add(this.comboBoxProfileType, 0, 0);
      this.CustomTableLayoutPanelProfileType.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelProfileType.Margin = new Padding(0);
      this.CustomTableLayoutPanelProfileType.Name = "CustomTableLayoutPanelProfileType";
      this.CustomTableLayoutPanelProfileType.RowCount = 1;
      this.CustomTableLayoutPanelProfileType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelProfileType.TabIndex = 8;

      this.comboBoxProfileType.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.comboBoxProfileType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxProfileType.FormattingEnabled = true;
      this.comboBoxProfileType.Name = "comboBoxProfileType";
      this.comboBoxProfileType.TabIndex = 3;
    }

    /// <summary>
    /// Row 2. The field table has a stretching column 0, which gets no control here, and a
    /// fixed-width column 1 for the unit label. The numeric input for this table is created in
    /// InitializeNumericUpDown. The other value rows are built the same way.
    /// </summary>
    private void InitDiameter()
    {
      this.CustomTableLayoutPanelDiameter.ColumnCount = 2;
      this.CustomTableLayoutPanelDiameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelDiameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelDiameter.Controls.Add(this.labelDiameterMM, 1, 0);
      this.CustomTableLayoutPanelDiameter.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelDiameter.Margin = new Padding(0);
      this.CustomTableLayoutPanelDiameter.Name = "CustomTableLayoutPanelDiameter";
      this.CustomTableLayoutPanelDiameter.RowCount = 1;
      this.CustomTableLayoutPanelDiameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelDiameter.TabIndex = 8;

      this.labelDiameter.Anchor = AnchorStyles.Left;
      this.labelDiameter.AutoSize = true;
      this.labelDiameter.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDiameter.Name = "labelDiameter";
      this.labelDiameter.TabIndex = 5;
      this.labelDiameter.Tag = "Math_Diameter";
      this.labelDiameter.Text = "Diameter";
      this.labelDiameter.TextAlign = ContentAlignment.TopCenter;

      this.labelDiameterMM.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.labelDiameterMM.AutoSize = true;
      this.labelDiameterMM.Name = "labelDiameterMM";
      // With RightToLeft set, the unit text sits against the right edge of the unit column.
      this.labelDiameterMM.RightToLeft = RightToLeft.Yes;
      this.labelDiameterMM.TabIndex = 0;
      this.labelDiameterMM.Tag = "Math_Millimeter_Short";
      this.labelDiameterMM.Text = "mm";
    }

    /// <summary>
    /// Row 3. Like the height row (4), it is shown only for elliptical profiles.
    /// </summary>
    private void InitWidth()
    {
      this.CustomTableLayoutPanelWidth.ColumnCount = 2;
      this.CustomTableLayoutPanelWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelWidth.Controls.Add(this.labelWidthMM, 1, 0);
      this.CustomTableLayoutPanelWidth.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelWidth.Margin = new Padding(0);
      this.CustomTableLayoutPanelWidth.Name = "CustomTableLayoutPanelWidth";
      this.CustomTableLayoutPanelWidth.RowCount = 1;
      this.CustomTableLayoutPanelWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelWidth.TabIndex = 8;

      this.labelWidth.Anchor = AnchorStyles.Left;
      this.labelWidth.AutoSize = true;
      this.labelWidth.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelWidth.Name = "labelWidth";
      this.labelWidth.TabIndex = 5;
      this.labelWidth.Tag = "Math_Width";
      this.labelWidth.Text = "Width";
      this.labelWidth.TextAlign = ContentAlignment.TopCenter;

      this.labelWidthMM.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.labelWidthMM.AutoSize = true;
      this.labelWidthMM.Name = "labelWidthMM";
      this.labelWidthMM.RightToLeft = RightToLeft.Yes;
      this.labelWidthMM.TabIndex = 0;
      this.labelWidthMM.Tag = "Math_Millimeter_Short";
      this.labelWidthMM.Text = "mm";
    }

    /// <summary>
    /// Row 4, built like the width row.
    /// </summary>
    private void InitHeight()
    {
      this.CustomTableLayoutPanelHeight.ColumnCount = 2;
      this.CustomTableLayoutPanelHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelHeight.Controls.Add(this.labelHeightMM, 1, 0);
      this.CustomTableLayoutPanelHeight.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelHeight.Margin = new Padding(0);
      this.CustomTableLayoutPanelHeight.Name = "CustomTableLayoutPanelHeight";
      this.CustomTableLayoutPanelHeight.RowCount = 1;
      this.CustomTableLayoutPanelHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelHeight.TabIndex = 8;

      this.labelHeight.Anchor = AnchorStyles.Left;
      this.labelHeight.AutoSize = true;
      this.labelHeight.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelHeight.Name = "labelHeight";
      this.labelHeight.TabIndex = 5;
      this.labelHeight.Tag = "Math_Height";
      this.labelHeight.Text = "Height";
      this.labelHeight.TextAlign = ContentAlignment.TopCenter;

      this.labelHeightMM.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.labelHeightMM.AutoSize = true;
      this.labelHeightMM.Name = "labelHeightMM";
      this.labelHeightMM.RightToLeft = RightToLeft.Yes;
      this.labelHeightMM.TabIndex = 0;
      this.labelHeightMM.Tag = "Math_Millimeter_Short";
      this.labelHeightMM.Text = "mm";
    }

    /// <summary>
    /// Row 5. The unit label reads degrees instead of millimetres, which matches the integer-only
    /// angle input.
    /// </summary>
    private void InitAngle()
    {
      this.CustomTableLayoutPanelAngle.ColumnCount = 2;
      this.CustomTableLayoutPanelAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelAngle.Controls.Add(this.labelAngleDeg, 1, 0);
      this.CustomTableLayoutPanelAngle.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelAngle.Margin = new Padding(0);
      this.CustomTableLayoutPanelAngle.Name = "CustomTableLayoutPanelAngle";
      this.CustomTableLayoutPanelAngle.RowCount = 1;
      this.CustomTableLayoutPanelAngle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelAngle.TabIndex = 7;

      this.labelAngle.Anchor = AnchorStyles.Left;
      this.labelAngle.AutoSize = true;
      this.labelAngle.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelAngle.Name = "labelAngle";
      this.labelAngle.TabIndex = 4;
      this.labelAngle.Tag = "Math_Angle";
      this.labelAngle.Text = "Angle";

      this.labelAngleDeg.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.labelAngleDeg.AutoSize = true;
      this.labelAngleDeg.Name = "labelAngleDeg";
      this.labelAngleDeg.RightToLeft = RightToLeft.Yes;
      this.labelAngleDeg.TabIndex = 0;
      this.labelAngleDeg.Tag = "Math_Degrees_Short";
      this.labelAngleDeg.Text = "deg";
    }

    /// <summary>
    /// Heading in row 6 above the end-type fields, built like the cross-section heading.
    /// </summary>
    private void InitEndsGroup()
    {
      this.CustomTableLayoutPanelEndsGroup.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelEndsGroup.ColumnCount = 2;
      this.CustomTableLayoutPanelEndsGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1));
      this.CustomTableLayoutPanelEndsGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelEndsGroup.Controls.Add(this.labelEndsGroup, 0, 0);
      this.CustomTableLayoutPanelEndsGroup.Controls.Add(this.labelEndsGroupSeparator, 1, 0);
      this.CustomTableLayoutPanelEndsGroup.Name = "CustomTableLayoutPanelEndsGroup";
      this.CustomTableLayoutPanelEndsGroup.Margin = new Padding(0);
      this.CustomTableLayoutPanelEndsGroup.RowCount = 1;
      this.CustomTableLayoutPanelEndsGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelEndsGroup, 2);

      this.labelEndsGroup.Anchor = AnchorStyles.Left;
      this.labelEndsGroup.AutoSize = true;
      this.labelEndsGroup.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelEndsGroup.Margin = new Padding(2, 0, 2, 0);
      this.labelEndsGroup.Name = "labelEndsGroup";
      this.labelEndsGroup.TabIndex = 2;
      this.labelEndsGroup.Tag = "Geometry_Cap";
      this.labelEndsGroup.Text = "Cap";

      this.labelEndsGroupSeparator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      this.labelEndsGroupSeparator.AutoSize = false;
      this.labelEndsGroupSeparator.BorderStyle = BorderStyle.FixedSingle;
      this.labelEndsGroupSeparator.Height = 1;
      this.labelEndsGroupSeparator.Margin = new Padding(2, 0, 2, 0);
      this.labelEndsGroupSeparator.Name = "labelEndsGroupSeparator";
      this.labelEndsGroupSeparator.TabIndex = 2;
    }

    /// <summary>
    /// Row 7, built like the profile type row. Its items come from InitEndsTypeBox.
    /// </summary>
    private void InitEndsType()
    {
      this.labelEndsType.Anchor = AnchorStyles.Left;
      this.labelEndsType.AutoSize = true;
      this.labelEndsType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelEndsType.Name = "labelProfileType";
      this.labelEndsType.Tag = "General_Type";
      this.labelEndsType.Text = "Type";
      this.labelEndsType.TextAlign = ContentAlignment.TopCenter;

      this.CustomTableLayoutPanelEndsType.ColumnCount = 1;
      this.CustomTableLayoutPanelEndsType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelEndsType.Controls.Add(this.comboBoxEndsType, 0, 0);
      this.CustomTableLayoutPanelEndsType.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelEndsType.Margin = new Padding(0);
      this.CustomTableLayoutPanelEndsType.Name = "CustomTableLayoutPanelEndsType";
      this.CustomTableLayoutPanelEndsType.RowCount = 1;
      this.CustomTableLayoutPanelEndsType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelEndsType.TabIndex = 8;

      this.comboBoxEndsType.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.comboBoxEndsType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxEndsType.FormattingEnabled = true;
      this.comboBoxEndsType.Name = "comboBoxEndsType";
      this.comboBoxEndsType.TabIndex = 3;
    }

    /// <summary>
    /// Row 8. The row visibility code never hides it, so it shows for every end type.
    /// </summary>
    private void InitIntrusionDistance()
    {
      this.CustomTableLayoutPanelIntrusionDistance.ColumnCount = 2;
      this.CustomTableLayoutPanelIntrusionDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelIntrusionDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelIntrusionDistance.Controls.Add(this.labelIntrusionDistanceMM, 1, 0);
      this.CustomTableLayoutPanelIntrusionDistance.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelIntrusionDistance.Margin = new Padding(0);
      this.CustomTableLayoutPanelIntrusionDistance.Name = "CustomTableLayoutPanelIntrusionDistance";
      this.CustomTableLayoutPanelIntrusionDistance.RowCount = 1;
      this.CustomTableLayoutPanelIntrusionDistance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelIntrusionDistance.TabIndex = 8;

      this.labelIntrusionDistance.Anchor = AnchorStyles.Left;
      this.labelIntrusionDistance.AutoSize = true;
      this.labelIntrusionDistance.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelIntrusionDistance.Name = "labelIntrusionDistance";
      this.labelIntrusionDistance.TabIndex = 5;
      this.labelIntrusionDistance.Tag = "Geometry_IntrusionDistance";
      this.labelIntrusionDistance.Text = "Intrusion distance";
      this.labelIntrusionDistance.TextAlign = ContentAlignment.TopCenter;

      this.labelIntrusionDistanceMM.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.labelIntrusionDistanceMM.AutoSize = true;
      this.labelIntrusionDistanceMM.Name = "labelIntrusionDistanceMM";
      this.labelIntrusionDistanceMM.RightToLeft = RightToLeft.Yes;
      this.labelIntrusionDistanceMM.TabIndex = 0;
      this.labelIntrusionDistanceMM.Tag = "Math_Millimeter_Short";
      this.labelIntrusionDistanceMM.Text = "mm";
    }

    /// <summary>
    /// Row 9, the row that HandleEndsTypeRows hides unless the ends are conical.
    /// </summary>
    private void InitConeHeight()
    {
      this.CustomTableLayoutPanelConeHeight.ColumnCount = 2;
      this.CustomTableLayoutPanelConeHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelConeHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.OperationPanelUnitColumnWidth));
      this.CustomTableLayoutPanelConeHeight.Controls.Add(this.labelConeHeightMM, 1, 0);
      this.CustomTableLayoutPanelConeHeight.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelConeHeight.Margin = new Padding(0);
      this.CustomTableLayoutPanelConeHeight.Name = "CustomTableLayoutPanelConeHeight";
      this.CustomTableLayoutPanelConeHeight.RowCount = 1;
      this.CustomTableLayoutPanelConeHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelConeHeight.TabIndex = 8;

      this.labelConeHeight.Anchor = AnchorStyles.Left;
      this.labelConeHeight.AutoSize = true;
      this.labelConeHeight.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelConeHeight.Name = "labelConeHeight";
      this.labelConeHeight.TabIndex = 5;
      this.labelConeHeight.Tag = "Geometry_ConeHeight";
      this.labelConeHeight.Text = "Cone height";
      this.labelConeHeight.TextAlign = ContentAlignment.TopCenter;

      this.labelConeHeightMM.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      this.labelConeHeightMM.AutoSize = true;
      this.labelConeHeightMM.Name = "labelConeHeightMM";
      this.labelConeHeightMM.RightToLeft = RightToLeft.Yes;
      this.labelConeHeightMM.TabIndex = 0;
      this.labelConeHeightMM.Tag = "Math_Millimeter_Short";
      this.labelConeHeightMM.Text = "mm";
    }

    /// <summary>
    /// Heading in row 10 above the material selection, built like the other headings.
    /// </summary>
    private void InitAssignmentGroup()
    {
      this.CustomTableLayoutPanelAssignmentGroup.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelAssignmentGroup.ColumnCount = 2;
      this.CustomTableLayoutPanelAssignmentGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 1));
      this.CustomTableLayoutPanelAssignmentGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelAssignmentGroup.Controls.Add(this.labelAssignmentGroup, 0, 0);
      this.CustomTableLayoutPanelAssignmentGroup.Controls.Add(this.labelAssignmentGroupSeparator, 1, 0);
      this.CustomTableLayoutPanelAssignmentGroup.Name = "CustomTableLayoutPanelAssignmentGroup";
      this.CustomTableLayoutPanelAssignmentGroup.Margin = new Padding(0);
      this.CustomTableLayoutPanelAssignmentGroup.RowCount = 1;
      this.CustomTableLayoutPanelAssignmentGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.CustomTableLayoutPanelData.SetColumnSpan(this.CustomTableLayoutPanelAssignmentGroup, 2);

      this.labelAssignmentGroup.Anchor = AnchorStyles.Left;
      this.labelAssignmentGroup.AutoSize = true;
      this.labelAssignmentGroup.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelAssignmentGroup.Margin = new Padding(2, 0, 2, 0);
      this.labelAssignmentGroup.Name = "labelAssignmentGroup";
      this.labelAssignmentGroup.TabIndex = 2;
      this.labelAssignmentGroup.Tag = "General_Assignment";
      this.labelAssignmentGroup.Text = "Assignment";

      this.labelAssignmentGroupSeparator.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
      this.labelAssignmentGroupSeparator.AutoSize = false;
      this.labelAssignmentGroupSeparator.BorderStyle = BorderStyle.FixedSingle;
      this.labelAssignmentGroupSeparator.Height = 1;
      this.labelAssignmentGroupSeparator.Margin = new Padding(2, 0, 2, 0);
      this.labelAssignmentGroupSeparator.Name = "labelAssignmentGroupSeparator";
      this.labelAssignmentGroupSeparator.TabIndex = 2;
    }

    /// <summary>
    /// Row 11: the material label and the custom combo box. Its items and drop-down list are set up
    /// later by GetMaterials.
    /// </summary>
    private void InitMaterial()
    {
      this.labelMaterial.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.labelMaterial.AutoSize = true;
      this.labelMaterial.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMaterial.Name = "labelMaterial";
      this.labelMaterial.TabIndex = 10;
      this.labelMaterial.Tag = "General_Material";
      this.labelMaterial.Text = "Material";
      this.comboBoxMaterials.Anchor = ((AnchorStyles)(((AnchorStyles.Left | AnchorStyles.Right))));
      // Items are only the general group and Materials, so SelectedItem is one of these or null.
      this.comboBoxMaterials.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxMaterials.FormattingEnabled = true;
      this.comboBoxMaterials.Name = "comboBoxMaterials";
      this.comboBoxMaterials.TabIndex = 11;
    }

    /// <summary>
    /// The filtering box holds the default-for-material checkbox and the read-only name of the
    /// material it refers to.
    /// </summary>
    private void InitMaterialDefault()
    {
      // 
      // groupBoxFiltering
      // 
      this.groupBoxFiltering.Controls.Add(this.CustomTableLayoutPanelFiltering);
      this.groupBoxFiltering.Dock = DockStyle.Fill;
      this.groupBoxFiltering.Name = "groupBoxFiltering";
      this.groupBoxFiltering.TabIndex = 4;
      this.groupBoxFiltering.TabStop = false;
      this.groupBoxFiltering.Tag = "General_Filtering";
      this.groupBoxFiltering.Text = "Filtering";

      // 
      // CustomTableLayoutPanelFiltering
      // 
      this.CustomTableLayoutPanelFiltering.ColumnCount = 2;
      // The first column has the same width as the label column of the data table, so the checkbox
      // lines up with the field labels above it.
      this.CustomTableLayoutPanelFiltering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth));
      this.CustomTableLayoutPanelFiltering.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.CustomTableLayoutPanelFiltering.Controls.Add(this.checkBoxDefaultForMaterial, 0, 0);
      this.CustomTableLayoutPanelFiltering.Controls.Add(this.textBoxFilteringMaterial, 1, 0);
      this.CustomTableLayoutPanelFiltering.Dock = DockStyle.Fill;
      this.CustomTableLayoutPanelFiltering.Name = "CustomTableLayoutPanelFiltering";
      this.CustomTableLayoutPanelFiltering.RowCount = 1;
      // The single filtering row is 28 pixels high. Its measured height is used in the constructor
      // to size the panel.
      this.CustomTableLayoutPanelFiltering.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
      this.CustomTableLayoutPanelFiltering.TabIndex = 0;

      //
      // checkBoxDefaultForMaterial
      //
      this.checkBoxDefaultForMaterial.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.checkBoxDefaultForMaterial.AutoSize = true;
      this.checkBoxDefaultForMaterial.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.checkBoxDefaultForMaterial.Name = "checkBoxDefaultForMaterial";
      this.checkBoxDefaultForMaterial.TabIndex = 3;
      this.checkBoxDefaultForMaterial.Tag = "Form_Settings_SinterPin_DefProfileFor";
      this.checkBoxDefaultForMaterial.Text = "Default for";
      this.checkBoxDefaultForMaterial.UseVisualStyleBackColor = true;
      // This handler is attached here, before the constructor runs LoadSettings and the data
      // loading. Loading is kept from acting on it by mDisableChkDefault.
      this.checkBoxDefaultForMaterial.CheckedChanged += new System.EventHandler(this.checkBoxDefaultProfile_CheckedChanged);
      this.textBoxFilteringMaterial.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.textBoxFilteringMaterial.Name = "textBoxFilteringMaterial";
      // The material name is shown but cannot be typed in. It follows the combo box and the loaded
      // profile.
      this.textBoxFilteringMaterial.ReadOnly = true;
      this.textBoxFilteringMaterial.TabIndex = 4;
    }
  }
}
