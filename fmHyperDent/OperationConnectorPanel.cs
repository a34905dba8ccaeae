/*
 * Lets the user pick a connector operation (suggested, manually placed, traverse or screw-channel
 * connector) or a sinter frame operation for a dental part, and runs the matching command through
 * the singleton CommandHandler. InitializePartControl picks the part, enables mode radio buttons
 * from hyperDENT.cl results and AppGlobals flags, and drops the sinter frame tab when it does not
 * apply. Each *CommandExe method returns if its command is already current, ends all commands,
 * reloads connector profiles when switching into or out of screw-channel mode, starts its command
 * with the panel's current values, and then SetCommandLayout adapts the controls to it. The sinter
 * frame command wires its parameter controls to update handlers when it starts, and its
 * CommandEnded handler unwires them, so those controls push changes only while that command runs.
 */
using Sylenix.Dental;
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Interaction.Graphics;

using fmGraphics.Drawing;

using landaRex;
using fmGeo;
using System;
using fmUtils;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using Sylenix.Appl;
using SuggestConnectors = fmHyperDent.Commands.SuggestConnectors;

namespace fmHyperDent
{
    public partial class OperationConnectorPanel : OperationBasePanel
    {
        #region Initialization
        /// <summary>
        /// Fills the shape combo with three translated names in the order circle, ellipse, oval.
        /// SelectedIndex is cleared before the handler is attached, so that reset does not raise
        /// ComboBoxShapeTypes_SelectedIndexChanged. Each further call appends three more items and
        /// attaches the handler again.
        /// </summary>
        private void GetShapeTypes()
        {
            comboBoxShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Circle", "circle"));
            comboBoxShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Ellipse", "ellipse"));
            comboBoxShapeType.Items.Add(MultiLanguageUtil.TranslateStringID("Form_Settings_Connector_ShapeType_Oval", "oval"));
            comboBoxShapeType.SelectedIndex = -1;
            comboBoxShapeType.SelectedIndexChanged += new EventHandler(ComboBoxShapeTypes_SelectedIndexChanged);
        }
        #endregion

        #region Layout
        /// <summary>
        /// Adds the measured height of the connector and sinter frame parameter area to the base
        /// panel height.
        /// </summary>
        protected override int BasisHeight
        {
            get
            {
                return base.BasisHeight + CustomTableLayoutPanelParametersHeight;
            }
        }

        /// <summary>
        /// This getter has side effects. It first fixes rows 1 to 5 of the connector table to the
        /// absolute heights of their group boxes, and only then measures the table. It returns the
        /// tab control's own height plus the taller of the two tab tables, because one tab control
        /// must fit either page. Example: a 30 px tab strip, a 400 px connector table and a 350 px
        /// sinter frame table give 430.
        /// </summary>
        private int CustomTableLayoutPanelParametersHeight
        {
            get
            {
                CustomTableLayoutPanelConnectorParam.RowStyles[1] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxMode, false));
                CustomTableLayoutPanelConnectorParam.RowStyles[2] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxGenerals, false));
                CustomTableLayoutPanelConnectorParam.RowStyles[3] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxSingleObjects, false));
                CustomTableLayoutPanelConnectorParam.RowStyles[4] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxBridges, false));
                CustomTableLayoutPanelConnectorParam.RowStyles[5] = new RowStyle(SizeType.Absolute, ControlUtil.GetControlAbsoluteHeight(groupBoxMillingCut, false));
                int result = tabControlConnector.GetTabControlHeight();
                result += (int)Math.Max(CustomTableLayoutPanelConnectorParam.GetTableAbsoluteHeight(), CustomTableLayoutPanelSinterFrameParam.GetTableAbsoluteHeight());
                // The milling cut row is set after the sum is taken, so this call's result does
                // not include it.
                CustomTableLayoutPanelMillingCut.RowStyles[0] = new RowStyle(SizeType.Absolute, this.mTrackBarCutDepth.ControlHeight);
                return result;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when base initialization succeeds, all three arguments are non-null
        /// and a part with a non-null Part is found. Profile settings and the sinter frame tab
        /// decision are still applied when no part is found, as long as the arguments are non-null.
        /// </summary>
        public override bool InitializePartControl(DockPanel dockPanel, IModelView modelView, ObjectSelection selection, bool saveRestoreView)
        {
            if (base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
            {
                if (modelView != null && selection != null && dockPanel != null)
                {
                    // Uses only the first selected object. If that object is not a NestedPart, the
                    // as-cast yields null and the blank fallback below is used instead.
                    if (selection.GetObjects().Length > 0)
                        SelectedPart = selection.GetObjects()[0] as NestedPart;

                    if (SelectedPart == null)
                    {
                        // With no usable selection, the first part of the blank model from the
                        // command context is used. A missing blank or an empty part array leaves
                        // SelectedPart null.
                        BlankModel blank = Globals.GetCommandContext().GetBlankModelFromContext(true);
                        NestedPart[] parts = blank != null ? blank.GetParts() : null;
                        if (parts != null && parts.Length > 0)
                            SelectedPart = parts[0];
                    }
                    // Runs before the mode handling below, which can start a command that reads
                    // the loaded profiles.
                    LoadProfileSettings();
                    if (SelectedPart != null && SelectedPart.Part != null)
                    {
                        radioButtonTraverse.Enabled = hyperDENT.cl("traverses");
                        // The null check is needed before the unboxing cast: an absent flag counts
                        // as false, and a present value must be a bool or the cast throws.
                        bool visible = AppGlobals.Instance().GetValue("screwchannelconnectoroperationsvisible") != null && (bool)AppGlobals.Instance().GetValue("screwchannelconnectoroperationsvisible");
                        // The screw-channel mode also needs SetScrewchannelConnector.CanBeExecuted
                        // to accept the current command context before its radio button is
                        // enabled.
                        visible &= fmHyperDent.Commands.SetScrewchannelConnector.CanBeExecuted(Globals.GetCommandContext());
                        radioButtonScrewchannel.Enabled = visible;
                        if (visible)
                        {
                            radioButtonScrewchannel.Checked = true;
                        }
                        else
                        {
                            // Calls the CheckedChanged handler of whichever of the manual and
                            // automatic radio buttons is checked directly, because no check state
                            // changes here that would raise it.
                            if (radioButtonManualMode.Checked)
                                this.radioButtonManualMode_CheckedChanged(this, new EventArgs());
                            else
                                this.radioButtonAutomaticMode_CheckedChanged(this, new EventArgs());
                        }
                    }

                    // The sinter frame tab needs three things: a true hyperDENT.cl("sinterframe")
                    // result, a global flag that is either absent or true, and a part type from
                    // the list below. The flag is read only when the first check already passed,
                    // so it can hide the tab but never show it.
                    bool showSinterFrame = hyperDENT.cl("sinterframe");
                    if (showSinterFrame && AppGlobals.Instance().GetValue("opConnectorPanelSinterFrameVisible") != null)
                    {
                        showSinterFrame = (bool)AppGlobals.Instance().GetValue("opConnectorPanelSinterFrameVisible");
                    }
                    if (showSinterFrame && SelectedPart != null && SelectedPart.Part != null)
                    {
                        // Compares the base identifier, so every variant that shares a base
                        // identifier with one of the fourteen listed bridge, partial and splint
                        // types also shows the tab. When there is no part, this check is skipped
                        // and the flags alone decide.
                        string partTypeStringID = SelectedPart.Part.Type.BaseIdentifierString;
                        showSinterFrame = partTypeStringID == PartType.CopingBridge().StringID ||
                            partTypeStringID == PartType.CrownBridge().StringID ||
                            partTypeStringID == PartType.AbutmentBridge().StringID ||
                            partTypeStringID == PartType.AbutmentCrownBridge().StringID ||
                            partTypeStringID == PartType.OnlayBridge().StringID ||
                            partTypeStringID == PartType.OnlayCrownBridge().StringID ||
                            partTypeStringID == PartType.Bitesplint().StringID ||
                            partTypeStringID == PartType.LowerPartial().StringID ||
                            partTypeStringID == PartType.UpperPartial().StringID ||
                            partTypeStringID == PartType.SecondaryTelescopeBridge().StringID ||
                            partTypeStringID == PartType.BitesplintTooth().StringID ||
                            partTypeStringID == PartType.ReducedAbutmentCrownBridge().StringID || 
                            partTypeStringID == PartType.VeneerBridge().StringID ||
                            partTypeStringID == PartType.ThimbleBridge().StringID;
                    }
                    if (!showSinterFrame)
                    {
                        // The page is only taken out of TabPages; the field still refers to it,
                        // and nothing in this method adds it back.
                        tabControlConnector.TabPages.Remove(tabPageSinterFrame);
                    }

                    if (SelectedPart != null && SelectedPart.Part != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Assigns tab icons through an ImageList whose keys are the dictionary keys, so each
        /// ImageKey string must match a key added here. Nothing is assigned unless the largest
        /// loaded icon is wider and taller than one pixel. The list uses 24x24 images whatever the
        /// source size.
        /// </summary>
        private void SetTabPageImages()
        {
            if (tabControlConnector != null)
            {
                Dictionary<string,Bitmap> tabCandidates = new Dictionary<string, Bitmap>();
                tabCandidates.Add("connector", Globals.GetPreFilteredTabIcon("connector_setting.png"));
                tabCandidates.Add("sinterframe", Globals.GetPreFilteredTabIcon("sinterframe.png"));

                Size res = GraphicsUtil.GetMaxImgSize(new List<Bitmap>(tabCandidates.Values));
                if (res.Width > 1 && res.Height > 1)
                {
                    ImageList il = new ImageList();
                    il.ImageSize = new Size(24,24);
                    GraphicsUtil.DictionaryToImageList(tabCandidates, il);
                    tabControlConnector.ImageList = il;

                    if (tabPageConnector != null)
                    {
                        tabPageConnector.ImageKey = "connector";
                    }
                    if (tabPageSinterFrame != null)
                    {
                        // The sinter frame page field is set even if the page was removed from the
                        // tab control during initialization.
                        tabPageSinterFrame.ImageKey = "sinterframe";
                    }
                }
            }
        }

        #region Parametric Profile Events
        /// <summary>
        /// Copies UseProfileAuto into mUseProfileAuto only while automatic mode is checked. It then
        /// refreshes the command parameters and passes the same UseProfileAuto value to
        /// DisableAllComponents.
        /// </summary>
        protected override void OnProfileAutoCheckedChanged(object sender, EventArgs e)
        {
            int nrProfiles = 0;
            if (ConnectorGenerationProfiles != null)
            {
                nrProfiles = ConnectorGenerationProfiles.Count;
            }
            if (radioButtonAutomaticMode != null && radioButtonAutomaticMode.Checked)
                mUseProfileAuto = UseProfileAuto;

            UpdateCommandParameters();
            DisableAllComponents(UseProfileAuto);
        }
        #endregion

        #region Update
        /// <summary>
        /// Starts the manual connector command. It does nothing if a SetConnector command is
        /// already current, so repeated calls do not restart it.
        /// </summary>
        private void SetConnectorCommandExe()
        {
            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(SetConnector))) return;
                // The previous command type is read before EndAllCommands, so the profile decision
                // below depends on the command being replaced.
                Type lastCmdType = null;
                if (CommandHandler.GetInstance().CurrentCommand != null)
                {
                    lastCmdType = CommandHandler.GetInstance().CurrentCommand.GetType();
                }
                if (CommandHandler.GetInstance() != null)
                {
                    CommandHandler.GetInstance().EndAllCommands();
                }

                // Profiles are reloaded in non-screw-channel form only when coming from no command
                // or from screw-channel mode. Switching among connector, traverse and suggestion
                // keeps the profiles that are already loaded.
                if ((lastCmdType == null) || (lastCmdType.Equals(typeof(SetScrewchannelConnector))))
                {
                    GetConnectorProfiles(false);
                }

                // Every parameter is taken from the panel's current values at start. Later edits
                // reach the command only through other update paths.
                CommandHandler.GetInstance().CommandExe(new SetConnector(false, SupportPinShapeType, (double)SupportPinWidth, (double)SupportPinDiameter, (double)SupportPinAngle, (double)SupportPinDistToPrep, (double)SupportPinMillingCut, (double)SupportPinCutDist));
                SetCommandLayout(typeof(SetConnector));
            }
        }

        /// <summary>
        /// Same sequence as SetConnectorCommandExe, but for SetTraverse: the early return, the
        /// previous-type check, the conditional profile reload, and start with the current values.
        /// </summary>
        private void CreateTraverseCommandExe()
        {
            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(SetTraverse))) return;
                Type lastCmdType = null;
                if (CommandHandler.GetInstance().CurrentCommand != null)
                {
                    lastCmdType = CommandHandler.GetInstance().CurrentCommand.GetType();
                }
                if (CommandHandler.GetInstance() != null)
                {
                    CommandHandler.GetInstance().EndAllCommands();
                }

                if ((lastCmdType == null) || (lastCmdType.Equals(typeof(SetScrewchannelConnector))))
                {
                    GetConnectorProfiles(false);
                }

                CommandHandler.GetInstance().CommandExe(new SetTraverse(false, SupportPinShapeType, (double)SupportPinWidth, (double)SupportPinDiameter, (double)SupportPinAngle, (double)SupportPinDistToPrep, (double)SupportPinMillingCut, (double)SupportPinCutDist));
                SetCommandLayout(typeof(SetTraverse));
            }
        }

        /// <summary>
        /// Starts connector suggestion. With automatic profiles on and a profile selected, its
        /// parameters come from that profile and the full profile list is passed. Otherwise they
        /// come from the controls and an empty profile list is passed.
        /// </summary>
        private void SuggestConnectorsCommandExe()
        {
            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(SuggestConnectors))) return;
                Type lastCmdType = null;
                if (CommandHandler.GetInstance().CurrentCommand != null)
                {
                    lastCmdType = CommandHandler.GetInstance().CurrentCommand.GetType();
                }
                if (CommandHandler.GetInstance() != null)
                {
                    CommandHandler.GetInstance().EndAllCommands();
                }
                if ((lastCmdType == null) || (lastCmdType.Equals(typeof(SetScrewchannelConnector))))
                {
                    GetConnectorProfiles(false);
                }
                // If automatic profiles are on but no profile is selected, control falls through
                // to the control-based parameters.
                if (UseProfileAuto && SelectedConnectorProfile != null)
                {
                    SuggestConnectorsParams param = new SuggestConnectorsParams(SelectedConnectorProfile);
                    CommandHandler.GetInstance().CommandExe(new SuggestConnectors(false, param, ConnectorGenerationProfiles)); 
                }
                else
                {
                    SuggestConnectorsParams param = new SuggestConnectorsParams();
                    param.ShapeType = SupportPinShapeType;
                    param.Angle = (double)SupportPinAngle;
                    param.Diameter = (double)SupportPinDiameter;
                    param.Width = (double)SupportPinWidth;
                    param.DistToPrep = (double)SupportPinDistToPrep;
                    param.IgnoreEquator = SupportPinIgnoreEquator;
                    param.GroupSize = SupportPinGroupSize;
                    param.HonourPontics = SupportPinHonourPontics;
                    // The int cast truncates toward zero, so a value of 45.7 becomes 45.
                    param.CutDepthPercentage = (int)SupportPinMillingCut;
                    param.CutSafetyDistToPart = (double)SupportPinCutDist;
                    
                    CommandHandler.GetInstance().CommandExe(new SuggestConnectors(false, param, new List<ConnectorGenerationProfile>()));
                }
                SetCommandLayout(typeof(SuggestConnectors));
            }
        }

        /// <summary>
        /// Starts the screw-channel connector command. The profile test is the reverse of the other
        /// three methods: profiles are reloaded in screw-channel form whenever the previous command
        /// was anything else or there was none.
        /// </summary>
        private void CreateScrewChannelConnectorCommandExe()
        {
            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(SetScrewchannelConnector))) return;
                Type lastCmdType = null;
                if (CommandHandler.GetInstance().CurrentCommand != null)
                {
                    lastCmdType = CommandHandler.GetInstance().CurrentCommand.GetType();
                }
                if (CommandHandler.GetInstance() != null)
                {
                    CommandHandler.GetInstance().EndAllCommands();
                }
                if ((lastCmdType == null) || !(lastCmdType.Equals(typeof(SetScrewchannelConnector))))
                {
                    GetConnectorProfiles(true);
                }
                // Only diameter, angle, milling cut and cut distance are passed. This matches
                // SetCommandLayout, which disables the shape and distance-to-preparation controls
                // for this command.
                CommandHandler.GetInstance().CommandExe(new SetScrewchannelConnector(false, (double)SupportPinDiameter, SupportPinAngle, (int)SupportPinMillingCut, (double)SupportPinCutDist));
                SetCommandLayout(typeof(SetScrewchannelConnector));
            }
        }

        /// <summary>
        /// False when the screw-channel radio button does not exist, otherwise its checked state.
        /// </summary>
        public bool ActiveScrewChannelConnectorMode
        {
            get
            {
                if (radioButtonScrewchannel == null) 
                    return false;
                else
                    return radioButtonScrewchannel.Checked;
            }
        }

        /// <summary>
        /// Sets the enabled state, label and limits of the shared parameter controls for one of
        /// four command types. A null or other type leaves the controls as they are. Group size and
        /// pontics are enabled only for SuggestConnectors.
        /// </summary>
        private void SetCommandLayout(Type cmdType)
        {
            if (cmdType == null) return;

            if (cmdType.Equals(typeof(SuggestConnectors)))
            {
                comboBoxShapeType.Enabled = true;
                // Tag keeps the same string ID that is passed to TranslateStringID for the label
                // text.
                labelDiameter.Tag = "Math_Diameter";
                labelDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");
                mCustomUpDownSupportPinSize.Minimum = (decimal)0.1;
                mCustomUpDownSupportPinSize.Enabled = true;
                mCustomUpDownAngle.Enabled = true;
                mCustomUpDownDistToPrep.Enabled = true;
                mCustomUpDownGroupSize.Enabled = true;
                checkBoxPontics.Enabled = true;
                mCustomUpDownMillCut.Enabled = true;
                mCustomUpDownCutDist.Enabled = true;
            }
            else if (cmdType.Equals(typeof(SetConnector)))
            {
                comboBoxShapeType.Enabled = true;
                labelDiameter.Tag = "Math_Diameter";
                labelDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");
                mCustomUpDownSupportPinSize.Minimum = (decimal)0.1;
                mCustomUpDownSupportPinSize.Enabled = true;
                mCustomUpDownAngle.Enabled = true;
                mCustomUpDownDistToPrep.Enabled = true;
                mCustomUpDownGroupSize.Enabled = false;
                checkBoxPontics.Enabled = false;
                mCustomUpDownMillCut.Enabled = true;
                mCustomUpDownCutDist.Enabled = true;
            }
            else if (cmdType.Equals(typeof(SetTraverse)))
            {
                comboBoxShapeType.Enabled = true;
                labelDiameter.Tag = "Math_Diameter";
                labelDiameter.Text = MultiLanguageUtil.TranslateStringID("Math_Diameter", "Diameter");
                mCustomUpDownSupportPinSize.Minimum = (decimal)0.1;
                mCustomUpDownSupportPinSize.Enabled = true;
                mCustomUpDownAngle.Enabled = true;
                mCustomUpDownDistToPrep.Enabled = true;
                mCustomUpDownGroupSize.Enabled = false;
                checkBoxPontics.Enabled = false;
                mCustomUpDownMillCut.Enabled = true;
                mCustomUpDownCutDist.Enabled = true;
            }
            else if (cmdType.Equals(typeof(SetScrewchannelConnector)))
            {
                // In screw-channel mode the diameter control stands for wall thickness, so it is
                // relabeled and its minimum drops from 0.1 to 0.01.
                comboBoxShapeType.Enabled = false;
                labelDiameter.Tag = "Form_Operation_SetScrewChannelConnectors_WallThickness";
                labelDiameter.Text = MultiLanguageUtil.TranslateStringID("Form_Operation_SetScrewChannelConnectors_WallThickness", "Wall thickness");
                mCustomUpDownSupportPinSize.Minimum = (decimal)0.01;
                mCustomUpDownSupportPinSize.Enabled = true;
                mCustomUpDownAngle.Enabled = true;
                mCustomUpDownDistToPrep.Enabled = false;
                mCustomUpDownGroupSize.Enabled = false;
                checkBoxPontics.Enabled = false;
                mCustomUpDownMillCut.Enabled = true;
                mCustomUpDownCutDist.Enabled = true;
            }
        }
        #endregion


        #region Sintering Frame Parameters and Operation
        /// <summary>
        /// Starts the sinter frame command unless it is already current. The early return keeps the
        /// handler subscriptions below from being added twice while it runs. HandleOperationImage
        /// runs after a start and when no CommandHandler exists.
        /// </summary>
        private void SetSinteringFrameCommandExe()
        {
            if (CommandHandler.GetInstance() != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand != null && CommandHandler.GetInstance().CurrentCommand.GetType().Equals(typeof(SetSinterFrame))) return;
                if (CommandHandler.GetInstance() != null) CommandHandler.GetInstance().EndAllCommands();
                // Enables the wall-height, top-align and top-offset controls only with reduced
                // height, the base thickness and support plate table only with a base, and the
                // support plate thickness only with a support plate.
                if (mCustomUpDownSinterFrameWallHeight != null)
                {
                    mCustomUpDownSinterFrameWallHeight.Enabled = SinterFrame_WallReducedHeight;
                    checkBoxSinterFrameWallTopAlignPart.Enabled = SinterFrame_WallReducedHeight;
                    mCustomUpDownSinterFrameWallTopOffset.Enabled = SinterFrame_WallReducedHeight;
                }
                if (mCustomUpDownSinterFrameBaseThickness != null)
                {
                    mCustomUpDownSinterFrameBaseThickness.Enabled = SinterFrame_UsesBase;
                }
                if (CustomTableLayoutPanelSinterFrameSupportPlateThickness != null)
                {
                    CustomTableLayoutPanelSinterFrameSupportPlateThickness.Enabled = SinterFrame_UsesBase;
                }
                if (mCustomUpDownSinterFrameSupportPlateThickness != null)
                {
                    mCustomUpDownSinterFrameSupportPlateThickness.Enabled = SinterFrame_UsesSupportPlate;
                }

                // Without reduced wall height, 1000 is passed in place of the wall height. Base
                // and support plate thickness are passed as 0 when those options are off.
                double alignRef = 1000;
                if (SinterFrame_WallReducedHeight) alignRef = (double)SinterFrame_WallHeight;
                double baseThickness = 0;
                if (SinterFrame_UsesBase) baseThickness = (double)SinterFrame_BaseThickness;
                double supportPlateThickness = 0;
                if (SinterFrame_UsesSupportPlate) supportPlateThickness = (double)SinterFrame_SupportPlateThickness;
                bool alignPart = false;
                if (SinterFrame_WallTopAlignPart) alignPart = true;
                bool addSupport = false;
                if (SinterFrame_AddBaseConnectors) addSupport = true;

                var cmd = new SetSinterFrame(false, alignRef, alignPart, (double)SinterFrame_WallTopOffset, (double)SinterFrame_WallCenterOffset, (double)SinterFrame_WallThickness,
                    baseThickness, (double)SinterFrame_BaseExtendedWidth, supportPlateThickness, addSupport);
                if (cmd != null)
                {
                    // The end handler is attached before the command starts, so the command's end
                    // is observed even if it ends during CommandExe.
                    cmd.CommandEnded += new Command.CommandEndedHandler(SetSinterFrame_CommandEnded);
                    CommandHandler.GetInstance().CommandExe(cmd);

                    // These twelve subscriptions exist only while the command runs.
                    // SetSinterFrame_CommandEnded removes exactly the same set, so any control
                    // added here must be removed there too.
                    checkBoxSinterFrameUsesReducedHeight.CheckedChanged += new EventHandler(UpdateSinteringFrameParameters_ReducedHeightChanged);

                    checkBoxSinterFrameWallTopAlignPart.CheckedChanged += new EventHandler(UpdateSinteringFrameParameters_TopAlignChanged);
                    mCustomUpDownSinterFrameWallTopOffset.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);

                    mCustomUpDownSinterFrameWallHeight.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
                    mCustomUpDownSinterFrameWallCenterOffset.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
                    mCustomUpDownSinterFrameWallThickness.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);

                    checkBoxSinterFrameUsesBase.CheckedChanged += new EventHandler(UpdateSinteringFrameParameters_UsesBaseChanged);
                    mCustomUpDownSinterFrameBaseThickness.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
                    mCustomUpDownSinterFrameBaseExtendedWidth.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);

                    checkBoxSinterFrameUsesSupportPlate.CheckedChanged += new EventHandler(UpdateSinteringFrameParameters_UsesSupportPlateChanged);
                    mCustomUpDownSinterFrameSupportPlateThickness.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);

                    checkBoxSinterFrameAddBaseConnectors.CheckedChanged += new EventHandler(UpdateSinteringFrameParameters_AddBaseConnectorsChanged);
                }
            }
            HandleOperationImage();
        }

        /// <summary>
        /// Removes the handlers added when the sinter frame command started. Removing with a new
        /// delegate works because C# delegates compare equal when they share the same target and
        /// method.
        /// </summary>
        private void SetSinterFrame_CommandEnded(Command which)
        {
            checkBoxSinterFrameUsesReducedHeight.CheckedChanged -= new EventHandler(UpdateSinteringFrameParameters_ReducedHeightChanged);
            checkBoxSinterFrameWallTopAlignPart.CheckedChanged -= new EventHandler(UpdateSinteringFrameParameters_TopAlignChanged);

            mCustomUpDownSinterFrameWallTopOffset.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
            mCustomUpDownSinterFrameWallHeight.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
            mCustomUpDownSinterFrameWallCenterOffset.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
            mCustomUpDownSinterFrameWallThickness.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);

            checkBoxSinterFrameUsesBase.CheckedChanged -= new EventHandler(UpdateSinteringFrameParameters_UsesBaseChanged);
            mCustomUpDownSinterFrameBaseExtendedWidth.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
            mCustomUpDownSinterFrameBaseThickness.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);

            checkBoxSinterFrameUsesSupportPlate.CheckedChanged -= new EventHandler(UpdateSinteringFrameParameters_UsesSupportPlateChanged);
            mCustomUpDownSinterFrameSupportPlateThickness.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(UpdateSinteringFrameParameters);
            checkBoxSinterFrameAddBaseConnectors.CheckedChanged -= new EventHandler(UpdateSinteringFrameParameters_AddBaseConnectorsChanged);
        }

        /// <summary>
        /// Turning reduced height on or off enables or disables the wall height, center offset,
        /// top-align and top-offset controls. Like every handler in this region, it then calls
        /// UpdateSinteringFrameParameters and HandleOperationImage.
        /// </summary>
        private void UpdateSinteringFrameParameters_ReducedHeightChanged(Object sender, EventArgs e)
        {
            if (mCustomUpDownSinterFrameWallHeight != null && checkBoxSinterFrameUsesReducedHeight != null)
            {
                mCustomUpDownSinterFrameWallHeight.Enabled = SinterFrame_WallReducedHeight;
                mCustomUpDownSinterFrameWallCenterOffset.Enabled = SinterFrame_WallReducedHeight;

                checkBoxSinterFrameWallTopAlignPart.Enabled = SinterFrame_WallReducedHeight;
                mCustomUpDownSinterFrameWallTopOffset.Enabled = SinterFrame_WallReducedHeight;
            }

            UpdateSinteringFrameParameters();
            HandleOperationImage();
        }
        /// <summary>
        /// Switches between table rows 5 and 6. Aligning the wall top to the part hides row 5 and
        /// shows row 6 at 32 px; otherwise the reverse. A missing checkbox counts as unchecked.
        /// </summary>
        private void UpdateSinteringFrameParameters_TopAlignChanged(Object sender, EventArgs e)
        {
            try
            {
                // Window redraw is locked during the row swap, and the finally block releases it
                // with IntPtr.Zero even if a row change throws.
                Globals.LockWindowUpdate(this.Handle);
                bool alignWallTopToPart = checkBoxSinterFrameWallTopAlignPart?.Checked ?? false;
                if (alignWallTopToPart)
                {
                    CustomTableLayoutPanelSinterFrameParam.SetTableRowVisibility(5, 0, false);
                    CustomTableLayoutPanelSinterFrameParam.SetTableRowVisibility(6, 32, true);
                }
                else
                {
                    CustomTableLayoutPanelSinterFrameParam.SetTableRowVisibility(5, 32, true);
                    CustomTableLayoutPanelSinterFrameParam.SetTableRowVisibility(6, 0, false);
                }
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
            UpdateSinteringFrameParameters();
            HandleOperationImage();
        }

        /// <summary>
        /// The support plate table follows the base option, so without a base the support plate
        /// settings cannot be edited, whatever the support plate checkbox says.
        /// </summary>
        private void UpdateSinteringFrameParameters_UsesBaseChanged(Object sender, EventArgs e)
        {
            if (mCustomUpDownSinterFrameBaseThickness != null)
            {
                mCustomUpDownSinterFrameBaseThickness.Enabled = SinterFrame_UsesBase;
            }
            if (CustomTableLayoutPanelSinterFrameSupportPlateThickness != null) {
                CustomTableLayoutPanelSinterFrameSupportPlateThickness.Enabled = SinterFrame_UsesBase;
            }
            UpdateSinteringFrameParameters();
            HandleOperationImage();
        }

        /// <summary>
        /// Only the support plate thickness depends on this checkbox. The table around it follows
        /// the base option instead.
        /// </summary>
        private void UpdateSinteringFrameParameters_UsesSupportPlateChanged(Object sender, EventArgs e)
        {
            if (mCustomUpDownSinterFrameSupportPlateThickness != null)
            {
                mCustomUpDownSinterFrameSupportPlateThickness.Enabled = SinterFrame_UsesSupportPlate;
            }
            UpdateSinteringFrameParameters();
            HandleOperationImage();
        }

        /// <summary>
        /// No control depends on this option, so the handler only pushes the change and refreshes
        /// the operation image.
        /// </summary>
        private void UpdateSinteringFrameParameters_AddBaseConnectorsChanged(Object sender, EventArgs e)
        {
            UpdateSinteringFrameParameters();
            HandleOperationImage();
        }
        #endregion
    }
}
