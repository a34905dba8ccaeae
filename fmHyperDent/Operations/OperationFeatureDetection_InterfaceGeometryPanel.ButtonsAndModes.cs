/*
 * Routes this panel's button clicks, spinner and combo changes, and tab and radio selections to
 * the command that CommandHandler currently holds, acting only when that command has the expected
 * FindInterfaceGeo type. In explicit mode, the selected tab and whether a screw channel is
 * selected decide whether a plane, corner or screw-channel command is started. In external mode, a
 * Part loaded from a file is attached to, viewed from or removed from the selected channel or
 * channels as ExternalGeometry. The handlers share mSelectedScrewChannel and
 * mSelectedScrewChannels, and the single channel is checked first wherever both are tested. The
 * mDisable and mComboBox flags, when set, stop the value-changed handlers from writing control
 * values back into the boundary.
 */
using fmHyperDent.Commands;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using fmTable;
using landaRex;
using Sylenix.FmDentalNet;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics3d.PreviewWindow;
using Sylenix.Operation;
using System;
using System.Windows.Forms;

using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.External.Components;
using CustomOpenFileDialog;
using Sylenix.Utils;

namespace fmHyperDent.Operations
{
	public partial class OperationFeatureDetection_InterfaceGeometryPanel : Panel
	{
        /// <summary>
        /// On the corner tab every corner change refreshes the corner fields. On any other tab only
        /// a null corner gets through, so clearing the selection still resets those fields, but
        /// picking a corner does not update them.
        /// </summary>
        void OperationFeatureDetectionPanel_CornerSelectionChangedEvent(ImplantInterfaceCorner corner)
        {
            if (tabControlExplicit.SelectedTab.Name == tabPageExplicitCorner.Name)
                UpdateFromSelectedCorner(corner);
            else
            {
                if (corner is null)
                    UpdateFromSelectedCorner(corner);
            }

        }

        private void labelContentChannelsSelected_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Moves the screw-channel selection one step backwards. The false passed to
		/// NavigateScrewChannelSelection is the only difference from the Next handler, which passes
		/// true.
		/// </summary>
		private void buttonChannelsPrev_Click(object sender, EventArgs e)
		{
			try
			{
				Command command = CommandHandler.GetInstance()?.CurrentCommand;
				if (command == null)
				{
					return;
				}
				else
				{
					// A running boundary or cylinder move is cancelled before navigating.
					// CurrentCommand is then read again, so navigation acts on whatever command is
					// current after the cancel and not on the cancelled move.
					if (command is MoveScrewChannelBoundary || command is MoveScrewChannelCylinder)
					{
						//cancel mouse move
						CommandInfo myCommandInfo = command.FindInfo(CommandInfoType.Undoable);
						command.CancelCommand();
						command = CommandHandler.GetInstance()?.CurrentCommand;
					}
				}

				// After the cancel there may be no current command left, so null is checked again
				// before the type test.
				if (command == null)
				{
					return;
				}

				// Any other command type is ignored, and the click does nothing.
				if (command is FindInterfaceGeo findInterfaceGeoCommand)
				{
					findInterfaceGeoCommand.NavigateScrewChannelSelection(false);
				}
			}
			catch (Exception ex)
			{
				// Exceptions from cancelling or navigating are caught here and shown as a message
				// box with a localized error title. They therefore do not leave the click handler.
				LocString locString = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, new object[]
				{
					locString.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand
				});
			}
		}

		/// <summary>
		/// Moves the screw-channel selection one step forwards. It uses the same cancel, re-read
		/// and null-check sequence as the Prev handler and differs only in passing true.
		/// </summary>
		private void buttonChannelsNext_Click(object sender, EventArgs e)
		{
			try
			{
				Command command = CommandHandler.GetInstance()?.CurrentCommand;
				if (command == null)
				{
					return;
				}
				else
				{
					if (command is MoveScrewChannelBoundary || command is MoveScrewChannelCylinder)
					{
						//cancel mouse move
						CommandInfo myCommandInfo = command.FindInfo(CommandInfoType.Undoable);
						command.CancelCommand();
						command = CommandHandler.GetInstance()?.CurrentCommand;
					}
				}

				if (command == null)
				{
					return;
				}


				if (command is FindInterfaceGeo findInterfaceGeoCommand)
				{
					findInterfaceGeoCommand.NavigateScrewChannelSelection(true);
				}
			}
			catch (Exception ex)
			{
				LocString locString = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, new object[]
				{
					locString.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand
				});
			}
		}

		/// <summary>
		/// Selects screw channels in bulk according to the current modus of the multi-mode button.
		/// Any boundary or cylinder move is cancelled first, exactly as in the navigation handlers.
		/// </summary>
		private void buttonChannelsAll_Click(object sender, EventArgs e)
		{
			try
			{
				Command command = CommandHandler.GetInstance()?.CurrentCommand;
				if (command == null)
				{
					return;
				}
				else
				{
					if (command is MoveScrewChannelBoundary || command is MoveScrewChannelCylinder)
					{
						//cancel mouse move
						CommandInfo myCommandInfo = command.FindInfo(CommandInfoType.Undoable);
						command.CancelCommand();
						command = CommandHandler.GetInstance()?.CurrentCommand;
					}
				}

				if (command == null)
				{
					return;
				}


				if (command is FindInterfaceGeo findInterfaceGeoCommand)
				{

					// If the button's current modus identifier is "all", the parameterless
					// overload is called. Any other identifier is passed unchanged to the overload
					// that takes it. For example, an identifier X leads to
					// SelectAllScrewChannels(X).
					if (buttonChannelsAll.GetCurrentModusIdentifier() == "all")
					{
						findInterfaceGeoCommand.SelectAllScrewChannels();
					}
					else
					{
						findInterfaceGeoCommand.SelectAllScrewChannels(buttonChannelsAll.GetCurrentModusIdentifier());
					}

				}
			}
			catch (Exception ex)
			{
				LocString locString = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, new object[]
				{
					locString.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand
				});
			}
		}

		/// <summary>
		/// Moves backwards through the plane boundaries, but only when the current command is a
		/// FindInterfaceGeo_Plane. This handler has no cancel step and no exception handling; a
		/// missing handler or command simply returns.
		/// </summary>
		private void buttonPlanesPrev_Click(object sender, EventArgs e)
		{
			if (CommandHandler.GetInstance() == null || CommandHandler.GetInstance().CurrentCommand == null)
				return;

            if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Plane)
            {
                (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).NavigatePlaneBoundarySelection(false);
            }
        }

		/// <summary>
		/// Forward counterpart of buttonPlanesPrev_Click, passing true to
		/// NavigatePlaneBoundarySelection.
		/// </summary>
		private void buttonPlanesNext_Click(object sender, EventArgs e)
		{
            if (CommandHandler.GetInstance() == null || CommandHandler.GetInstance().CurrentCommand == null)
                return;
            if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Plane)
            {
                (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).NavigatePlaneBoundarySelection(true);
            }
        }

        /// <summary>
        /// Moves backwards through the corners, but only when the current command is a
        /// FindInterfaceGeo_Corner. Otherwise the click has no effect.
        /// </summary>
        private void buttonCornersPrev_Click(object sender, EventArgs e)
		{
            if (CommandHandler.GetInstance() == null || CommandHandler.GetInstance().CurrentCommand == null)
                return;

            if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Corner)
            {
                (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Corner).NavigateCornerSelection(false);
            }
        }

        /// <summary>
        /// Forward counterpart of buttonCornersPrev_Click, passing true to NavigateCornerSelection.
        /// </summary>
        private void buttonCornersNext_Click(object sender, EventArgs e)
		{
            if (CommandHandler.GetInstance() == null || CommandHandler.GetInstance().CurrentCommand == null)
                return;
            if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Corner)
            {
                (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Corner).NavigateCornerSelection(true);
            }
        }

		
        /// <summary>
        /// Writes the spinner value into the XYOffset of a plane boundary. The boundary being drawn
        /// takes precedence over the selected one.
        /// </summary>
        private void mCustomUpDownXYOffset_ValueChangedEvent()
        {
            if (!mDisableXYOffset_ValueChanged && customUpDownXYOffset != null && CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Plane)
				{
                    // A drawn boundary is always overwritten. A selected boundary is written only
                    // when its value differs. For example, if the selected boundary holds 0.5 and
                    // the spinner shows 0.5, nothing is assigned; if the spinner shows 0.7, the
                    // offset becomes 0.7.
                    if((CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary != null)
					{
                        (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary.XYOffset = (double)customUpDownXYOffset.Value;
                    }
                    else if ((CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary != null &&
                             (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.XYOffset != (double)customUpDownXYOffset.Value)
					{
                        (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.XYOffset = (double)customUpDownXYOffset.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the XYOffset handler, applied to the boundary Category. The value is
        /// cast to int, and mDisablePlaneCategory_ValueChanged suppresses the write-back.
        /// </summary>
        private void mCustomUpDownPlaneCategory_ValueChangedEvent()
        {
            if (!mDisablePlaneCategory_ValueChanged && customUpDownPlaneCategory != null && CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Plane)
                {
                    // The drawn boundary comes first. The selected boundary is only assigned when
                    // its Category differs from the spinner value.
                    if ((CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary != null)
					{
                        (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary.Category = (int)customUpDownPlaneCategory.Value; ;
                    }
                    else if ((CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary != null &&
                            (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.Category != (int)customUpDownPlaneCategory.Value)
					{
                        (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.Category = (int)customUpDownPlaneCategory.Value; ;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the combo box's SelectedItem, as a string from ToString, into BoundaryType. It
        /// uses the same drawn-before-selected precedence and the same inequality check as the
        /// spinner handlers.
        /// </summary>
        private void comboBoxBoundaryType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!mComboBoxBoundaryType_ValueChanged && comboBoxBoundaryType != null && CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
            {
                if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_Plane)
                {
                    if ((CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary != null)
                    {
                        (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary.BoundaryType = comboBoxBoundaryType.SelectedItem.ToString(); ;
                    }
                    else if ((CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary != null &&
                            (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.BoundaryType != comboBoxBoundaryType.SelectedItem.ToString())
                    {
                        (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.BoundaryType = comboBoxBoundaryType.SelectedItem.ToString(); ;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the plane and corner counts for the selected channel, then enables or disables
        /// the plane and corner control groups according to the selected explicit tab.
        /// </summary>
        private void setModePlanesCorners()
        {
            if (mSelectedScrewChannel != null)
            {
                labelPlanesCount.Text = mSelectedScrewChannel.PlaneCount.ToString();
                labelCornersCount.Text = mSelectedScrewChannel.CornerCount.ToString();
            }
            // The plane group is enabled only on the plane tab for a channel that has no external
            // geometry and at least one plane boundary. If the tab is selected but these
            // conditions fail, this branch changes no control, so earlier enable states stay as
            // they were.
            if (tabControlExplicit.SelectedTab.Name == tabPageExplicitPlane.Name)
            {
                if (mSelectedScrewChannel != null &&
                    mSelectedScrewChannel.ExternalGeometry == null &&
                    mSelectedScrewChannel.GetAllPlaneBoundaries().Length > 0)
                {
                    
                    GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelPlanes, true);
                    buttonPlanesPrev.Enabled = true;
                    buttonPlanesNext.Enabled = true;

                    // The three boundary edit fields are disabled first. They are re-enabled below
                    // only when a plane command is current and has a selected boundary, so the
                    // edit fields cannot be active without a boundary to edit.
                    GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelPlaneBoundaryType, false);
                    GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelXYOffset, false);
                    GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelCategory, false);

                    if (CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
                    {
                        FindInterfaceGeo_Plane fplane = CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane;
                        if (fplane != null && fplane.CurrentSelectedPlaneBoundary != null)
                        {
                            GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelPlaneBoundaryType, true);
                            GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelXYOffset, true);
                            GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelCategory, true);
                        }
                    }
                }
            }
            else
            {
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelPlanes, false);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelPlaneBoundaryType, false);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelXYOffset, false);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelCategory, false);
            }

            // Corner controls follow the same rule: corner tab, a channel with no external
            // geometry, and at least one corner. Leaving the tab always disables the group.
            if (tabControlExplicit.SelectedTab.Name == tabPageExplicitCorner.Name)
            {
                if (mSelectedScrewChannel != null && 
                    mSelectedScrewChannel.ExternalGeometry == null && 
                    mSelectedScrewChannel.GetAllCorners().Length > 0)
                {
                    GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelCorners, true);
                    buttonCornersPrev.Enabled = true;
                    buttonCornersNext.Enabled = true;
                }
            }
            else
            {
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelCorners, false);
            }
        }

        /// <summary>
        /// Switching explicit tabs starts the command that belongs to the newly selected tab.
        /// </summary>
        private void tabControlExplicit_Selected(object sender, TabControlEventArgs e)
        {
            CallTabExplicitModeEvent();
        }

        /// <summary>
        /// Both radio buttons share CallTabInterfaceGeometryEvent, which inspects the Checked
        /// states itself to decide which mode applies.
        /// </summary>
        private void radioButtonExplicit_Click(object sender, EventArgs e)
        {
            CallTabInterfaceGeometryEvent();
        }

        private void radioButtonExternal_Click(object sender, EventArgs e)
        {
            CallTabInterfaceGeometryEvent();
        }

        /// <summary>
        /// Starts the command for the checked mode and toggles rows 4 and 5 of the interface-type
        /// layout, so exactly one of them is shown. If neither radio button is checked, only the
        /// suspend and resume pair runs.
        /// </summary>
        private void CallTabInterfaceGeometryEvent()
        {
            CustomTableLayoutPanelInterfaceType.SuspendLayoutMode();
            if (radioButtonExplicit.Checked)
            {
                CallTabExplicitModeEvent();
                ControlUtil.SetTableRowVisibilityFullPercent(CustomTableLayoutPanelInterfaceType, 4, true);
                ControlUtil.SetTableRowVisibilityFullPercent(CustomTableLayoutPanelInterfaceType, 5, false);
            }
            else if (radioButtonExternal.Checked)
            {
                // External mode always starts the screw-channel command, whatever explicit tab is
                // selected.
                FindInterfaceGeo_ScrewChannel_CommandExe();
                ControlUtil.SetTableRowVisibilityFullPercent(CustomTableLayoutPanelInterfaceType, 4, false);
                ControlUtil.SetTableRowVisibilityFullPercent(CustomTableLayoutPanelInterfaceType, 5, true);
            }
            CustomTableLayoutPanelInterfaceType.ResumeLayoutMode();

        }

        /// <summary>
        /// Switches to explicit mode from code. Setting Checked does not raise the radio buttons'
        /// Click events, so CallTabInterfaceGeometryEvent is called directly. All three layouts are
        /// suspended around the change and resumed afterwards.
        /// </summary>
        private void SelectExplicitMode()
        {
            CustomTableLayoutPanelInterfaceType.SuspendLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExplicit.SuspendLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExternal.SuspendLayoutMode();
            this.radioButtonExplicit.Checked = true;
            this.radioButtonExternal.Checked = false;
            CallTabInterfaceGeometryEvent();
            // Only the explicit switch calls UpdatePanel; SelectExternalMode does not.
            UpdatePanel();
            CustomTableLayoutPanelInterfaceType.ResumeLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExplicit.ResumeLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExternal.ResumeLayoutMode();
        }

        /// <summary>
        /// External-mode counterpart of SelectExplicitMode, with the same suspend and resume
        /// bracketing but without UpdatePanel.
        /// </summary>
        private void SelectExternalMode()
        {
            CustomTableLayoutPanelInterfaceType.SuspendLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExplicit.SuspendLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExternal.SuspendLayoutMode();
            this.radioButtonExplicit.Checked = false;
            this.radioButtonExternal.Checked = true;
            CallTabInterfaceGeometryEvent();
            CustomTableLayoutPanelInterfaceType.ResumeLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExplicit.ResumeLayoutMode();
            CustomTableLayoutPanelInterfaceGeometryExternal.ResumeLayoutMode();
        }

        /// <summary>
        /// Does nothing while the panel is hidden or explicit mode is not checked. Otherwise it
        /// picks the command from the selected tab.
        /// </summary>
        private void CallTabExplicitModeEvent()
        {
            if (this.Visible)
            {
                if (radioButtonExplicit.Checked)
                {
                    // On the plane and corner tabs, the plane or corner command needs a selected
                    // screw channel. Without one, the screw-channel command is started instead so
                    // a channel can be chosen first.
                    if (tabControlExplicit.SelectedTab.Name == tabPageExplicitPlane.Name)
                    {
                        if (mSelectedScrewChannel != null)
                        {
                            FindInterfaceGeo_Plane_CommandExe();
                        }
                        else
                            FindInterfaceGeo_ScrewChannel_CommandExe();

                    }
                    else if (tabControlExplicit.SelectedTab.Name == tabPageExplicitCorner.Name)
                    {
                        if (mSelectedScrewChannel != null)
                        {
                            FindInterfaceGeo_Corner_CommandExe();
                        }
                        else
                            FindInterfaceGeo_ScrewChannel_CommandExe();
                        
                    }
					else if (tabControlExplicit.SelectedTab.Name == tabPageExplicitThread.Name)
					{
                        // The thread tab always uses the screw-channel command. Tabs other than
                        // plane, corner and thread start nothing.
                        FindInterfaceGeo_ScrewChannel_CommandExe();
                    }
                }
            }
        }

        private void textBoxInterfaceGeometryExternalFile_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the full text of the file box as a tooltip. On each entry with non-empty text, the
        /// previous tooltip is cleared and disposed before a new one is created, so only one
        /// tooltip object is alive. With empty text, the existing tooltip is left untouched.
        /// </summary>
        private void textBoxInterfaceGeometryExternalFile_MouseEnter(object sender, EventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t != null && t.Text.Length > 0)
            {
                if (toolTipTextbox != null)
                {
                    toolTipTextbox.RemoveAll();
                    toolTipTextbox.Dispose();
                }

                toolTipTextbox = CustomToolTip.CreateCommonToolTip();
                toolTipTextbox.SetToolTip(t, t.Text);
            }

        }

        /// <summary>
        /// Removes external geometry. When the single selected channel has external geometry, only
        /// that channel is cleared. Otherwise, including when a single channel is selected but has
        /// none, every non-null channel in the multi-selection is cleared.
        /// </summary>
        private void buttonInterfaceGeometryExternalRemove_Click(object sender, EventArgs e)
        {
            if(mSelectedScrewChannel != null && mSelectedScrewChannel.ExternalGeometry != null)
            {
                mSelectedScrewChannel.ExternalGeometry = null;
                // Diameter and deflection info are refreshed after the geometry is cleared, so
                // they reflect the channel without an external part.
                UpdateDiameterInfo();
                UpdateDeflectionParams();

                textBoxInterfaceGeometryExternalFile.Text = string.Empty;

                // Rebuilds the name-hint label from NameHint and each non-empty additional hint,
                // separated by newlines. A newline is added only when something precedes the hint.
                // For example, NameHint "A" with hints {"", "B"} gives "A\nB", and an empty
                // NameHint with {"B", "C"} gives "B\nC".
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(mSelectedScrewChannel.NameHint);
                string[] nameHints = mSelectedScrewChannel.AdditionalNameHints;
                if (nameHints != null)
                {
                    foreach (string s in nameHints)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            if (sb.Length > 0)
                                sb.Append('\n');
                            sb.Append(s);
                        }
                    }
                }

                labelScrewChannelNameHintValue.Text = sb.ToString();
                // After removal, the single-channel controls are re-enabled with false as the
                // second argument. The load handler passes true in that position.
                EnableExternalInterfaceGeometryControls(true, false);

            }
            else if(mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
            {
                foreach (var item in mSelectedScrewChannels)
                {
                    if (item == null)
                        continue;
                    item.ExternalGeometry = null;
                }

                UpdateDiameterInfo();
                UpdateDeflectionParams();

                textBoxInterfaceGeometryExternalFile.Text = String.Empty;

                EnableMultiExternalInterfaceGeometryControls();
            }
        }

        /// <summary>
        /// Opens a modal viewer for an external mesh. The single channel is checked first; with a
        /// multi-selection, only the first entry's mesh is shown. If a single channel is selected
        /// but has no external geometry, the multi-selection is not consulted and no dialog opens.
        /// </summary>
        private void buttonInterfaceGeometryExternalView_Click(object sender, EventArgs e)
        {
            Sylenix.Geo.Mesh3d geometry = null;
            if (mSelectedScrewChannel != null)
            {
                geometry = mSelectedScrewChannel.ExternalGeometry?.Mesh;
            }
            else if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
            {
                geometry = mSelectedScrewChannels[0]?.ExternalGeometry?.Mesh;
            }

            if (geometry != null)
            {
                // Both the dialog and the object returned by SetFormIcon are disposed when the
                // viewer closes.
                using (ModelViewDialog myAlignDlg = new ModelViewDialog(geometry, false, false))
                {
                    using (Globals.SetFormIcon(myAlignDlg, "ZoomAll"))
                    {

                        DialogUtil.ShowModalDialog(myAlignDlg, this);

                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a geometry file and attaches it as external geometry. Nothing happens
        /// unless a single channel or a non-empty multi-selection exists.
        /// </summary>
        private void buttonInterfaceGeometryExternalFile_Click(object sender, EventArgs e)
        {
            if(mSelectedScrewChannel != null || (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0))
            {
                using (OpenFileDialogGeometry openFileDialog1 = new OpenFileDialogGeometry())
                {
                    using (fmInterfaceBase.Globals.SetFormIcon(openFileDialog1, "interfacegeometry"))
                    {
                        openFileDialog1.StartLocation = CustomControls.Controls.AddonWindowLocation.ParentFormCenter;
                        openFileDialog1.DefaultViewMode = CustomControls.OS.FolderViewMode.Details;

                        openFileDialog1.OpenDialog.Multiselect = false;
                        openFileDialog1.OpenDialog.RestoreDirectory = true;
                        openFileDialog1.OpenDialog.AddExtension = true;
                        openFileDialog1.OpenDialog.Filter = Globals.InterfaceGeoFileFilter();
                        // Restores the filter last used through AppGlobals. When none is stored,
                        // the first filter is used; OpenFileDialog filter indices start at 1.
                        if (AppGlobals.Instance().GetValue("lastUsedInterfaceGeometryFilter") != null)
                            openFileDialog1.OpenDialog.FilterIndex = (int)AppGlobals.Instance().GetValue("lastUsedInterfaceGeometryFilter");
                        else
                            openFileDialog1.OpenDialog.FilterIndex = 1;

                        // The start folder falls back in order: the last used folder, then the
                        // implantinterfacespath setting, then testData\Objects resolved relative
                        // to the executable path, and finally the startup path. Each candidate is
                        // used only if it exists.
                        string lastUsedGeoFolder = AppGlobals.Instance().GetValue("lastUsedInterfaceGeometryFolder") as string;
                        if (lastUsedGeoFolder != null && System.IO.Directory.Exists(lastUsedGeoFolder))
                        {
                            openFileDialog1.OpenDialog.InitialDirectory = lastUsedGeoFolder;
                        }
                        else
                        {
                            string implantInterfaceGeometry = AppGlobals.Instance().GetValue("implantinterfacespath") as string;
                            if (implantInterfaceGeometry != null && System.IO.Directory.Exists(implantInterfaceGeometry))
                            {
                                openFileDialog1.OpenDialog.InitialDirectory = implantInterfaceGeometry;
                            }
                            else
                            {
                                var f = PathUtil.GetCombinedPath(Application.ExecutablePath, "..\\..\\testData\\Objects");
                                if (f != null && System.IO.Directory.Exists(f))
                                {
                                    openFileDialog1.OpenDialog.InitialDirectory = f;
                                }
                                else
                                {
                                    openFileDialog1.OpenDialog.InitialDirectory = Application.StartupPath;
                                }
                            }
                        }

                        // Exceptions from showing the dialog or constructing a Part are shown as a
                        // message box with a localized error title.
                        try
                        {
                            fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(openFileDialog1, Globals.GetApplicationForm().OperationWindow);
                            // The operation window is activated again after the modal dialog
                            // returns.
                            Globals.GetApplicationForm().OperationWindow.Activate();


                            // Only a confirmed selection stores the folder and filter index, which
                            // the next opening of this dialog reads back.
                            if (openFileDialog1.FileOK)
                            {
                                AppGlobals.Instance().SetValue("lastUsedInterfaceGeometryFolder", System.IO.Path.GetDirectoryName(openFileDialog1.OpenDialog.FileName));
                                AppGlobals.Instance().SetValue("lastUsedInterfaceGeometryFilter", openFileDialog1.OpenDialog.FilterIndex);
                                Part loadedInterfaceGeometry = null;

                                if (mSelectedScrewChannel != null)
                                {
                                    loadedInterfaceGeometry = new Part(openFileDialog1.OpenDialog.FileName);
                                    mSelectedScrewChannel.ExternalGeometry = loadedInterfaceGeometry;
                                }
                                else if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
                                {
                                    // A new Part is constructed from the same file for each
                                    // non-null channel, so every channel gets its own instance
                                    // rather than a shared one.
                                    foreach (var item in mSelectedScrewChannels)
                                    {
                                        if (item == null)
                                            continue;
                                        loadedInterfaceGeometry = new Part(openFileDialog1.OpenDialog.FileName);
                                        item.ExternalGeometry = loadedInterfaceGeometry;
                                    }
                                }
                                // Diameter and deflection info are refreshed after the geometry is
                                // attached.
                                UpdateDiameterInfo();
                                UpdateDeflectionParams();

                                // The file box shows the Name of the last Part created. It stays
                                // empty if every entry of the multi-selection was null.
                                textBoxInterfaceGeometryExternalFile.Text = loadedInterfaceGeometry == null ? string.Empty : loadedInterfaceGeometry.Name;

                                // The single channel gets
                                // EnableExternalInterfaceGeometryControls(true, true). A
                                // multi-selection uses its own enabling routine instead.
                                if (mSelectedScrewChannel != null)
                                {
                                    EnableExternalInterfaceGeometryControls(true, true);
                                }
                                else if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 0)
                                {
                                    EnableMultiExternalInterfaceGeometryControls();
                                }


                            }
                        }
                        catch (Exception ex)
                        {
                            LocString locString = new LocString("Msg_Title_Error", "Error");
                            Globals.ShowMessageBox(ex.Message, new object[]
                            {
                            locString.GetString(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand
                            });
                        }


                    }
                }
            }
        }

    }


}
