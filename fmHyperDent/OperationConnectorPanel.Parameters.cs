/*
 * Moves connector and sinter-frame parameters between this panel's controls, the application
 * settings and whichever command the CommandHandler singleton currently runs. Wrapper properties
 * read and write the up-down and combo controls. UpdateCommandParameters and
 * UpdateSinteringFrameParameters copy those values into the current command, picking fields by the
 * command's runtime type. InitializeSinterFrameParameter loads the sinter-frame values from stored
 * settings with fallbacks, and SaveSinterFrameParameters writes them back from CloseDown.
 * Switching tabs ends all running commands before it starts the one that fits the selected tab and
 * mode.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Collections.Generic;

using landaRex;
using fmCalculationInfo;
using fmInterfaceBase;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Geometries;

using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Misc;

namespace fmHyperDent
{
	public partial class OperationConnectorPanel : OperationBasePanel
	{
		/// <summary>
		/// Used by UpdateCommandParameters only while UseProfileAuto is set; when it is null, the
		/// panel's own control values go to SuggestConnectors.
		/// </summary>
		ConnectorProfile SelectedConnectorProfile { get; set; }
		/// <summary>
		/// Handed to SuggestConnectors only in profile mode; in manual mode that command gets an
		/// empty list.
		/// </summary>
		List<ConnectorGenerationProfile> ConnectorGenerationProfiles { get; set; }

		/// <summary>
		/// The index of comboBoxShapeType; ComboBoxShapeTypes_SelectedIndexChanged treats 0 as
		/// circle and 1 or 2 as rectangle.
		/// </summary>
		int SupportPinShapeType
		{
			set
			{
				comboBoxShapeType.SelectedIndex = value;
			}
			get
			{
				return comboBoxShapeType.SelectedIndex;
			}
		}
		decimal SupportPinDiameter
		{
			set
			{
				// The handler is detached around the assignment, so a value set through this
				// property does not reach mCustomUpDownSupportPinSize_ValueChanged.
				mCustomUpDownSupportPinSize.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(mCustomUpDownSupportPinSize_ValueChanged);
				mCustomUpDownSupportPinSize.Value = value;
				mCustomUpDownSupportPinSize.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(mCustomUpDownSupportPinSize_ValueChanged);
			}
			get
			{
				return mCustomUpDownSupportPinSize.Value;
			}
		}
		decimal SupportPinWidth
		{
			set
			{
				// Same detach and reattach pattern as SupportPinDiameter, so a value set from code
				// does not trigger the width change handler.
				mCustomUpDownSupportPinWidth.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(mCustomUpDownSupportPinWidth_ValueChanged);
				mCustomUpDownSupportPinWidth.Value = value;
				mCustomUpDownSupportPinWidth.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(mCustomUpDownSupportPinWidth_ValueChanged);
			}
			get
			{
				return mCustomUpDownSupportPinWidth.Value;
			}
		}
		/// <summary>
		/// The getter converts the control's decimal to uint, which drops any fraction, so 30.7
		/// becomes 30.
		/// </summary>
		uint SupportPinAngle
		{
			set
			{
				// The angle handler is detached while the value is assigned, for the same reason
				// as the other pin properties.
				mCustomUpDownAngle.ValueChangedEvent -= new CustomNumericUpDownControl.ValueChanged(mCustomUpDownAngle_ValueChanged);
				mCustomUpDownAngle.Value = value;
				mCustomUpDownAngle.ValueChangedEvent += new CustomNumericUpDownControl.ValueChanged(mCustomUpDownAngle_ValueChanged);
			}
			get
			{
				return (uint)mCustomUpDownAngle.Value;
			}
		}

		/// <summary>
		/// Does nothing unless the current command is a SetSinterFrame. Options that are switched
		/// off are sent as neutral values: a wall height of 1000 when reduced height is off, and 0
		/// for base or plate thickness when base or plate is unused. Example: reduced height off,
		/// base on at 1.5 and plate off sends wallHeight 1000, baseThickness 1.5,
		/// supportplateThickness 0.
		/// </summary>
		void UpdateSinteringFrameParameters()
		{
			Commands.SetSinterFrame command = CommandHandler.GetInstance()?.CurrentCommand as Commands.SetSinterFrame;
			if (command != null)
			{
				double wallHeight = 1000;
				if (SinterFrame_WallReducedHeight)
				{
					wallHeight = (double)SinterFrame_WallHeight;
				}
				double baseThickness = 0;
				if (SinterFrame_UsesBase)
				{
					baseThickness = (double)SinterFrame_BaseThickness;
				}
				// Unlike HandleOperationImage, this value depends only on
				// SinterFrame_UsesSupportPlate, not on SinterFrame_UsesBase.
				double supportplateThickness = 0;
				if (SinterFrame_UsesSupportPlate)
				{
					supportplateThickness = (double)SinterFrame_SupportPlateThickness;
				}
				bool addBaseConnectors = false;
				if (SinterFrame_AddBaseConnectors)
				{
					addBaseConnectors = true;
				}
				bool topAlignPart = false;
				if (SinterFrame_WallTopAlignPart)
				{
					topAlignPart = true;
				}
				// The offsets, wall thickness and extended base width are passed whatever the
				// checkbox states are; the argument order must match UpdateParameters.
				command.UpdateParameters(wallHeight, topAlignPart, (double)SinterFrame_WallTopOffset, (double)SinterFrame_WallCenterOffset, (double)SinterFrame_WallThickness, baseThickness, (double)SinterFrame_BaseExtendedWidth, supportplateThickness, addBaseConnectors);
			}
		}

		/// <summary>
		/// Each value is loaded only if its control exists. The boolean flags come from
		/// Application.Instance.AppSettings, and the numeric values come from
		/// AppGlobals.Instance(). Every value has a fixed fallback when its key is not stored.
		/// </summary>
		void InitializeSinterFrameParameter()
		{
			if (pictureBoxSinterFrameParameters != null && pictureBoxSinterFrameParameters.Image != null)
			{
				// The picture box and row 17 of the parameter table both take the image's size, so
				// the whole image shows without clipping.
				pictureBoxSinterFrameParameters.Size = pictureBoxSinterFrameParameters.Image.Size;
				CustomTableLayoutPanelSinterFrameParam.RowStyles[17].Height = pictureBoxSinterFrameParameters.Image.Size.Height;
			}
			Sylenix.Dental.AppGlobals appGlobals = Sylenix.AppBase.Application.Instance?.AppSettings;
			if (checkBoxSinterFrameUsesReducedHeight != null)
			{
				// A stored value is cast straight to bool; a missing key, or missing settings,
				// gives false.
				bool val = appGlobals?.GetValue("sinterFrameUsesReducedHeight") != null ? (bool)appGlobals.GetValue("sinterFrameUsesReducedHeight") : false;
				SinterFrame_WallReducedHeight = val;
			}
			if (checkBoxSinterFrameWallTopAlignPart != null)
			{
				bool val = appGlobals?.GetValue("sinterFrameWallTopAlignPart") != null ? (bool)appGlobals.GetValue("sinterFrameWallTopAlignPart") : false;
				SinterFrame_WallTopAlignPart = val;

				// This reads the checkbox back after the property set above, so the row layout
				// matches the value just loaded.
				bool alignPartTopDefaultState = checkBoxSinterFrameWallTopAlignPart?.Checked ?? false;

				if (alignPartTopDefaultState)
				{
					// With top-align on, row 5 is collapsed to height 0 and row 6 is shown at 32;
					// the else branch swaps them.
					ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSinterFrameParam, 5, 0, false);
					ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSinterFrameParam, 6, 32, true);
				}
				else
				{
					ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSinterFrameParam, 5, 32, true);
					ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelSinterFrameParam, 6, 0, false);
				}

			}
			if (checkBoxSinterFrameUsesBase != null)
			{
				// This is the only flag that defaults to true when nothing is stored.
				bool val = appGlobals?.GetValue("sinterFrameUsesBase") != null ? (bool)appGlobals.GetValue("sinterFrameUsesBase") : true;
				SinterFrame_UsesBase = val;
			}
			if (checkBoxSinterFrameUsesSupportPlate != null)
			{
				bool val = appGlobals?.GetValue("sinterFrameUsesSupportPlate") != null ? (bool)appGlobals.GetValue("sinterFrameUsesSupportPlate") : false;
				SinterFrame_UsesSupportPlate = val;
			}
			if (checkBoxSinterFrameAddBaseConnectors != null)
			{
				bool val = appGlobals?.GetValue("sinterFrameAddBaseConnectors") != null ? (bool)appGlobals.GetValue("sinterFrameAddBaseConnectors") : false;
				SinterFrame_AddBaseConnectors = val;
			}

			if (mCustomUpDownSinterFrameWallHeight != null)
			{
				// A stored reduced height is used only if it is above 0. Otherwise the height of
				// the active blank's geometry is used, and 1000 if any link in that chain is null.
				// Example: a stored 0 with a blank 20 high gives 20.
				bool initialValueSetToDefault = false;
				if (AppGlobals.Instance().GetValue ("sinterFrameReducedHeight") != null)
				{
					double val = (double)AppGlobals.Instance().GetValue ("sinterFrameReducedHeight");
					if (val > 0)
					{
						initialValueSetToDefault = true;
						SinterFrame_WallHeight = (decimal)val;
					}
				}

				if (!initialValueSetToDefault)
				{
					var activeBlank = Globals.GetCommandContext()?.GetBlankModelFromContext(true);
					var activeBlankData = activeBlank?.GetBlank();
					var activeBlankType = activeBlankData?.Type;
					var activeBlankDimension = activeBlankType?.Geom;
					double blankHeightAsDecimal = activeBlankDimension?.Height ?? 1000;
					SinterFrame_WallHeight = (decimal)blankHeightAsDecimal;
				}
			}
			if (mCustomUpDownSinterFrameWallThickness != null)
			{
				if (AppGlobals.Instance().GetValue ("sinterFrameWallThickness") != null)
				{
					double val = (double)AppGlobals.Instance().GetValue ("sinterFrameWallThickness");
					SinterFrame_WallThickness = (decimal)val;
				}
				else
				{
					SinterFrame_WallThickness = 1.0m;
				}
			}
			if (mCustomUpDownSinterFrameWallTopOffset != null)
			{
				if (AppGlobals.Instance().GetValue ("sinterFrameWallTopOffset") != null)
				{
					double val = (double)AppGlobals.Instance().GetValue ("sinterFrameWallTopOffset");
					SinterFrame_WallTopOffset = (decimal)val;
				}
				else
				{
					SinterFrame_WallTopOffset = 0.0m;
				}
			}
			// The center offset always starts at 0 and SaveSinterFrameParameters never stores it.
			if (mCustomUpDownSinterFrameWallCenterOffset != null)
			{
				SinterFrame_WallCenterOffset = 0.0m;
			}
			if (mCustomUpDownSinterFrameBaseThickness != null)
			{
				// The key "sinterFrameBaseHeight" holds the base thickness;
				// SaveSinterFrameParameters writes the same key.
				if (AppGlobals.Instance().GetValue ("sinterFrameBaseHeight") != null)
				{
					double val = (double)AppGlobals.Instance().GetValue ("sinterFrameBaseHeight");
					SinterFrame_BaseThickness = (decimal)val;
				}
				else
				{
					SinterFrame_BaseThickness = 1.0m;
				}
			}
			if (mCustomUpDownSinterFrameBaseExtendedWidth != null)
			{
				if (AppGlobals.Instance().GetValue ("sinterFrameExtendedWidth") != null)
				{
					double val = (double)AppGlobals.Instance().GetValue ("sinterFrameExtendedWidth");
					SinterFrame_BaseExtendedWidth = (decimal)val;
				}
				else
				{
					SinterFrame_BaseExtendedWidth = 1.0m;
				}
			}
			if (mCustomUpDownSinterFrameSupportPlateThickness != null)
			{
				if (AppGlobals.Instance().GetValue ("sinterFrameSupportPlateThickness") != null)
				{
					double val = (double)AppGlobals.Instance().GetValue ("sinterFrameSupportPlateThickness");
					SinterFrame_SupportPlateThickness = (decimal)val;
				}
				else
				{
					SinterFrame_SupportPlateThickness = 1.0m;
				}
			}
		}

		/// <summary>
		/// The profile-automatic state is stored under "useTypeSpecificConnectorProfiles".
		/// </summary>
		void SaveConnectorParameters()
		{
			AppGlobals.Instance().SetValue("useTypeSpecificConnectorProfiles", mUseProfileAuto);
		}

		/// <summary>
		/// Mirrors InitializeSinterFrameParameter: flags go to Application.Instance.AppSettings
		/// when it exists and the checkbox exists, and numbers go to AppGlobals.Instance(). The
		/// keys must match the ones read at initialization.
		/// </summary>
		void SaveSinterFrameParameters()
		{
			AppGlobals appGlobals = Sylenix.AppBase.Application.Instance?.AppSettings;
			if (appGlobals != null)
			{
				if (checkBoxSinterFrameUsesReducedHeight != null)
				{
					appGlobals.SetValue("sinterFrameUsesReducedHeight", SinterFrame_WallReducedHeight);
				}
				if (checkBoxSinterFrameWallTopAlignPart != null)
				{
					appGlobals.SetValue("sinterFrameWallTopAlignPart", SinterFrame_WallTopAlignPart);
				}
				if (checkBoxSinterFrameUsesBase != null)
				{
					appGlobals.SetValue("sinterFrameUsesBase", SinterFrame_UsesBase);
				}
				if (checkBoxSinterFrameUsesSupportPlate != null)
				{
					appGlobals.SetValue("sinterFrameUsesSupportPlate", SinterFrame_UsesSupportPlate);
				}
				if (checkBoxSinterFrameAddBaseConnectors != null)
				{
					appGlobals.SetValue("sinterFrameAddBaseConnectors", SinterFrame_AddBaseConnectors);
				}
			}


			// Heights of 0 or less are not written, which matches the load side, where such values
			// are treated as absent and replaced by the blank height.
			if (SinterFrame_WallHeight > 0)
			{
				AppGlobals.Instance().SetValue("sinterFrameReducedHeight", (double)SinterFrame_WallHeight); // save value even if checkBoxSinterFrameUsesReducedHeight is checked
			}
			// Each numeric value is written only if its control exists, so values from unbuilt
			// controls never overwrite stored ones.
			if (mCustomUpDownSinterFrameWallThickness != null) AppGlobals.Instance().SetValue("sinterFrameWallThickness", (double)SinterFrame_WallThickness);
			if (mCustomUpDownSinterFrameWallTopOffset != null) AppGlobals.Instance().SetValue("sinterFrameWallTopOffset", (double)SinterFrame_WallTopOffset);
			if (mCustomUpDownSinterFrameBaseThickness != null) AppGlobals.Instance().SetValue("sinterFrameBaseHeight", (double)SinterFrame_BaseThickness);
			if (mCustomUpDownSinterFrameBaseExtendedWidth != null) AppGlobals.Instance().SetValue("sinterFrameExtendedWidth", (double)SinterFrame_BaseExtendedWidth);
			if (mCustomUpDownSinterFrameSupportPlateThickness != null) AppGlobals.Instance().SetValue("sinterFrameSupportPlateThickness", (double)SinterFrame_SupportPlateThickness);
		}

		/// <summary>
		/// Takes the shape-dependent label and panel pairs out of the general table so they can be
		/// re-added at the cells for the new shape. The Contains checks allow any subset of them to
		/// be present.
		/// </summary>
		void RemoveControlsFromCustomTableLayoutPanelGenerals()
		{
			if (CustomTableLayoutPanelGenerals.Controls.Contains(labelDiameter)) CustomTableLayoutPanelGenerals.Controls.Remove(labelDiameter);
			if (CustomTableLayoutPanelGenerals.Controls.Contains(CustomTableLayoutPanelSize)) CustomTableLayoutPanelGenerals.Controls.Remove(CustomTableLayoutPanelSize);
			if (CustomTableLayoutPanelGenerals.Controls.Contains(labelHeight)) CustomTableLayoutPanelGenerals.Controls.Remove(labelHeight);
			if (CustomTableLayoutPanelGenerals.Controls.Contains(labelWidth)) CustomTableLayoutPanelGenerals.Controls.Remove(labelWidth);
			if (CustomTableLayoutPanelGenerals.Controls.Contains(CustomTableLayoutPanelWidth)) CustomTableLayoutPanelGenerals.Controls.Remove(CustomTableLayoutPanelWidth);
			if (CustomTableLayoutPanelGenerals.Controls.Contains(labelDistToPrep)) CustomTableLayoutPanelGenerals.Controls.Remove(labelDistToPrep);
			if (CustomTableLayoutPanelGenerals.Controls.Contains(CustomTableLayoutPanelDistToPrep)) CustomTableLayoutPanelGenerals.Controls.Remove(CustomTableLayoutPanelDistToPrep);
		}

		/// <summary>
		/// Builds the name of the explanatory image from the five flags and loads it through
		/// Globals.GetImage. Top-align only counts when reduced height is on, and the plate only
		/// counts when the base is on. Example: reduced height on, top-align on, base off, plate
		/// on, connectors off gives
		/// "operation_sinterFrame_parameters_UsesRedHeight_UsesTopAlign_NoBase_NoPlate_NoAddCon".
		/// </summary>
		void HandleOperationImage()
		{
			bool ReducedHeight = this.SinterFrame_WallReducedHeight;
			bool WallTopAlignPart = this.SinterFrame_WallTopAlignPart;
			bool UsesBase = this.SinterFrame_UsesBase;
			bool UsesSupportPlate = this.SinterFrame_UsesSupportPlate;
			bool AddBaseConnectors = this.SinterFrame_AddBaseConnectors;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("operation_sinterFrame_parameters");
			stringBuilder.Append(ReducedHeight ? "_UsesRedHeight" : "_NoRedHeight");
			stringBuilder.Append(ReducedHeight && WallTopAlignPart ? "_UsesTopAlign" : "_NoTopAlign");
			stringBuilder.Append(UsesBase ? "_UsesBase" : "_NoBase");
			stringBuilder.Append(UsesBase && UsesSupportPlate ? "_UsesPlate" : "_NoPlate");
			stringBuilder.Append(AddBaseConnectors ? "_UsesAddCon" : "_NoAddCon");
			string imageString = stringBuilder.ToString();
			if (!string.IsNullOrEmpty(imageString))
			{
				pictureBoxSinterFrameParameters.Image = Globals.GetImage(imageString);
			}
		}

		/// <summary>
		/// Rebuilds the rows of the general table for the chosen shape. A circle puts diameter in
		/// row 2 and distance to preparation in row 3. A rectangle puts height in row 2, width in
		/// row 3 and distance in row 4. Any other index leaves the layout alone but still updates
		/// the command.
		/// </summary>
		private void ComboBoxShapeTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = comboBoxShapeType.SelectedIndex;
			if (index == 0)	//circle
			{
				RemoveControlsFromCustomTableLayoutPanelGenerals();
				// Each label is translated before it is added, so its text matches the current
				// language.
				fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateCtrl(this.labelDiameter);
				CustomTableLayoutPanelGenerals.Controls.Add(this.labelDiameter, 0, 2);
				CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelSize, 1, 2);

				fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateCtrl(this.labelDistToPrep);
				CustomTableLayoutPanelGenerals.Controls.Add(this.labelDistToPrep, 0, 3);
				CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelDistToPrep, 1, 3);

			}
			else if (index == 1 || index == 2)	//rectangle
			{
				RemoveControlsFromCustomTableLayoutPanelGenerals();
				fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateCtrl(this.labelHeight);
				// CustomTableLayoutPanelSize is shared: it appears beside the diameter label for
				// circles and beside the height label for rectangles.
				CustomTableLayoutPanelGenerals.Controls.Add(labelHeight, 0, 2);
				CustomTableLayoutPanelGenerals.Controls.Add(CustomTableLayoutPanelSize, 1, 2);

				fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateCtrl(this.labelWidth);
				CustomTableLayoutPanelGenerals.Controls.Add(labelWidth, 0, 3);
				CustomTableLayoutPanelGenerals.Controls.Add(CustomTableLayoutPanelWidth, 1, 3);

				fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateCtrl(this.labelDistToPrep);
				CustomTableLayoutPanelGenerals.Controls.Add(this.labelDistToPrep, 0, 4);
				CustomTableLayoutPanelGenerals.Controls.Add(this.CustomTableLayoutPanelDistToPrep, 1, 4);
			}

			// Pushes the new shape type and the other values into the running command.
			UpdateCommandParameters();
		}

		/// <summary>
		/// Returns early when there is no handler or no current command. Otherwise it copies values
		/// into the first branch whose type test matches. Each command type takes a different
		/// subset; for example, SetScrewchannelConnector receives the diameter value as its
		/// WallThickness.
		/// </summary>
		void UpdateCommandParameters()
		{
			if (CommandHandler.GetInstance() == null || CommandHandler.GetInstance().CurrentCommand == null) return;
			if((CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector) != null)
			{
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector).ShapeType = this.SupportPinShapeType;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector).Width = (double)this.SupportPinWidth;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector).Angle = this.SupportPinAngle;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector).Diameter = (double)this.SupportPinDiameter;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector).MillingCutPercentage = this.SupportPinMillingCut;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnector).MillingCutObjectDist = (double)this.SupportPinCutDist;
			}
			else if((CommandHandler.GetInstance().CurrentCommand as Commands.SuggestConnectors) != null)
			{
				Commands.SuggestConnectors command = CommandHandler.GetInstance().CurrentCommand as Commands.SuggestConnectors;
				if (command != null)
				{
					// Profile mode needs both the flag and a selected profile; if either is
					// missing, the values typed into the panel are used.
					if (UseProfileAuto && SelectedConnectorProfile != null)
					{
						command.ShapeType = SelectedConnectorProfile.ShapeType;
						command.Angle = SelectedConnectorProfile.Angle;
						command.Diameter = SelectedConnectorProfile.Size;
						command.Width = SelectedConnectorProfile.Width;
						command.DistToPrep = SelectedConnectorProfile.DistToPrep;
						command.IgnoreEquator = SelectedConnectorProfile.IgnoreEquator;
						command.GroupSize = SelectedConnectorProfile.GroupSize;
						command.HonourPontics = SelectedConnectorProfile.HonourPontics;
						command.CutDepthPercentage = SelectedConnectorProfile.CutDepthPercentage;
						command.CutSafetyDistToPart = SelectedConnectorProfile.CutSafetyDistToPart;
						command.ConnectorGenerationProfiles = ConnectorGenerationProfiles;
					}
					else
					{
						command.ShapeType = this.SupportPinShapeType;
						command.Angle = this.SupportPinAngle;
						command.Diameter = (double)this.SupportPinDiameter;
						command.Width = (double)this.SupportPinWidth;
						command.DistToPrep = (double)this.SupportPinDistToPrep;
						command.IgnoreEquator = SupportPinIgnoreEquator;
						command.GroupSize = SupportPinGroupSize;
						command.HonourPontics = SupportPinHonourPontics;
						command.CutDepthPercentage = (int)this.SupportPinMillingCut;
						command.CutSafetyDistToPart = (double)this.SupportPinCutDist;
						// A new empty list replaces any list left from profile mode, so its
						// generation profiles are not applied to manual values.
						command.ConnectorGenerationProfiles = new List<ConnectorGenerationProfile>();
					}
				}
			}
			else if ((CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse) != null)
			{
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).ShapeType = this.SupportPinShapeType;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).Width = (double)this.SupportPinWidth;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).Angle = this.SupportPinAngle;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).Diameter = (double)this.SupportPinDiameter;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).DistToPrep = (double)this.SupportPinDistToPrep;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).MillingCutPercentage = (int)this.SupportPinMillingCut;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetTraverse).MillingCutObjectDist = (double)this.SupportPinCutDist;
			}
			else if((CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual) != null)
			{
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).ShapeType = this.SupportPinShapeType;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).Width = (double)this.SupportPinWidth;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).Angle = this.SupportPinAngle;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).Diameter = (double)this.SupportPinDiameter;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).MillingCutPercentage = (int)this.SupportPinMillingCut;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).MillingCutObjectDist = (double)this.SupportPinCutDist;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).DistToPrep = (double)this.SupportPinDistToPrep;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetConnectorManual).IgnoreEquator = this.SupportPinIgnoreEquator;
			}
			else if((CommandHandler.GetInstance().CurrentCommand as Commands.SetScrewchannelConnector) != null)
			{
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetScrewchannelConnector).WallThickness = (double)this.SupportPinDiameter;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetScrewchannelConnector).Angle = this.SupportPinAngle;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetScrewchannelConnector).CutDepthPercentage = (int)this.SupportPinMillingCut;
				(CommandHandler.GetInstance().CurrentCommand as Commands.SetScrewchannelConnector).CutSafetyDistToPart = (double)this.SupportPinCutDist;
			}
		}

		/// <summary>
		/// Running commands are ended first, and then the connector and sinter-frame settings are
		/// saved, before the tab handler is detached and the base class shuts down.
		/// </summary>
		public override void CloseDown()
		{
			CommandHandler.GetInstance()?.EndAllCommands();

			SaveConnectorParameters();

			SaveSinterFrameParameters();

			// Once detached, later tab changes no longer end commands or start new ones for this
			// panel.
			tabControlConnector.Selected -= OnTabControl_Selected;
			base.CloseDown();
		}

		/// <summary>
		/// Layout is suspended during the switch. All commands are ended so that only one command
		/// for the new tab runs. In connector mode, automatic mode suggests connectors, manual mode
		/// sets connectors, and neither starts the traverse command. Any other tab mode starts the
		/// sinter-frame command.
		/// </summary>
		void OnTabControl_Selected(object sender, TabControlEventArgs e)
		{
			CustomTableLayoutPanelContent.SuspendLayoutMode();
			CommandHandler.GetInstance()?.EndAllCommands();
			var appGlobals = AppGlobals.Instance();
			if (TabMode == SetMode.Connector)
			{
				if (radioButtonAutomaticMode.Checked)
				{
					SuggestConnectorsCommandExe();
				}
				else if (radioButtonManualMode.Checked)
				{
					SetConnectorCommandExe();
				}
				else
				{
					CreateTraverseCommandExe();
				}

				// Profile selection is shown unless the setting is stored as false. Profiles are
				// loaded only when the selection is visible.
				bool profileSelectionVisible = appGlobals?.GetValue("connectorOperationProfileSelectionVisible") != null ? (bool)appGlobals.GetValue("connectorOperationProfileSelectionVisible") : true;
				base.ShowSelectProfile(profileSelectionVisible);
				if (profileSelectionVisible)
				{
					GetProfiles();
				}
			}
			else
			{
				SetSinteringFrameCommandExe();
				// The sinter-frame tab uses its own visibility key, with the same default of true.
				bool profileSelectionVisible = appGlobals?.GetValue("sinterframeOperationProfileSelectionVisible") != null ? (bool)appGlobals.GetValue("sinterframeOperationProfileSelectionVisible") : true;
				base.ShowSelectProfile(profileSelectionVisible);
				if (profileSelectionVisible)
				{
					GetProfiles();
				}
			}

			// Layout resumes only after the command and profile controls are set up, so the panel
			// redraws once.
			CustomTableLayoutPanelContent.ResumeLayoutMode();
		}
	}
}
