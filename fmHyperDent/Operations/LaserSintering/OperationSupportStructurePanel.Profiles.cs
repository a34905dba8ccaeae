/*
 * Binds the laser-sintering support panel's two tabs, support structures and labeled tags, to
 * their interactive commands, parameter sets and stored profiles. Selecting a tab ends all running
 * commands, reloads the profile combo box for that tab, then starts a SetSupportStructure or
 * SetLabeledTag command. Edits to the up-down controls and combo boxes are copied into
 * mSupportParameters or mTagParameters, pushed into the current command if it has the matching
 * type, and handed to SetDefaultParams. GetProfiles reads the tab, material and profile sets and
 * fills the controls. CloseDown detaches the selection handler and saves settings before the base
 * panel shuts down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;
using fmInterfaceBase.ImageHandling;

namespace fmHyperDent.Operations.LaserSintering
{

    public partial class OperationSupportStructurePanel : OperationBasePanel
    {
        //---------------------------------------------------------------
        #region tab pages

        private void SetTabPageImages()
        {
            // Both icons go into a dictionary whose keys are the same strings later set as
            // ImageKey, so each tab finds its icon by key rather than by index.
            if (tabControl != null)
            {
                var tabImages = new Dictionary<string, Bitmap>() 
            {   {"supportstructure", Globals.GetPreFilteredTabIcon("supportStructure")},
                {"labeledtag",       Globals.GetPreFilteredTabIcon("labeledTag")      }   };
                
                // GetMaxImgSize over both icons decides whether an image list is attached at all.
                Size size = landaRex.GraphicsUtil.GetMaxImgSize(new List<Bitmap>(tabImages.Values));

                // When the largest icon is 1 pixel or less in either dimension, no image list is
                // attached and the tabs keep no icons.
                if (size.Width > 1 && size.Height > 1)
                {
                    ImageList imageList = new ImageList();
                    // The list size is fixed at 24x24 whatever size the icons measured, and
                    // ImageList scales every added image to that size.
                    imageList.ImageSize = new Size(24, 24);
                    landaRex.GraphicsUtil.DictionaryToImageList(tabImages, imageList);

                    this.tabControl.ImageList = imageList;

                    // Each key is assigned only if its tab page exists, so a missing page does not
                    // stop the other tab from getting its icon.
                    if (tabPageSupportStructure != null)
                    {
                        tabPageSupportStructure.ImageKey = "supportstructure";
                    }
                    
                    if (tabPageLabeledTag != null)
                    {
                        tabPageLabeledTag.ImageKey = "labeledtag";
                    }
                }
            }
        }

        private void SetSupportStructureCommandExe()
        {
            // Starts the interactive support-structure command unless a command of exactly this
            // type is already current, so reselecting the tab does not restart it.
            if (CommandHandler.GetInstance() != null)
            {
                // The check compares exact runtime types with Equals, so only an instance of
                // SetSupportStructure itself counts as already running.
                if (CommandHandler.GetInstance().CurrentCommand != null &&
                    CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(Commands.SetSupportStructure)))
                {
                    return;
                }

                Type oldCommandType = null;
                if (CommandHandler.GetInstance().CurrentCommand != null)
                    oldCommandType = CommandHandler.GetInstance().CurrentCommand.GetType();

                // All commands are ended first, so whatever command was current is no longer
                // current when the new one is executed.
                if (CommandHandler.GetInstance() != null)
                    CommandHandler.GetInstance().EndAllCommands();

                // The command gets the panel's current support parameters, tag parameters and
                // generation profile list. Later control edits reach it through
                // UpdateSupportStructureParameters.
                CommandHandler.GetInstance().CommandExe(new Commands.SetSupportStructure(mSupportParameters, mTagParameters, this.SupportStructureGenerationProfiles));
            }
        }

        /// <summary>
        /// Starts the labeled-tag command under the same rules as SetSupportStructureCommandExe,
        /// with the content type and pattern taken from the combo box texts.
        /// </summary>
        private void SetLabeledTagCommandExe()
        {
            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null &&
                    CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(Commands.SetLabeledTag)))
                {
                    return;
                }

                Type oldCommandType = null;
                if (CommandHandler.GetInstance().CurrentCommand != null)
                    oldCommandType = CommandHandler.GetInstance().CurrentCommand.GetType();

                if (CommandHandler.GetInstance() != null)
                    CommandHandler.GetInstance().EndAllCommands();

                // The displayed content text is mapped back to the enum. A null ContentType, or
                // text matching neither constant, leaves ORDER_NUMBER.
                TagContentType contentType = TagContentType.ORDER_NUMBER;
                if (this.ContentType != null)
                {
                    if (this.ContentType as string == textContent_OrderNumber)
                        contentType = TagContentType.ORDER_NUMBER;
                    else if (this.ContentType as string == textContent_PartName)
                        contentType = TagContentType.PART_NAME;
                }

                // The same mapping is done for the pattern: any text other than the two pattern
                // constants falls back to PREFIX.
                TagContentPattern contentPattern = TagContentPattern.PREFIX;
                if (this.ContentPattern != null)
                {
                    if (this.ContentPattern as string == textPattern_Prefix)
                        contentPattern = TagContentPattern.PREFIX;
                    else if (this.ContentPattern as string == textPattern_Suffix)
                        contentPattern = TagContentPattern.SUFFIX;
                }

                // The last argument is free text. It is empty when a list entry is selected, and
                // the typed text when nothing is selected. For example, typing "ABC" without
                // picking an entry passes "ABC".
                CommandHandler.GetInstance().CommandExe(new Commands.SetLabeledTag(mTagParameters, contentType, contentPattern, this.ContentMaxChars,      
                       (this.comboBoxTextContent.SelectedItem != null ? String.Empty : this.comboBoxTextContent.Text)));
            }
        }

        /// <summary>
        /// Fires after a tab is selected. The steps run in a fixed order: end commands, reload
        /// profiles for the new tab, then start that tab's command.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (this.tabControl.SelectedTab == null)
                return;

            // Ending the old tab's command here keeps it from staying current while the other
            // tab's profiles are loaded.
            if (CommandHandler.GetInstance() != null)
                CommandHandler.GetInstance().EndAllCommands();

            // Tabs are matched by Name, not by reference. GetProfiles uses the same Name
            // comparison to choose which profile set to load.
            if (this.tabControl.SelectedTab.Name == this.tabPageSupportStructure.Name)
            {
                ShowSelectProfile(true);
                GetProfiles();
                SetSupportStructureCommandExe();
            }// if
            else if (this.tabControl.SelectedTab.Name == this.tabPageLabeledTag.Name)
            {
                ShowSelectProfile(true);
                GetProfiles();
                SetLabeledTagCommandExe();
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change of connector count rebuilds mTagParameters and forwards it to a running
        /// SetLabeledTag command.
        /// </summary>
        private void ComboBoxConnectorCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLabeledTagParameters();
        }


        /// <summary>
        /// Selecting a list entry both refreshes the tag parameters and shows or hides the
        /// part-name rows.
        /// </summary>
        private void ComboBoxText_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLabeledTagParameters();

            OnContentTypeChanged();
        }

        /// <summary>
        /// Typing into the text box takes the same path, so free text reaches mTagParameters.Text
        /// on every keystroke.
        /// </summary>
        private void ComboBoxText_TextChanged(object sender, EventArgs e)
        {
            UpdateLabeledTagParameters();

            OnContentTypeChanged();
        }

        /// <summary>
        /// Shows or hides rows 1 and 2 of the text layout depending on the content type chosen in
        /// the combo box.
        /// </summary>
        private void OnContentTypeChanged()
        {
            TagContentType contentType = TagContentType.ORDER_NUMBER;
            // With no selected item, for example while free text is typed, the type counts as
            // ORDER_NUMBER, so the rows are hidden.
            if (comboBoxTextContent.SelectedItem != null)
            {
                if (comboBoxTextContent.SelectedItem as string == textContent_OrderNumber)
                    contentType = TagContentType.ORDER_NUMBER;
                else if (comboBoxTextContent.SelectedItem as string == textContent_PartName)
                    contentType = TagContentType.PART_NAME;
            }
            else
            {
                contentType = TagContentType.ORDER_NUMBER;
            }

            // ORDER_NUMBER collapses both rows to height 0. PART_NAME restores them at height 32.
            if (contentType == TagContentType.ORDER_NUMBER)
            {
                landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelText, 1, 0.0f, false);
                landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelText, 2, 0.0f, false);
            }
            else
            {
                landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelText, 1, 32.0f, true);
                landaRex.ControlUtil.SetTableRowVisibility(this.CustomTableLayoutPanelText, 2, 32.0f, true);
            }
        }

        private void ComboBoxTextPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLabeledTagParameters();
        }


        /// <summary>
        /// Pushes every up-down value into both parameter sets, whichever tab is active. Each
        /// update forwards only to a running command of its own type.
        /// </summary>
        private void ValueChangedEvent()
        {
            UpdateSupportStructureParameters();
            UpdateLabeledTagParameters();
        }

        /// <summary>
        /// Copies the same support fields as UpdateSupportStructureParameters, but then runs a
        /// separate command over all parts instead of updating the current command.
        /// </summary>
        private void buttonSetAllSupports_Click(object sender, EventArgs e)
        {
            // Falls back to SLMSupportStructures defaults when no parameters were built yet, so
            // the copy below always has a target object.
            if (this.mSupportParameters == null)
                mSupportParameters = SLMSupportStructures.GetDefaultParams();

            mSupportParameters.PinDiameter = (double)mCustomUpDownPinDiameter.Value;
            mSupportParameters.ConDiameter = (double)mCustomUpDownConDiameter.Value;
            mSupportParameters.ConHighness = (double)mCustomUpDownConHighness.Value;
            mSupportParameters.ConGoInside = (double)mCustomUpDownConGoInside.Value;

            mSupportParameters.BarDiameter = (double)mCustomUpDownBarDiameter.Value;
            mSupportParameters.BarDistance = (double)mCustomUpDownBarDistance.Value;

            mSupportParameters.BarZOffset = (double)mCustomUpDownBarZOffset.Value;

            mSupportParameters.PinSegmentAngle = (double)mCustomUpDownPinSegmentAngle.Value;
            mSupportParameters.MaximumAngle = (double)mCustomUpDownMaximumAngle.Value;
            mSupportParameters.SafetyOffset = (double)mCustomUpDownSafetyOffset.Value;
            mSupportParameters.BorderLength = (double)mCustomUpDownBorderLength.Value;
            // The InnerDistance control feeds GridDistance here. GetProfiles fills the same
            // control from the profile's InnerDistance.
            mSupportParameters.GridDistance = (double)mCustomUpDownInnerDistance.Value;
            mSupportParameters.MinimalDistance = (double)mCustomUpDownMinimalDistance.Value;

            mSupportParameters.DistToPrep = (double)mCustomUpDownDistToPrep.Value;

            // The parameters are handed to SetDefaultParams before the command runs, the same step
            // UpdateSupportStructureParameters ends with.
            SLMSupportStructures.SetDefaultParams(mSupportParameters);

            // Generation profiles are passed only while UseProfileAuto is set. Otherwise null is
            // passed and only mSupportParameters is given.
            Commands.SetSupportStructuresForAllParts setSupportsCmd = new Commands.SetSupportStructuresForAllParts(mSupportParameters, (UseProfileAuto ? SupportStructureGenerationProfiles : null));
            CommandHandler.GetInstance().CommandExe(setSupportsCmd);
        }

        /// <summary>
        /// The dialog opens preset with the current font type and outline flag. Both values are
        /// taken over, and the tag parameters rebuilt, only when it closes with OK.
        /// </summary>
        private void buttonFontView_Click(object sender, EventArgs e)
        {
            fmHyperDent.Settings.Dialogs.FontViewDialog dlg = new fmHyperDent.Settings.Dialogs.FontViewDialog(true, false);
            dlg.comboBoxFontTypesSetSelectedItem(this.FontType);
            dlg.checkBoxOutlineClosedChecked(this.OutlineClosed);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.FontType = dlg.FontType;
                this.OutlineClosed = dlg.ClosedOutline;
                this.UpdateLabeledTagParameters();
            }
        }

        /// <summary>
        /// Builds the label text for the selected part: a running number for ORDER_NUMBER, or the
        /// part's name for any other type.
        /// </summary>
        private string ContentTypeToString(TagContentType contentType)
        {
            DomainModel dm = Globals.GetCommandContext().Model;

            if (contentType == TagContentType.ORDER_NUMBER)
            {
                int partCount = 0;
                // Counts parts that are non-null and shown in the browser, up to and including
                // mSelectedPart. If mSelectedPart is null or not found, every visible part is
                // counted.
                NestedPart[] parts = dm.GetParts();
                if (parts != null)
                {
                    foreach (var part in parts)
                    {
                        if (part == null)
                            continue;
                        if (part.ShowInBrowser == false)
                            continue;

                        partCount++;

                        // Casting both sides to object makes == a reference comparison, whatever
                        // operators NestedPart may define.
                        if ((object)part == (object)mSelectedPart)
                            break;
                    }
                }

                // Example: parts A (visible), B (hidden), C (visible, selected), D (visible) give
                // "2", because B is skipped and the loop stops at C.
                return partCount.ToString();
            }
            else
            {
                // With no selected part, or a selected part without a Part, the literal "empty" is
                // returned.
                return (mSelectedPart != null && mSelectedPart.Part != null ? mSelectedPart.Part.Name : "empty");
            }
        }

        #endregion

        //---------------------------------------------------------------
        #region modification events

        private void UpdateLabeledTagParameters()
        {
            // Rebuilds mTagParameters from every tag control, forwards it to a running
            // SetLabeledTag command, and finally hands it to LabeledTags.SetDefaultParams.
            if (mTagParameters == null)
                mTagParameters = LabeledTags.GetDefaultParams();

            TagContentType contentType = TagContentType.ORDER_NUMBER;
            // A selected list entry clears Text, because the tag content then comes from the order
            // number or part name. With nothing selected, the typed text becomes the tag Text and
            // the type stays ORDER_NUMBER.
            if (comboBoxTextContent.SelectedItem != null)
            {
                // A selected entry matching neither constant leaves both the type default and the
                // earlier Text unchanged.
                if (comboBoxTextContent.SelectedItem as string == textContent_OrderNumber)
                {
                    contentType = TagContentType.ORDER_NUMBER;
                    mTagParameters.Text = String.Empty;
                }
                else if (comboBoxTextContent.SelectedItem as string == textContent_PartName)
                {
                    contentType = TagContentType.PART_NAME;
                    mTagParameters.Text = String.Empty;
                }
            }
            else
            {
                mTagParameters.Text = comboBoxTextContent.Text;
            }

            // The pattern is mapped from ContentPattern text the same way as in
            // SetLabeledTagCommandExe, defaulting to PREFIX.
            TagContentPattern contentPattern = TagContentPattern.PREFIX;
            if (this.ContentPattern != null)
            {
                if (ContentPattern as string == textPattern_Prefix)
                    contentPattern = TagContentPattern.PREFIX;
                else if (ContentPattern as string == textPattern_Suffix)
                    contentPattern = TagContentPattern.SUFFIX;
            }

            mTagParameters.FontType = FontType;
            mTagParameters.OutlineClosed = OutlineClosed;
            mTagParameters.TextHeight = (double)mCustomUpDownTextHeight.Value;
            mTagParameters.TextDepth = (double)mCustomUpDownTextDepth.Value;
            mTagParameters.PartDistance = (double)mCustomUpDownPartDistance.Value;

            mTagParameters.PlaneThickness = (double)mCustomUpDownPlaneThickness.Value;
            mTagParameters.PlaneSlope = (double)mCustomUpDownPlaneSlope.Value;

            // The combo box is zero-based and the count is one-based. Index 0 gives 1 connector
            // and index 2 gives 3. GetProfiles does the reverse with "- 1".
            mTagParameters.ConnectorCount = (uint)(comboBoxConnectorCount.SelectedIndex + 1);
            mTagParameters.ConnectorRadius = (double)mCustomUpDownConnectorRadius.Value;
            mTagParameters.ConnectorSlope = (double)mCustomUpDownConnectorSlope.Value;

            mTagParameters.MaximumAngle = (double)mCustomUpDownMaximumAngle2.Value;
            mTagParameters.Offset = (double)mCustomUpDownOffset.Value;

            mTagParameters.DistToPrep = (double)mCustomUpDownDistToPrep2.Value;

            // Only a running SetLabeledTag command receives the new values. With any other current
            // command, the parameters are only stored as defaults.
            if (CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand is Commands.SetLabeledTag)
                {
                    (CommandHandler.GetInstance().CurrentCommand as Commands.SetLabeledTag).UpdateTagParameters(mTagParameters, contentType, contentPattern, this.ContentMaxChars,
                        
                        (comboBoxTextContent.SelectedItem != null ? String.Empty : comboBoxTextContent.Text));
                }
            }

            // Defaults are set after forwarding, so they hold the same values the command just
            // received.
            LabeledTags.SetDefaultParams(mTagParameters);
        }


        /// <summary>
        /// The support-side counterpart of UpdateLabeledTagParameters: it copies the controls,
        /// updates a running SetSupportStructure command, then sets the defaults.
        /// </summary>
        private void UpdateSupportStructureParameters()
        {
            if (mSupportParameters == null)
                mSupportParameters = SLMSupportStructures.GetDefaultParams();

            mSupportParameters.PinDiameter = (double)mCustomUpDownPinDiameter.Value;
            mSupportParameters.ConDiameter = (double)mCustomUpDownConDiameter.Value;
            mSupportParameters.ConHighness = (double)mCustomUpDownConHighness.Value;
            mSupportParameters.ConGoInside = (double)mCustomUpDownConGoInside.Value;

            mSupportParameters.BarDiameter = (double)mCustomUpDownBarDiameter.Value;
            mSupportParameters.BarDistance = (double)mCustomUpDownBarDistance.Value;

            mSupportParameters.BarZOffset = (double)mCustomUpDownBarZOffset.Value;

            mSupportParameters.PinSegmentAngle = (double)mCustomUpDownPinSegmentAngle.Value;
            mSupportParameters.MaximumAngle = (double)mCustomUpDownMaximumAngle.Value;
            mSupportParameters.SafetyOffset = (double)mCustomUpDownSafetyOffset.Value;
            mSupportParameters.BorderLength = (double)mCustomUpDownBorderLength.Value;
            mSupportParameters.GridDistance = (double)mCustomUpDownInnerDistance.Value;
            mSupportParameters.MinimalDistance = (double)mCustomUpDownMinimalDistance.Value;

            mSupportParameters.DistToPrep = (double)mCustomUpDownDistToPrep.Value;

            // Both the parameters and the generation profiles are forwarded, the latter as null
            // when automatic profiles are off, matching what the set-all button passes.
            if (CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand is Commands.SetSupportStructure)
                {
                    (CommandHandler.GetInstance().CurrentCommand as Commands.SetSupportStructure).UpdateSupportParameters(mSupportParameters);
                    (CommandHandler.GetInstance().CurrentCommand as Commands.SetSupportStructure).UpdateGenerationProfiles((UseProfileAuto ? SupportStructureGenerationProfiles : null));
                }
            }

            SLMSupportStructures.SetDefaultParams(mSupportParameters);
        }

        #endregion

        //---------------------------------------------------------------
        #region methods for profiles

        private SLMSupportStructureProfile SupportStructureSelectedProfile
        {
            set { mSupportStructureSelectedProfile = value; }
            get { return mSupportStructureSelectedProfile; }
        }

        private LabeledTagProfile LabeledTagSelectedProfile
        {
            set { mLabeledTagSelectedProfile = value; }
            get { return mLabeledTagSelectedProfile; }
        }

        /// <summary>
        /// Sets up the profile state. It takes the material from the context blank, sets up the
        /// auto-profile checkbox, fills the profile combo box, and then syncs the controls to the
        /// checkbox.
        /// </summary>
        private void LoadProfileSettings()
        {
            // When the blank is null, mSelectedMaterial keeps its earlier value, which may be null
            // and makes GetProfiles load profiles for all materials.
            BlankModel blankModel = Globals.GetCommandContext().GetBlankModelFromContext(true);
            Blank blank = blankModel.GetBlank();
            if (blank != null)
            {
                mSelectedMaterial = blank.Mat;
            }

            // A missing property reads as false. Any present value is cast straight to bool.
            bool useTypeSpecificConProfs = ((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).GetValue("useTypeSpecificSupportStructureProfiles") == null ? false : (bool)((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).GetValue("useTypeSpecificSupportStructureProfiles");

            InitializeProfileAutoCheckbox(useTypeSpecificConProfs, MultiLanguageUtil.TranslateStringID("Form_Operation_SupportStructure_UseTypeSpecConProfs", "Use part type-specific support structure profiles"));

            GetProfiles();

            // The change handler is called directly so the parameters and enabled state match the
            // checkbox state just set by GetProfiles.
            OnProfileAutoCheckedChanged(this.checkBoxProfile, new EventArgs());
        }

        private List<SLMSupportStructureGenerationProfile> SupportStructureGenerationProfiles
        {
            set { mSupportStructureGenerationProfiles = value; }
            get { return mSupportStructureGenerationProfiles; }
        }

        /// <summary>
        /// Forwards the current parameters, and with them the profile-or-null choice, before
        /// enabling or disabling the controls for the new checkbox state.
        /// </summary>
        protected override void OnProfileAutoCheckedChanged(object sender, EventArgs e)
        {
            UpdateSupportStructureParameters();

            DisableAllComponents(this.UseProfileAuto);
        }

        /// <summary>
        /// Fills the shared profile combo box for whichever tab is selected. It needs
        /// tabControl.SelectedTab to be set, because its Name picks the branch.
        /// </summary>
        private void GetProfiles()
        {        
            if (tabControl.SelectedTab.Name == tabPageSupportStructure.Name)
            {
                // The combo box, typed text and remembered default are reset first, so entries
                // from the other tab never mix into this list.
                comboBoxProfile.Items.Clear();

                comboBoxProfile.Text = "";

                mSupportStructureDefaultProfile = null;

                SLMSupportStructureProfileSet set = new SLMSupportStructureProfileSet();

                // With a known material only that material's profiles are loaded. Otherwise all
                // profiles are loaded.
                if (mSelectedMaterial != null)
                {
                    mSupportStructureProfiles = set.GetAll(mSelectedMaterial);
                }
                else
                {
                    mSupportStructureProfiles = set.GetAll();
                }

                List<SLMSupportStructureProfile> list = new List<SLMSupportStructureProfile>();

                if (mSupportStructureProfiles != null && mSupportStructureProfiles.Length > 0)
                {
                    // sort according to profile mnemonics

                    Array.Sort(mSupportStructureProfiles);

                    // add profiles in alphabetical order

                    foreach (var profile in mSupportStructureProfiles)
                    {
                        if (profile == null)
                            continue;

                        list.Add(profile);

                        this.comboBoxProfile.Items.Add(profile.Name);

                        if (mSelectedMaterial != null)
                        {
                            // A default is chosen only when a material is known. Among defaults, a
                            // profile for a concrete material replaces one for a material group.
                            if (set.IsADefault(profile))
                            {
                                // Example: default G for a group, then default M for a plain
                                // material, gives M. M followed by G keeps M. If either Mat is
                                // null, the later default always wins.
                                if (mSupportStructureDefaultProfile != null && mSupportStructureDefaultProfile.Mat != null && profile.Mat != null)
                                {
                                    if (mSupportStructureDefaultProfile.Mat.IsAGroup && !profile.Mat.IsAGroup)
                                    {
                                        mSupportStructureDefaultProfile = profile;
                                    }
                                }
                                else
                                {
                                    mSupportStructureDefaultProfile = profile;
                                }
                            }
                        }
                    }
                } 

                // The array is rebuilt from the filtered list, so the index of each profile
                // matches its combo box item position.
                mSupportStructureProfiles = new SLMSupportStructureProfile[list.Count];

                for (int i = 0; i < list.Count; i++)
                {
                    mSupportStructureProfiles[i] = list[i];
                }

                // Selecting by name or index here may raise the combo box change events, which
                // load the chosen profile.
                if (this.comboBoxProfile.Items.Count > 0)
                {
                    if (mSupportStructureDefaultProfile != null)
                    {
                        comboBoxProfile.SelectedItem = mSupportStructureDefaultProfile.Name;
                    }
                    else
                    {
                        comboBoxProfile.SelectedIndex = 0;
                    }
                }
                else
                {
                    // create default profile

                    if (set != null)
                    {
                        // With no stored profiles, the built-in default profile fills the controls
                        // directly, because nothing in the combo box can be selected.
                        SLMSupportStructureProfile defaultProfile = set.GetDefaultSLMSupportStructureProfile();
                        if (defaultProfile != null)
                        {
                            mCustomUpDownPinDiameter.Value = (decimal)defaultProfile.PinDiameter;
                            mCustomUpDownConDiameter.Value = (decimal)defaultProfile.ConDiameter;
                            mCustomUpDownConHighness.Value = (decimal)defaultProfile.ConHighness;
                            mCustomUpDownConGoInside.Value = (decimal)defaultProfile.ConGoInside;

                            mCustomUpDownBarDiameter.Value = (decimal)defaultProfile.BarDiameter;
                            mCustomUpDownBarDistance.Value = (decimal)defaultProfile.BarDistance;

                            mCustomUpDownBarZOffset.Value = (decimal)defaultProfile.BarZOffset;

                            mCustomUpDownPinSegmentAngle.Value = (decimal)defaultProfile.PinSegmentAngle;
                            mCustomUpDownMaximumAngle.Value = (decimal)defaultProfile.MaximumAngle;
                            mCustomUpDownSafetyOffset.Value = (decimal)defaultProfile.SafetyOffset;
                            mCustomUpDownBorderLength.Value = (decimal)defaultProfile.BorderLength;
                            // The profile's InnerDistance feeds the control that later becomes
                            // GridDistance in the parameters.
                            mCustomUpDownInnerDistance.Value = (decimal)defaultProfile.InnerDistance;
                            mCustomUpDownMinimalDistance.Value = (decimal)defaultProfile.MinimalDistance;

                            mCustomUpDownDistToPrep.Value = (decimal)defaultProfile.DistToPrep;

                            SLMSupportStructureGenerationProfile[] profs = defaultProfile.GetAllSLMSupportStructureGenerationProfiles();
                            // A null generation-profile array becomes an empty list, so later
                            // users of the property do not meet null from this path.
                            if (profs != null)
                            {
                                this.SupportStructureGenerationProfiles = new List<SLMSupportStructureGenerationProfile>(profs);
                            }
                            else
                            {
                                this.SupportStructureGenerationProfiles = new List<SLMSupportStructureGenerationProfile>();
                            }

                            SupportStructureSelectedProfile = defaultProfile;

                            // After the controls are filled, the parameters are rebuilt from them
                            // and forwarded to any running support command.
                            this.UpdateSupportStructureParameters();
                        }
                    }
                }

                this.ShowProfileAutoCheckbox(true);
                // Automatic profiles are checked only when at least one stored profile was listed.
                // The fallback default leaves the box unchecked.
                this.SetProfileAutoCheckboxChecked(this.comboBoxProfile.Items.Count > 0);
            } // if
            else if (tabControl.SelectedTab.Name == tabPageLabeledTag.Name)
            {
                // The labeled-tag branch follows the support branch step for step, using the tag
                // profile set and fields.
                comboBoxProfile.Items.Clear();

                comboBoxProfile.Text = "";

                mLabeledTagDefaultProfile = null;

                LabeledTagProfileSet set = new LabeledTagProfileSet();

                if (mSelectedMaterial != null)
                {
                    mLabeledTagProfiles = set.GetAll(mSelectedMaterial);
                }
                else
                {
                    mLabeledTagProfiles = set.GetAll();
                }

                List<LabeledTagProfile> list = new List<LabeledTagProfile>();

                if (mLabeledTagProfiles != null && mLabeledTagProfiles.Length > 0)
                {
                    // sort according to profile mnemonics

                    Array.Sort(mLabeledTagProfiles);

                    // add profiles in alphabetical order

                    foreach (var profile in mLabeledTagProfiles)
                    {
                        if (profile == null)
                            continue;

                        list.Add(profile);

                        this.comboBoxProfile.Items.Add(profile.Name);

                        if (mSelectedMaterial != null)
                        {
                            if (set.IsADefault(profile))
                            {
                                if (mLabeledTagDefaultProfile != null && mLabeledTagDefaultProfile.Mat != null && profile.Mat != null)
                                {
                                    if (mLabeledTagDefaultProfile.Mat.IsAGroup && !profile.Mat.IsAGroup)
                                    {
                                        mLabeledTagDefaultProfile = profile;
                                    }
                                }
                                else
                                {
                                    mLabeledTagDefaultProfile = profile;
                                }
                            }
                        }
                    }
                } 

                mLabeledTagProfiles = new LabeledTagProfile[list.Count];

                for (int i = 0; i < list.Count; i++)
                {
                    mLabeledTagProfiles[i] = list[i];
                }

                if (this.comboBoxProfile.Items.Count > 0)
                {
                    if (mLabeledTagDefaultProfile != null)
                    {
                        comboBoxProfile.SelectedItem = mLabeledTagDefaultProfile.Name;
                    }
                    else
                    {
                        comboBoxProfile.SelectedIndex = 0;
                    }
                }
                else
                {
                    // create default profile

                    if (set != null)
                    {
                        LabeledTagProfile defaultProfile = set.GetDefaultLabeledTagProfile();
                        if (defaultProfile != null)
                        {
                            // Enum values are turned back into combo box texts. Values other than
                            // the two known ones fall back to order number and prefix.
                            switch (defaultProfile.ContentType)
                            {
                                case TagContentType.ORDER_NUMBER:
                                    ContentType = textContent_OrderNumber;
                                    break;
                                case TagContentType.PART_NAME:
                                    ContentType = textContent_PartName;
                                    break;
                                default:
                                    ContentType = textContent_OrderNumber;
                                    break;
                            }

                            switch (defaultProfile.ContentPattern)
                            {
                                case TagContentPattern.PREFIX:
                                    ContentPattern = textPattern_Prefix;
                                    break;
                                case TagContentPattern.SUFFIX:
                                    ContentPattern = textPattern_Suffix;
                                    break;
                                default:
                                    ContentPattern = textPattern_Prefix;
                                    break;
                            }

                            ContentMaxChars = defaultProfile.ContentMaxChars;

                            FontType = defaultProfile.FontType;
                            OutlineClosed = defaultProfile.OutlineClosed;
                            TextHeight = (decimal)defaultProfile.TextHeight;
                            TextDepth = (decimal)defaultProfile.TextDepth;
                            PartDistance = (decimal)defaultProfile.PartDistance;

                            PlaneThickness = (decimal)defaultProfile.PlaneThickness;
                            PlaneSlope = (decimal)defaultProfile.PlaneSlope;

                            // Stored counts are one-based and the combo box index is zero-based. A
                            // profile count of 2 selects index 1.
                            ConnectorCount = (int)defaultProfile.ConnectorCount - 1;
                            ConnectorRadius = (decimal)defaultProfile.ConnectorRadius;
                            ConnectorSlope = (decimal)defaultProfile.ConnectorSlope;

                            MaximumAngle2 = (decimal)defaultProfile.MaxAngle;
                            // The profile's SafetyOffset feeds the Offset control, which becomes
                            // mTagParameters.Offset.
                            Offset = (decimal)defaultProfile.SafetyOffset;

                            DistToPrep2 = (decimal)defaultProfile.DistToPrep;

                            LabeledTagSelectedProfile = defaultProfile;

                            this.UpdateLabeledTagParameters();
                        }
                    }
                }

                // The auto-profile checkbox is hidden on this tab, because generation profiles
                // exist only for support structures.
                this.ShowProfileAutoCheckbox(false);
            } // if
        }


        /// <summary>
        /// Returns the names of user-defined tag profiles for the current material, or for all
        /// materials when none is set, in the order the set returns them.
        /// </summary>
        private String[] GetUserDefinedLabeledTagProfiles()
        {
            LabeledTagProfileSet set = new LabeledTagProfileSet();

            LabeledTagProfile[] profs = null;
            ArrayList list = new ArrayList();

            if (mSelectedMaterial != null)
            {
                profs = set.GetAll(mSelectedMaterial);
            }
            else
            {
                profs = set.GetAll();
            }

            // Null entries and built-in profiles are skipped, so the result can be shorter than
            // the set, or empty.
            for (int i = 0; i < profs.Length; i++)
            {
                if (profs[i] != null && profs[i].IsUserdefined)
                {
                    list.Add(profs[i]);
                }
            }

            String[] userdefinedProfiles = new String[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                LabeledTagProfile profile = list[i] as LabeledTagProfile;
                userdefinedProfiles[i] = profile.Name;
            }

            return userdefinedProfiles;
        }


        /// <summary>
        /// The support-structure counterpart of GetUserDefinedLabeledTagProfiles, with the same
        /// filtering and unsorted order.
        /// </summary>
        private String[] GetUserDefinedSupportStructureProfiles()
        {
            SLMSupportStructureProfileSet set = new SLMSupportStructureProfileSet();

            SLMSupportStructureProfile[] profs = null;
            ArrayList list = new ArrayList();

            if (mSelectedMaterial != null)
            {
                profs = set.GetAll(mSelectedMaterial);
            }
            else
            {
                profs = set.GetAll();
            }

            for (int i = 0; i < profs.Length; i++)
            {
                if (profs[i] != null && profs[i].IsUserdefined)
                {
                    list.Add(profs[i]);
                }
            }

            String[] userdefinedProfiles = new String[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                SLMSupportStructureProfile profile = list[i] as SLMSupportStructureProfile;
                userdefinedProfiles[i] = profile.Name;
            }

            return userdefinedProfiles;
        }


        #endregion

        //--------------------------------------------------------------
        #region events from model
  
        private void mSelection_Changed(object obj)
        {
        }
        #endregion
        //---------------------------------------------------------------

        public override void CloseDown()
        {
            // The handler is detached before settings are saved and the base panel closes, so
            // selection changes stop reaching this panel. Removing a new delegate with the same
            // target and method removes the subscribed one.
            if (this.mSelection != null)
                this.mSelection.Changed -= new ChangedHandler(this.mSelection_Changed);
            SaveSettings();
            base.CloseDown();
        }
    } // class
} // namespace
