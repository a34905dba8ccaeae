/*
 * Settings panel for user-defined-area category mappings. It shows them as a two-level tree: one
 * root per mapping type (part-specific, nesting-specific) with that type's mappings as children,
 * next to a detail area with a type combo box and a number field. The base panel drives the
 * workflow through the overrides here: SetSelectedObjectData fills the details and toolbar from
 * the selection, and the create, edit and copy methods write through CategoryMappingSet.SaveAll.
 * After each write, GetProfiles rebuilds the tree and SelectItem reselects the result. Combo box
 * index and mapping type are tied by a fixed offset of 2, so the order of the combo items matters.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using landaRex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Tree root items carry a CategoryMappingType as ItemObject and child items carry a
    /// CategoryMapping; most methods branch on which of the two a selected item holds.
    /// </summary>
    public class CategoryMappingUdaSettingsPanel : SettingsBasePanel
    {
        #region Const
        /// <summary>
        /// Placeholder keys for LocString.InsertParameter, replacing "[p1]" in texts such as the
        /// delete warning and the "Please select" message.
        /// </summary>
        const string MessageParameter1 = "p1";
        const string MessageParameter2 = "p2";
        #endregion
        #region Members
        /// <summary>
        /// Created in code rather than by the designer and put into row 1, column 1 of the data
        /// table, beside labelNumber.
        /// </summary>
        private CustomNumericUpDownControl mCustomUpDownNumber;
        /// <summary>
        /// InitializeComponent must run first because InitializeNumericUpDown adds into
        /// CustomTableLayoutPanelData. The tree delegates are installed before GetProfiles adds the
        /// root items, so ExpandAll there can fetch children.
        /// </summary>
        public CategoryMappingUdaSettingsPanel() : base(true)
        {
            InitializeComponent();
            InitializeNumericUpDown();
            Globals.SetLabelFont(this);
            CopyMultipleAllowed = true;
            // Grows the base size by the data table's absolute height so the panel leaves room for
            // the detail rows.
            mBasisSize.Height += (int)Math.Round(ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelData));
            HideResetButton();
            HideImportButton();
            HidePrintButton();
            InitializeProfileList();
            InitializeDataControl(groupBoxData);
            InitializeComboBox();
            GetProfiles();

            AllowMultiSelect = true;
        }
        /// <summary>
        /// Item order is part of the type mapping: index 0 is part-specific and index 1 is
        /// nesting-specific, matching the offset of 2 used by SetTypeToComboBox and
        /// GetTypeFromComboBox.
        /// </summary>
        private void InitializeComboBox()
        {
            comboBoxType.Items.Add(new LocString("Form_Settings_CategoryMappings_Type_PartSpecific", "Part-specific").GetString());
            comboBoxType.Items.Add(new LocString("Form_Settings_CategoryMappings_Type_NestingSpecific", "Nesting-specific").GetString());
        }
        /// <summary>
        /// Sets up lazy tree loading: only type roots can expand, and their children are built on
        /// demand from the stored mappings.
        /// </summary>
        private void InitializeProfileList()
        {
            if (profileTreeOLV == null)
                return;

            var set = new CategoryMappingSet();
            if (set == null)
                return;

            // A root is expandable only when its ItemObject is a CategoryMappingType; mapping
            // items never expand.
            profileTreeOLV.CanExpandGetter = delegate (Object model)
            {
                if (!(model is GenericSettingsBasePanel.ProfileItem item))
                    return false;
                else
                    return item.ItemObject is CategoryMappingType;
            };

            // Returns null for anything that is not a type root, so mapping items report no
            // children.
            profileTreeOLV.ChildrenGetter = delegate (Object model)
            {
                if (!(model is GenericSettingsBasePanel.ProfileItem item) ||
                    item.ItemObject ==  null ||
                    !(item.ItemObject is CategoryMappingType))
                    return null;
                else
                {
                    CategoryMappingType type = (CategoryMappingType)item.ItemObject;

                    // The query runs again each time the tree asks for children, so the tree
                    // reflects the set at that moment. Mappings sort by Number, then Name: numbers
                    // 2 "A", 1 "C", 1 "B" list as 1 "B", 1 "C", 2 "A". Local-only mappings show in
                    // blue italics.
                    var stringImageList = from c in new CategoryMappingSet().GetAll()
                                          where c.Type == type
                                          orderby c.Number, c.Name
                                          select new GenericSettingsBasePanel.ProfileItem(c, c.Name, c.ToString(), c.IsLocalOnly ? Color.Blue : Color.Black, c.IsLocalOnly ? FontStyle.Italic : FontStyle.Regular, null);

                    return stringImageList;
                }
            };
        }

        /// <summary>
        /// Allowed values run from 1 to CategoryMapping.MaxNumber. The field starts empty so other
        /// methods can tell "no number" from a real one through IsValueEmpty.
        /// </summary>
        private void InitializeNumericUpDown()
        {
            mCustomUpDownNumber = new CustomNumericUpDownControl();
            mCustomUpDownNumber.Size = new Size(100, mCustomUpDownNumber.Size.Height + 1);
            mCustomUpDownNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            mCustomUpDownNumber.Minimum = decimal.One;
            mCustomUpDownNumber.Maximum = CategoryMapping.MaxNumber;
            mCustomUpDownNumber.ValMode = CustomNumericUpDownControl.ValidationMode.IsNumeric;
            CustomTableLayoutPanelData.Controls.Add(mCustomUpDownNumber, 1, 1);
            mCustomUpDownNumber.SetValueEmpty();
        }

        /// <summary>
        /// Clears the selection before replacing the objects, then adds the two fixed root items.
        /// Their children come from ChildrenGetter when ExpandAll runs. The single column is sized
        /// to the tree width minus 4.
        /// </summary>
        protected override void GetProfiles()
        {
            if (profileTreeOLV == null)
                return;

            profileTreeOLV.SelectedObjects?.Clear();
            profileTreeOLV.SelectedObject = null;
            profileTreeOLV.SetObjects(null);

            profileTreeOLV.AddObject(new GenericSettingsBasePanel.ProfileItem(CategoryMappingType.Part, new LocString("Form_Settings_CategoryMappings_Type_PartSpecific", "Part-specific").GetString(), Color.Black, FontStyle.Regular, null));
            profileTreeOLV.AddObject(new GenericSettingsBasePanel.ProfileItem(CategoryMappingType.Nesting, new LocString("Form_Settings_CategoryMappings_Type_NestingSpecific", "Nesting-specific").GetString(), Color.Black, FontStyle.Regular, null));

            UpdateOLVSize();

            profileTreeOLV.ExpandAll();
            profileTreeOLV.Columns[0].Width = profileTreeOLV.Width - 4;
        }

        /// <summary>
        /// Fills the detail fields and toolbar from how many items are selected. Returns false if
        /// the base call fails, or if the single selected item is a type root rather than a
        /// mapping.
        /// </summary>
        protected override bool SetSelectedObjectData()
        {
            if (!base.SetSelectedObjectData() || profileTreeOLV == null)
                return false;

            switch (profileTreeOLV.SelectedObjects.Count)
            {
                // Keine Objekt
                case 0:
                    {
                        // Nothing selected: the combo shows no type, the number is empty, and
                        // edit, delete, copy and export are all disabled.
                        SetTypeToComboBox(CategoryMappingType.None);
                        mCustomUpDownNumber.SetValueEmpty();
                        mToolBar.EnableEditButton(false);
                        mToolBar.EnableDeleteButton(false);
                        mToolBar.EnableCopyButton(false);
                        mToolBar.EnableExportButton(false);
                        break;
                    }
                // 1 Objekt
                case 1:
                    {
                        // A type root holds a CategoryMappingType, so this cast yields null and
                        // takes the clearing branch below.
                        CategoryMapping categoryMapping = (profileTreeOLV.SelectedObject as GenericSettingsBasePanel.ProfileItem)?.ItemObject as CategoryMapping;
                        if (categoryMapping == null)
                        {
                            textBoxNewSettingName.Clear();
                            SetTypeToComboBox(CategoryMappingType.None);
                            mCustomUpDownNumber.SetValueEmpty();
                            mToolBar.EnableEditButton(false);
                            mToolBar.EnableDeleteButton(false);
                            mToolBar.EnableCopyButton(false);
                            mToolBar.EnableExportButton(false);
                            return false;
                        }

                        // Only export is enabled here; the other buttons keep whatever state the
                        // base call gave them.
                        SetTypeToComboBox(categoryMapping.Type);
                        mCustomUpDownNumber.Value = categoryMapping.Number;

                        mToolBar.EnableExportButton(true);
                        break;
                    }
                // Mehere Objekte
                default:
                    {
                        // Mixing a type root into the selection, for example the part root plus
                        // one mapping, clears the details and disables delete and export. The edit
                        // and copy button states are left unchanged in this case.
                        if (profileTreeOLV.SelectedObjects.Cast<GenericSettingsBasePanel.ProfileItem>().Any(p => !(p.ItemObject is CategoryMapping)))
                        {
                            SetTypeToComboBox(CategoryMappingType.None);
                            mCustomUpDownNumber.SetValueEmpty();
                            mToolBar.EnableDeleteButton(false);
                            mToolBar.EnableExportButton(false);
                            break;
                        }

                        // A lazy query, so each Any below enumerates the selection again.
                        var mappings = profileTreeOLV.SelectedObjects.Cast<GenericSettingsBasePanel.ProfileItem>().Select(p => p.ItemObject as CategoryMapping);
                        CategoryMapping firstItem = mappings.FirstOrDefault();
                        var mappingsWithoutFirstItem = mappings.Skip(1);

                        // Shows a value only when all selected mappings share it. For two mappings
                        // of the same type with numbers 3 and 5, the combo shows that type and the
                        // number field is empty.
                        if (firstItem != null && mappingsWithoutFirstItem.Any())
                        {
                            //Checke type
                            if (mappingsWithoutFirstItem.Any(c => c.Type != firstItem.Type))
                                SetTypeToComboBox(CategoryMappingType.None);
                            else
                                SetTypeToComboBox(firstItem.Type);

                            //Checke nummber
                            if (mappingsWithoutFirstItem.Any(c => c.Number != firstItem.Number))
                                mCustomUpDownNumber.SetValueEmpty();
                            else
                                mCustomUpDownNumber.Value = firstItem.Number;
                        }
                        mToolBar.EnableDeleteButton(true);
                        mToolBar.EnableExportButton(true);
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// None clears the combo with index -1. Any other type selects its enum value minus 2, so
        /// value 2 selects index 0, the first item added in InitializeComboBox.
        /// </summary>
        private void SetTypeToComboBox(CategoryMappingType type)
        {
            if (type == CategoryMappingType.None)
                comboBoxType.SelectedIndex = -1;
            else
                comboBoxType.SelectedIndex = (int)type - 2;
        }

        /// <summary>
        /// Inverse of SetTypeToComboBox: index 1 becomes enum value 3, and no selection (-1)
        /// becomes None.
        /// </summary>
        private CategoryMappingType GetTypeFromComboBox()
        {
            int index = comboBoxType.SelectedIndex;

            if (index == -1)
                return CategoryMappingType.None;
            else
                return (CategoryMappingType)index + 2;
        }

        /// <summary>
        /// In new mode, picking a type suggests the next free number for that type, with 1 passed
        /// as the second argument. This happens only while the number is empty, so changing the
        /// type again keeps the first suggestion.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (mInNewMode && mCustomUpDownNumber.IsValueEmpty())
            {
                mCustomUpDownNumber.Value = new CategoryMappingSet().GetNextFreeNumber(GetTypeFromComboBox(), 1);
            }
        }

        /// <summary>
        /// Rejects the new mapping if the controls are missing, the name is empty or already used
        /// (the given message is shown for that case), or no type is chosen. The mapping is created
        /// with the trimmed name and the field's number.
        /// </summary>
        protected override bool CreateNewObject()
        {
            if (textBoxNewSettingName == null ||
                mCustomUpDownNumber == null ||
                !CheckForEmptyOrDuplicateName(new LocString("Form_Settings_CategoryMappings_CannotCreateType", "Cannot create category mapping '[p1]', the name is already in use.")) ||
                !ValidateParameters())
                return false;

            CategoryMappingType type = GetTypeFromComboBox();
            var categoryMappingList = GetFilteredCategoryMappings(type);
            CategoryMappingSet set = new CategoryMappingSet();
            CategoryMapping cm = set.CreateNew(textBoxNewSettingName.Text.Trim(), (int)mCustomUpDownNumber.Value, type);

            try
            {
                // If saving fails, the new mapping is removed again from the set, the tree is
                // rebuilt and false is returned, so the failed mapping is not left in memory.
                set.SaveAll();
            }
            catch (Exception exx)
            {
                Globals.ShowMessageBox(exx.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
                if (set != null && cm != null)
                {
                    set.RemoveCategoryMapping(cm);
                }
                GetProfiles();
                return false;
            }

            // The tree is rebuilt before SelectItem so that the new mapping's item already exists
            // when it is selected.
            GetProfiles();
            SelectItem(cm);

            return true;
        }

        /// <summary>
        /// Lazy filter over all stored mappings of one type; it is evaluated only when enumerated.
        /// </summary>
        IEnumerable<CategoryMapping> GetFilteredCategoryMappings(CategoryMappingType type)
           => new CategoryMappingSet().GetAll().Where(c => c.Type == type);

        /// <summary>
        /// The only check is that a type is chosen. The error reads "Please select " followed by
        /// the translated word "type".
        /// </summary>
        private bool ValidateParameters()
        {
            if (GetTypeFromComboBox() == CategoryMappingType.None)
            {
                LocString message = new LocString("Msg_SelectSpecificPlease", "Please select [p1]");
                message.InsertParameter(MessageParameter1, MultiLanguageUtil.TranslateStringID("General_type", "type"));
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(message.GetString(), new object[] { title.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the name and number from the detail controls to the selected mapping in place.
        /// Empty inputs leave the old values, and the type is never changed here. Returns false
        /// when the base call fails or the edited item is not a mapping.
        /// </summary>
        protected override bool EditSelectedObject()
        {
            if (!base.EditSelectedObject() ||
                mEditedObject == null)
                return false;

            if (mEditedObject == null)
                return true;

            if (mEditedObject.ItemObject is CategoryMapping categoryMapping)
            {
                // The old values are captured before any change so a failed save can restore them.
                string oldName = categoryMapping.Name;
                if (textBoxNewSettingName != null && !string.IsNullOrEmpty(textBoxNewSettingName.Text))
                {
                    categoryMapping.Name = textBoxNewSettingName.Text;
                }

                int oldNumber = categoryMapping.Number;
                if (mCustomUpDownNumber != null && !mCustomUpDownNumber.IsValueEmpty())
                {
                    // Change number
                    categoryMapping.Number = (int)mCustomUpDownNumber.Value;
                }

                var categoryMappingSet = new CategoryMappingSet();
                try
                {
                    categoryMappingSet.SaveAll();
                }
                catch (Exception exx)
                {
                    Globals.ShowMessageBox(exx.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

                    // Restores both fields in memory, then rebuilds and reselects so the tree
                    // shows the restored values.
                    categoryMapping.Number = oldNumber;
                    categoryMapping.Name = oldName;

                    GetProfiles();
                    SelectItem(categoryMapping);
                    return false;
                }
                GetProfiles();
                SelectItem(categoryMapping);
                return true;
            }
            else
                return false;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Heading text shown for this panel, translated with an English fallback.
        /// </summary>
        protected override string PanelLabel
        {
            get
            {
                return MultiLanguageUtil.TranslateStringID("Form_Settings_CategoryMappings_UserDefinedAreas", "User-defined areas");
            }
        }

        #endregion

        #region StartEdit /EndEdit

        /// <summary>
        /// When editing an existing mapping, as opposed to creating one, the type combo is
        /// disabled, so only the name and number can change.
        /// </summary>
        protected override void StartEdit()
        {
            base.StartEdit();
            if (mInEditMode)
            {
                comboBoxType.Enabled = false;
            }
        }
        protected override void EndEdit()
        {
            base.EndEdit();
        }

        #endregion

        #region New/Copy
        /// <summary>
        /// Works only with exactly one selected row. The copy takes its type and number from the
        /// detail controls, which SetSelectedObjectData filled from the selected mapping, not from
        /// the mapping object itself.
        /// </summary>
        protected override bool CopySelectedObject(string copyName)
        {
            if (profileTreeOLV.SelectedIndices.Count != 1)
                return false;

            CategoryMappingType type = GetTypeFromComboBox();

            var set = new CategoryMappingSet();

            CategoryMapping cm = set.CreateNew(copyName, (int)mCustomUpDownNumber.Value, type);

            try
            {
                set.SaveAll();
            }
            catch (Exception exx)
            {
                Globals.ShowMessageBox(exx.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

                // Rollback
                set.RemoveCategoryMapping(cm);

                GetProfiles();
                return false;
            }

            GetProfiles();
            SelectItem(cm);

            return true;
        }

        /// <summary>
        /// Creates one copy per selected mapping, taking its number and type from the source, then
        /// saves all copies with a single SaveAll. Returns false if the selection or the names list
        /// is null, or if the save fails.
        /// </summary>
        protected override bool CopySelectedObjects(List<string> copyNames)
        {
            if ((profileTreeOLV.SelectedObjects != null) && (copyNames != null))
            {
                var set = new CategoryMappingSet();
                string firstName = string.Empty;
                int i = 0;

                foreach (var item in profileTreeOLV.SelectedObjects)
                {
                    if (item == null)
                        continue;

                    // copyNames is matched to the selection in order, skipping null items. An entry
                    // without a name uses up its place without creating a copy.
                    string copyName = copyNames.Count > i ? copyNames[i] : string.Empty;

                    if (string.IsNullOrEmpty(copyName))
                    {
                        i++;
                        continue;
                    }

                    if (string.IsNullOrEmpty(firstName))
                        firstName = copyName;

                    if (!(item is GenericSettingsBasePanel.ProfileItem profileItem) ||
                        profileItem.ItemObject == null)
                        continue;

                    // A selected type root uses up its name slot but creates nothing, because the
                    // counter still advances below.
                    if (profileItem.ItemObject is CategoryMapping cm)
                        set.CreateNew(copyName, cm.Number, cm.Type);

                    i++;
                }

                // One save covers every copy. On failure the error is shown, the tree is rebuilt
                // and false is returned.
                try
                {
                    set.SaveAll();
                }
                catch (Exception exx)
                {
                    Globals.ShowMessageBox(exx.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });


                    GetProfiles();
                    return false;
                }

                GetProfiles();

                // Selektiere alle neuen Objekte im ObjectListView
                var selectedItems = new List<GenericSettingsBasePanel.ProfileItem>();
                // After the rebuild, each non-empty copy name is looked up by ItemName: first
                // among the roots, then among each root's children. The first match found is the
                // one selected.
                foreach (var name in copyNames)
                {
                    if (string.IsNullOrEmpty(name))
                        continue;

                    GenericSettingsBasePanel.ProfileItem current = null;
                    foreach (var item in profileTreeOLV.Objects)
                    {
                        if (item == null)
                            continue;

                        if (!(item is GenericSettingsBasePanel.ProfileItem profileItem))
                            continue;

                        if (profileItem.ItemName == name)
                        {
                            current = profileItem;
                            break;
                        }

                        var children = profileTreeOLV.GetChildren(item);

                        if (children != null)
                        {
                            foreach (var child in children)
                            {
                                if (!(child is GenericSettingsBasePanel.ProfileItem innerProfile))
                                    continue;

                                if (innerProfile.ItemName == name)
                                {
                                    current = innerProfile;
                                    break;
                                }
                            }
                        }
                        if (current != null)
                            break;
                    }
                    if (current != null)
                        selectedItems.Add(current);
                }

                // Replaces the selection with the found copies. The last copy is scrolled into
                // view first and then the first copy, so the view ends up showing the first one.
                profileTreeOLV.SelectedObjects?.Clear();
                profileTreeOLV.SelectedObjects = selectedItems;

                if (selectedItems.Count > 0)
                {
                    profileTreeOLV.EnsureModelVisible(selectedItems[selectedItems.Count - 1]);
                    profileTreeOLV.EnsureModelVisible(selectedItems[0]);
                }

                return true;
            }
            else
                return false;
        }
        #endregion

        #region Delete
        /// <summary>
        /// For a mapping, the warning text names it through its ToString. Any other object leaves
        /// the message the caller passed unchanged.
        /// </summary>
        protected override void DeleteGetWarningMessagesSingle(ref LocString locStrMsg, object obj)
        {
            if (!(obj is CategoryMapping categoryMapping))
                return;

            locStrMsg = new LocString("Form_Settings_CategoryMappings_DeleteType", "Delete category mapping '[p1]' ?");
            locStrMsg.InsertParameter(MessageParameter1, categoryMapping.ToString());
        }
        /// <summary>
        /// Generic warning used when several items are deleted at once.
        /// </summary>
        protected override void DeleteGetWarningMessagesMultiple(ref LocString locStrMsg)
        {
            locStrMsg = new LocString("Form_Settings_CategoryMappings_DeleteTypes", "Delete all selected category mappings?");
        }
        /// <summary>
        /// Removes the mapping from a set without saving; DeleteSaveToDatabase is what calls
        /// SaveAll. Objects that are not mappings return false.
        /// </summary>
        protected override bool DeleteSingleObject(object obj)
        {
            if (!(obj is CategoryMapping categoryMapping))
                return false;

            CategoryMappingSet set = new CategoryMappingSet();
            if (set == null)
                return false;

            set.RemoveCategoryMapping(categoryMapping);

            return true;
        }
        /// <summary>
        /// Writes pending removals with SaveAll. Exceptions are not caught here, so they pass to
        /// the caller.
        /// </summary>
        protected override void DeleteSaveToDatabase()
        {
            var set = new CategoryMappingSet();
            if (set != null)
                set.SaveAll();
        }
        /// <summary>
        /// Rebuilds the tree so deleted mappings disappear.
        /// </summary>
        protected override void DeleteDoneUpdateList()
        {
            GetProfiles();
        }
        /// <summary>
        /// Adds a mapping back into a set through AddCategoryMapping; other objects are ignored.
        /// </summary>
        protected override void DeleteAddToDatabase(object obj)
        {
            if (!(obj is CategoryMapping cm))
                return;

            var set = new CategoryMappingSet();
            if (set != null)
                set.AddCategoryMapping(cm);
        }

        #endregion

        #region Export
        /// <summary>
        /// Hands one mapping to the exporter. A null exporter or an object that is not a mapping is
        /// ignored.
        /// </summary>
        protected override void Export(HDDBExport hddbExport, object obj)
        {
            if (hddbExport == null ||
                !(obj is CategoryMapping categoryMapping))
                return;

            hddbExport.ExportObject(categoryMapping);
        }
        #endregion

        #region SelectAllObjects
        /// <summary>
        /// Selects only the children of each root, never the roots themselves. The multi-selection
        /// branch therefore sees only mappings and keeps delete and export enabled. Frozen is set
        /// to true afterwards regardless of its earlier state.
        /// </summary>
        protected override void SelectAllObjects()
        {
            profileTreeOLV.Frozen = false;

            var allObjects = profileTreeOLV.Objects.Cast<GenericSettingsBasePanel.ProfileItem>().SelectMany(p => profileTreeOLV.GetChildren(p).Cast<GenericSettingsBasePanel.ProfileItem>());
            profileTreeOLV.SelectObjects(allObjects.ToList());

            profileTreeOLV.Frozen = true;
        }

        #endregion


        #region IDisposable

        /// <summary>
        /// Disposes designer components when disposing, then lets the base panel release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer-Code

        //Required designer variable.
        private System.ComponentModel.IContainer components = null;
        CustomTableLayoutPanel CustomTableLayoutPanelContent;
        private GroupBox groupBoxData;
        /// <summary>
        /// Two columns (164 px for labels, the rest for fields) and rows of 32, 32 and 150 px. Row
        /// 1, column 1 is filled in code with the number field.
        /// </summary>
        private CustomTableLayoutPanel CustomTableLayoutPanelData;
        private Label labelType;
        /// <summary>
        /// A drop-down list, so only the two added items can be chosen. Its SelectedIndexChanged
        /// event runs OnSelectedIndexChanged.
        /// </summary>
        private ComboBox comboBoxType;
        private Label labelNumber;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            CustomTableLayoutPanelContent = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            groupBoxData = new System.Windows.Forms.GroupBox();
            CustomTableLayoutPanelData = new fmInterfaceBase.Components.CustomTableLayoutPanel();
            labelType = new System.Windows.Forms.Label();
            comboBoxType = new System.Windows.Forms.ComboBox();
            labelNumber = new System.Windows.Forms.Label();
            panelContent.SuspendLayout();
            CustomTableLayoutPanelContent.SuspendLayout();
            groupBoxData.SuspendLayout();
            CustomTableLayoutPanelData.SuspendLayout();
            SuspendLayout();
            // 
            // panelContent
            // 
            panelContent.Controls.Add(CustomTableLayoutPanelContent);
            // 
            // CustomTableLayoutPanelContent
            // 
            CustomTableLayoutPanelContent.ColumnCount = 1;
            CustomTableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelContent.Controls.Add(groupBoxData, 0, 0);
            CustomTableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelContent.Location = new System.Drawing.Point(0, 0);
            CustomTableLayoutPanelContent.Margin = new System.Windows.Forms.Padding(4);
            CustomTableLayoutPanelContent.Name = "CustomTableLayoutPanelContent";
            CustomTableLayoutPanelContent.RowCount = 1;
            CustomTableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelContent.Size = new System.Drawing.Size(469, 317);
            CustomTableLayoutPanelContent.TabIndex = 4;
            // 
            // groupBoxData
            // 
            groupBoxData.Controls.Add(CustomTableLayoutPanelData);
            groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxData.Location = new System.Drawing.Point(4, 4);
            groupBoxData.Margin = new System.Windows.Forms.Padding(4);
            groupBoxData.Name = "groupBoxData";
            groupBoxData.Padding = new System.Windows.Forms.Padding(4);
            groupBoxData.Size = new System.Drawing.Size(461, 309);
            groupBoxData.TabIndex = 2;
            groupBoxData.TabStop = false;
            groupBoxData.Tag = "General_Data";
            groupBoxData.Text = "Data";
            // 
            // CustomTableLayoutPanelData
            // 
            CustomTableLayoutPanelData.ColumnCount = 2;
            CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            CustomTableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            CustomTableLayoutPanelData.Controls.Add(labelType, 0, 0);
            CustomTableLayoutPanelData.Controls.Add(comboBoxType, 1, 0);
            CustomTableLayoutPanelData.Controls.Add(labelNumber, 0, 1);
            CustomTableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            CustomTableLayoutPanelData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            CustomTableLayoutPanelData.Name = "CustomTableLayoutPanelData";
            CustomTableLayoutPanelData.RightToLeft = System.Windows.Forms.RightToLeft.No;
            CustomTableLayoutPanelData.RowCount = 3;
            CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            CustomTableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            CustomTableLayoutPanelData.TabIndex = 0;
            // 
            // labelType
            // 
            labelType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelType.AutoSize = true;
            labelType.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelType.Location = new System.Drawing.Point(4, 8);
            labelType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelType.Name = "labelType";
            labelType.Size = new System.Drawing.Size(156, 13);
            labelType.Tag = "General_Type";
            labelType.Text = "Type";
            // 
            // comboBoxType
            // 
            comboBoxType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxType.FormattingEnabled = true;
            comboBoxType.Name = "comboBoxType";
            comboBoxType.TabIndex = 2;
            comboBoxType.SelectedIndexChanged += new System.EventHandler(OnSelectedIndexChanged);
            // 
            // labelNumber
            // 
            labelNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelNumber.AutoSize = true;
            labelNumber.Font = landaRex.ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelNumber.Location = new System.Drawing.Point(4, 8);
            labelNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelNumber.Name = "labelNumber";
            labelNumber.Size = new System.Drawing.Size(156, 13);
            labelNumber.Tag = "General_Number";
            labelNumber.Text = "Number";
            // 
            // CategoryMappingUdaSettingsPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            Name = "CategoryMappingUdaSettingsPanel";
            panelContent.ResumeLayout(false);
            CustomTableLayoutPanelContent.ResumeLayout(false);
            groupBoxData.ResumeLayout(false);
            CustomTableLayoutPanelData.ResumeLayout(false);
            CustomTableLayoutPanelData.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

    }
}
