/*
 * Settings panel where the user picks, for one material and one machine row at a time, which
 * milling strategy profile is the default for each part type. Selecting a material rebuilds the
 * machine list, which holds an all-machines entry plus each known machine tool, and then rebuilds
 * the defaults list. Selecting a machine rebuilds only the defaults list. Each defaults row holds
 * its part type, its candidate profiles with an empty entry first, and the profile found to be its
 * current default. Editing a row's default column swaps in a combo box. When the edit finishes,
 * the panel sets or removes a level-two default on one shared, lazily created profile set, which
 * OnOK saves at user level.
 */
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase;
using Sylenix.Dental;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace fmHyperDent.Settings.Panels
{
    public class MillStrategyDefaultsSettingsPanel : UserControl
    {
        /// <summary>
        /// All materials from MaterialSet.GetAll, loaded once in InitializeMaterialComboBox.
        /// </summary>
        private Sylenix.Dental.Material[] mMaterials;
        /// <summary>
        /// Material picker; a change of its selection rebuilds the machine list and then the
        /// defaults list.
        /// </summary>
        private fmHyperDent.Dialogs.Object.MaterialListView mMaterialListView;

        /// <summary>
        /// Machine tools from MachinetoolSet, fetched the first time InitializeMachines runs with a
        /// material selected and reused afterwards, unless that fetch returned null.
        /// </summary>
        private Machinetool[] mMachinetools;
        /// <summary>
        /// Last non-null machine row selection, kept across rebuilds of the machine list so the
        /// same machine can be selected again after a material change; an empty selection does not
        /// clear it.
        /// </summary>
        private object mSelectedMachine = null;
        /// <summary>
        /// Machine list: an AllMachineItem row first, then each non-null machine tool. When the
        /// AllMachineItem row is selected, lookups and default changes use a null machine tool.
        /// </summary>
        private ProfileObjectListView mMachineOLV;
        private OLVColumn mMachineOLVColumnName;

        /// <summary>
        /// Part type icons, looked up by GetPartTypeIcon through the image keys using
        /// IPartType.IdentifierString.
        /// </summary>
        private ImageList mImageList;
        /// <summary>
        /// Holds one DefaultTemplateItem row for each part type that has at least one profile for
        /// the current material and machine.
        /// </summary>
        private SettingEditableObjectListView mDefaultsOLV;
        private OLVColumn mDefaultsOLVColumnPartTypeIcon;
        private OLVColumn mDefaultsOLVColumnPartTypeName;
        /// <summary>
        /// Named "defaultTemplate"; both cell edit handlers act only on the column with that name.
        /// </summary>
        private OLVColumn mDefaultsOLVColumnTemplate;

        /// <summary>
        /// Cache behind PartTypes.
        /// </summary>
        private List<IPartType> mPartTypes;

        /// <summary>
        /// Cache behind MillProfileSet; lookups, default changes and the save in OnOK all go
        /// through this one instance.
        /// </summary>
        private MillStrategyProfileSet mMillProfileSet;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBoxMaterial;
        private System.Windows.Forms.GroupBox groupBoxMachine;
        private System.Windows.Forms.GroupBox groupBoxTemplateDefaults;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MillStrategyDefaultsSettingsPanel()
        {
            // Must run first, because the Initialize methods below add their lists to the group
            // boxes created here.
            InitializeComponent();

            InitializeMaterialComboBox();
            InitializeMachineComboBox();
            InitializePartTypeOLV();
            // Runs after all three lists exist because it reads the material and machine
            // selections; with no material selected yet it only sets the empty-list message.
            InitializeItems();

            // Fix language
            groupBoxMaterial.Tag = "General_Material";
            // Each Tag gets a translation string ID and each Text the fallback caption, replacing
            // the captions set by InitializeComponent.
            groupBoxMaterial.Text = "Material";
            groupBoxMachine.Tag = "Milling_Machine";
            groupBoxMachine.Text = "Machine";
            groupBoxTemplateDefaults.Tag = "Form_Settings_MillTemplateDef";
            groupBoxTemplateDefaults.Text = "Milling template defaults";
        }

        /// <summary>
        /// Detaches the list handlers attached by the Initialize methods, checking each list for
        /// null first; removing a handler that is not attached is a no-op. Combo box handlers are
        /// detached in OnDefaultsOLVCellEditFinishing instead.
        /// </summary>
        public void Release()
        {
            if (mMaterialListView != null && mMaterialListView.ObjectListView != null)
            {
                mMaterialListView.ObjectListView.SelectedIndexChanged -= OnMaterial_OLVSelectedIndexChanged;
            }
            if (mMachineOLV != null)
            {
                mMachineOLV.SelectedIndexChanged -= OnMachineSelectedIndexChanged;
            }
            if (mDefaultsOLV != null)
            {
                mDefaultsOLV.CellEditStarting -= OnDefaultsOLVCellEditStarting;
                mDefaultsOLV.CellEditFinishing -= OnDefaultsOLVCellEditFinishing;
            }
        }

        public void OnOK()
        {
            try
            {
                // Saves through the same MillProfileSet instance that SetAsDefault and
                // RemoveAsDefault change; exceptions from the save are caught and not rethrown, so
                // OnOK never throws.
                MillProfileSet.SaveUserDefaultChanges(ProfileLevel.User);
            }
            catch (Exception)
            { }
        }

        private void InitializeMaterialComboBox()
        {
            // Starts with no material selected, so the machine and defaults lists begin empty and
            // show their select-a-material messages.
            mMaterialListView = new fmHyperDent.Dialogs.Object.MaterialListView(false);
            mMaterialListView.Dock = DockStyle.Fill;
            mMaterialListView.SetSelectedObject(null);
            // Removing before adding keeps a single subscription even if this method runs more
            // than once.
            mMaterialListView.ObjectListView.SelectedIndexChanged -= OnMaterial_OLVSelectedIndexChanged;
            mMaterialListView.ObjectListView.SelectedIndexChanged += OnMaterial_OLVSelectedIndexChanged;

            MaterialSet materialSet = new MaterialSet();
            mMaterials = materialSet.GetAll();

            groupBoxMaterial.Controls.Add(mMaterialListView);
        }

        private void OnMaterial_OLVSelectedIndexChanged(object sender, EventArgs e)
        {
            // Machines are rebuilt first so that InitializeItems reads the machine selection made
            // for the new material.
            InitializeMachines();
            InitializeItems();
        }

        private void InitializeMachineComboBox()
        {
            // Single-select list with one read-only Name column that fills the available width.
            mMachineOLV = new ProfileObjectListView();
            mMachineOLV.Dock = DockStyle.Fill;
            mMachineOLV.MultiSelect = false;
            mMachineOLV.Name = "machineOLV";
            groupBoxMachine.Controls.Add(mMachineOLV);

            #region Columns

            mMachineOLVColumnName = new OLVColumn();
            mMachineOLVColumnName.AspectName = "Name";
            mMachineOLVColumnName.HeaderTextAlign = HorizontalAlignment.Center;
            mMachineOLVColumnName.TextAlign = HorizontalAlignment.Left;
            mMachineOLVColumnName.MinimumWidth = 50;
            mMachineOLVColumnName.Width = 100;
            mMachineOLVColumnName.IsEditable = false;
            mMachineOLVColumnName.FillsFreeSpace = true;
            mMachineOLVColumnName.FillsFreeLastColumnSpace = true;

            // ObjectListView needs the column in AllColumns, the full set it knows about, and in
            // Columns, the set it shows.
            mMachineOLV.AllColumns.Add(mMachineOLVColumnName);

            mMachineOLV.Columns.AddRange(new ColumnHeader[]
            {
                mMachineOLVColumnName,
            });

            #endregion

            // Initial message while no material is selected; InitializeMachines replaces it on
            // every rebuild.
            mMachineOLV.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_Machine_SelectMaterialItem", "Select a material item");

            mMachineOLV.SelectedIndexChanged += OnMachineSelectedIndexChanged;
        }

        private void OnMachineSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the defaults list depends on the machine, so the machine list is left as it is.
            InitializeItems();
        }

        private void InitializePartTypeOLV()
        {
            int size = Globals.StandardListIconSize;
            // Icons are built at the standard square list size; their keys must match
            // IPartType.IdentifierString for GetPartTypeIcon to find them.
            mImageList = fmHyperDent.AppLogic.ImageOperations.GetAllPartTypeIcons(new Size(size, size));

            // Three columns: part type icon, part type name, and the editable default profile.
            mDefaultsOLV = new SettingEditableObjectListView();
            mDefaultsOLV.Dock = DockStyle.Fill;
            mDefaultsOLV.MultiSelect = false;
            mDefaultsOLV.Name = "defaultsOLV";
            groupBoxTemplateDefaults.Controls.Add(mDefaultsOLV);

            #region Columns

            mDefaultsOLVColumnPartTypeIcon = new OLVColumn();
            mDefaultsOLVColumnPartTypeIcon.AspectName = "PartTypeIcon";
            mDefaultsOLVColumnPartTypeIcon.HeaderTextAlign = HorizontalAlignment.Center;
            mDefaultsOLVColumnPartTypeIcon.Groupable = false;
            mDefaultsOLVColumnPartTypeIcon.Sortable = false;
            mDefaultsOLVColumnPartTypeIcon.Text = "";
            mDefaultsOLVColumnPartTypeIcon.TextAlign = HorizontalAlignment.Center;
            mDefaultsOLVColumnPartTypeIcon.Width = 22;
            mDefaultsOLVColumnPartTypeIcon.MinimumWidth = 22;
            mDefaultsOLVColumnPartTypeIcon.MaximumWidth = 22;
            // Returns empty text so the icon column shows only the image.
            mDefaultsOLVColumnPartTypeIcon.AspectToStringConverter = delegate (object x)
            {
                return string.Empty;
            };
            // A row that is not a DefaultTemplateItem gives a null part type here and so the
            // "notSet" image.
            mDefaultsOLVColumnPartTypeIcon.AspectGetter = delegate (object x)
            {
                if (x == null)
                {
                    return null;
                }
                var defaultTemplateItem = x as DefaultTemplateItem;
                var partType = defaultTemplateItem?.PartType;
                return GetPartTypeIcon(partType);
            };
            // Draws the same bitmap as the aspect; rows without a part type get the "notSet"
            // image.
            mDefaultsOLVColumnPartTypeIcon.ImageGetter = delegate (object row)
            {
                if (row == null)
                {
                    return null;
                }
                var defaultTemplateItem = row as DefaultTemplateItem;
                var partType = defaultTemplateItem?.PartType;
                return GetPartTypeIcon(partType);
            };

            mDefaultsOLVColumnPartTypeName = new OLVColumn();
            mDefaultsOLVColumnPartTypeName.AspectName = "PartTypeName";
            mDefaultsOLVColumnPartTypeName.HeaderTextAlign = HorizontalAlignment.Center;
            mDefaultsOLVColumnPartTypeName.Text = MultiLanguageUtil.TranslateStringID("General_PartType", "Part type");
            mDefaultsOLVColumnPartTypeName.TextAlign = HorizontalAlignment.Left;
            mDefaultsOLVColumnPartTypeName.MinimumWidth = 50;
            mDefaultsOLVColumnPartTypeName.Width = 275;
            mDefaultsOLVColumnPartTypeName.IsEditable = false;

            mDefaultsOLVColumnTemplate = new OLVColumn();
            mDefaultsOLVColumnTemplate.Name = "defaultTemplate";
            // Shows the row's DefaultProfile, which is either a MillStrategyProfile or the row's
            // EmptyItem.
            mDefaultsOLVColumnTemplate.AspectName = "DefaultProfile";
            mDefaultsOLVColumnTemplate.HeaderTextAlign = HorizontalAlignment.Center;
            mDefaultsOLVColumnTemplate.IsTileViewColumn = true;
            mDefaultsOLVColumnTemplate.Text = MultiLanguageUtil.TranslateStringID("General_Default", "Default");
            mDefaultsOLVColumnTemplate.TextAlign = HorizontalAlignment.Left;
            mDefaultsOLVColumnTemplate.MinimumWidth = 50;
            mDefaultsOLVColumnTemplate.Width = 100;
            // The only editable column; its edits go through the two cell edit handlers below.
            mDefaultsOLVColumnTemplate.IsEditable = true;
            mDefaultsOLVColumnTemplate.FillsFreeSpace = true;
            mDefaultsOLVColumnTemplate.FillsFreeLastColumnSpace = true;

            mDefaultsOLV.AllColumns.Add(mDefaultsOLVColumnPartTypeIcon);
            mDefaultsOLV.AllColumns.Add(mDefaultsOLVColumnPartTypeName);
            mDefaultsOLV.AllColumns.Add(mDefaultsOLVColumnTemplate);

            mDefaultsOLV.Columns.AddRange(new ColumnHeader[]
            {
                mDefaultsOLVColumnPartTypeIcon,
                mDefaultsOLVColumnPartTypeName,
                mDefaultsOLVColumnTemplate,
            });

            #endregion

            mDefaultsOLV.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_MillTemplate_EmptyListMessage", "There are no templates available");

            mDefaultsOLV.CellEditStarting += OnDefaultsOLVCellEditStarting;
            mDefaultsOLV.CellEditFinishing += OnDefaultsOLVCellEditFinishing;
        }

        /// <summary>
        /// Replaces the default cell editor with one from EditorRegistry.CreateCollectionEditor
        /// that lists the row's profiles and preselects its DefaultProfile.
        /// </summary>
        private void OnDefaultsOLVCellEditStarting(object sender, CellEditEventArgs e)
        {
            if (e.Column.Name == "defaultTemplate")
            {
                DefaultTemplateItem defaultTemplateItem = e.RowObject as DefaultTemplateItem;
                if (defaultTemplateItem != null)
                {
                    // Create items
                    List<Object> items = new List<Object>();
                    // Null entries and the row's EmptyItem are left out of the items passed to the
                    // editor.
                    if (defaultTemplateItem.MillStrategyProfiles != null)
                    {
                        foreach (var millStrategyProfile in defaultTemplateItem.MillStrategyProfiles)
                        {
                            if (millStrategyProfile == null)
                            {
                                continue;
                            }
                            if (millStrategyProfile is EmptyItem)
                            {
                                continue;
                            }
                            items.Add(millStrategyProfile);
                        }
                    }

                    // Create editor
                    Control collectionEditor = EditorRegistry.CreateCollectionEditor(items, defaultTemplateItem.DefaultProfile);
                    // A ComboBox editor is placed over the cell in the panel's font and hooked so
                    // it opens on focus and closes on selection; any other editor type is used as
                    // returned.
                    ComboBox comboBox = collectionEditor as ComboBox;
                    if (comboBox != null)
                    {
                        comboBox.Bounds = e.CellBounds;
                        comboBox.Font = this.Font;
                        comboBox.SelectedIndexChanged += OnCollectionComboBoxSelectedIndexChanged;
                        comboBox.GotFocus += OnCollectionComboBoxGotFocus;
                    }

                    e.Control = collectionEditor;
                }
            }
        }

        /// <summary>
        /// Applies the combo box choice to the row and to the profile set itself. Example: options
        /// [EmptyItem, P1, P2] with default P1. Picking P2 sets DefaultProfile to P2, and
        /// SetAsDefault removes P1 and sets P2 at level two. Picking an entry whose Key is not a
        /// MillStrategyProfile gives null, so DefaultProfile falls back to entry 0 and
        /// RemoveAsDefault drops P1.
        /// </summary>
        private void OnDefaultsOLVCellEditFinishing(object sender, CellEditEventArgs e)
        {
            if (e.Column.Name == "defaultTemplate")
            {
                ComboBox comboBox = e.Control as ComboBox;
                if (comboBox != null)
                {
                    DefaultTemplateItem defaultTemplateItem = e.RowObject as DefaultTemplateItem;
                    if (defaultTemplateItem != null)
                    {
                        // Captured before the row is changed so that the old default can be
                        // removed from the profile set.
                        Object formerProfile = defaultTemplateItem.DefaultProfile;

                        Object selectedItem = comboBox.SelectedItem;
                        ComboBoxItem comboBoxItem = selectedItem as ComboBoxItem;
                        var v = comboBoxItem?.Key;

                        var newValue = v as MillStrategyProfile;
                        // The static Equals handles null on either side; choosing the current
                        // default changes nothing.
                        if (!Equals(newValue, defaultTemplateItem.DefaultProfile))
                        {
                            defaultTemplateItem.DefaultProfile = newValue;

                            if (newValue != null)
                            {
                                defaultTemplateItem.DefaultProfile = newValue;
                                SetAsDefault(defaultTemplateItem, formerProfile);
                            }
                            else
                            {
                                if (defaultTemplateItem.MillStrategyProfiles != null
                                    && defaultTemplateItem.MillStrategyProfiles.Count > 0)
                                {
                                    // Index 0 is the EmptyItem that InitializeItems puts first, so
                                    // the row shows the empty choice again.
                                    defaultTemplateItem.DefaultProfile = defaultTemplateItem.MillStrategyProfiles[0];
                                }
                                RemoveAsDefault(defaultTemplateItem, formerProfile);
                            }

                            // Redraws the row so the default cell shows the new value.
                            mDefaultsOLV.RefreshObject(e.RowObject);
                        }
                    }

                    // Detaches the handlers attached in OnDefaultsOLVCellEditStarting, even when
                    // the row is not a DefaultTemplateItem.
                    comboBox.GotFocus -= OnCollectionComboBoxGotFocus;
                    comboBox.SelectedIndexChanged -= OnCollectionComboBoxSelectedIndexChanged;
                }

                // Cancelling stops ObjectListView from writing the editor value into
                // DefaultProfile itself; the row has already been updated above.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens the drop-down as soon as the editor gets focus, so the choices show without a
        /// second click.
        /// </summary>
        private void OnCollectionComboBoxGotFocus(object sender, EventArgs e)
        {
            (sender as ComboBox).DroppedDown = true;
        }

        /// <summary>
        /// Closes the drop-down and moves focus back to the list, so the edit can end as soon as a
        /// choice is made.
        /// </summary>
        private void OnCollectionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            (sender as ComboBox).DroppedDown = false;
            mDefaultsOLV.Focus();
        }

        /// <summary>
        /// Returns the icon for a part type, or the "notSet" image when the part type is null or
        /// its IdentifierString is not an image key; IndexOf returns -1 for a missing key.
        /// </summary>
        private Bitmap GetPartTypeIcon(IPartType partType)
        {
            if (partType == null)
            {
                return Globals.GetImage("notSet");
            }
            // try to get image index by PartType.IdentifierString
            var index = mImageList.Images.Keys.IndexOf(partType.IdentifierString);
            if (index < 0 || index >= mImageList.Images.Count)
            {
                return Globals.GetImage("notSet");
            }
            return mImageList.Images[index] as Bitmap;
        }

        /// <summary>
        /// Loads the sorted user part types once and caches them; a null result becomes an empty
        /// list, so the property never returns null.
        /// </summary>
        public List<IPartType> PartTypes
        {
            get
            {
                if (mPartTypes == null)
                {
                    var typeSet = new UserPartTypeSet();
                    IPartType[] types = typeSet.GetAllTypesSorted();
                    mPartTypes = types != null ? new List<IPartType>(types) : new List<IPartType>(0);
                }
                return mPartTypes;
            }
        }

        /// <summary>
        /// Created on first use and kept for the panel's lifetime, so every caller shares one set.
        /// </summary>
        public MillStrategyProfileSet MillProfileSet
        {
            get
            {
                if (mMillProfileSet == null)
                {
                    mMillProfileSet = new MillStrategyProfileSet();
                }
                return mMillProfileSet;
            }
        }

        private void InitializeMachines()
        {
            // Remembers the current choice before the list is cleared; a null selection keeps the
            // machine remembered earlier.
            if (mMachineOLV.SelectedObject != null)
            {
                mSelectedMachine = mMachineOLV.SelectedObject;
            }

            mMachineOLV.ClearObjects();
            var selectedObject = mMaterialListView?.SelectedObject;
            var material = selectedObject as Sylenix.Dental.Material;
            // With no material the message asks for one; otherwise it reports that no machines
            // exist, which is shown only if no rows are added.
            mMachineOLV.EmptyListMsg = (material != null)
                ? MultiLanguageUtil.TranslateStringID("Form_Settings_Machine_EmptyListMessage", "There are no machines available")
                : MultiLanguageUtil.TranslateStringID("Form_Settings_Machine_SelectMaterialItem", "Select a material item");
            if (material == null)
            {
                return;
            }

            // A new AllMachineItem is created on each rebuild and added first; it is selected
            // unless the remembered machine is found below.
            AllMachineItem allMachineItem = new AllMachineItem();
            mMachineOLV.AddObject(allMachineItem);
            object objectToSelect = allMachineItem;

            if (mMachinetools == null)
            {
                mMachinetools = MachinetoolSet.GetMachinetools();
            }

            if (mMachinetools != null)
            {
                foreach (var m in mMachinetools)
                {
                    if (m == null)
                    {
                        continue;
                    }
                    mMachineOLV.AddObject(m);
                    // A machine equal to the remembered selection is selected again; if several
                    // are equal, the last one wins.
                    if (m.Equals(mSelectedMachine))
                    {
                        objectToSelect = m;
                    }
                }
            }

            mMachineOLV.SelectedObject = objectToSelect;
        }

        /// <summary>
        /// Rebuilds the defaults rows for the selected material and machine row. For each part type
        /// it collects candidate profiles, finds the one that is currently a default, and adds a
        /// row when there is at least one candidate.
        /// </summary>
        private void InitializeItems()
        {
            mDefaultsOLV.ClearObjects();

            Object selectedObject = mMaterialListView?.SelectedObject;
            Sylenix.Dental.Material material = selectedObject as Sylenix.Dental.Material;

            object selected = mMachineOLV?.SelectedObject;
            var machine = selected as AllMachineItem;
            Machinetool machinetool = selected as Machinetool;

            // Picks the empty-list message for the first missing choice: material, then machine.
            if (material == null)
            {
                mDefaultsOLV.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_Machine_SelectMaterialItem", "Select a material item");
            }
            else if (selected == null)
            {
                mDefaultsOLV.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_Machine_SelectMachineItem", "Select a machine item");
            }
            else
            {
                mDefaultsOLV.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_MillTemplate_EmptyListMessage", "There are no templates available");
            }

            // Returns unless both a material and a machine row are selected.
            if (material == null || (machine == null && selected == null))
            {
                return;
            }
            if (PartTypes == null)
            {
                return;
            }

            foreach (var partType in PartTypes)
            {
                if (partType == null)
                {
                    continue;
                }
                List<MillStrategyProfile> millStrategyProfileList = new List<MillStrategyProfile>();

                MillStrategyProfile defaultMillStrategyProfile = null;

                // Profiles for the selected machine tool, or with a null machine tool when the
                // AllMachineItem row is selected.
                MillStrategyProfile[] millStrategyProfiles = MillProfileSet.GetAll(ProfileLevel.User, partType, material, true, true, machinetool);
                if (millStrategyProfiles != null && millStrategyProfiles.Length > 0)
                {
                    foreach (var millStrategyProfile in millStrategyProfiles)
                    {
                        if (millStrategyProfile == null)
                        {
                            continue;
                        }
                        // The first profile marked as a level-two default wins; the level-one
                        // search below runs only if none is found.
                        if (MillProfileSet.IsADefault(
                            DefaultLevel.LevelTwo, 
                            MillTemplateType.PartTypeDependent(partType), material, machinetool, millStrategyProfile))
                        {
                            defaultMillStrategyProfile = millStrategyProfile;
                            break;
                        }
                    }
                    if (defaultMillStrategyProfile == null)
                    {
                        foreach (var millStrategyProfile in millStrategyProfiles)
                        {
                            if (millStrategyProfile == null)
                            {
                                continue;
                            }
                            if (MillProfileSet.IsADefault(
                                DefaultLevel.LevelOne, 
                                MillTemplateType.PartTypeDependent(partType), material, machinetool, millStrategyProfile))
                            {
                                defaultMillStrategyProfile = millStrategyProfile;
                                break;
                            }
                        }
                    }
                    millStrategyProfileList.AddRange(millStrategyProfiles);
                }
                // With a specific machine, machine-independent profiles are added as well. First
                // hit wins, in this order: machine list at level two then level one (both with the
                // machine), then generic list at level two with the machine, level two without it,
                // level one with it, and level one without it. So a level-one hit in the machine
                // list beats any level-two hit in the generic list.
                if (machinetool != null)
                {
                    millStrategyProfiles = MillProfileSet.GetAll(ProfileLevel.User, partType, material, true, true, null);
                    if (millStrategyProfiles != null && millStrategyProfiles.Length > 0)
                    {
                        if (defaultMillStrategyProfile == null)
                        {
                            foreach (var millStrategyProfile in millStrategyProfiles)
                            {
                                if (millStrategyProfile == null)
                                {
                                    continue;
                                }
                                if (MillProfileSet.IsADefault(
                                    DefaultLevel.LevelTwo, 
                                    MillTemplateType.PartTypeDependent(partType), material, machinetool, millStrategyProfile))
                                {
                                    defaultMillStrategyProfile = millStrategyProfile;
                                    break;
                                }
                            }
                            if (defaultMillStrategyProfile == null)
                            {
                                foreach (var millStrategyProfile in millStrategyProfiles)
                                {
                                    if (millStrategyProfile == null)
                                    {
                                        continue;
                                    }
                                    if (MillProfileSet.IsADefault(
                                        DefaultLevel.LevelTwo, 
                                        MillTemplateType.PartTypeDependent(partType), material, null, millStrategyProfile))
                                    {
                                        defaultMillStrategyProfile = millStrategyProfile;
                                        break;
                                    }
                                }
                            }
                        }
                        if (defaultMillStrategyProfile == null)
                        {
                            foreach (var millStrategyProfile in millStrategyProfiles)
                            {
                                if (millStrategyProfile == null)
                                {
                                    continue;
                                }
                                if (MillProfileSet.IsADefault(
                                    DefaultLevel.LevelOne, 
                                    MillTemplateType.PartTypeDependent(partType), material, machinetool, millStrategyProfile))
                                {
                                    defaultMillStrategyProfile = millStrategyProfile;
                                    break;
                                }
                            }
                            if (defaultMillStrategyProfile == null)
                            {
                                foreach (var millStrategyProfile in millStrategyProfiles)
                                {
                                    if (millStrategyProfile == null)
                                    {
                                        continue;
                                    }
                                    if (MillProfileSet.IsADefault(
                                        DefaultLevel.LevelOne, 
                                        MillTemplateType.PartTypeDependent(partType), material, null, millStrategyProfile))
                                    {
                                        defaultMillStrategyProfile = millStrategyProfile;
                                        break;
                                    }
                                }
                            }
                        }
                        // The generic profiles follow the machine-specific ones in the row's
                        // candidate list.
                        millStrategyProfileList.AddRange(millStrategyProfiles);
                    }
                }
                // Part types with no candidate profiles get no row.
                if (!millStrategyProfileList.IsNullOrEmpty())
                {
                    // Capacity includes one extra slot for the EmptyItem at index 0, which
                    // OnDefaultsOLVCellEditFinishing relies on.
                    List<Object> strategyProfiles = new List<Object>(millStrategyProfileList.Count + 1);
                    EmptyItem emptyItem = new EmptyItem();
                    strategyProfiles.Add(emptyItem);
                    strategyProfiles.AddRange(millStrategyProfileList);
                    Object defaultProfile = defaultMillStrategyProfile;
                    // When no default was found, the row shows its EmptyItem.
                    if (defaultProfile == null)
                    {
                        defaultProfile = emptyItem;
                    }
                    mDefaultsOLV.AddObject(new DefaultTemplateItem(partType, strategyProfiles, defaultProfile));
                }
            }
        }

        /// <summary>
        /// Changes only level-two defaults, keyed by the row's part type, the selected material and
        /// the selected machine tool (null for the AllMachineItem row). The former default is
        /// removed before the new one is set.
        /// </summary>
        private void SetAsDefault(DefaultTemplateItem defaultTemplateItem, Object formerProfile)
        {
            if (defaultTemplateItem == null)
            {
                return;
            }

            Object selectedObject = mMaterialListView?.SelectedObject;
            var material = selectedObject as Sylenix.Dental.Material;

            object selected = mMachineOLV?.SelectedObject;
            var machine = selected as AllMachineItem;
            Machinetool machinetool = selected as Machinetool;

            MillStrategyProfile formerMillStrategyProfile;
            // A former value that is null or the EmptyItem is not a MillStrategyProfile, so
            // nothing is removed.
            if (formerProfile != null && (formerMillStrategyProfile = formerProfile as MillStrategyProfile) != null)
            {
                MillProfileSet.RemoveAsDefault(DefaultLevel.LevelTwo, MillTemplateType.PartTypeDependent(defaultTemplateItem.PartType), material, machinetool, formerMillStrategyProfile);
            }

            MillStrategyProfile newDefaultMillStrategyProfile;
            if ((newDefaultMillStrategyProfile = defaultTemplateItem.DefaultProfile as MillStrategyProfile) != null)
            {
                MillProfileSet.SetAsDefault(DefaultLevel.LevelTwo, MillTemplateType.PartTypeDependent(defaultTemplateItem.PartType), material, machinetool, newDefaultMillStrategyProfile);
            }
        }

        /// <summary>
        /// Removes the former profile as a level-two default, using the same key as SetAsDefault; a
        /// former EmptyItem leaves the set unchanged.
        /// </summary>
        private void RemoveAsDefault(DefaultTemplateItem defaultTemplateItem, Object formerProfile)
        {
            if (defaultTemplateItem == null)
            {
                return;
            }

            var material = mMaterialListView?.SelectedObject as Sylenix.Dental.Material;

            object selected = mMachineOLV?.SelectedObject;
            var machine = selected as AllMachineItem;
            Machinetool machinetool = selected as Machinetool;

            MillStrategyProfile formerMillStrategyProfile;
            if ((formerMillStrategyProfile = formerProfile as MillStrategyProfile) != null)
            {
                MillProfileSet.RemoveAsDefault(DefaultLevel.LevelTwo, MillTemplateType.PartTypeDependent(defaultTemplateItem.PartType), material, machinetool, formerMillStrategyProfile);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The lists added at runtime are children of the group boxes, so base.Dispose disposes
            // them along with the other child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTemplateDefaults = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxMaterial = new System.Windows.Forms.GroupBox();
            this.groupBoxMachine = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxTemplateDefaults, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(441, 324);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBoxTemplateDefaults
            // 
            this.groupBoxTemplateDefaults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTemplateDefaults.Location = new System.Drawing.Point(170, 3);
            this.groupBoxTemplateDefaults.Name = "groupBoxTemplateDefaults";
            this.groupBoxTemplateDefaults.Size = new System.Drawing.Size(268, 318);
            this.groupBoxTemplateDefaults.TabIndex = 4;
            this.groupBoxTemplateDefaults.TabStop = false;
            this.groupBoxTemplateDefaults.Text = "Template Defaults";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.groupBoxMaterial, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBoxMachine, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(167, 324);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // groupBoxMaterial
            // 
            this.groupBoxMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMaterial.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMaterial.Name = "groupBoxMaterial";
            this.groupBoxMaterial.Size = new System.Drawing.Size(161, 194);
            this.groupBoxMaterial.TabIndex = 0;
            this.groupBoxMaterial.TabStop = false;
            this.groupBoxMaterial.Text = "Material";
            // 
            // groupBoxMachine
            // 
            this.groupBoxMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMachine.Location = new System.Drawing.Point(3, 203);
            this.groupBoxMachine.Name = "groupBoxMachine";
            this.groupBoxMachine.Size = new System.Drawing.Size(161, 118);
            this.groupBoxMachine.TabIndex = 1;
            this.groupBoxMachine.TabStop = false;
            this.groupBoxMachine.Text = "Machine";
            // 
            // MillStrategyDefaultsSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MillStrategyDefaultsSettingsPanel";
            this.Size = new System.Drawing.Size(441, 324);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
