/*
 * Keeps the connector panel's controls in step with stored connector and sinter-frame profiles,
 * and reacts to edits and mode changes. LoadProfileSettings reads the global flags and the part's
 * material, then GetProfiles chooses the connector or sinter-frame loader from the selected tab.
 * Each loader filters and sorts the profiles, lists their names in comboBoxProfile, and keeps
 * mConnectorProfiles or mSinterFrameProfiles in the same order, so SelectProfile and the dialog
 * handler can index them by the combo's SelectedIndex. The numeric property setters detach their
 * value-changed handlers while writing, so loading a whole profile ends in one explicit
 * UpdateCommandParameters or UpdateSinteringFrameParameters call. The mode radio buttons swap the
 * picture, set which controls are enabled and start the matching command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

using Sylenix.fmPlatform;
using Sylenix.fmAppBase;
using Sylenix.fmGeo3;
using Sylenix.Dental;
using Sylenix.fmUtils;
using Sylenix.fmIPC;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Controllers;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Databases;
using fmHyperDentBase.Databases;


namespace fmHyperDent
{
	/// <summary>
	/// Loads and confirms parameters for building connectors
	/// </summary>
	public partial class OperationConnectorPanel : fmInterfaceBase.OperationBasePanel
	{
        #region properties

        /// <summary>
        /// Supportpin dialog : Distance to preparation
        /// </summary>
        private decimal SupportPinDistToPrep
        {
            get
            {
                return mCustomUpDownDistToPrep.Value;
            }
            set
            {
                // The handler is detached so that a value written from code does not call
                // UpdateCommandParameters. It is attached again right after, and the caller pushes
                // the parameters once when all fields are written.
                mCustomUpDownDistToPrep.ValueChangedEvent -= mCustomUpDownDistToPrep_ValueChanged;
                mCustomUpDownDistToPrep.Value = value;
                mCustomUpDownDistToPrep.ValueChangedEvent += mCustomUpDownDistToPrep_ValueChanged;
            }
		}
			
        /// <summary>
		/// Supportpin dialog : Flag if the equator should be ignored
		/// </summary>
		private bool SupportPinIgnoreEquator
		{
			get
            {
                    // This setter and its neighbours do not detach anything, so a change to
                    // Checked can raise the checkbox's CheckedChanged event.
                    return this.checkBoxIgnoreEquator.Checked;
            }
            set
            {
                this.checkBoxIgnoreEquator.Checked = value;
            }
		}
			
		/// <summary>
		/// Supportpin dialog : millcut depth 
		/// </summary>
		private uint SupportPinMillingCut
        {
			get 
            { 
                // The cast drops any fraction, so an up-down value of 37.6 is read as 37.
                return ((uint)(this.mCustomUpDownMillCut.Value));
            }
            set 
            {
                mCustomUpDownMillCut.ValueChangedEvent -= mCustomUpDownMillCut_ValueChanged;
                // The up-down and the track bar are written while the up-down handler is detached.
                // If the track bar's change handler writes the up-down back,
                // mCustomUpDownMillCut_ValueChanged is not re-entered.
                this.mCustomUpDownMillCut.Value = value;
                // The (int) cast is exact for any uint up to int.MaxValue. The track bar handler
                // clamps the value to 0..100 again when it runs.
                mTrackBarCutDepth.TrackBar.Value = (int)value;
                mCustomUpDownMillCut.ValueChangedEvent += mCustomUpDownMillCut_ValueChanged;
            }
		}

        /// <summary>
        /// Supportpin dialog : milling cut safety distance 
        /// </summary>
        private decimal SupportPinCutDist
        {
            get
            {
                return this.mCustomUpDownCutDist.Value;
            }
            set
            {
                // This works the same way as the distance setter: the write does not call
                // UpdateCommandParameters, and the caller decides when to push the parameters.
                mCustomUpDownCutDist.ValueChangedEvent -= mCustomUpDownCutDist_ValueChanged;
                this.mCustomUpDownCutDist.Value = value;
                mCustomUpDownCutDist.ValueChangedEvent += mCustomUpDownCutDist_ValueChanged;
            }
        }
			
		/// <summary>
		/// Flag for honouring pontics. Unlike the numeric setters, it leaves CheckedChanged
		/// attached, so a real change reaches checkBoxPontics_CheckedChanged.
		/// </summary>
		private bool SupportPinHonourPontics
        {
            get
            {
                return this.checkBoxPontics.Checked; 
            }
            set 
            { 
                this.checkBoxPontics.Checked = value; 
            }
        }

		/// <summary>
		/// determines the group size of a supportpin
		/// </summary>
		private uint SupportPinGroupSize
        {
			get
            {
                // The cast truncates the fraction. For example, an up-down value of 3.9 gives a
                // group size of 3.
                return (uint)(this.mCustomUpDownGroupSize.Value);
            }
            set
            {
                mCustomUpDownGroupSize.ValueChangedEvent -= mCustomUpDownGroupSize_ValueChanged;
                // Converting uint to decimal is always exact, so the value shown equals the value
                // passed in.
                this.mCustomUpDownGroupSize.Value = (decimal)value;
                mCustomUpDownGroupSize.ValueChangedEvent += mCustomUpDownGroupSize_ValueChanged;
            }
		}


        #region events

        /// <summary>
        /// event that is fired when an angle value changes
        /// </summary>
        private void mCustomUpDownAngle_ValueChanged()
        {
            // Every numeric edit goes straight to UpdateCommandParameters, so the parameters are
            // refreshed after each single change, not in a batch.
            UpdateCommandParameters();
        }
        /// <summary>
        /// event that is fired when a supportpin size value changes
        /// </summary>
        private void mCustomUpDownSupportPinSize_ValueChanged()
        {
            UpdateCommandParameters();
        }

        /// <summary>
        /// event that is fired when a supportpin width value changes
        /// </summary>
        private void mCustomUpDownSupportPinWidth_ValueChanged()
        {
            UpdateCommandParameters();
        }

        /// <summary>
        /// event that is fired when a distance to preparation value changes
        /// </summary>
        private void mCustomUpDownDistToPrep_ValueChanged()
        {
            UpdateCommandParameters();
        }	
        
        /// <summary>
        /// event that is fired when a value changes
        /// </summary>
        private void mCustomUpDownMillCut_ValueChanged()
        {
            // trackBarValueChanging is true only while mTrackBarCutDepth_ValueChanged is writing
            // this up-down. In that case the track bar already holds the value, and copying it
            // back would start a loop.
            if (!trackBarValueChanging)
            {
                // This handler is detached while the track bar is written. If the track bar event
                // writes the same value back synchronously, it does not call this method again.
                // For example, typing 40 sets the track bar to 40 once.
                mCustomUpDownMillCut.ValueChangedEvent -= this.mCustomUpDownMillCut_ValueChanged;
                this.mTrackBarCutDepth.TrackBar.Value = (int)this.mCustomUpDownMillCut.Value;
                mCustomUpDownMillCut.ValueChangedEvent += this.mCustomUpDownMillCut_ValueChanged;
            }
            // This runs in both branches. When the change started at the track bar, this is the
            // only parameter update for it.
            UpdateCommandParameters();
        }

        /// <summary>
        /// event that is fired when a group size value changes
        /// </summary>
        private void mCustomUpDownGroupSize_ValueChanged()
        {
            UpdateCommandParameters();
        }
        /// <summary>
        /// event that is fired when a value changes
        /// </summary>
        private void mCustomUpDownCutDist_ValueChanged()
        {
            UpdateCommandParameters();
        }

        /// <summary>
        /// event that is fired when an automatic mode is chosen
        /// </summary>
        private void radioButtonAutomaticMode_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged on both the button being unchecked and the one
            // being checked. The Checked test makes only the newly selected mode do the work.
            if (this.radioButtonAutomaticMode.Checked == true)
            {
                
                if (Globals.imBmpOperationConnectors_auto != null)
                {
                    this.pictureBoxConnectors.Image = Globals.imBmpOperationConnectors_auto;
                }
                // Automatic mode is the only mode that shows the set-all button. The enabled state
                // of the controls follows UseProfileAuto, not a fixed false.
                this.ShowSetAllConnectorsButton(true);
                this.DisableAllComponents(this.UseProfileAuto);
                this.EnableProfileAutoCheckbox(true);
                    
                // countGenerationProfiles is computed here but plays no part in the checkbox
                // decision below.
                int countProfiles = comboBoxProfile.Items.Count;
                int countGenerationProfiles = 0;
                if (this.ConnectorGenerationProfiles != null)
                    countGenerationProfiles = this.ConnectorGenerationProfiles.Count;
                    // The profile-auto box is checked only when the setting is on and at least one
                    // profile is listed. If a material has no profiles, the combo has 0 items and
                    // the box stays unchecked even with the setting on.
                    SetProfileAutoCheckboxChecked(mUseProfileAuto && ((countProfiles>0)));

						
						
                // The suggestion command is started last, after the picture, button and checkbox
                // states are in place.
                SuggestConnectorsCommandExe();
            }
        }

		/// <summary>
		/// event that is fired when a manual mode is chosen
		/// </summary>
		private void radioButtonManualMode_CheckedChanged(object sender, System.EventArgs e)
        {
			if (this.radioButtonManualMode.Checked == true) 
            {
                if (Globals.imBmpOperationConnectors_manu != null)
                {
                    this.pictureBoxConnectors.Image = Globals.imBmpOperationConnectors_manu;
                }

                // Manual, traverse and screw-channel modes share one pattern: the set-all button
                // is hidden, DisableAllComponents gets false, and the profile-auto checkbox is
                // turned off before the mode's command starts.
                this.ShowSetAllConnectorsButton(false);
                this.DisableAllComponents(false);
                EnableProfileAutoCheckbox(false);
                SetConnectorCommandExe();
			}
		}

        /// <summary>
        /// event that is fired when a traverse mode is chosen
        /// </summary>
        private void radioButtonTraverse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonTraverse.Checked == true)
            {

               
                if (Globals.imBmpOperationConnectors_trav != null)
                {
                    this.pictureBoxConnectors.Image = Globals.imBmpOperationConnectors_trav;
                }

                this.ShowSetAllConnectorsButton(false);
                this.DisableAllComponents(false);
                EnableProfileAutoCheckbox(false);
                
                CreateTraverseCommandExe();
            }
        }

        /// <summary>
        /// event that is fired when a screwchannel mode is chosen
        /// </summary>
        private void radioButtonScrewchannel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonScrewchannel.Checked == true)
            {
                // The null test here looks at the automatic-mode image, while the image assigned
                // below is the screw-channel one.
                if (Globals.imBmpOperationConnectors_auto != null)
                {
                    this.pictureBoxConnectors.Image = Globals.imBmpOperationConnectors_screw;
                }

                this.ShowSetAllConnectorsButton(false);
                this.DisableAllComponents(false);
                EnableProfileAutoCheckbox(false);

                CreateScrewChannelConnectorCommandExe();
            }
        }

        /// <summary>
        /// event that is fired when a track bar value is changed
        /// </summary>
        private void mTrackBarCutDepth_ValueChanged(object sender, EventArgs e)
        {
            // This guard stops re-entry. While the flag is set, the up-down handler skips copying
            // its value back to the track bar.
            if (this.trackBarValueChanging)
            {
                return;
            }
            this.trackBarValueChanging = true;
            // The track bar value is clamped into 0..100 before it is copied. For example, -5
            // gives 0 and disables the safety-distance field, 35 gives 35, and 150 gives 100.
            if (this.mTrackBarCutDepth.TrackBar.Value <= 0)
            {
                this.mCustomUpDownCutDist.Enabled = false;
                this.mCustomUpDownMillCut.Value = Decimal.Zero;
            }
            else
            {
                this.mCustomUpDownCutDist.Enabled = true;
                if (this.mTrackBarCutDepth.TrackBar.Value >= 100)
                {
                    // Any value at or above 100 is stored as exactly 100, so the cut depth
                    // percentage never exceeds 100 through this path.
                    this.mCustomUpDownMillCut.Value = new decimal(100);
                }
                else
                {
                    this.mCustomUpDownMillCut.Value = (decimal)this.mTrackBarCutDepth.TrackBar.Value;
                }
            }
            // The flag is cleared so that later edits made in the up-down sync back to the track
            // bar again.
            this.trackBarValueChanging = false;
        }

        /// <summary>
        /// event that is fired when the Honour Pontics selection changes
        /// </summary>
        private void checkBoxPontics_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCommandParameters();
        }        

        /// <summary>
        /// event that is fired when the Ignore Equator selection changes
        /// </summary>
        private void checkBoxIgnoreEquator_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCommandParameters();
        }

        #endregion events
        #endregion properties


        #region sinter frame properties

        /// <summary>
        /// the currently selected sinter frame profile
        /// </summary>
        private SinterFrameProfile SelectedSinterFrameProfile { get; set; }

        /// <summary>
        /// These five sinter-frame checkbox properties map straight onto their checkboxes. Setting
        /// them can raise CheckedChanged, because no handler is detached.
        /// </summary>
        private bool SinterFrame_WallReducedHeight
        {
            get
            {
                return this.checkBoxSinterFrameUsesReducedHeight.Checked;
            }
            set
            {
                this.checkBoxSinterFrameUsesReducedHeight.Checked = value;
            }
        }

        private bool SinterFrame_UsesBase
        {
            get
            {
                return this.checkBoxSinterFrameUsesBase.Checked;
            }
            set
            {
                this.checkBoxSinterFrameUsesBase.Checked = value;
            }
        }

        private bool SinterFrame_UsesSupportPlate
        {
            get
            {
                return this.checkBoxSinterFrameUsesSupportPlate.Checked;
            }
            set
            {
                this.checkBoxSinterFrameUsesSupportPlate.Checked = value;
            }
        }

        private bool SinterFrame_AddBaseConnectors
        {
            get
            {
                return this.checkBoxSinterFrameAddBaseConnectors.Checked;
            }
            set
            {
                this.checkBoxSinterFrameAddBaseConnectors.Checked = value;
            }
        }

        private bool SinterFrame_WallTopAlignPart
        {
            get
            {
                return this.checkBoxSinterFrameWallTopAlignPart.Checked;
            }
            set
            {
                this.checkBoxSinterFrameWallTopAlignPart.Checked = value;
            }
        }

        private decimal SinterFrame_WallHeight
        {
            get
            {
                return mCustomUpDownSinterFrameWallHeight.Value;
            }
            set
            {
                // UpdateSinteringFrameParameters is detached during the write, so that loading a
                // profile triggers one explicit update at the end instead of one per field.
                mCustomUpDownSinterFrameWallHeight.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameWallHeight.Value = value;
                mCustomUpDownSinterFrameWallHeight.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        private decimal SinterFrame_WallTopOffset
        {
            get
            {
                return mCustomUpDownSinterFrameWallTopOffset.Value;
            }
            set
            {
                // This uses the same detach, write, reattach pattern as the wall height. The other
                // sinter-frame decimal setters below follow it too.
                mCustomUpDownSinterFrameWallTopOffset.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameWallTopOffset.Value = value;
                mCustomUpDownSinterFrameWallTopOffset.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        private decimal SinterFrame_WallCenterOffset
        {
            get
            {
                return mCustomUpDownSinterFrameWallCenterOffset.Value;
            }
            set
            {
                mCustomUpDownSinterFrameWallCenterOffset.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameWallCenterOffset.Value = value;
                mCustomUpDownSinterFrameWallCenterOffset.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        private decimal SinterFrame_WallThickness
        {
            get
            {
                return mCustomUpDownSinterFrameWallThickness.Value;
            }
            set
            {
                mCustomUpDownSinterFrameWallThickness.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameWallThickness.Value = value;
                mCustomUpDownSinterFrameWallThickness.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        private decimal SinterFrame_BaseThickness
        {
            get
            {
                return mCustomUpDownSinterFrameBaseThickness.Value;
            }
            set
            {
                mCustomUpDownSinterFrameBaseThickness.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameBaseThickness.Value = value;
                mCustomUpDownSinterFrameBaseThickness.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        private decimal SinterFrame_BaseExtendedWidth
        {
            get
            {
                return mCustomUpDownSinterFrameBaseExtendedWidth.Value;
            }
            set
            {
                mCustomUpDownSinterFrameBaseExtendedWidth.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameBaseExtendedWidth.Value = value;
                mCustomUpDownSinterFrameBaseExtendedWidth.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        private decimal SinterFrame_SupportPlateThickness
        {
            get
            {
                return mCustomUpDownSinterFrameSupportPlateThickness.Value;
            }
            set
            {
                mCustomUpDownSinterFrameSupportPlateThickness.ValueChangedEvent -= UpdateSinteringFrameParameters;
                mCustomUpDownSinterFrameSupportPlateThickness.Value = value;
                mCustomUpDownSinterFrameSupportPlateThickness.ValueChangedEvent += UpdateSinteringFrameParameters;
            }
        }

        /// <summary>
        /// gets the mode of the currently selected tab
        /// </summary>
        private SetMode TabMode
        {
            get
            {
                // The tab is compared by Name. Any selected page other than tabPageConnector
                // counts as SinterFrame, and that choice decides which profile list every loader
                // and handler uses.
                return (this.tabControlConnector.SelectedTab.Name == this.tabPageConnector.Name) ? SetMode.Connector : SetMode.SinterFrame;
            }
        }

        #endregion sinter frame properties


        #region SetConnectorSettings

        /// <summary>
        /// loads last used value from the registry if exists
        /// </summary>
        private void LoadProfileSettings()
        {
            AppGlobals appGlobals = Sylenix.Dental.AppGlobals.Instance();
            // A missing AppGlobals instance, a missing key, or a value that is not a bool all give
            // null here. The ?? then defaults editing to allowed.
            bool profileEdit = (appGlobals?.GetValue("connectorSettingEdit")) as bool? ?? true;
            if (!profileEdit)
            {
                SetNoEdit();
            }

            // If there is no selected part or no blank, mSelectedMaterial is not cleared and keeps
            // whatever value it had before.
            Blank workBlank = this.SelectedPart?.Blank;
            if (workBlank != null)
            {
                this.mSelectedMaterial = workBlank.Mat;
            }

            // The same null-to-default pattern applies here. The type-specific profiles setting
            // defaults to off.
            bool useTypeSpecificProfiles = ((appGlobals?.GetValue("useTypeSpecificConnectorProfiles")) as bool?) ?? false;

            // The flag is stored before GetProfiles runs, because GetConnectorProfiles and the
            // mode handlers read mUseProfileAuto to decide the checkbox state.
            mUseProfileAuto = useTypeSpecificProfiles;
            InitializeProfileAutoCheckbox(useTypeSpecificProfiles, MultiLanguageUtil.TranslateStringID("Form_Operation_SetConnectors_UseTypeSpecConProfs", "Use part type-specific connector profiles"));

            GetProfiles();
        }

        private void GetProfiles()
        {
            if (this.TabMode == SetMode.Connector)
            {
                // Only profiles whose screw-channel flag matches ActiveScrewChannelConnectorMode
                // are loaded.
                GetConnectorProfiles(ActiveScrewChannelConnectorMode);

                ShowProfileAutoCheckbox(true);
                // The handler is called directly, so the current checkbox state is applied to the
                // panel even when Checked did not change during loading.
                this.OnProfileAutoCheckedChanged(this.checkBoxProfile, new EventArgs());
            }
            else
            {
                GetSinterFrameProfiles();
                // The sinter-frame tab has no profile-auto option, so the checkbox is hidden
                // there.
                ShowProfileAutoCheckbox(false);
            }
        }


        /// <summary>
        /// gets profiles from the database and loads one into the dialog
        /// </summary>
        /// <param name="useForScrewchannel"></param>
        private void GetConnectorProfiles(bool useForScrewchannel)
        {
            // The combo, its text and the remembered default are reset first, so names and a
            // default from an earlier load or the other tab cannot carry over.
            comboBoxProfile.Items.Clear();
            comboBoxProfile.Text = "";
            this.mDefaultConnectorProfile = null;

            ConnectorProfileSet _cpSet = new ConnectorProfileSet();

            if (this.mSelectedMaterial != null)
            {
                
                // With a material, only that material's profiles are fetched. Without one, every
                // profile is fetched.
                mConnectorProfiles = _cpSet.GetAll(this.mSelectedMaterial);
            }
            else
            {
                mConnectorProfiles = _cpSet.GetAll();
            }
            List<ConnectorProfile> profilesList = new List<ConnectorProfile>();
            if ((mConnectorProfiles != null) && (mConnectorProfiles.Length > 0))
            {
                // The sort uses the profiles' own comparison, and the combo items are then added
                // in this sorted order.
                Array.Sort(mConnectorProfiles);
                foreach (ConnectorProfile profile in mConnectorProfiles)
                {
                    // Null entries and profiles for the other screw-channel mode are skipped. Each
                    // kept profile is added to profilesList and to the combo in the same step, so
                    // index i matches in both.
                    if ((profile != null) && (profile.UseForScrewchannel == useForScrewchannel))
                    {
                        profilesList.Add(profile);
                        this.comboBoxProfile.Items.Add(profile.Name);

                        // A default is only picked when a material is selected. Without one, the
                        // combo simply falls back to its first item.
                        if (this.mSelectedMaterial != null)
                        {
                            bool isADefault = _cpSet.IsADefault(profile);
                            if (isADefault)
                            {
                                // The first default found is kept, except that a later default
                                // whose material is not a group replaces one whose material is a
                                // group. For example, [A default group, B default single] ends
                                // with B, and [B single, A group] keeps B. If either material is
                                // null, the later default wins.
                                if ((this.mDefaultConnectorProfile != null) &&
                                    (this.mDefaultConnectorProfile.Mat != null) &&
                                    (profile.Mat != null))
                                {
                                    //replace a default group material profile with a default simple material profile
                                    if (this.mDefaultConnectorProfile.Mat.IsAGroup && !profile.Mat.IsAGroup)
                                    {
                                        this.mDefaultConnectorProfile = profile;
                                    }
                                }
                                else
                                {
                                    this.mDefaultConnectorProfile = profile;
                                }
                            }
                        }
                    }
                }
            }
            // The filtered list replaces the fetched array, so mConnectorProfiles[SelectedIndex]
            // is the profile named at that combo position. SelectProfile and
            // paramDialog_ComboBoxProfileNameSelectedEvent both rely on this.
            mConnectorProfiles = new ConnectorProfile[profilesList.Count];
            for (int i = 0; i < profilesList.Count; i++)
            {
                mConnectorProfiles[i] = profilesList[i];
            }
			
			
            if (this.comboBoxProfile.Items.Count > 0)
            {
                if (null != this.mDefaultConnectorProfile)
                {
                    // The selection is made by name. If two listed profiles share a name, the
                    // combo selects the first item with that name, which may not be the default
                    // object.
                    this.comboBoxProfile.SelectedItem = this.mDefaultConnectorProfile.Name;
                }
                else
                {
                    this.comboBoxProfile.SelectedIndex = 0;
                }

            }
            else
            {

                if (_cpSet != null)
                {
                    // No profile matched, so the set's general default is written straight into
                    // the controls through the detaching properties.
                    ConnectorProfile defaultProfile = _cpSet.GetDefaultConnectorProfile();

                    if (defaultProfile != null)
                    {
                        SupportPinShapeType = defaultProfile.ShapeType;
                        // In screw-channel mode, the diameter and width are forced to 0.1 whatever
                        // the default profile holds.
                        SupportPinDiameter = (useForScrewchannel ? (decimal)0.1 : (decimal)defaultProfile.Size);
                        SupportPinWidth = (useForScrewchannel ? (decimal)0.1 : (decimal)defaultProfile.Width);
                        SupportPinAngle = (uint)defaultProfile.Angle;
                        SupportPinDistToPrep = (decimal)defaultProfile.DistToPrep;
                        SupportPinIgnoreEquator = defaultProfile.IgnoreEquator;
                        SupportPinMillingCut = (uint)defaultProfile.CutDepthPercentage;
                        SupportPinCutDist = (decimal)defaultProfile.CutSafetyDistToPart;
                        SupportPinGroupSize = defaultProfile.GroupSize;
                        SupportPinHonourPontics = defaultProfile.HonourPontics;

                        SelectedConnectorProfile = defaultProfile;

                        ConnectorGenerationProfile[] genProfiles = defaultProfile.GetAllConnectorGenerationProfiles();
                        if (genProfiles != null)
                        {
                            // A null result from GetAllConnectorGenerationProfiles becomes an
                            // empty list, so later Count reads see zero rather than null.
                            ConnectorGenerationProfiles = new List<ConnectorGenerationProfile>(genProfiles);
                        }
                        else
                        {
                            ConnectorGenerationProfiles = new List<ConnectorGenerationProfile>();
                        }
                        // This is one update after all fields are set. The numeric setters above
                        // did not push the parameters themselves.
                        UpdateCommandParameters();
                    }
                }
            }
            // In automatic mode, the profile-auto checkbox is checked again with the new item
            // count, using the same rule as radioButtonAutomaticMode_CheckedChanged.
            if (radioButtonAutomaticMode != null && radioButtonAutomaticMode.Checked == true)
            {
                int countProfiles = this.comboBoxProfile.Items.Count;
                int countGenerationProfiles = 0;
                if (this.ConnectorGenerationProfiles != null)
                {
                    countGenerationProfiles = this.ConnectorGenerationProfiles.Count;
                }
                    SetProfileAutoCheckboxChecked(mUseProfileAuto && (countProfiles > 0));
            }
        }


        /// <summary>
        /// gets profiles from the database and loads one into the dialog
        /// </summary>
        private void GetSinterFrameProfiles()
        {
            // This follows the same flow as GetConnectorProfiles, but with no screw-channel
            // filter, and it keeps mSinterFrameProfiles aligned with the combo items.
            comboBoxProfile.Items.Clear();
            comboBoxProfile.Text = "";
            mDefaultSinterFrameProfile = null;

            SinterFrameProfileSet _cpSet = new SinterFrameProfileSet();

            if (mSelectedMaterial != null)
            {

                mSinterFrameProfiles = _cpSet.GetAll(this.mSelectedMaterial);
            }
            else
            {
                mSinterFrameProfiles = _cpSet.GetAll();
            }
            List<SinterFrameProfile> _profilesList = new List<SinterFrameProfile>();
            if ((mSinterFrameProfiles != null) && (mSinterFrameProfiles.Length > 0))
            {
                Array.Sort(mSinterFrameProfiles);
                foreach (SinterFrameProfile _profile in mSinterFrameProfiles)
                {
                    if (_profile != null)
                    {
                        _profilesList.Add(_profile);
                        this.comboBoxProfile.Items.Add(_profile.Name);

                        if (this.mSelectedMaterial != null)
                        {
                            bool isADefault = _cpSet.IsADefault(_profile);
                            if (isADefault)
                            {
                                // The default rule is the same as for connectors: a default for a
                                // non-group material replaces an earlier default for a group
                                // material.
                                if ((this.mDefaultSinterFrameProfile != null) &&
                                    (this.mDefaultSinterFrameProfile.Mat != null) &&
                                    (_profile.Mat != null))
                                {
                                    //replace a default group material profile with a default simple material profile
                                    if (this.mDefaultSinterFrameProfile.Mat.IsAGroup && !_profile.Mat.IsAGroup)
                                    {
                                        this.mDefaultSinterFrameProfile = _profile;
                                    }
                                }
                                else
                                {
                                    this.mDefaultSinterFrameProfile = _profile;
                                }
                            }
                        }
                    }
                }
            }
            // ToArray keeps the filtered, sorted order, so the array index equals the combo index.
            mSinterFrameProfiles = _profilesList.ToArray();
            if (this.comboBoxProfile.Items.Count > 0)
            {
                if (null != this.mDefaultSinterFrameProfile)
                {
                    // This selects by name, so with duplicate names the first matching combo item
                    // is taken.
                    this.comboBoxProfile.SelectedItem = this.mDefaultSinterFrameProfile.Name;
                }
                else
                {
                    this.comboBoxProfile.SelectedIndex = 0;
                }
            }
            else
            {
                if (_cpSet != null)
                {
                    // Fallback when nothing is listed: the set's default sinter-frame profile
                    // fills the controls, becomes the selected profile, and is pushed once at the
                    // end.
                    SinterFrameProfile defaultProfile = _cpSet.GetDefaultSinterFrameProfile();

                    if (defaultProfile != null)
                    {
                        SinterFrame_WallReducedHeight = defaultProfile.WallReducedHeight;
                        SinterFrame_UsesBase = defaultProfile.UsesBase;
                        SinterFrame_UsesSupportPlate = defaultProfile.UsesSupportPlate;
                        SinterFrame_AddBaseConnectors = defaultProfile.AddBaseConnectors;
                        SinterFrame_WallTopAlignPart = defaultProfile.WallTopAlignPart;
                        SinterFrame_WallHeight = (decimal)defaultProfile.WallHeight;
                        SinterFrame_WallTopOffset = (decimal)defaultProfile.WallTopOffset;
                        SinterFrame_WallCenterOffset = (decimal)defaultProfile.WallCenterOffset;
                        SinterFrame_WallThickness = (decimal)defaultProfile.WallThickness;
                        SinterFrame_BaseThickness = (decimal)defaultProfile.BaseThickness;
                        SinterFrame_BaseExtendedWidth = (decimal)defaultProfile.BaseExtendedWidth;
                        SinterFrame_SupportPlateThickness = (decimal)defaultProfile.SupportPlateThickness;
                        SelectedSinterFrameProfile = defaultProfile;
                        
                        UpdateSinteringFrameParameters();
                    }
                }

            }
        }


        /// <summary>
        /// Returns the names of the user-defined connector profiles for the current material, or
        /// for all materials if none is selected. Only profiles matching
        /// ActiveScrewChannelConnectorMode are included, and they keep the order GetAll returns,
        /// with no sort.
        /// </summary>
        private string[] GetUserDefinedConnectorProfiles()
        {
            ConnectorProfileSet _conProfSet = new ConnectorProfileSet();
            ConnectorProfile[] _conProfArray = null;

            System.Collections.ArrayList models = new System.Collections.ArrayList();
            if (this.mSelectedMaterial != null)
            {
                _conProfArray = _conProfSet.GetAll(this.mSelectedMaterial);
            }
            else
            {
                _conProfArray = _conProfSet.GetAll();
            }
            for (int x = 0; x < _conProfArray.Length; x++)
            {
                // Null entries, built-in profiles and profiles for the other screw-channel mode
                // are skipped.
                if ((_conProfArray[x] != null) && (_conProfArray[x].IsUserdefined) && (_conProfArray[x].UseForScrewchannel == ActiveScrewChannelConnectorMode))
                {
                    models.Add(_conProfArray[x]);
                }
            }
            string[] conProfNames = new string[models.Count];
            for (int i = 0; i < models.Count; i++)
            {
                ConnectorProfile _cp = models[i] as ConnectorProfile;
                conProfNames[i] = _cp.Name;
            }

            return conProfNames;
        }


        /// <summary>
        /// Works like GetUserDefinedConnectorProfiles, but for sinter-frame profiles and with no
        /// screw-channel filter.
        /// </summary>
        private string[] GetUserDefinedSinterFrameProfiles()
        {
            SinterFrameProfileSet _conProfSet = new SinterFrameProfileSet();
            SinterFrameProfile[] _conProfArray = null;

            System.Collections.ArrayList models = new System.Collections.ArrayList();
            if (this.mSelectedMaterial != null)
            {
                _conProfArray = _conProfSet.GetAll(this.mSelectedMaterial);
            }
            else
            {
                _conProfArray = _conProfSet.GetAll();
            }
            for (int x = 0; x < _conProfArray.Length; x++)
            {
                if ((_conProfArray[x] != null) && (_conProfArray[x].IsUserdefined))
                {
                    models.Add(_conProfArray[x]);
                }
            }
            string[] profNames = new string[models.Count];
            for (int i = 0; i < models.Count; i++)
            {
                SinterFrameProfile _cp = models[i] as SinterFrameProfile;
                profNames[i] = _cp.Name;
            }

            return profNames;
        }



		/// <summary>
		/// sets profile settings to match selected profile
		/// </summary>
		protected override void SelectProfile()
		{
            // The selected combo index is used directly as an index into the array the loaders
            // aligned with the combo. A SelectedIndex of -1 or an empty list leaves the controls
            // as they are.
            if (this.TabMode == SetMode.Connector)
            {

                if ((this.mConnectorProfiles != null) && (mConnectorProfiles.Length > 0) && this.comboBoxProfile.SelectedIndex > -1)
                {
                    ConnectorProfile _localProfile = mConnectorProfiles[this.comboBoxProfile.SelectedIndex];
                    // ShapeType is used as an index into the shape combo, so that combo's item
                    // order must match the profile's shape numbering.
                    comboBoxShapeType.SelectedIndex = _localProfile.ShapeType;
                    // These writes go to the controls directly instead of through the detaching
                    // properties, so their ValueChangedEvent handlers stay attached during the
                    // load.
                    mCustomUpDownAngle.Value = (decimal)_localProfile.Angle;
                    mCustomUpDownSupportPinSize.Value = (decimal)_localProfile.Size;
                    mCustomUpDownSupportPinWidth.Value = (decimal)_localProfile.Width;
                    mCustomUpDownDistToPrep.Value = (decimal)_localProfile.DistToPrep;
                    this.checkBoxIgnoreEquator.Checked = _localProfile.IgnoreEquator;
                    mCustomUpDownGroupSize.Value = (decimal)_localProfile.GroupSize;
                    this.checkBoxPontics.Checked = _localProfile.HonourPontics;
                    // Because the handler is still attached, mCustomUpDownMillCut_ValueChanged can
                    // follow this write and move the track bar to the new depth.
                    mCustomUpDownMillCut.Value = (decimal)_localProfile.CutDepthPercentage;
                    mCustomUpDownCutDist.Value = (decimal)_localProfile.CutSafetyDistToPart;
                    this.SelectedConnectorProfile = _localProfile;
                    ConnectorGenerationProfile[] genProfiles = _localProfile.GetAllConnectorGenerationProfiles();
                    if (genProfiles != null)
                    {
                        ConnectorGenerationProfiles = new List<ConnectorGenerationProfile>(genProfiles);
                    }
                    else
                    {
                        ConnectorGenerationProfiles = new List<ConnectorGenerationProfile>();
                    }

                    // The enabled state is set again to match the current mode, in the same way as
                    // the radio-button handlers do, but without changing the picture or starting a
                    // command.
                    if (radioButtonManualMode.Checked || radioButtonTraverse.Checked || radioButtonScrewchannel.Checked)
                    {
                        DisableAllComponents(false);
                        EnableProfileAutoCheckbox(false);
                    }
                    else if (radioButtonAutomaticMode.Checked)
                    {
                        int countProfiles = comboBoxProfile.Items.Count;
                        int countGenProfiles = 0;
                        if (ConnectorGenerationProfiles != null)
                        {
                            countGenProfiles = ConnectorGenerationProfiles.Count;
                        }
                        DisableAllComponents(mUseProfileAuto);
                        EnableProfileAutoCheckbox(true);
                        SetProfileAutoCheckboxChecked(mUseProfileAuto && (countProfiles > 0));
                    }

                    // This final update makes sure the parameters reflect the whole profile even
                    // if no individual control raised a change.
                    UpdateCommandParameters();
                }
            }
            else
            {
                //sinter frame
                if ((this.mSinterFrameProfiles != null) && (this.mSinterFrameProfiles.Length > 0) && this.comboBoxProfile.SelectedIndex > -1)
                {
                    SinterFrameProfile profile = mSinterFrameProfiles[this.comboBoxProfile.SelectedIndex];

                    //set values
                    SinterFrame_WallReducedHeight = profile.WallReducedHeight;
                    // These all go through the properties, so the sinter-frame handlers stay
                    // detached and UpdateSinteringFrameParameters runs only once, below.
                    SinterFrame_UsesBase = profile.UsesBase;
                    SinterFrame_UsesSupportPlate = profile.UsesSupportPlate;
                    SinterFrame_AddBaseConnectors = profile.AddBaseConnectors;
                    SinterFrame_WallTopAlignPart = profile.WallTopAlignPart;
                    SinterFrame_WallHeight = (decimal)profile.WallHeight;
                    SinterFrame_WallTopOffset = (decimal)profile.WallTopOffset;
                    SinterFrame_WallCenterOffset = (decimal)profile.WallCenterOffset;
                    SinterFrame_WallThickness = (decimal)profile.WallThickness;
                    SinterFrame_BaseThickness = (decimal)profile.BaseThickness;
                    SinterFrame_BaseExtendedWidth = (decimal)profile.BaseExtendedWidth;
                    SinterFrame_SupportPlateThickness = (decimal)profile.SupportPlateThickness;
                    
                    //store selected profile
                    SelectedSinterFrameProfile = profile;

                    UpdateSinteringFrameParameters();
                }
            }
		}
		#endregion SetConnectorSettings


        #region advabced connector dialog

        /// <summary>
        /// event handler that is fired if the materials list box is changed
        /// </summary>
        private void OnMaterials_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected material's text is copied only when both the text box and a selected
            // item exist. Otherwise the text box is left untouched.
            if ((this.mTextBoxSelectedMaterial != null) && (this.mComboboxMaterials.SelectedItem != null))
            {
                this.mTextBoxSelectedMaterial.Text = this.mComboboxMaterials.SelectedItem.ToString();
            }

        }


        /// <summary>
        /// event handler that is fired if the combobox's selected index changed
        /// </summary>
        /// <param name="selectedIndex"></param>
        private void paramDialog_ComboBoxProfileNameSelectedEvent(int selectedIndex)
        {
            // selectedIndex indexes the filtered profile array for the current tab, so the list
            // that raises this event must use the same order as comboBoxProfile.
            if (this.TabMode == SetMode.Connector)
            {
                Sylenix.Dental.ConnectorProfile _localProfile = this.mConnectorProfiles[selectedIndex];
                if (_localProfile == null) return;
                if (mCheckBoxDefault != null)
                {
                    // The box is cleared first and set only if the set reports the profile as a
                    // default, so it never keeps a previous profile's state.
                    this.mCheckBoxDefault.Checked = false;
                    ConnectorProfileSet prSet = new ConnectorProfileSet();
                    if (prSet.IsADefault(_localProfile))
                    {
                        this.mCheckBoxDefault.Checked = true;
                    }
                }
            }
            else
            {
                SinterFrameProfile _localProfile = this.mSinterFrameProfiles[selectedIndex];
                if (_localProfile == null) return;
                if (mCheckBoxDefault != null)
                {
                    // The sinter-frame branch uses the same clear-then-check pattern, with
                    // SinterFrameProfileSet deciding the default.
                    this.mCheckBoxDefault.Checked = false;
                    SinterFrameProfileSet prSet = new SinterFrameProfileSet();
                    if (prSet.IsADefault(_localProfile))
                    {
                        this.mCheckBoxDefault.Checked = true;
                    }
                }
            }
        }

        #endregion advabced connector dialog


    }
}
