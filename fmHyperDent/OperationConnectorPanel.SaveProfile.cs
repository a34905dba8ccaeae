/*
 * Saves the connector or sinter frame parameters shown on the panel as a named profile, and
 * handles the panel's set-all-connectors button, group enabling and disposal. SaveProfile picks
 * the profile kind from TabMode and gathers the candidate materials. It then takes the profile
 * selected in comboBoxProfile or builds a temporary one, and shows a ParameterProfileDialog with
 * an added material combo box and a read-only material text box. Depending on the dialog's answers
 * it adds a new profile or overwrites an existing one, saves the profile set, and restores the
 * in-memory values when saving throws. mComboboxMaterials and mTextBoxSelectedMaterial hold dialog
 * controls only while SaveProfile runs, and Dispose detaches the panel's control handlers before
 * the base class disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.Dental;
using Sylenix.Utils;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;

using InfoBox;

namespace fmHyperDent
{
    public partial class OperationConnectorPanel : OperationBasePanel
    {
        #region Private/Protected Members

        #region Save Profile

        /// <summary>
        /// Saves a new connector profile or overwrites an existing one.
        /// </summary>
        /// <returns>True if a profile was saved, otherwise false.</returns>
        protected override bool SaveProfile()
        {
            // Both branches follow the same steps. This one works on ConnectorProfile and
            // ConnectorProfileSet, with values from the support pin controls. The else branch
            // works on SinterFrameProfile and SinterFrameProfileSet, with values from the
            // SinterFrame_ properties.
            if (TabMode == SetMode.Connector)
            {
                ConnectorProfile selectedProfile = null;
                // The set is created before the try, so the finally block disposes it on every
                // exit, including the early return when no material exists and the returns after a
                // failed save.
                ConnectorProfileSet profileSet = new ConnectorProfileSet();

                // createdNewConnectorProfile marks selectedProfile as a temporary profile built
                // here rather than one taken from mConnectorProfiles. It decides whether the name
                // list is fetched, whether the overwrite prompt appears and whether the profile is
                // removed on cancel. profileSaved becomes true only after a SaveAll call returns
                // without throwing, and it is what the method returns.
                bool createdNewConnectorProfile = false,
                     profileSaved = false;

                try
                {
                    Material[] materials = null;

                    // When a material is already chosen on the panel, the dialog offers only that
                    // one. Otherwise every material returned by the MaterialSet is offered.
                    if (mSelectedMaterial != null)
                    {
                        materials = new Material[] { mSelectedMaterial };
                    }
                    else
                    {
                        // The MaterialSet is disposed right after GetAll, so from here on only the
                        // returned array is used.
                        using (MaterialSet materialSet = new MaterialSet())
                        {
                            materials = materialSet.GetAll();
                        }
                    }

                    // With no material a profile cannot be given one, so the method reports the
                    // error and returns false. The finally block still disposes the profile set.
                    if (materials.Length == 0)
                    {
                        fmInterfaceBase.Globals.ShowMessageBox(
                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_NoMaterial", "Cannot create profile: No materials have been defined."),
                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                            InformationBoxButtons.OK,
                            InformationBoxIcon.Error
                        );

                        return false;
                    }

                    // The sorted order is relied on twice: the combo box names are built from this
                    // array index by index, and the chosen material is read back as
                    // materials[mComboboxMaterials.SelectedIndex]. Reordering the array after the
                    // names are built would make that lookup return a different material than the
                    // one the user picked.
                    Array.Sort(materials);

                    // The selected index of comboBoxProfile is used directly as an index into
                    // mConnectorProfiles, so the combo box items must be in the same order as that
                    // array. With no profiles or no selection, a temporary profile is built
                    // instead.
                    if (mConnectorProfiles != null && mConnectorProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                    {
                        selectedProfile = mConnectorProfiles[comboBoxProfile.SelectedIndex];
                    }
                    else
                    {
                        // The temporary profile takes its parameters from the panel's current
                        // control values, so saving from an empty list captures what is on screen.
                        ConnectorProfileParams cPParams = new ConnectorProfileParams
                        {
                            ShapeType = comboBoxShapeType.SelectedIndex,
                            Angle = (double)mCustomUpDownAngle.Value,
                            Diameter = (double)mCustomUpDownSupportPinSize.Value,
                            Width = (double)mCustomUpDownSupportPinWidth.Value,
                            DistToPrep = (double)mCustomUpDownDistToPrep.Value,
                            IgnoreEquator = checkBoxIgnoreEquator.Checked,
                            GroupSize = (int)mCustomUpDownGroupSize.Value,
                            HonourPontics = SupportPinHonourPontics,
                            CutDepthPercentage = (int)mCustomUpDownMillCut.Value,
                            CutSafetyDistToPart = (double)mCustomUpDownCutDist.Value
                        };
                        // The temporary profile gets the translated default name and the first
                        // material of the sorted array. It is added through profileSet, and the
                        // cancel path takes it out again with RemoveConnectorProfile.
                        selectedProfile = profileSet.CreateNewConnectorProfile(
                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_DefName", "NewProfile"),
                            materials[0],
                            cPParams,
                            ActiveScrewChannelConnectorMode
                        );

                        createdNewConnectorProfile = true;
                    }

                    // Names of user-defined profiles are passed to the dialog only when an
                    // existing profile was selected. For a temporary profile the argument stays
                    // null.
                    string[] userDefinedProfileNames = null;

                    if (!createdNewConnectorProfile)
                    {
                        userDefinedProfileNames = GetUserDefinedConnectorProfiles();
                    }

                    // The dialog opens with the selected profile's name, and its widths are the
                    // panel layout constants rounded to whole pixels. The using block disposes the
                    // dialog on every path out of it.
                    using (ParameterProfileDialog paramDialog = new ParameterProfileDialog(
                                    selectedProfile.Name, userDefinedProfileNames,
                                    (int)Math.Round(Globals.StandardDataPanelWidth),
                                    (int)Math.Round(fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth),
                                    0))
                    {
                        // The inner using ends before the outer one, so whatever SetFormIcon
                        // returns is disposed before the dialog itself.
                        using (fmInterfaceBase.Globals.SetFormIcon(paramDialog, "save.bmp"))
                        {
                            // The handler and mCheckBoxDefault are both set before the dialog is
                            // shown, so the field already refers to this dialog's check box by the
                            // time the user can pick a name.
                            paramDialog.ComboBoxProfileNameSelectedEvent += new ParameterProfileDialog.ComboBoxProfileNameSelected(paramDialog_ComboBoxProfileNameSelectedEvent);

                            mCheckBoxDefault = paramDialog.CheckBoxDefault;

                            // Create new ComboBox for materials
                            string[] arrayMaterialNames = new string[materials.Length];

                            // Names are copied in sorted order, so an index into the combo box is
                            // also an index into materials.
                            for (int index = 0; index < materials.Length; index++)
                            {
                                arrayMaterialNames[index] = materials[index].Name;
                            }

                            // The material row is added to the dialog's data panel. The cast
                            // throws InvalidCastException if CreateDataRow returns a control of
                            // another type.
                            mComboboxMaterials = (ComboBox)paramDialog.DataPanel.CreateDataRow(
                                fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Material", "Material"),
                                "",
                                typeof(ComboBox),
                                arrayMaterialNames,
                                fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight,
                                true
                            );

                            // The items are plain name strings, so the preselection matches the
                            // profile's material by its Name text.
                            mComboboxMaterials.SelectedItem = selectedProfile.Mat.Name;

                            // With a single material there is nothing to choose, so the combo box
                            // is disabled and no change handler is attached.
                            if (materials.Length == 1)
                            {
                                mComboboxMaterials.Enabled = false;
                            }
                            else
                            {
                                // ComboBox materials - event handler for selected index changed
                                mComboboxMaterials.SelectedIndexChanged += new EventHandler(OnMaterials_SelectedIndexChanged);
                            }

                            // The read-only text box is placed in the dialog's filtering panel and
                            // starts with the profile's material name.
                            mTextBoxSelectedMaterial = (TextBox)paramDialog.FilteringPanel.CreateDataRow(
                                "",
                                "",
                                typeof(TextBox),
                                selectedProfile.Mat.Name,
                                fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight,
                                true
                            );

                            mTextBoxSelectedMaterial.ReadOnly = true;

                            // The dialog is modal with the panel as owner, so the code below runs
                            // only after the user closes it.
                            DialogResult result = DialogUtil.ShowModalDialog(paramDialog, this);

                            // Only OK leads to saving. Any other result goes to the else branch,
                            // which removes a temporary profile and changes nothing else.
                            if (result == DialogResult.OK)
                            {
                                // The material is read by index, which works because the names
                                // were built from this sorted array in the same order. Example:
                                // with sorted materials A, B, C, picking the second item gives
                                // SelectedIndex 1 and materials[1], which is B.
                                Material selectedMaterial = materials[mComboboxMaterials.SelectedIndex];

                                // Add a new profile
                                if (!createdNewConnectorProfile && paramDialog.NewName)
                                {
                                    // Adding happens only when an existing profile was selected
                                    // and the dialog reports a new name. A temporary profile with
                                    // a changed name goes through the overwrite branch instead.
                                    // The new profile is built from the current control values,
                                    // not copied from selectedProfile.
                                    ConnectorProfileParams cPParams = new ConnectorProfileParams
                                    {
                                        ShapeType = comboBoxShapeType.SelectedIndex,
                                        Angle = (double)mCustomUpDownAngle.Value,
                                        Diameter = (double)mCustomUpDownSupportPinSize.Value,
                                        Width = (double)mCustomUpDownSupportPinWidth.Value,
                                        DistToPrep = (double)mCustomUpDownDistToPrep.Value,
                                        IgnoreEquator = checkBoxIgnoreEquator.Checked,
                                        GroupSize = (int)mCustomUpDownGroupSize.Value,
                                        HonourPontics = SupportPinHonourPontics,
                                        CutDepthPercentage = (int)mCustomUpDownMillCut.Value,
                                        CutSafetyDistToPart = (double)mCustomUpDownCutDist.Value
                                    };
                                    // The new profile takes the name entered in the dialog and the
                                    // material picked in the combo box.
                                    ConnectorProfile newProfile = profileSet.CreateNewConnectorProfile(
                                        paramDialog.ProfileName,
                                        selectedMaterial,
                                        cPParams,
                                        ActiveScrewChannelConnectorMode
                                    );

                                    try
                                    {
                                        // The new profile is written by saving the profile set.
                                        profileSet.SaveAll();
                                    }
                                    catch (Exception e)
                                    {
                                        fmInterfaceBase.Globals.ShowMessageBox(
                                            e.Message,
                                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                            InformationBoxButtons.OK,
                                            InformationBoxIcon.Error
                                        );

                                        // On failure the new profile is taken out of the set
                                        // again. profileSaved is still false at this point, so the
                                        // method returns false.
                                        profileSet.RemoveConnectorProfile(newProfile);
                                        return profileSaved;
                                    }

                                    profileSaved = true;

                                    // The default mark is set only after the save has succeeded.
                                    if (paramDialog.SetProfileAsDefault)
                                    {
                                        profileSet.SetAsDefault(newProfile);
                                    }
                                }
                                else
                                {
                                    // overwriteProfile starts true, so a temporary profile is
                                    // written without asking. Only an existing profile needs the
                                    // user's confirmation.
                                    bool overwriteProfile = true;

                                    if (!createdNewConnectorProfile)
                                    {
                                        InformationBoxResult res;

                                        // The prompt is built from a string ID and an English text
                                        // that already contains the name. InsertParameter also
                                        // supplies the name as parameter p1.
                                        using (LocString overwritePrompt = new LocString("Form_Operation_SetConnectors_SaveProf",
                                                       $"Overwrite connector profile '{paramDialog.ProfileName}' with the selected parameters?"))
                                        {
                                            overwritePrompt.InsertParameter("p1", paramDialog.ProfileName);

                                            using (LocString category = new LocString("Msg_Title_Warning",
                                                          "Warning"))
                                            {
                                                res = fmInterfaceBase.Globals.ShowMessageBox(
                                                    overwritePrompt.GetString(),
                                                    category.GetString(),
                                                    InformationBoxButtons.YesNo,
                                                    InformationBoxIcon.Warning
                                                );
                                            }
                                        }

                                        // Any answer other than Yes leaves the profile untouched.
                                        // Execution still reaches the list reload after this
                                        // branch, and the method returns false.
                                        if (res != InformationBoxResult.Yes)
                                        {
                                            overwriteProfile = false;
                                        }
                                    }

                                    if (overwriteProfile)
                                    {
                                        bool remDefFlag = false;

                                        // If the dialog name differs from the selected profile,
                                        // the profile in mConnectorProfiles with that name becomes
                                        // the target, so choosing another existing name overwrites
                                        // that profile. When no name matches, selectedProfile
                                        // stays the target and is renamed below.
                                        if (paramDialog.ProfileName != selectedProfile.Name && mConnectorProfiles != null)
                                        {
                                            // Get profile with current selected name
                                            foreach (ConnectorProfile p in mConnectorProfiles)
                                            {
                                                // Names are compared with ordinal string equality,
                                                // and the first match wins.
                                                if (p.Name == paramDialog.ProfileName)
                                                {
                                                    selectedProfile = p;
                                                    break;
                                                }
                                            }
                                        }

                                        // The default mark is removed when the material changes
                                        // (compared with !=) or when the user did not ask for
                                        // default. remDefFlag records this so a failed save can
                                        // call SetAsDefault again.
                                        if (selectedProfile.Mat != selectedMaterial ||
                                            !paramDialog.SetProfileAsDefault)
                                        {
                                            profileSet.RemoveAsDefault(selectedProfile);
                                            remDefFlag = true;
                                        }

                                        // Each property is backed up right before it is
                                        // overwritten, so the catch block can put the profile
                                        // object back if SaveAll throws. A property added to the
                                        // profile needs a backup here and a matching restore in
                                        // the catch block.
                                        string backupName = selectedProfile.Name;
                                        selectedProfile.Name = paramDialog.ProfileName;

                                        double backupAngle = selectedProfile.Angle;
                                        selectedProfile.Angle = (double)mCustomUpDownAngle.Value;

                                        double backupDiameter = selectedProfile.Size;
                                        // The dialog's support pin size is stored in the profile's
                                        // Size property, and the restore below writes it back from
                                        // backupDiameter.
                                        selectedProfile.Size = (double)mCustomUpDownSupportPinSize.Value;

                                        double backupWidth = selectedProfile.Width;
                                        selectedProfile.Width = (double)mCustomUpDownSupportPinWidth.Value;

                                        int backupShapeType = selectedProfile.ShapeType;
                                        // The shape type is stored as the combo box index, so the
                                        // order of the comboBoxShapeType items defines the stored
                                        // values.
                                        selectedProfile.ShapeType = comboBoxShapeType.SelectedIndex;

                                        double backupDistToPrep = selectedProfile.DistToPrep;
                                        selectedProfile.DistToPrep = (double)mCustomUpDownDistToPrep.Value;

                                        bool backupIgnoreEquator = selectedProfile.IgnoreEquator;
                                        selectedProfile.IgnoreEquator = checkBoxIgnoreEquator.Checked;

                                        uint backupGroupSize = selectedProfile.GroupSize;
                                        // GroupSize is a uint on the profile, so the control value
                                        // is cast to uint here, while the params object above uses
                                        // an int.
                                        selectedProfile.GroupSize = (uint)mCustomUpDownGroupSize.Value;

                                        bool backupHonourPontics = selectedProfile.HonourPontics;
                                        // Here the value is read from checkBoxPontics directly,
                                        // while profiles built above take SupportPinHonourPontics.
                                        selectedProfile.HonourPontics = checkBoxPontics.Checked;

                                        Material backupMaterial = selectedProfile.Mat;
                                        selectedProfile.Mat = selectedMaterial;

                                        int backupCutDepthPercentage = selectedProfile.CutDepthPercentage;
                                        selectedProfile.CutDepthPercentage = (int)mCustomUpDownMillCut.Value;

                                        double backupCutSafetyDistToPart = selectedProfile.CutSafetyDistToPart;
                                        selectedProfile.CutSafetyDistToPart = (double)mCustomUpDownCutDist.Value;

                                        try
                                        {
                                            // Saving the set writes the changed profile object.
                                            profileSet.SaveAll();
                                        }
                                        catch (Exception e)
                                        {
                                            fmInterfaceBase.Globals.ShowMessageBox(
                                                e.Message,
                                                fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                                InformationBoxButtons.OK,
                                                InformationBoxIcon.Error
                                            );

                                            // The restore covers the same twelve properties that
                                            // were changed above, name and material included,
                                            // leaving the in-memory profile as it was before the
                                            // dialog.
                                            selectedProfile.Name = backupName;
                                            selectedProfile.Angle = backupAngle;
                                            selectedProfile.Size = backupDiameter;
                                            selectedProfile.Width = backupWidth;
                                            selectedProfile.ShapeType = backupShapeType;
                                            selectedProfile.DistToPrep = backupDistToPrep;
                                            selectedProfile.IgnoreEquator = backupIgnoreEquator;
                                            selectedProfile.GroupSize = backupGroupSize;
                                            selectedProfile.HonourPontics = backupHonourPontics;
                                            selectedProfile.CutDepthPercentage = backupCutDepthPercentage;
                                            selectedProfile.CutSafetyDistToPart = backupCutSafetyDistToPart;

                                            selectedProfile.Mat = backupMaterial;

                                            // SetAsDefault is called again only when
                                            // RemoveAsDefault was called above.
                                            if (remDefFlag)
                                            {
                                                profileSet.SetAsDefault(selectedProfile);
                                            }

                                            // profileSaved is still false here, so the caller sees
                                            // that nothing was saved.
                                            return profileSaved;
                                        }

                                        // Reached only when SaveAll did not throw.
                                        profileSaved = true;

                                        if (paramDialog.SetProfileAsDefault)
                                        {
                                            // The default mark is applied after the save, as in
                                            // the add branch.
                                            profileSet.SetAsDefault(selectedProfile);
                                        }
                                    }
                                }

                                // Create new ComboBox.Items
                                // ComboBox is on panel, so was disposed by panel.
                                GetConnectorProfiles(ActiveScrewChannelConnectorMode);
                                // The profile list is reloaded before the saved name is selected.
                                // This runs after every OK, including a declined overwrite, so the
                                // dialog's name ends up selected in the reloaded list either way.
                                comboBoxProfile.SelectedItem = paramDialog.ProfileName;
                            }
                            
                            else
                            {
                                // Clean up. Remove created profile.
                                if (createdNewConnectorProfile)
                                {
                                    // Only the temporary profile needs removing on cancel. An
                                    // existing profile was not changed before the dialog closed.
                                    profileSet.RemoveConnectorProfile(selectedProfile);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // This finally block runs on every exit, the early returns included. Setting
                    // the fields to null after disposing means a later Dispose of the panel skips
                    // the mComboboxMaterials unhook.
                    if (profileSet != null)
                    {
                        profileSet.Dispose();
                        profileSet = null;
                    }

                    // The material combo box and the text box are disposed here after each save
                    // attempt, so every call to SaveProfile creates new ones.
                    if (mComboboxMaterials != null)
                    {
                        mComboboxMaterials.Dispose();
                        mComboboxMaterials = null;
                    }

                    if (mTextBoxSelectedMaterial != null)
                    {
                        mTextBoxSelectedMaterial.Dispose();
                        mTextBoxSelectedMaterial = null;
                    }
                }

                // True only when one of the SaveAll calls returned normally.
                return profileSaved;
            }
            else
            {
                // Same flow as the connector branch, using sinter frame profiles. Parameters come
                // from the SinterFrame_ properties instead of the support pin controls, and the
                // list is reloaded with GetSinterFrameProfiles.
                SinterFrameProfile selectedProfile = null;
                // Created before the try so the finally block disposes it on every exit.
                SinterFrameProfileSet profileSet = new SinterFrameProfileSet();

                // The two flags mean the same here as in the connector branch: one marks a
                // temporary profile, the other is the return value.
                bool createdNewSinterFrameProfile = false,
                     profileSaved = false;

                try
                {
                    Material[] materials = null;

                    // A material already chosen on the panel limits the dialog to that material.
                    // Otherwise all materials are loaded.
                    if (mSelectedMaterial != null)
                    {
                        materials = new Material[] { mSelectedMaterial };
                    }
                    else
                    {
                        using (MaterialSet materialSet = new MaterialSet())
                        {
                            materials = materialSet.GetAll();
                        }
                    }

                    // Without any material no profile can be built, so the error is shown and
                    // false is returned.
                    if (materials.Length == 0)
                    {
                        fmInterfaceBase.Globals.ShowMessageBox(
                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_NoMaterial", "Cannot create profile: No materials have been defined."),
                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                            InformationBoxButtons.OK,
                            InformationBoxIcon.Error
                        );

                        return false;
                    }

                    // Sorting fixes the index order shared by the combo box names and the later
                    // materials[SelectedIndex] lookup.
                    Array.Sort(materials);

                    // The combo box index is used directly as an index into mSinterFrameProfiles,
                    // so the two must be in the same order.
                    if (mSinterFrameProfiles != null && mSinterFrameProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                    {
                        selectedProfile = mSinterFrameProfiles[comboBoxProfile.SelectedIndex];
                    }
                    else
                    {
                        // The temporary sinter frame profile takes the default name, the current
                        // SinterFrame_ values and the first sorted material.
                        selectedProfile = profileSet.CreateNewSinterFrameProfile(
                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_DefName", "NewProfile"),
                            SinterFrame_WallReducedHeight,
                            (double)SinterFrame_WallHeight,
                            SinterFrame_WallTopAlignPart,
                            (double)SinterFrame_WallTopOffset,
                            (double)SinterFrame_WallCenterOffset,
                            (double)SinterFrame_WallThickness,
                            (double)SinterFrame_BaseThickness,
                            (double)SinterFrame_BaseExtendedWidth,
                            (double)SinterFrame_SupportPlateThickness,
                            SinterFrame_AddBaseConnectors,
                            materials[0]
                        );

                        createdNewSinterFrameProfile = true;
                    }

                    string[] userDefinedProfileNames = null;

                    // The user-defined names are fetched only for an existing profile. For a
                    // temporary profile the argument stays null.
                    if (!createdNewSinterFrameProfile)
                    {
                        userDefinedProfileNames = GetUserDefinedSinterFrameProfiles();
                    }

                    // The dialog setup matches the connector branch: same sizes, same icon and
                    // same handler.
                    using (ParameterProfileDialog paramDialog = new ParameterProfileDialog(
                                    selectedProfile.Name, userDefinedProfileNames,
                                    (int)Math.Round(Globals.StandardDataPanelWidth),
                                    (int)Math.Round(fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth),
                                    0))
                    {
                        using (fmInterfaceBase.Globals.SetFormIcon(paramDialog, "save.bmp"))
                        {
                            paramDialog.ComboBoxProfileNameSelectedEvent += new ParameterProfileDialog.ComboBoxProfileNameSelected(paramDialog_ComboBoxProfileNameSelectedEvent);

                            // Set before the dialog is shown, so the name-selection handler sees
                            // this dialog's check box.
                            mCheckBoxDefault = paramDialog.CheckBoxDefault;

                            // Create new ComboBox for materials
                            string[] arrayMaterialNames = new string[materials.Length];

                            // Names are copied in sorted order so that combo box indexes match
                            // indexes into materials.
                            for (int index = 0; index < materials.Length; index++)
                            {
                                arrayMaterialNames[index] = materials[index].Name;
                            }

                            mComboboxMaterials = (ComboBox)paramDialog.DataPanel.CreateDataRow(
                                fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Material", "Material"),
                                "",
                                typeof(ComboBox),
                                arrayMaterialNames,
                                fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight,
                                true
                            );

                            // Preselection matches by the material's Name string.
                            mComboboxMaterials.SelectedItem = selectedProfile.Mat.Name;

                            // A single material cannot be changed, so the combo box is disabled
                            // and gets no handler.
                            if (materials.Length == 1)
                            {
                                mComboboxMaterials.Enabled = false;
                            }
                            else
                            {
                                // ComboBox materials - event handler for selected index changed
                                mComboboxMaterials.SelectedIndexChanged += new EventHandler(OnMaterials_SelectedIndexChanged);
                            }

                            // The read-only text box starts with the profile's material name.
                            mTextBoxSelectedMaterial = (TextBox)paramDialog.FilteringPanel.CreateDataRow(
                                "",
                                "",
                                typeof(TextBox),
                                selectedProfile.Mat.Name,
                                fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight,
                                true
                            );

                            mTextBoxSelectedMaterial.ReadOnly = true;

                            // Modal, so the following code runs only after the dialog closes.
                            DialogResult result = DialogUtil.ShowModalDialog(paramDialog, this);

                            if (result == DialogResult.OK)
                            {
                                // The index maps back to the sorted materials array that supplied
                                // the names.
                                Material selectedMaterial = materials[mComboboxMaterials.SelectedIndex];

                                // Add a new profile
                                if (!createdNewSinterFrameProfile && paramDialog.NewName)
                                {
                                    // Adding applies only to an existing profile with a new dialog
                                    // name. The new profile is built from the SinterFrame_ values
                                    // and the picked material, not copied from selectedProfile.
                                    SinterFrameProfile newProfile = profileSet.CreateNewSinterFrameProfile(
                                        paramDialog.ProfileName,
                                        SinterFrame_WallReducedHeight,
                                        (double)SinterFrame_WallHeight,
                                        SinterFrame_WallTopAlignPart,
                                        (double)SinterFrame_WallTopOffset,
                                        (double)SinterFrame_WallCenterOffset,
                                        (double)SinterFrame_WallThickness,
                                        (double)SinterFrame_BaseThickness,
                                        (double)SinterFrame_BaseExtendedWidth,
                                        (double)SinterFrame_SupportPlateThickness,
                                        SinterFrame_AddBaseConnectors,
                                        selectedMaterial
                                    );

                                    try
                                    {
                                        // The new profile is written by saving the profile set.
                                        profileSet.SaveAll();
                                    }
                                    catch (Exception e)
                                    {
                                        fmInterfaceBase.Globals.ShowMessageBox(
                                            e.Message,
                                            fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                            InformationBoxButtons.OK,
                                            InformationBoxIcon.Error
                                        );

                                        // A failed save takes the new profile out of the set and
                                        // returns false.
                                        profileSet.RemoveSinterFrameProfile(newProfile);
                                        return profileSaved;
                                    }

                                    profileSaved = true;

                                    if (paramDialog.SetProfileAsDefault)
                                    {
                                        // The default mark is set only after a successful save.
                                        profileSet.SetAsDefault(newProfile);
                                    }
                                }
                                else
                                {
                                    // A temporary profile is overwritten without asking. Only an
                                    // existing one needs confirmation.
                                    bool overwriteProfile = true;

                                    if (!createdNewSinterFrameProfile)
                                    {
                                        InformationBoxResult res;

                                        // The prompt uses the same string ID and English text as
                                        // the connector branch, with the name inserted as p1.
                                        using (LocString overwritePrompt = new LocString("Form_Operation_SetConnectors_SaveProf",
                                                       $"Overwrite connector profile '{paramDialog.ProfileName}' with the selected parameters?"))
                                        {
                                            overwritePrompt.InsertParameter("p1", paramDialog.ProfileName);

                                            using (LocString category = new LocString("Msg_Title_Warning",
                                                          "Warning"))
                                            {
                                                res = fmInterfaceBase.Globals.ShowMessageBox(
                                                    overwritePrompt.GetString(),
                                                    category.GetString(),
                                                    InformationBoxButtons.YesNo,
                                                    InformationBoxIcon.Warning
                                                );
                                            }
                                        }

                                        // Any answer other than Yes skips the overwrite. The list
                                        // is still reloaded and false is returned.
                                        if (res != InformationBoxResult.Yes)
                                        {
                                            overwriteProfile = false;
                                        }
                                    }

                                    if (overwriteProfile)
                                    {
                                        bool remDefFlag = false;

                                        // A different dialog name switches the target to the
                                        // profile in mSinterFrameProfiles with that name, and the
                                        // first match wins. Without a match the selected profile
                                        // is renamed.
                                        if (paramDialog.ProfileName != selectedProfile.Name)
                                        {
                                            // Get profile with current selected name
                                            foreach (SinterFrameProfile p in mSinterFrameProfiles)
                                            {
                                                if (p.Name == paramDialog.ProfileName)
                                                {
                                                    selectedProfile = p;
                                                    break;
                                                }
                                            }
                                        }

                                        // The default mark is removed when the material changes or
                                        // default was not requested. remDefFlag lets the catch
                                        // block call SetAsDefault again.
                                        if (selectedProfile.Mat != selectedMaterial ||
                                            !paramDialog.SetProfileAsDefault)
                                        {
                                            profileSet.RemoveAsDefault(selectedProfile);
                                            remDefFlag = true;
                                        }

                                        // Every property is backed up just before it is changed,
                                        // so a failed SaveAll can restore the profile. New
                                        // properties need both a backup and a restore.
                                        string backupName = selectedProfile.Name;
                                        selectedProfile.Name = paramDialog.ProfileName;

                                        bool backupWallReducedHeight = selectedProfile.WallReducedHeight;
                                        // The three flags are copied as they are, and the numeric
                                        // SinterFrame_ values are cast to double like the others
                                        // below.
                                        selectedProfile.WallReducedHeight = SinterFrame_WallReducedHeight;

                                        bool backupAddBaseConnectors = selectedProfile.AddBaseConnectors;
                                        selectedProfile.AddBaseConnectors = SinterFrame_AddBaseConnectors;

                                        bool backupWallTopAlignPart = selectedProfile.WallTopAlignPart;
                                        selectedProfile.WallTopAlignPart = SinterFrame_WallTopAlignPart;

                                        double backupWallHeight = selectedProfile.WallHeight;
                                        selectedProfile.WallHeight = (double)SinterFrame_WallHeight;

                                        double backupWallTopOffset = selectedProfile.WallTopOffset;
                                        selectedProfile.WallTopOffset = (double)SinterFrame_WallTopOffset;

                                        double backupWallCenterOffset = selectedProfile.WallCenterOffset;
                                        selectedProfile.WallCenterOffset = (double)SinterFrame_WallCenterOffset;

                                        double backupWallThickness = selectedProfile.WallThickness;
                                        selectedProfile.WallThickness = (double)SinterFrame_WallThickness;

                                        double backupBaseThickness = selectedProfile.BaseThickness;
                                        selectedProfile.BaseThickness = (double)SinterFrame_BaseThickness;

                                        double backupBaseExtendedWidth = selectedProfile.BaseExtendedWidth;
                                        selectedProfile.BaseExtendedWidth = (double)SinterFrame_BaseExtendedWidth;

                                        double backupSupportPlateThickness = selectedProfile.SupportPlateThickness;
                                        selectedProfile.SupportPlateThickness = (double)SinterFrame_SupportPlateThickness;

                                        Material backupMaterial = selectedProfile.Mat;
                                        // The material is changed last and restored separately in
                                        // the catch block.
                                        selectedProfile.Mat = selectedMaterial;

                                        try
                                        {
                                            // Saving the set writes the changed profile object.
                                            profileSet.SaveAll();
                                        }
                                        catch (Exception e)
                                        {
                                            fmInterfaceBase.Globals.ShowMessageBox(
                                                e.Message,
                                                fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                                InformationBoxButtons.OK,
                                                InformationBoxIcon.Error
                                            );

                                            // The catch block restores all twelve changed
                                            // properties, name and material included.
                                            selectedProfile.Name = backupName;
                                            selectedProfile.WallReducedHeight = backupWallReducedHeight;
                                            selectedProfile.AddBaseConnectors = backupAddBaseConnectors;
                                            selectedProfile.WallTopAlignPart = backupWallTopAlignPart;
                                            selectedProfile.WallHeight = backupWallHeight;
                                            selectedProfile.WallTopOffset = backupWallTopOffset;
                                            selectedProfile.WallCenterOffset = backupWallCenterOffset;
                                            selectedProfile.WallThickness = backupWallThickness;
                                            selectedProfile.BaseThickness = backupBaseThickness;
                                            selectedProfile.BaseExtendedWidth = backupBaseExtendedWidth;
                                            selectedProfile.SupportPlateThickness = backupSupportPlateThickness;

                                            selectedProfile.Mat = backupMaterial;
                                            
                                            // SetAsDefault is called again only when
                                            // RemoveAsDefault was called above.
                                            if (remDefFlag)
                                            {
                                                profileSet.SetAsDefault(selectedProfile);
                                            }

                                            // Returns false because profileSaved was not set.
                                            return profileSaved;
                                        }

                                        // Reached only when SaveAll returned normally.
                                        profileSaved = true;

                                        if (paramDialog.SetProfileAsDefault)
                                        {
                                            profileSet.SetAsDefault(selectedProfile);
                                        }
                                    }
                                }

                                // Create new ComboBox.Items
                                // ComboBox is on panel, so was disposed by panel.
                                GetSinterFrameProfiles();
                                // Runs after every OK, even when the overwrite was declined, so
                                // the dialog's name is selected in the reloaded list.
                                comboBoxProfile.SelectedItem = paramDialog.ProfileName;
                            }
                            
                            else
                            {
                                // Clean up. Remove created profile.
                                if (createdNewSinterFrameProfile)
                                {
                                    // Cancelling only needs to remove a temporary profile.
                                    // Existing profiles were left unchanged.
                                    profileSet.RemoveSinterFrameProfile(selectedProfile);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Disposes the set and the two dialog controls on every exit and clears the
                    // fields, so a later Dispose of the panel skips the combo box unhook.
                    if (profileSet != null)
                    {
                        profileSet.Dispose();
                        profileSet = null;
                    }

                    if (mComboboxMaterials != null)
                    {
                        mComboboxMaterials.Dispose();
                        mComboboxMaterials = null;
                    }

                    if (mTextBoxSelectedMaterial != null)
                    {
                        mTextBoxSelectedMaterial.Dispose();
                        mTextBoxSelectedMaterial = null;
                    }
                }

                // True only when a SaveAll call in this branch succeeded.
                return profileSaved;
            }
        }
        #endregion
        #endregion

        #region Events

        /// <summary>
        /// Builds a SetAllConnectorsForBlank command and runs it through
        /// CommandHandler.GetInstance(). The two branches differ in where the parameters and the
        /// generation profiles come from.
        /// </summary>
        private void buttonSetAllConnectors_Click(object sender, EventArgs e)
        {
            fmHyperDent.Commands.SetAllConnectorsForBlank cmd;
            // Profile values are used only when automatic mode is on and a profile is selected.
            // With automatic mode on but no profile, the manual SupportPin values are used.
            if (UseProfileAuto && SelectedConnectorProfile != null)
            {
                // The parameters are built from the selected profile, and
                // ConnectorGenerationProfiles is passed along with them.
                SuggestConnectorsParams cPParams = new SuggestConnectorsParams(SelectedConnectorProfile);
                cmd = new fmHyperDent.Commands.SetAllConnectorsForBlank(cPParams, ConnectorGenerationProfiles);

            }
            else
            {
                // The manual parameters come from the SupportPin properties rather than directly
                // from the controls, with the decimal values cast to double and the milling cut
                // cast to int.
                SuggestConnectorsParams cPParams = new SuggestConnectorsParams
                {
                    ShapeType = SupportPinShapeType,
                    Angle = (double)SupportPinAngle,
                    Diameter = (double)SupportPinDiameter,
                    Width = (double)SupportPinWidth,
                    DistToPrep = (double)SupportPinDistToPrep,
                    IgnoreEquator = SupportPinIgnoreEquator,
                    GroupSize = SupportPinGroupSize,
                    HonourPontics = SupportPinHonourPontics,
                    CutDepthPercentage = (int)SupportPinMillingCut,
                    CutSafetyDistToPart = (double)SupportPinCutDist
                };

                // An empty list, not null, is passed when no profile drives the generation.
                cmd = new fmHyperDent.Commands.SetAllConnectorsForBlank(cPParams, new List<ConnectorGenerationProfile>());
            }

            // The command is handed to the shared command handler instead of being run here.
            CommandHandler.GetInstance().CommandExe(cmd);
        }
        #endregion

        /// <summary>
        /// The parameter has the same name as the UseProfileAuto property and hides it, so inside
        /// this method the name refers to the argument. True disables the four parameter group
        /// boxes and false enables them.
        /// </summary>
        private void DisableAllComponents(bool UseProfileAuto)
        {
            groupBoxGenerals.Enabled = !UseProfileAuto;
            groupBoxSingleObjects.Enabled = !UseProfileAuto;
            groupBoxBridges.Enabled = !UseProfileAuto;
            groupBoxMillingCut.Enabled = !UseProfileAuto;
        }

        /// <summary>
        /// Toggles only the visibility of the set-all-connectors button. Its Click handler stays
        /// attached either way.
        /// </summary>
        private void ShowSetAllConnectorsButton(bool Show)
        {
            if (Show)
            {
                buttonSetAllConnectors.Show();
            }
            else
            {
                buttonSetAllConnectors.Hide();
            }
        }

        /// <summary>
        /// Disposes the designer components and detaches the panel's handlers from its controls
        /// before the base class disposes the panel. Each -= builds a new delegate, which still
        /// removes the subscription because delegates compare equal when their target and method
        /// match.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null when no designer components were created, hence the check.
                if (components != null)
                {
                    components.Dispose();
                }

                // Each control is checked for null before its handler is detached.
                if (mCustomUpDownAngle != null)
                {
                    mCustomUpDownAngle.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownAngle_ValueChanged);
                }

                if (mCustomUpDownSupportPinSize != null)
                {
                    mCustomUpDownSupportPinSize.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownSupportPinSize_ValueChanged);
                }

                if (mCustomUpDownDistToPrep != null)
                {
                    mCustomUpDownDistToPrep.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownDistToPrep_ValueChanged);
                }

                if (mCustomUpDownGroupSize != null)
                {
                    mCustomUpDownGroupSize.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownGroupSize_ValueChanged);
                }

                if (mCustomUpDownCutDist != null)
                {
                    mCustomUpDownCutDist.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownCutDist_ValueChanged);
                }

                if (mCustomUpDownMillCut != null)
                {
                    mCustomUpDownMillCut.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownMillCut_ValueChanged);
                }

                // The cut-depth handler is attached to the inner TrackBar's ValueChanged event, so
                // it is detached from that same inner control.
                if (mTrackBarCutDepth != null)
                {
                    mTrackBarCutDepth.TrackBar.ValueChanged -= new EventHandler(mTrackBarCutDepth_ValueChanged);
                }

                // SaveProfile's finally block sets this field to null, so this detach runs only
                // while the field still holds a combo box.
                if (mComboboxMaterials != null)
                {
                    mComboboxMaterials.SelectedIndexChanged -= new EventHandler(OnMaterials_SelectedIndexChanged);
                }

                if (radioButtonManualMode != null)
                {
                    radioButtonManualMode.CheckedChanged -= new EventHandler(radioButtonManualMode_CheckedChanged);
                }

                if (radioButtonTraverse != null)
                {
                    radioButtonTraverse.CheckedChanged -= new EventHandler(radioButtonTraverse_CheckedChanged);
                }

                if (radioButtonAutomaticMode != null)
                {
                    radioButtonAutomaticMode.CheckedChanged -= new EventHandler(radioButtonAutomaticMode_CheckedChanged);
                }

                if (buttonSetAllConnectors != null)
                {
                    buttonSetAllConnectors.Click -= new EventHandler(buttonSetAllConnectors_Click);
                }

                if (checkBoxPontics != null)
                {
                    checkBoxPontics.CheckedChanged -= new EventHandler(checkBoxPontics_CheckedChanged);
                }
            }

            // The base class disposal runs last, after all handlers have been detached.
            base.Dispose(disposing);
        }
    }
}
