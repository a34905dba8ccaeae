/*
 * Moves support structure and labeled tag profiles between stored profile objects and the panel's
 * controls, choosing which kind by the active tab page. SelectProfile copies the profile chosen in
 * comboBoxProfile into the controls and properties and then calls the matching Update method,
 * while SaveProfile goes the other way and hands off to SaveSupportStructureProfile or
 * SaveLabeledTagProfile. Saving a support structure profile opens a ParameterProfileDialog. Its
 * default check box and material controls are kept in the fields mCheckBoxDefault,
 * mComboboxMaterials and mTextBoxSelectedMaterial, so the two event handlers below can update them
 * while the dialog is open. The profile set is written with SaveAll, and a failed write undoes the
 * in-memory change before returning.
 */
using System;
using System.Windows.Forms;

using velteZo;

using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.CalculationInfo;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.PreviewWindow;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;

using InfoBox;

using fmPrintDocument;

using Sylenix.Utils;
using Sylenix.GL;
using Sylenix.Dental;
using System.Text;
using System.Collections.Generic;

namespace fmHyperDent.Operations.LaserSintering
{
	/// <summary>
	/// Class OperationSupportStructurePanel
	/// </summary>
	public partial class OperationSupportStructurePanel : OperationBasePanel
	{
        /// <summary>
        /// Loads the profile selected in comboBoxProfile into the panel, using the same combo index
        /// for either profile array depending on which tab is active. If the array is null or
        /// empty, or nothing is selected, nothing changes and no Update method is called.
        /// </summary>
        protected override void SelectProfile()
        {
            if (tabControl.SelectedTab.Name == tabPageSupportStructure.Name)
            {
                if (mSupportStructureProfiles != null && mSupportStructureProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                {
                    // The combo index is used directly as the array index, so the combo items must
                    // be in the same order as the array.
                    SLMSupportStructureProfile ssp = mSupportStructureProfiles[comboBoxProfile.SelectedIndex];

                    // Each double is cast to decimal because the up-down controls hold decimal
                    // values.
                    mCustomUpDownPinDiameter.Value = (decimal)ssp.PinDiameter;
                    mCustomUpDownConDiameter.Value = (decimal)ssp.ConDiameter;
                    mCustomUpDownConHighness.Value = (decimal)ssp.ConHighness;
                    mCustomUpDownConGoInside.Value = (decimal)ssp.ConGoInside;
                    mCustomUpDownBarDiameter.Value = (decimal)ssp.BarDiameter;
                    mCustomUpDownBarDistance.Value = (decimal)ssp.BarDistance;
                    mCustomUpDownBarZOffset.Value = (decimal)ssp.BarZOffset;
                    mCustomUpDownPinSegmentAngle.Value = (decimal)ssp.PinSegmentAngle;
                    mCustomUpDownMaximumAngle.Value = (decimal)ssp.MaximumAngle;
                    mCustomUpDownSafetyOffset.Value = (decimal)ssp.SafetyOffset;
                    mCustomUpDownBorderLength.Value = (decimal)ssp.BorderLength;
                    mCustomUpDownInnerDistance.Value = (decimal)ssp.InnerDistance;
                    mCustomUpDownMinimalDistance.Value = (decimal)ssp.MinimalDistance;
                    mCustomUpDownDistToPrep.Value = (decimal)ssp.DistToPrep;

                    // The profile's generation profiles are copied into a new list, so later edits
                    // to the list do not change the array returned here.
                    SLMSupportStructureGenerationProfile[] sgps = ssp.GetAllSLMSupportStructureGenerationProfiles();
                    // A null result becomes an empty list, so SupportStructureGenerationProfiles
                    // is never left null after a selection.
                    if(sgps != null) SupportStructureGenerationProfiles = new List<SLMSupportStructureGenerationProfile>(sgps);
                    else SupportStructureGenerationProfiles = new List<SLMSupportStructureGenerationProfile>(0);

                    SupportStructureSelectedProfile = ssp;

                    // The update is called last, after every control and the selected profile
                    // already hold the new values.
                    UpdateSupportStructureParameters();
                }
            }
            else if (tabControl.SelectedTab.Name == tabPageLabeledTag.Name)
            {
                if (mLabeledTagProfiles != null && mLabeledTagProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                {
                    LabeledTagProfile ltp = mLabeledTagProfiles[comboBoxProfile.SelectedIndex];

                    // Any ContentType other than PartName, including values added later, falls
                    // back to the order number text.
                    switch (ltp.ContentType)
                    {
                        case TagContentType.OrderNumber:
                            ContentType = textContent_OrderNumber;
                            break;

                        case TagContentType.PartName:
                            ContentType = textContent_PartName;
                            break;

                        default:
                            ContentType = textContent_OrderNumber;
                            break;
                    }

                    // Likewise, any pattern other than Suffix falls back to the prefix text.
                    switch (ltp.ContentPattern)
                    {
                        case TagContentPattern.Prefix:
                            ContentPattern = textPattern_Prefix;
                            break;

                        case TagContentPattern.Suffix:
                            ContentPattern = textPattern_Suffix;
                            break;

                        default:
                            ContentPattern = textPattern_Prefix;
                            break;
                    }

                    ContentMaxChars = ltp.ContentMaxChars;
                    FontType = ltp.FontType;
                    OutlineClosed = ltp.OutlineClosed;
                    TextHeight = (decimal)ltp.TextHeight;
                    TextDepth = (decimal)ltp.TextDepth;
                    PartDistance = (decimal)ltp.PartDistance;
                    PlaneThickness = (decimal)ltp.PlaneThickness;
                    PlaneSlope = (decimal)ltp.PlaneSlope;
                    // The stored count is reduced by one before it is assigned, so a profile with
                    // 3 connectors sets ConnectorCount to 2.
                    ConnectorCount = (int)ltp.ConnectorCount - 1;
                    ConnectorRadius = (decimal)ltp.ConnectorRadius;
                    ConnectorSlope = (decimal)ltp.ConnectorSlope;
                    MaximumAngle2 = (decimal)ltp.MaxAngle;
                    Offset = (decimal)ltp.SafetyOffset;
                    DistToPrep2 = (decimal)ltp.DistToPrep;

                    LabeledTagSelectedProfile = ltp;

                    // As on the other tab, the update runs only after all properties and
                    // LabeledTagSelectedProfile are set.
                    UpdateLabeledTagParameters();
                }
            }
        }

        /// <summary>
        /// Attached only when the dialog offers more than one material. It mirrors the combo's
        /// chosen name into the read-only text box, so that box always shows the current choice.
        /// </summary>
        private void mComboboxMaterials_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mTextBoxSelectedMaterial != null && mComboboxMaterials.SelectedItem != null)
            {
                mTextBoxSelectedMaterial.Text = mComboboxMaterials.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Raised by the dialog when a profile name is picked. It ticks the dialog's default check
        /// box only if that profile is one of the set's defaults. selectedIndex is used directly on
        /// the profile array of the active tab, so it must line up with that array.
        /// </summary>
        private void paramDialog_ComboBoxProfileNameSelectedEvent(int selectedIndex)
        {
            if (tabControl.SelectedTab.Name == tabPageSupportStructure.Name)
            {
                SLMSupportStructureProfile theProfile = mSupportStructureProfiles[selectedIndex];
                // For a null entry the method returns before touching the check box, so the
                // previous tick state stays.
                if (theProfile == null)
                    return;

                // mCheckBoxDefault is only assigned once a save dialog has been built, so it may
                // still be null here.
                if (mCheckBoxDefault != null)
                {
                    mCheckBoxDefault.Checked = false;
                    // A new set is created just to ask IsADefault and is not disposed here.
                    SLMSupportStructureProfileSet sspSet = new SLMSupportStructureProfileSet();
                    if (sspSet.IsADefault(theProfile))
                    {
                        mCheckBoxDefault.Checked = true;
                    }
                }
            }
            else if (tabControl.SelectedTab.Name == tabPageLabeledTag.Name)
            {
                LabeledTagProfile theProfile = mLabeledTagProfiles[selectedIndex];
                if (theProfile == null)
                    return;

                if (mCheckBoxDefault != null)
                {
                    mCheckBoxDefault.Checked = false;
                    LabeledTagProfileSet ltSet = new LabeledTagProfileSet();
                    if (ltSet.IsADefault(theProfile))
                    {
                        mCheckBoxDefault.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches to the save method for the active tab. Its own result is always false,
        /// whatever the save method returns, and with any other tab nothing is saved.
        /// </summary>
        protected override bool SaveProfile()
        {
            if (tabControl.SelectedTab.Name == tabPageSupportStructure.Name)
            {
                SaveSupportStructureProfile();
            }
            else if (tabControl.SelectedTab.Name == tabPageLabeledTag.Name)
            {
                SaveLabeledTagProfile();
            }

            return false;
        }

        /// <summary>
        /// Returns true only after a SaveAll call has succeeded. sSave marks the case where no
        /// profile was selected, so a new profile is created in sSSpSet before the dialog opens and
        /// must be removed again if the user cancels.
        /// </summary>
        private bool SaveSupportStructureProfile()
        {
            SLMSupportStructureProfile sSSp = null;
            SLMSupportStructureProfileSet sSSpSet = new SLMSupportStructureProfileSet();
            bool sSave = false;
            bool sResult = false;

            try
            {
                // get material profile
                Material[] matProfs = null;
                // With a material already selected on the panel, only that one is offered. This
                // makes the material combo read-only later, because it then has a single entry.
                if (mSelectedMaterial != null)
                {
                    matProfs = new Material[1] { mSelectedMaterial };
                }
                else
                {
                    // The material set is disposed once GetAll has returned its array, and only
                    // the array is used afterwards.
                    using (MaterialSet matSet = new MaterialSet())
                    {
                        matProfs = matSet.GetAll();
                    }
                }
                // Without any material no profile can be made, so the user is told and false is
                // returned before any dialog is shown.
                if (matProfs == null || matProfs.Length <= 0)
                {
                    Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_NoMaterial", "Cannot create profile: No materials have been defined."),
                        new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
                    return sResult;
                }
                // Array.Sort needs Material to be comparable. The sorted order is what the
                // material combo shows and what its SelectedIndex later indexes.
                Array.Sort(matProfs);

                // if a Profile has already been selected from List, do not save again, but just
                // overwrite the parameters
                if (mSupportStructureProfiles != null && mSupportStructureProfiles.Length > 0 && comboBoxProfile.SelectedIndex > -1)
                {
                    // An existing profile is only picked here. The control values are copied into
                    // it after the dialog, once the user has confirmed.
                    sSSp = mSupportStructureProfiles[comboBoxProfile.SelectedIndex];
                }
                else
                {
                    // With no selection, a new profile is built from the current control values
                    // under the translated default name. mSelectedMaterial may be null at this
                    // point.
                    SLMSupportStructureProfileParams sSSPParams = new SLMSupportStructureProfileParams();
                    sSSPParams.PinDiameter = (double)mCustomUpDownPinDiameter.Value;
                    sSSPParams.ConDiameter = (double)mCustomUpDownConDiameter.Value;
                    sSSPParams.ConHighness = (double)mCustomUpDownConHighness.Value;
                    sSSPParams.ConGoInside = (double)mCustomUpDownConGoInside.Value;
                    sSSPParams.BarDiameter = (double)mCustomUpDownBarDiameter.Value;
                    sSSPParams.BarDistance = (double)mCustomUpDownBarDistance.Value;
                    sSSPParams.BarZOffset = (double)mCustomUpDownBarZOffset.Value;
                    sSSPParams.PinSegmentAngle = (double)mCustomUpDownPinSegmentAngle.Value;
                    sSSPParams.MaximumAngle = (double)mCustomUpDownMaximumAngle.Value;
                    sSSPParams.SafetyOffset = (double)mCustomUpDownSafetyOffset.Value;
                    sSSPParams.BorderLength = (double)mCustomUpDownBorderLength.Value;
                    sSSPParams.InnerDistance = (double)mCustomUpDownInnerDistance.Value;
                    sSSPParams.MinimalDistance = (double)mCustomUpDownMinimalDistance.Value;
                    sSSPParams.DistToPrep = (double)mCustomUpDownDistToPrep.Value;

                    sSSp = sSSpSet.CreateNewSLMSupportStructureProfile(MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_DefName", "NewProfile"), true, mSelectedMaterial, sSSPParams);
                    sSave = true;
                }

                // The dialog gets the user-defined profile names only when an existing profile is
                // being edited. For a freshly created profile it gets null.
                string[] sstrNames = null;
                if (!sSave)
                {
                    sstrNames = GetUserDefinedSupportStructureProfiles();
                }

                using (ParameterProfileDialog dlg = new ParameterProfileDialog(sSSp.Name, sstrNames, (int)Math.Round(Globals.StandardDataPanelWidth), (int)Math.Round(Globals.StandardDataPanelLabelColumnWidth), 0))
                {
                    using (Globals.SetFormIcon(dlg, "save"))
                    {
                        // Hooking this event lets the dialog's default check box follow whichever
                        // name the user picks.
                        dlg.ComboBoxProfileNameSelectedEvent += paramDialog_ComboBoxProfileNameSelectedEvent;

                        // Storing the dialog's check box lets
                        // paramDialog_ComboBoxProfileNameSelectedEvent reach it while the modal
                        // dialog runs.
                        mCheckBoxDefault = dlg.CheckBoxDefault;

                        string[] matNames = new string[(matProfs != null) ? matProfs.Length : 0];
                        if (matProfs != null)
                        {
                            for (int i = 0; i < matProfs.Length; i++)
                            {
                                matNames[i] = matProfs[i].Name;
                            }
                        }

                        // The material row is filled from the sorted matProfs names, so combo
                        // index i always names matProfs[i].
                        mComboboxMaterials = (ComboBox)dlg.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Material", "Material"), "", typeof(ComboBox), matNames, (float)Globals.StandardCustomTableLayoutPanelRowHeight, true);
                        // The profile's current material is preselected by name. With no material,
                        // the combo starts without a selection and the fallback below decides.
                        if (sSSp.Mat != null)
                        {
                            mComboboxMaterials.SelectedItem = sSSp.Mat.Name;
                        }
                        // With a single material there is nothing to choose, so the combo is
                        // disabled and no change handler is attached.
                        if (matProfs.Length <= 1)
                        {
                            mComboboxMaterials.Enabled = false;
                        }
                        else
                        {
                            mComboboxMaterials.SelectedIndexChanged += new EventHandler(mComboboxMaterials_SelectedIndexChanged);
                        }
                        // The text box starts with the profile's material name, or empty text, and
                        // is read-only so only the combo handler changes it.
                        mTextBoxSelectedMaterial = (TextBox)dlg.FilteringPanel.CreateDataRow("", "", typeof(TextBox), (sSSp.Mat != null) ? sSSp.Mat.Name : string.Empty, (float)Globals.StandardCustomTableLayoutPanelRowHeight, true);
                        mTextBoxSelectedMaterial.ReadOnly = true;

                        DialogResult sDResult = DialogUtil.ShowModalDialog(dlg, this);
                        if (sDResult == DialogResult.OK)
                        {
                            // SelectedIndex indexes matProfs directly. This relies on the combo
                            // items being built from the same sorted array in the same order.
                            // Without a selection, the only material is used, or else the profile keeps its own.
                            Material newMat = (mComboboxMaterials.SelectedIndex > -1) ? matProfs[mComboboxMaterials.SelectedIndex] : ((matProfs.Length == 1) ? matProfs[0] : sSSp.Mat);

                            // An existing profile was selected but the user typed a new name, so a
                            // separate profile is created from the control values with the chosen
                            // material and the selected one is left unchanged.
                            if (!sSave && dlg.NewName) // new name
                            {
                                SLMSupportStructureProfileParams sSSPParams = new SLMSupportStructureProfileParams();

                                sSSPParams.PinDiameter = (double)mCustomUpDownPinDiameter.Value;
                                sSSPParams.ConDiameter = (double)mCustomUpDownConDiameter.Value;
                                sSSPParams.ConHighness = (double)mCustomUpDownConHighness.Value;
                                sSSPParams.ConGoInside = (double)mCustomUpDownConGoInside.Value;
                                sSSPParams.BarDiameter = (double)mCustomUpDownBarDiameter.Value;
                                sSSPParams.BarDistance = (double)mCustomUpDownBarDistance.Value;
                                sSSPParams.BarZOffset = (double)mCustomUpDownBarZOffset.Value;
                                sSSPParams.PinSegmentAngle = (double)mCustomUpDownPinSegmentAngle.Value;
                                sSSPParams.MaximumAngle = (double)mCustomUpDownMaximumAngle.Value;
                                sSSPParams.SafetyOffset = (double)mCustomUpDownSafetyOffset.Value;
                                sSSPParams.BorderLength = (double)mCustomUpDownBorderLength.Value;
                                sSSPParams.InnerDistance = (double)mCustomUpDownInnerDistance.Value;
                                sSSPParams.MinimalDistance = (double)mCustomUpDownMinimalDistance.Value;
                                sSSPParams.DistToPrep = (double)mCustomUpDownDistToPrep.Value;

                                SLMSupportStructureProfile sNewSSp = sSSpSet.CreateNewSLMSupportStructureProfile(dlg.ProfileName, true, newMat, sSSPParams);
                                try
                                {
                                    // If writing fails, the just-created profile is taken out of
                                    // the set again, so the set matches what was stored, and false
                                    // is returned.
                                    sSSpSet.SaveAll();
                                }
                                catch (Exception ex)
                                {
                                    Globals.ShowMessageBox(ex.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
                                    sSSpSet.RemoveSLMSupportStructureProfile(sNewSSp);
                                    return sResult;
                                }
                                sResult = true;

                                // The profile is made the default only after the save has
                                // succeeded.
                                if (dlg.SetProfileAsDefault)
                                {
                                    sSSpSet.SetAsDefault(sNewSSp);
                                }
                            }
                            else // save
                            {
                                // Reached either for a freshly created profile or for an overwrite
                                // under the same name. Only the overwrite asks the user to confirm
                                // first, and any answer other than Yes stops the save while the
                                // list is still reloaded below.
                                bool sProceed = true;

                                if (!sSave)
                                {
                                    InformationBoxResult ibres;
                                    using (LocString txt = new LocString("Form_Operation_SupportStructure_SaveProf", string.Format("Overwrite support structure profile '{0}' with the selected parameters?", dlg.ProfileName)))
                                    {
                                        txt.InsertParameter("p1", dlg.ProfileName);
                                        using (LocString title = new LocString("Msg_Title_Warning", "Warning"))
                                        {
                                            ibres = Globals.ShowMessageBox(txt.GetString(), new object[] { title.GetString(), InformationBoxButtons.YesNo, InformationBoxIcon.Question });
                                        }
                                    }
                                    if (ibres != InformationBoxResult.Yes)
                                    {
                                        sProceed = false;
                                    }
                                }
                                if (sProceed)
                                {
                                    // If the typed name differs from the target's name and matches
                                    // another profile in mSupportStructureProfiles, that profile
                                    // becomes the target instead. This also applies to a freshly
                                    // created profile.
                                    if (dlg.ProfileName != sSSp.Name && mSupportStructureProfiles != null) // find selected Profile
                                    {
                                        foreach (SLMSupportStructureProfile msspp in mSupportStructureProfiles)
                                        {
                                            if (msspp.Name == dlg.ProfileName)
                                            {
                                                sSSp = msspp;
                                                break;
                                            }
                                        }
                                    }

                                    bool sRestoreDefault = false;
                                    // The default flag is cleared when the material changes or the
                                    // user unticked default. sRestoreDefault records this so the
                                    // failure path below can call SetAsDefault again.
                                    if ((sSSp.Mat != newMat) || !dlg.SetProfileAsDefault)
                                    {
                                       sSSpSet.RemoveAsDefault(sSSp);

                                        sRestoreDefault = true;
                                    }

                                    // Every field is copied before being overwritten, so that a
                                    // failed SaveAll can put the profile object back as it was.
                                    string tempName = sSSp.Name;
                                    double tempPinDiameter = sSSp.PinDiameter; 
                                    double tempConDiameter = sSSp.ConDiameter; 
                                    double tempConHighness = sSSp.ConHighness; 
                                    double tempConGoInside = sSSp.ConGoInside; 
                                    double tempBarDiameter = sSSp.BarDiameter; 
                                    double tempBarDistance = sSSp.BarDistance; 
                                    double tempBarZOffset = sSSp.BarZOffset; 
                                    double tempPinSegmentAngle = sSSp.PinSegmentAngle; 
                                    double tempMaximumAngle = sSSp.MaximumAngle; 
                                    double tempSafetyOffset = sSSp.SafetyOffset; 
                                    double tempBorderLength = sSSp.BorderLength; 
                                    double tempInnerDistance = sSSp.InnerDistance; 
                                    double tempMinimalDistance = sSSp.MinimalDistance;
                                    double tempDistToPrep = sSSp.DistToPrep;
                                    Material tempMat = sSSp.Mat;

                                    // The profile takes the dialog's name, all current control
                                    // values and the chosen material.
                                    sSSp.Name = dlg.ProfileName;
                                    sSSp.PinDiameter = (double)mCustomUpDownPinDiameter.Value;
                                    sSSp.ConDiameter = (double)mCustomUpDownConDiameter.Value;
                                    sSSp.ConHighness = (double)mCustomUpDownConHighness.Value;
                                    sSSp.ConGoInside = (double)mCustomUpDownConGoInside.Value;
                                    sSSp.BarDiameter = (double)mCustomUpDownBarDiameter.Value;
                                    sSSp.BarDistance = (double)mCustomUpDownBarDistance.Value;
                                    sSSp.BarZOffset = (double)mCustomUpDownBarZOffset.Value;
                                    sSSp.PinSegmentAngle = (double)mCustomUpDownPinSegmentAngle.Value;
                                    sSSp.MaximumAngle = (double)mCustomUpDownMaximumAngle.Value;
                                    sSSp.SafetyOffset = (double)mCustomUpDownSafetyOffset.Value;
                                    sSSp.BorderLength = (double)mCustomUpDownBorderLength.Value;
                                    sSSp.InnerDistance = (double)mCustomUpDownInnerDistance.Value;
                                    sSSp.MinimalDistance = (double)mCustomUpDownMinimalDistance.Value;
                                    sSSp.DistToPrep = (double)mCustomUpDownDistToPrep.Value;
                                    sSSp.Mat = newMat;

                                    try
                                    {
                                        sSSpSet.SaveAll();
                                    }
                                    catch (Exception ex)
                                    {
                                        // On failure the error is shown, each saved value is
                                        // written back, and the method returns false without
                                        // reloading the profile list.
                                        Globals.ShowMessageBox(ex.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });

                                        sSSp.Name = tempName;
                                        sSSp.PinDiameter = tempPinDiameter;
                                        sSSp.ConDiameter = tempConDiameter;
                                        sSSp.ConHighness = tempConHighness;
                                        sSSp.ConGoInside = tempConGoInside;
                                        sSSp.BarDiameter = tempBarDiameter;
                                        sSSp.BarDistance = tempBarDistance;
                                        sSSp.BarZOffset = tempBarZOffset;
                                        sSSp.PinSegmentAngle = tempPinSegmentAngle;
                                        sSSp.MaximumAngle = tempMaximumAngle;
                                        sSSp.SafetyOffset = tempSafetyOffset;
                                        sSSp.BorderLength = tempBorderLength;
                                        sSSp.InnerDistance = tempInnerDistance;
                                        sSSp.MinimalDistance = tempMinimalDistance;
                                        sSSp.DistToPrep = tempDistToPrep;
                                        sSSp.Mat = tempMat;

                                        if (sRestoreDefault)
                                        {
                                            sSSpSet.SetAsDefault(sSSp);
                                        }

                                        return sResult;
                                    }
                                    sResult = true;
                                    // As in the new-name branch, the default flag is set only
                                    // after a successful write.
                                    if (dlg.SetProfileAsDefault)
                                    {
                                        sSSpSet.SetAsDefault(sSSp);
                                    }
                                }
                            }
                            // The profile list is reloaded so the saved or renamed profile appears
                            // in comboBoxProfile, and it is then selected by the name from the
                            // dialog.
                            GetProfiles();

                            comboBoxProfile.SelectedItem = dlg.ProfileName;
                        }
                        else // user cancels: if new profile was just created, remove it
                        {
                            // On cancel only a profile created before the dialog is removed. An
                            // existing profile was not modified before this point, so it needs no
                            // undo.
                            if (sSave)
                            {
                                sSSpSet.RemoveSLMSupportStructureProfile(sSSp);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so the profile set is always
                // disposed once this method is done with it.
                if (sSSpSet != null)
                {
                    sSSpSet.Dispose();
                    sSSpSet = null;
                }
            }
            return sResult;
        }
    }
}
