/*
 * Starts and switches the interface-geometry detection commands for this panel, and handles
 * several of its control events. The four mode methods share one flow. Each checks that the
 * command handler exists, the parent is not closing down and this panel is active. Each then ends
 * every running command through CurrentCommandEnd and executes a new FindInterfaceGeo variant
 * built from the selected part, the screw channel and the panel's detection settings. It
 * subscribes its selection-change handlers and swaps the mode image only if that new command
 * really became current. Plane and corner modes fall back to cavity mode when plane detection is
 * not allowed, and screw-channel mode falls back to cavity mode when a channel is already
 * selected. ReleaseEvents and Closing detach handlers, while the deflection, minimized-hole and
 * category methods move UI values into the selected screw channels or the category controls.
 */
using System;
using System.Collections.Generic;

using fmInterfaceBase.Components;
using fmInterfaceBase.ResourceManager;
using fmInterfaceBase.Commands;
using WeifenLuo.WinFormsUI.Docking;
using fmInterfaceBase.Scene.MultiPart;
using fmInterfaceBase;

using fmHyperDent.Properties;

using Sylenix.Dental;


namespace fmHyperDent.Operations
{
    public partial class OperationFeatureDetection_InterfaceGeometryPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Puts the panel into cavity detection mode by starting a FindInterfaceGeo with
        /// ScrewChannelType.Cavity for the current part and screw channel; the other three mode
        /// methods fall back to this one.
        /// </summary>
        private void FindInterfaceGeo_CommandExe()
        {
            // Guard shared by all mode methods: nothing happens without a command handler, while
            // the parent is closing down, or when this panel is inactive.
            if (CommandHandler.GetInstance() != null && mPanelParent != null && !mPanelParent.IsCloseDown && IsActive)
            {
                Command curCommand = CommandHandler.GetInstance().CurrentCommand;
                // Exact type comparison: a running command of a derived type does not match and is
                // ended and replaced; only a plain FindInterfaceGeo already in cavity mode causes
                // the early return, so the same mode is not torn down and restarted.
                if (curCommand != null && curCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo)))
                {
                    if (((fmHyperDent.Commands.FindInterfaceGeo)curCommand).ChannelType == ScrewChannelType.Cavity)
                        return;
                }
                
                // Every running command is ended first so the new command does not start on top of
                // another detection mode.
                this.CurrentCommandEnd();
                CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.FindInterfaceGeo(mSelectedPart, mSelectedScrewChannel, ScrewChannelType.Cavity));
                // CommandExe may leave a different command current, so the handler and the image
                // are set only after checking that the new command is the one now running.
                if(CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo)))
                { 
                    (CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo).
                        ScrewChannelSelectionChangedEvent += new fmHyperDent.Commands.FindInterfaceGeo.ScrewChannelSelectionChangedEventHandler(OperationFeatureDetectionPanel_ScrewChannelSelectionChangedEvent);
                    // The image is left unchanged when the bitmap resource is null.
                    if (Globals.imBmpOperationScrewchannel_Selected != null)
                        this.pictureBoxScrewChannelImage.Image = (System.Drawing.Image)Globals.imBmpOperationScrewchannel_Selected;
                }            
            }
        }
        
        /// <summary>
        /// Starts screw-channel detection, unless a channel is already selected, in which case it
        /// switches to cavity mode for that channel instead.
        /// </summary>
        private void FindInterfaceGeo_ScrewChannel_CommandExe()
        {
            if (CommandHandler.GetInstance() != null && mPanelParent != null && !mPanelParent.IsCloseDown && IsActive)
            {
                if( mSelectedScrewChannel != null)
                    FindInterfaceGeo_CommandExe(); 
                else
                {
                    Command curCommand = CommandHandler.GetInstance().CurrentCommand;
                    // Returns without restarting when a screw-channel detection command is already
                    // current, so that command keeps its state.
                    if (curCommand != null && curCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo_ScrewChannel)))
                        return;

                    this.CurrentCommandEnd();
                    
                    // The detection parameters are read from the panel controls at this moment:
                    // plane category and shortest cylinder length come from the up-down values,
                    // mesh roughness from the track bar and the last argument from the
                    // angled-without-cavity checkbox. Later changes reach a running command only
                    // through their own handlers. On this path mSelectedScrewChannel is always
                    // null.
                    CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.FindInterfaceGeo_ScrewChannel(mSelectedPart, mSelectedScrewChannel, 
                                                                                                                        mSelectedScrewChannels,
                                                                                                                        true, mAllowPlaneDetectFunctionality, true, 
                                                                                                                        (int)this.customUpDownPlaneCategory.Value,
                                                                                                                        trackBarMeshRoughness.Value, (double)customUpDownShortestCylinder.Value,
                                                                                                                        checkboxAngledScrewChannelWithoutCavityCylinderParam.Checked));
                    if(CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo_ScrewChannel)))
                    { 
                        (CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo).
                            ScrewChannelSelectionChangedEvent += new fmHyperDent.Commands.FindInterfaceGeo.ScrewChannelSelectionChangedEventHandler(OperationFeatureDetectionPanel_ScrewChannelSelectionChangedEvent);
                        // This path runs only with no channel selected and shows the initialize
                        // image, whereas cavity mode shows the selected image.
                        if (Globals.imBmpOperationScrewchannel_Initialize != null)
                            this.pictureBoxScrewChannelImage.Image = (System.Drawing.Image)Globals.imBmpOperationScrewchannel_Initialize;
                    }
                }
            }
        }  

        /// <summary>
        /// Starts plane detection, which reports plane boundary selection changes to this panel in
        /// addition to screw-channel selection changes.
        /// </summary>
        private void FindInterfaceGeo_Plane_CommandExe() 
        {
            if (CommandHandler.GetInstance() != null && mPanelParent != null && !mPanelParent.IsCloseDown && IsActive)
            {
                Command curCommand = CommandHandler.GetInstance().CurrentCommand;
                // The current-command check comes before the permission check, so an already
                // running plane command is kept even when plane detection is not allowed.
                if (curCommand != null && curCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo_Plane)))
                    return;
                               
                // Without plane detection permission the request is redirected to cavity mode.
                if (!mAllowPlaneDetectFunctionality)
                    this.FindInterfaceGeo_CommandExe();
                else
                {
                    this.CurrentCommandEnd();

                    CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.FindInterfaceGeo_Plane(mSelectedPart, mSelectedScrewChannel,
                                                                                                                    true, mAllowPlaneDetectFunctionality, true,
                                                                                                                     (int)this.customUpDownPlaneCategory.Value,
                                                                                                                     trackBarMeshRoughness.Value, (double)customUpDownShortestCylinder.Value));
                    if(CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo_Plane)))
                    {
                        (CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo).
                            ScrewChannelSelectionChangedEvent += new fmHyperDent.Commands.FindInterfaceGeo.ScrewChannelSelectionChangedEventHandler(OperationFeatureDetectionPanel_ScrewChannelSelectionChangedEvent);   
                        (CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo_Plane).
                            PlaneBoundarySelectionChangedEvent += new fmHyperDent.Commands.FindInterfaceGeo_Plane.PlaneBoundarySelectionChangedEventHandler(OperationFeatureDetectionPanel_PlaneBoundarySelectionChangedEvent);

                        // Switches the panel to its planes-and-corners layout after the handlers
                        // are attached; this happens only when the plane command actually became
                        // current.
                        this.setModePlanesCorners();

                        if (Globals.imBmpOperationScrewchannel_Plane != null)
                            this.pictureBoxScrewChannelImage.Image = (System.Drawing.Image)Globals.imBmpOperationScrewchannel_Plane;
                    }
                }
            }
        }  
      
        /// <summary>
        /// Same flow as plane mode, but starts corner detection and listens to corner selection
        /// changes.
        /// </summary>
        private void FindInterfaceGeo_Corner_CommandExe()
        {
            if (CommandHandler.GetInstance() != null && mPanelParent != null && !mPanelParent.IsCloseDown && IsActive)
            {
                Command curCommand = CommandHandler.GetInstance().CurrentCommand;
                if (curCommand != null && curCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo_Corner)))
                    return;

                // The plane detection permission also gates corner detection; without it cavity
                // mode is started.
                if (!mAllowPlaneDetectFunctionality)
                    this.FindInterfaceGeo_CommandExe();
                else
                {
                    this.CurrentCommandEnd();

                    CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.FindInterfaceGeo_Corner(mSelectedPart, mSelectedScrewChannel,
                                                                                                                    true, mAllowPlaneDetectFunctionality, true,
                                                                                                          (int)this.customUpDownPlaneCategory.Value, 
                                                                                                          trackBarMeshRoughness.Value, (double)customUpDownShortestCylinder.Value));
                    if(CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(fmHyperDent.Commands.FindInterfaceGeo_Corner)))
                    { 
                        (CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo).
                            ScrewChannelSelectionChangedEvent += new fmHyperDent.Commands.FindInterfaceGeo.ScrewChannelSelectionChangedEventHandler(OperationFeatureDetectionPanel_ScrewChannelSelectionChangedEvent);   
                        (CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo_Corner).
                            CornerSelectionChangedEvent += new fmHyperDent.Commands.FindInterfaceGeo_Corner.CornerSelectionChangedEventHandler(OperationFeatureDetectionPanel_CornerSelectionChangedEvent);
                        
                        // Corner mode uses the same planes-and-corners layout as plane mode.
                        this.setModePlanesCorners();

                        if (Globals.imBmpOperationScrewchannel_Corner != null)
                            this.pictureBoxScrewChannelImage.Image = (System.Drawing.Image)Globals.imBmpOperationScrewchannel_Corner;
                    }
                }
            }
        }
        
        /// <summary>
        /// Closes the current command
        /// </summary>
        protected void CurrentCommandEnd()
        {
            // Commands are ended only when the parent has a model view; otherwise nothing is
            // ended, and the callers still go on to execute their new command.
            if (CommandHandler.GetInstance() != null && mPanelParent != null && mPanelParent.ModelView != null)
            {
                // Calls CommandEnded on whatever command is current until the handler reports
                // none, so the loop stops only once CommandEnded leaves no current command.
                while (CommandHandler.GetInstance().CurrentCommand != null)
                {
                    CommandHandler.GetInstance().CommandEnded(CommandHandler.GetInstance().CurrentCommand);
                }
            }
        }

        /// <summary>
        /// Detaches the screw-channel and control handlers; each removal is guarded against a
        /// control that is already null. Removing a delegate that is not attached has no effect in
        /// C#, so running this after Closing, or twice, changes nothing further. The part events
        /// and the command-running event are detached only in Closing.
        /// </summary>
        public void ReleaseEvents()
        {
            if (mSelectedScrewChannel != null)
            {
                // Closing removes these same two channel handlers as well.
                mSelectedScrewChannel.ObjectAdded -= new Sylenix.Dental.ObjectAddedHandler(mSelectedScrewChannel_ObjectAdded);
                mSelectedScrewChannel.ObjectRemoved -= new Sylenix.Dental.ObjectRemovedHandler(mSelectedScrewChannel_ObjectRemoved);
            }
            
            if (this.tabControlExplicit != null)
                this.tabControlExplicit.Selected -= new System.Windows.Forms.TabControlEventHandler(this.tabControlExplicit_Selected);
            
            if (this.customNumericUpDownControlThreadOffsetBegin != null)
                this.customNumericUpDownControlThreadOffsetBegin.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.ThreadOffsetBegin_ValueChangedEvent);
            if (this.customNumericUpDownControlThreadOffsetEnd != null)
                this.customNumericUpDownControlThreadOffsetEnd.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.ThreadOffsetEnd_ValueChangedEvent);

            if (this.labelContentChannelsSelected != null)
                this.labelContentChannelsSelected.Click -= new System.EventHandler(this.labelContentChannelsSelected_Click);
            if (this.buttonChannelsPrev != null)
                this.buttonChannelsPrev.Click -= new System.EventHandler(this.buttonChannelsPrev_Click);
            if (this.buttonChannelsNext != null)
                this.buttonChannelsNext.Click -= new System.EventHandler(this.buttonChannelsNext_Click);
            if (this.buttonChannelsAll != null)
                this.buttonChannelsAll.Click -= new System.EventHandler(this.buttonChannelsAll_Click);
            if (this.radioButtonExplicit != null)
                this.radioButtonExplicit.Click -= new System.EventHandler(this.radioButtonExplicit_Click);
            if (this.radioButtonExternal != null)
                this.radioButtonExternal.Click -= new System.EventHandler(this.radioButtonExternal_Click);
            if (this.comboBoxThread != null)
                this.comboBoxThread.SelectedValueChanged -= new System.EventHandler(this.comboBoxThread_SelectedValueChanged);
            if (this.checkBoxThread != null)
                this.checkBoxThread.CheckedChanged -= new System.EventHandler(this.checkBoxThread_CheckedChanged);

            if (this.buttonPlanesPrev != null)
                this.buttonPlanesPrev.Click -= new System.EventHandler(this.buttonPlanesPrev_Click);
            if (this.buttonPlanesNext != null)
                this.buttonPlanesNext.Click -= new System.EventHandler(this.buttonPlanesNext_Click);
            if (this.buttonCornersPrev != null)
                this.buttonCornersPrev.Click -= new System.EventHandler(this.buttonCornersPrev_Click);
            if (this.buttonCornersNext != null)
                this.buttonCornersNext.Click -= new System.EventHandler(this.buttonCornersNext_Click);
            if (this.trackBarMeshRoughness != null)
                this.trackBarMeshRoughness.ValueChanged -= new System.EventHandler(this.trackBarMeshRoughness_ValueChanged);
            if (this.customUpDownScrewChannelCategory != null)
                this.customUpDownScrewChannelCategory.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.OnCategoryValueChanged);
            if (this.comboBoxScrewChannelCategory != null)
                this.comboBoxScrewChannelCategory.SelectedValueChanged -= new System.EventHandler(this.OnScrewChannelCategory_SelectedValueChanged);                                 
            if (this.textBoxInterfaceGeometryExternalFile != null)
                this.textBoxInterfaceGeometryExternalFile.TextChanged -= new EventHandler(this.textBoxInterfaceGeometryExternalFile_TextChanged);                                 
            if (this.textBoxInterfaceGeometryExternalFile != null)
                this.textBoxInterfaceGeometryExternalFile.MouseEnter -= new EventHandler(this.textBoxInterfaceGeometryExternalFile_MouseEnter);                                 
            if (this.buttonInterfaceGeometryExternalRemove != null)
                this.buttonInterfaceGeometryExternalRemove.Click -= new EventHandler(this.buttonInterfaceGeometryExternalRemove_Click);
            if (this.buttonInterfaceGeometryExternalView != null)
                this.buttonInterfaceGeometryExternalView.Click -= new EventHandler(this.buttonInterfaceGeometryExternalView_Click);
            if (this.buttonInterfaceGeometryExternalFile != null)
                this.buttonInterfaceGeometryExternalFile.Click -= new EventHandler(this.buttonInterfaceGeometryExternalFile_Click);
            if (this.customUpDownExtGeoXYOffset != null)
                this.customUpDownExtGeoXYOffset.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.ExtGeoXYOffset_ValueChanged);
            if (this.customUpDownShortestCylinder != null)
                customUpDownShortestCylinder.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.mCustomUpDownShortestCylinder_ValueChangedEvent);
            if (this.customUpDownXYOffset != null)
                this.customUpDownXYOffset.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.mCustomUpDownXYOffset_ValueChangedEvent);
            if (this.customUpDownPlaneCategory != null)
                customUpDownPlaneCategory.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.mCustomUpDownPlaneCategory_ValueChangedEvent);
            if (this.comboBoxPlaneCategory != null)
                comboBoxPlaneCategory.SelectedValueChanged -= new System.EventHandler(this.OnPlaneCategory_SelectedValueChanged);
            if (comboBoxBoundaryType != null)
                comboBoxBoundaryType.SelectedValueChanged -= new System.EventHandler(comboBoxBoundaryType_SelectedValueChanged);
            if (customNumericUpDownMaxDiameterNominal != null)
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.OnMaxDiameterNominalValueChangedEvent);
            if (customNumericUpDownMinDiameterNominal != null)
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(this.OnMinDiameterNominalValueChangedEvent);

            // The three navigation events drive the external-geometry navigation handlers and are
            // removed together under one null check.
            if (this.navigationPanel != null)
            {
                this.navigationPanel.NavigationDirEvent -= new fmHyperDent.Components.NavigationPanel.NavigationDirEventHandler(ExtGeoNavigationAction);
                this.navigationPanel.IncrementTypeEvent -= new fmHyperDent.Components.NavigationPanel.IncrementTypeEventHandler(this.ExtGeoIncrement_ValueChangedEvent);
                this.navigationPanel.ResetEvent -= new fmHyperDent.Components.NavigationPanel.ResetEventHandler(this.ExtGeoNavigationReset);
            }

            if (this.buttonAOATranslation != null)
                this.buttonAOATranslation.Click -= new EventHandler(ExtGeoAOATranslation_Click);
            if (this.buttonAOARotation != null)
                this.buttonAOARotation.Click -= new EventHandler(ExtGeoAOARotation_Click);
        }

        /// <summary>
        /// Tear-down when the panel closes. It detaches part, channel, tab and command-handler
        /// events, stores two detection settings, resets the part's transparency and clears the
        /// part selection held by the running detection command. It does not end that command.
        /// </summary>
        public void Closing()
        {
            if (mSelectedPart != null && mSelectedPart.Part != null)
            {
                mSelectedPart.Part.ObjectAdded       -= new Sylenix.Dental.ObjectAddedHandler(OnPartObjectAdded);
                mSelectedPart.Part.ObjectRemoved     -= new Sylenix.Dental.ObjectRemovedHandler(OnPartObjectRemoved);
            }

            if (mSelectedScrewChannel != null)
            {
                mSelectedScrewChannel.ObjectAdded   -= new Sylenix.Dental.ObjectAddedHandler(mSelectedScrewChannel_ObjectAdded);
                mSelectedScrewChannel.ObjectRemoved -= new Sylenix.Dental.ObjectRemovedHandler(mSelectedScrewChannel_ObjectRemoved);
            }

            this.tabControlExplicit.Selected -= new System.Windows.Forms.TabControlEventHandler(this.tabControlExplicit_Selected);
            
            // From here on, the panel no longer receives command-running notifications.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandRunningEvent -= new fmInterfaceBase.Commands.CommandHandler.CommandRunning(OnCommandRunning);

            ((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).SetValue("findScrewChannelMinCylinderLength", (double)customUpDownShortestCylinder.Value);

            // The shortest-cylinder length above is stored on every close, but the mesh roughness
            // only when the panel is active; an inactive panel leaves the stored roughness
            // unchanged.
            if( this.IsActive )
                ((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).SetValue("findScrewChannelMeshRoughness", trackBarMeshRoughness.Value); 

            if (mSelectedPart != null)
            {
                // With no scene, no presentation is looked up and the transparency reset is
                // skipped; it is also skipped when the presentation is not a
                // NestedPartPresentation.
                Sylenix.Dental.NestedPartPresentation pres = fmInterfaceBase.Globals.GetCommandContext().Scene != null ?
                    fmInterfaceBase.Globals.GetCommandContext().Scene.GetPresentation(mSelectedPart) as Sylenix.Dental.NestedPartPresentation : null;
                if (pres != null)
                    pres.Transparency = 0.0; 
            }    

            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null)
                {
                    // The as-cast accepts FindInterfaceGeo and types derived from it, unlike the
                    // exact type checks in the mode methods; any other current command is left
                    // alone.
                    fmHyperDent.Commands.FindInterfaceGeo proc = CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo;
                    if (proc != null)
                        proc.ResetPartSelection(true);
                }
            }
        }

        /// <summary>
        /// Writes the angled-without-cavity flag to every non-null selected channel, then mirrors
        /// the IsAngledScrewChannel state of the selection into checkboxAngledScrewChannel.
        /// </summary>
        private void checkBoxAngledScrewChannelWithoutCavityCylinder_CheckedChanged(object sender, EventArgs e)
        {
            bool bSet = false;
            bool bDiffers = false;
            bool first = true;
            
            // Read once, so every channel receives the same value.
            bool angledScrewWithoutCavity = checkboxAngledScrewChannelWithoutCavityCylinder.Checked;

            if (mSelectedScrewChannels != null)
            {
                foreach (ScrewChannel scT in mSelectedScrewChannels)
                {
                    if (scT == null)
                        continue;

                    // The flag is set through a ScrewChannelDataUIAccess wrapper around each
                    // channel, not on the channel directly.
                    ScrewChannelDataUIAccess scU = new ScrewChannelDataUIAccess(scT);
                    scU.IsAngledScrewChannelWithoutCavityCylinder = angledScrewWithoutCavity;

                    // The first non-null channel's IsAngledScrewChannel is the reference; every
                    // later channel is compared with it.
                    if (first)
                    {
                        first = false;
                        bSet = scT.IsAngledScrewChannel;
                    }
                    else
                    {
                        if (bSet != scT.IsAngledScrewChannel)
                        {
                            // Set when the selected channels disagree, so true
                            // means "not all equal".
                            bDiffers = true;
                        }
                    }
                }
            }

            if (checkboxAngledScrewChannel != null)
            {
                // Example: IsAngledScrewChannel values true, true, false give bSet true and
                // bDiffers true, so the box is checked and then shown Indeterminate. With an empty
                // or null selection, bSet stays false and the box is unchecked.
                checkboxAngledScrewChannel.Checked = bSet;
                if (bDiffers)
                {
                    checkboxAngledScrewChannel.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                }
            }
        }

        /// <summary>
        /// Pushes the checkbox value into a running screw-channel detection command; when any other
        /// command or none is current, the value is used only when
        /// FindInterfaceGeo_ScrewChannel_CommandExe next reads the checkbox.
        /// </summary>
        private void checkBoxAngledScrewChannelWithoutCavityCylinderParam_CheckedChanged(object sender, EventArgs e)
        {
            if (fmInterfaceBase.Commands.CommandHandler.GetInstance() != null &&
                fmInterfaceBase.Commands.CommandHandler.GetInstance().CurrentCommand != null &&
                fmInterfaceBase.Commands.CommandHandler.GetInstance().CurrentCommand is fmHyperDent.Commands.FindInterfaceGeo_ScrewChannel)
            {
                bool angledScrewWithoutCavity = checkboxAngledScrewChannelWithoutCavityCylinderParam.Checked;
                (fmInterfaceBase.Commands.CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo_ScrewChannel).ScrewChannelWithoutCavityCylinder = angledScrewWithoutCavity;    
            }
        }


        /// <summary>
        /// Applies the inner deflection height to each selected channel, then recomputes and
        /// redraws that channel.
        /// </summary>
        private void OnInnerDeflectionHeightValueChangedEvent() 
        {
            try
            {
                // The handler detaches itself while it works, so a ValueChangedEvent raised in the
                // meantime does not re-enter it.
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);

                // context-sensitive help
                customNumericUpDownControlInnerDeflectionHeight.Font = RegularFont;
                            
                // The control value is converted to double once, and the same height goes to every
                // selected channel.
                double dVal = (double)customNumericUpDownControlInnerDeflectionHeight.Value;
                if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
                {
                    foreach (ScrewChannel scT in mSelectedScrewChannels)
                    {
                        if (scT == null)
                            continue;

                        // nur das ausgewählte Element bei Archformen ändern, die Vererbung bzw. die Updates der ExtGeo stoßen diese Änderungen an
                        if (scT.ExternalGeometry != null)
                        {
                            // A channel with external geometry gets no value of its own. The value
                            // goes to that geometry's screw channel, and only when the geometry
                            // holds exactly one. With none or several, nothing is written, but the
                            // recompute below still runs.
                            ScrewChannel[] externalScrews = scT.ExternalGeometry.GetAllScrewChannels();
                            if (externalScrews != null && externalScrews.Length == 1)
                            {
                                externalScrews[0].DeflectionHeightInner = dVal;
                            }
                        }
                        else
                        {
                            scT.DeflectionHeightInner = dVal;
                        }

                        // Recomputes the channel from its deflection parameters through the
                        // selected part; skipped when no part is selected.
                        mSelectedPart?.ScrewChannelByDeflectionParams(scT);

                        // When a scene exists, the channel's presentation releases its recordings
                        // and a repaint is raised, once per channel.
                        var ms = fmInterfaceBase.Globals.GetCommandContext()?.Scene;
                        (ms?.GetPresentation(scT) as ScrewChannelPresentation)?.ReleaseRecordings();
                        ms?.raise_ScenePaint();
                    }
                }
            }
            finally
            {
                // Removing before adding guarantees a single subscription, however the try block
                // ended.
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
            }
        }

        /// <summary>
        /// Same flow as the inner height, applied to DeflectionHeightOuter.
        /// </summary>
        private void OnOuterDeflectionHeightValueChangedEvent() 
        {
            try
            {
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);

                // context-sensitive help
                customNumericUpDownControlOuterDeflectionHeight.Font = RegularFont;
                
                double dVal = (double)customNumericUpDownControlOuterDeflectionHeight.Value;
                if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
                {
                    foreach (ScrewChannel scT in mSelectedScrewChannels)
                    {
                        if (scT == null)
                            continue;

                        // nur das ausgewählte Element bei Archformen ändern, die Vererbung bzw. die Updates der ExtGeo stoßen diese Änderungen an
                        if (scT.ExternalGeometry != null)
                        {
                            ScrewChannel[] externalScrews = scT.ExternalGeometry.GetAllScrewChannels();
                            if (externalScrews != null && externalScrews.Length == 1)
                            {
                                externalScrews[0].DeflectionHeightOuter = dVal;
                            }
                        }
                        else
                        {
                            scT.DeflectionHeightOuter = dVal;
                        }

                        mSelectedPart?.ScrewChannelByDeflectionParams(scT);

                        var ms = fmInterfaceBase.Globals.GetCommandContext()?.Scene;
                        (ms?.GetPresentation(scT) as ScrewChannelPresentation)?.ReleaseRecordings();
                        ms?.raise_ScenePaint();
                    }
                }
            }
            finally
            {
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
            }
        }

        /// <summary>
        /// Same flow for the maximum deflection angle, except that the part recomputes through
        /// MaxDeflectionAngle instead of ScrewChannelByDeflectionParams.
        /// </summary>
        private void OnMaxDeflectionAngleValueChangedEvent()
        {
            try
            {
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);

                // context-sensitive help
                customNumericUpDownControlMaxDeflectionAngle.Font = RegularFont;
                
                double dVal = (double)customNumericUpDownControlMaxDeflectionAngle.Value;
                if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
                {
                    foreach (ScrewChannel scT in mSelectedScrewChannels)
                    {
                        if (scT == null)
                            continue;

                        // nur das ausgewählte Element bei Archformen ändern, die Vererbung bzw. die Updates der ExtGeo stoßen diese Änderungen an
                        if (scT.ExternalGeometry != null)
                        {
                            ScrewChannel[] externalScrews = scT.ExternalGeometry.GetAllScrewChannels();
                            if (externalScrews != null && externalScrews.Length == 1)
                            {
                                externalScrews[0].DeflectionAngleMax = dVal;
                            }
                        }
                        else
                        {
                            scT.DeflectionAngleMax = dVal;
                        }

                        mSelectedPart?.MaxDeflectionAngle(scT);

                        var ms = fmInterfaceBase.Globals.GetCommandContext()?.Scene;
                        (ms?.GetPresentation(scT) as ScrewChannelPresentation)?.ReleaseRecordings();
                        ms?.raise_ScenePaint();
                    }
                }
            }
            finally
            {
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
            }
        }

        /// <summary>
        /// Writes the minimized-hole flag to each selected channel, using the same
        /// external-geometry rule as the deflection handlers, and executes a
        /// ScrewChannelByDeflectionParams command after each channel.
        /// </summary>
        private void checkboxMinimizedHole_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Detached so the handler is not re-entered while it runs.
                checkboxMinimizedHole.CheckedChanged -= new EventHandler(checkboxMinimizedHole_CheckedChanged);

                bool minimizedHole = checkboxMinimizedHole.Checked;
                if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
                {
                    foreach (ScrewChannel scT in mSelectedScrewChannels)
                    {
                        if (scT == null)
                            continue;

                        // nur das ausgewählte Element bei Archformen ändern, die Vererbung bzw. die Updates der ExtGeo stoßen diese Änderungen an
                        if (scT.ExternalGeometry != null)
                        {
                            ScrewChannel[] externalScrews = scT.ExternalGeometry.GetAllScrewChannels();
                            if (externalScrews != null && externalScrews.Length == 1)
                            {
                                externalScrews[0].MinimizedHole = minimizedHole;
                            }
                        }
                        else
                        {
                            scT.MinimizedHole = minimizedHole;
                        }

                        // A new command instance is executed once per selected channel, and it is
                        // given no channel argument.
                        fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandExe(new fmHyperDent.Commands.ScrewChannelByDeflectionParams());
                    }
                }
            }
            finally
            {
                // Re-attached with += alone, unlike the deflection handlers, which remove the
                // handler first.
                checkboxMinimizedHole.CheckedChanged += new EventHandler(checkboxMinimizedHole_CheckedChanged);
            }
        }

        /// <summary>
        /// When a category mapping set exists for screw-channel features, swaps the numeric
        /// category box for a combo box filled with those mappings; otherwise the numeric box
        /// stays. SetCategoryValue and SetCategoryValueFirst test which of the two controls is in
        /// the table layout.
        /// </summary>
        private void SetCategoryLayout()
        {
            CategoryMappingSet cms = new CategoryMappingSet();
            if (cms.HasMapping(CategoryMappingType.ScrewChannelFeature))
            {
                CategoryMapping[] cm = cms.GetAll(CategoryMappingType.ScrewChannelFeature);
                if (cm != null)
                {
                    // Items are appended, not replaced.
                    foreach(CategoryMapping c in cm)
                    {
                        this.comboBoxScrewChannelCategory.Items.Add(c);
                    }
                }

                this.comboBoxScrewChannelCategory.SelectedValueChanged += new System.EventHandler(this.OnScrewChannelCategory_SelectedValueChanged);

                this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Remove(this.customUpDownScrewChannelCategory);
                // The combo box is placed at column 1, row 10 of the table layout.
                this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Add(this.comboBoxScrewChannelCategory, 1, 10);
            }
        }

        /// <summary>
        /// Selects the entry for a category number in whichever of the two category controls is
        /// shown.
        /// </summary>
        private void SetCategoryValue(int number)
        {
            if (this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Contains(this.comboBoxScrewChannelCategory))
            {
                foreach (object o in comboBoxScrewChannelCategory.Items)
                {
                    CategoryMapping cmap = o as CategoryMapping;
                    // Items can be CategoryMapping objects or plain ints added by earlier calls,
                    // so both forms are matched.
                    if (cmap != null && cmap.Number == number)
                    {
                        this.comboBoxScrewChannelCategory.SelectedItem = cmap;
                        return;
                    }
                    else if (o is int && (int)o == number)
                    {
                        this.comboBoxScrewChannelCategory.SelectedItem = (int)o;
                        return;
                    }
                }

                // Example: with mappings numbered 1, 2 and 5, a call with 7 finds nothing, so 7 is
                // appended as a plain int and selected. A later call with 7 then matches the int
                // branch and adds no duplicate.
                this.comboBoxScrewChannelCategory.Items.Add(number);
                this.comboBoxScrewChannelCategory.SelectedItem = number;
            }
            else
            {
                this.customUpDownScrewChannelCategory.Value = number;
            }
        }

        /// <summary>
        /// Selects the first CategoryMapping item in the combo box, skipping plain ints, and leaves
        /// the selection unchanged if there is none; in numeric mode the value becomes 1.
        /// </summary>
        private void SetCategoryValueFirst()
        {
            if (this.CustomTableLayoutPanelSelectedScrewChannel.Controls.Contains(this.comboBoxScrewChannelCategory))
            {
                foreach (object o in comboBoxScrewChannelCategory.Items)
                {
                    CategoryMapping cmap = o as CategoryMapping;
                    if (cmap != null)
                    {
                        this.comboBoxScrewChannelCategory.SelectedItem = cmap;
                        return;
                    }
                }
            }
            else
            {
                this.customUpDownScrewChannelCategory.Value = 1;
            }
        }
    }
}
