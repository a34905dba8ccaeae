using System;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using fmHyperDent.Components;
using fmHyperDent.Commands;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using landaRex;

namespace fmHyperDent.Operations
{
    public partial class OperationFeatureDetection_InterfaceGeometryPanel : Panel
    {
		#region private methods

		private void SetPlaneCategoryLayout()
		{
			CategoryMappingSet categorySet = new CategoryMappingSet();
			if (categorySet.HasMapping(CategoryMappingType.ScrewChannelPlanes))
			{
				CategoryMapping[] CategoryLabelArray = categorySet.GetAll(CategoryMappingType.ScrewChannelPlanes);

				if (CategoryLabelArray != null)
				{
					foreach (CategoryMapping mapping in CategoryLabelArray)
					{
						comboBoxPlaneCategory.Items.Add(mapping);
					}
				}

                comboBoxPlaneCategory.SelectedValueChanged += OnPlaneCategory_SelectedValueChanged;

				//Need to detach the customUpDownPlaneCategory from the table panel CustomTableLayoutPanelCategory.
				//In addition, comboBoxPlaneCategory needs to be added to the panel, and also we need to set column span
				//so that the comboBox occupies both columns of the table panel.
                CustomTableLayoutPanelCategory.Controls.Remove(this.customUpDownPlaneCategory);
                CustomTableLayoutPanelCategory.Controls.Add(this.comboBoxPlaneCategory, 0, 0);
                CustomTableLayoutPanelCategory.SetColumnSpan(this.comboBoxPlaneCategory, 2);

			}
		}

		private void SetPlaneCategoryValue(int number)
		{
            if (CustomTableLayoutPanelCategory.Controls.Contains(comboBoxPlaneCategory))
            {
                //Select the category the ScrewChannel should have from the list
                foreach (var item in comboBoxPlaneCategory.Items)
                {
                    if (item is CategoryMapping mapping)
                    {
                        if (mapping.Number == number)
                        {
                            comboBoxPlaneCategory.SelectedItem = mapping;
                            return;
                        }
                    }
                    else if (item is int itemNumber)
                    {
                        if (itemNumber == number)
                        {
                            comboBoxPlaneCategory.SelectedItem = itemNumber;
                            return;
                        }
                    }
                }

                comboBoxPlaneCategory.Items.Add(number);
                comboBoxPlaneCategory.SelectedItem = number;
            }
            else
            {
			    //Set the value in the NumericUpDownControl
			    this.customUpDownPlaneCategory.Value = number;
            }
		}

		private void SetPlaneCategoryValueFirst()
		{
            if (CustomTableLayoutPanelCategory.Controls.Contains(comboBoxPlaneCategory))
            {
                if (comboBoxPlaneCategory.Items.Count > 0)
                {
                    foreach (var item in comboBoxPlaneCategory.Items)
                    {
                        if (item is CategoryMapping mapping)
                        {
                            comboBoxPlaneCategory.SelectedItem = mapping;
                            return;
                        }
                    }
                }
            }
            else
            {
                this.customUpDownPlaneCategory.Value = 1;
            }
		}

        private void OnCommandRunning(Command command)
        {
            if (command is null)
                return;

            if (command is ResetScrewChannel || command is StraightScrewChannel)
            {
                command.CommandEnded += OnResetCommandEnded;
            }
            if (command is MoveScrewChannel || command is MoveScrewChannelBoundary || command is MoveScrewChannelCylinder)
            {
                command.CommandEnded += OnMoveCommandEnded;

                if (command is MoveScrewChannel SC)
                {
                    SC.AngulationModified += OnAngulationModified;
                }
                else if (command is MoveScrewChannelCylinder SCC)
                {
                    SCC.AngulationModified += OnAngulationModified;
                }

                EnableSelectedScrewChannelParameters(false);
            }
        }

        private void OnResetCommandEnded(Command command)
        {
            if (command is null)
                return;

            command.CommandEnded -= OnResetCommandEnded;
            UpdateFromSelectedScrewChannel(mSelectedScrewChannels);
        }

        private void OnMoveCommandEnded(Command command)
        {
            if (command is null)
                return;

            command.CommandEnded -= OnMoveCommandEnded;
            if (command is MoveScrewChannel SC)
            {
                SC.AngulationModified -= OnAngulationModified;
            }
            else if (command is MoveScrewChannelCylinder SCC)
            {
                SCC.AngulationModified -= OnAngulationModified;
            }

            EnableSelectedScrewChannelParameters(true);
            UpdateFromSelectedScrewChannel(mSelectedScrewChannels);
        }

        private void OnAngulationModified(double angle)
        {
            checkboxAngledScrewChannel.Checked = angle > 0;

            // The angle is given from the insertion axis, but we want deflection
            if (angle > 90.0)
                angle = 90.0 - (angle - 90.0);

            angle = MathUtil.Floor(angle, 3);
            angle = MathUtil.Ceiling(angle, 1);

            SetTextFromNumVal((decimal)angle, Globals.NrDecimalDigits(), labelAngledScrewChannelAngle);
        }

        private void EnableSelectedScrewChannelParameters(bool enable)
        {
            try
            {
                fmInterfaceBase.Globals.LockWindowUpdate(this.Handle);

                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelMaxDiameter, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelMinDiameter, enable);

                checkboxAngledScrewChannelWithoutCavityCylinder.Enabled = enable;

                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelInnerDeflectionHeight, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelOuterDeflectionHeight, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelMaxDeflectionAngle, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelMinimizedHole, enable);

                customUpDownScrewChannelCategory.Enabled = enable;

                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelInterfaceType, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelInterfaceGeometryExplicit, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelExplicitPlane, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelExplicitCorner, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelExplicitThread, enable);
                GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelInterfaceGeometryExternal, enable);
            }
            finally
            {
                fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

		#endregion

		#region Dispose
			
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// release additional resources
				if (components != null)
					components.Dispose();

				ReleaseEvents();

				if (mToolTip != null)
				{
					mToolTip.RemoveAll();
					mToolTip.Dispose();
				}

				if (navigationPanel != null) navigationPanel.Dispose();
			
				if (toolTipTextbox != null)
				{
					toolTipTextbox.RemoveAll();
					toolTipTextbox.Dispose();
				}
			}
			base.Dispose(disposing);
		}
			
		#endregion
	}
}
