/*
 * Saves the panel's current labeled tag settings as a profile, through a modal dialog where the
 * user picks a profile name, a material and whether it becomes the default. The save method either
 * takes the profile selected in comboBoxProfile or builds a temporary one from the panel's values.
 * After the dialog closes, it writes a new profile, overwrites an existing one in place, or throws
 * the temporary one away. It then reloads the panel's profile list with GetProfiles. The file also
 * holds a helper that turns the shape and general group boxes on or off, and the panel's Dispose
 * override, which detaches its event handlers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using fmHyperDent;
using fmHyperDent.Jobs;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Tasks;
using fmInterfaceBase.Html;
using fmInterfaceBase.Scans;
using fmInterfaceBase.Events;
using fmInterfaceBase.Windows.CustomForms;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.UserControls;
using fmInterfaceBase.Operations;
using fmInterfaceBase.Utils;
using Sylenix.Dental;
using fmGeo;
using Sylenix.Utils;
using fmHyperDentAPI.Statics;
using fmHyperDentBase.Core.Scan;
using Sylenix.Graphics;

namespace fmHyperDent.Operations.LaserSintering
{
	public partial class OperationSupportStructurePanel : OperationBasePanel
	{
		/// <summary>
		/// Returns true only when a SaveAll call succeeds. Cancelling, declining the overwrite
		/// prompt, having no materials, or a failed save all return false.
		/// </summary>
		private bool SaveLabeledTagProfile()
		{
			bool Success = false;
			// Set to true only when no existing profile is selected and a temporary profile is
			// built from the panel values. Later steps use it to skip the overwrite prompt and to
			// remove the temporary profile on cancel.
			bool SetNewProfileAsDefault = false;
			Sylenix.Dental.LabeledTagProfile MyLabeledTagProfile = null;
			// Created here and released in the finally block, so every return path below disposes
			// it.
			Sylenix.Dental.LabeledTagProfileSet LabeledTagProfileSet = new Sylenix.Dental.LabeledTagProfileSet();

			try
			{
				Sylenix.Dental.Material[] materials = null;
				// A material already chosen on the panel limits the dialog to that one material.
				// Otherwise every material from a MaterialSet is offered.
				if (mSelectedMaterial != null)
				{
					materials = new Sylenix.Dental.Material[1];
					materials[0] = mSelectedMaterial;

				}
				else
				{
					using (Sylenix.Dental.MaterialSet mSetSave = new Sylenix.Dental.MaterialSet())
					{
						materials = mSetSave.GetAll();
					}
				}
				// With no materials there is nothing to fill the dialog's combobox or materials[0]
				// below, so the method stops before any profile is created.
				if (materials.Length == 0)
				{
					Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_NoMaterial", "Cannot create profile: No materials have been defined."), MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
					return false;
				}
				// Sorting comes before MaterialNames is built, so combobox index i and
				// materials[i] name the same material. The lookup on OK depends on that match.
				Array.Sort(materials);

				// The combobox index is used directly as an index into mLabeledTagProfiles, so the
				// two must list profiles in the same order.
				if (mLabeledTagProfiles != null && mLabeledTagProfiles.Length != 0 && comboBoxProfile.SelectedIndex > -1)
				{
					MyLabeledTagProfile = mLabeledTagProfiles[comboBoxProfile.SelectedIndex];
				}
				else
				{
					// ContentType and ContentPattern are compared as strings against the display
					// texts. A value that matches neither text, or is not a string, keeps the
					// OrderNumber/Prefix defaults.
					Sylenix.Dental.TagContentType CType = Sylenix.Dental.TagContentType.OrderNumber; // default
					if (ContentType != null)
					{
						if (ContentType as string == textContent_OrderNumber)
						{
							CType = Sylenix.Dental.TagContentType.OrderNumber;
						}
						else if (ContentType as string == textContent_PartName)
						{
							CType = Sylenix.Dental.TagContentType.PartName;
						}
					}
					Sylenix.Dental.TagContentPattern CPattern = Sylenix.Dental.TagContentPattern.Prefix; // default
					if (ContentPattern != null)
					{
						if (ContentPattern as string == textPattern_Prefix)
						{
							CPattern = Sylenix.Dental.TagContentPattern.Prefix;
						}
						else if (ContentPattern as string == textPattern_Suffix)
						{
							CPattern = Sylenix.Dental.TagContentPattern.Suffix;
						}
					}
					// Builds a temporary profile under the translated default name, taking the
					// first material in sorted order. The connector count is stored one higher
					// than the panel value: a ConnectorCount of 2 is stored as 3.
					MyLabeledTagProfile = LabeledTagProfileSet.CreateNewLabeledTagProfile(MultiLanguageUtil.TranslateStringID("Form_Dialog_SaveProfile_DefName", "NewProfile"),
																																CType, CPattern, ContentMaxChars, FontType, OutlineClosed,
																																Convert.ToDouble(TextHeight), Convert.ToDouble(TextDepth),
																																Convert.ToDouble(PartDistance), Convert.ToDouble(PlaneThickness),
																																Convert.ToDouble(PlaneSlope),Convert.ToUInt32(ConnectorCount+1), Convert.ToDouble(ConnectorRadius),
																																Convert.ToDouble(ConnectorSlope),Convert.ToDouble(MaximumAngle2),Convert.ToDouble(Offset),
																																Convert.ToDouble(DistToPrep2),
																																true, materials[0]);
					SetNewProfileAsDefault = true;
				}

				// Existing profile names are fetched only when an existing profile is being
				// edited. For a freshly built profile the dialog gets null.
				string[] user_profiles = null;
				if (SetNewProfileAsDefault == false)
				{
					user_profiles = GetUserDefinedLabeledTagProfiles();
				}

				using (ParameterProfileDialog paramDialog = new ParameterProfileDialog(
					MyLabeledTagProfile.Name,
					user_profiles,
					(int)Math.Round(Globals.StandardDataPanelWidth),
					(int)Math.Round(Globals.StandardDataPanelLabelColumnWidth),
					0))
				{
					using (Globals.SetFormIcon(paramDialog, "save.bmp"))
					{
						// The dialog's checkbox and the material controls created below are kept
						// in panel fields, so the panel's own handlers can reach them while the
						// dialog is open.
						paramDialog.ComboBoxProfileNameSelectedEvent += new ParameterProfileDialog.ComboBoxProfileNameSelected(paramDialog_ComboBoxProfileNameSelectedEvent);

						mCheckBoxDefault = paramDialog.CheckBoxDefault;

						string[] MaterialNames = new string[materials.Length];
						for (int i = 0; i < materials.Length; i++)
						{
							MaterialNames[i] = materials[i].Name;
						}
                        
						// The combobox is filled from the sorted material names and starts on the
						// profile's current material.
						mComboboxMaterials = (ComboBox)paramDialog.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Material", "Material"), "", typeof(ComboBox), MaterialNames, Globals.StandardCustomTableLayoutPanelRowHeight, true);
						mComboboxMaterials.SelectedItem = MyLabeledTagProfile.Mat.Name;
						// With only one material there is nothing to choose, so the combobox is
						// disabled and no change handler is attached.
						if (materials.Length == 1)
						{
							mComboboxMaterials.Enabled = false;
						}
						else
						{
							mComboboxMaterials.SelectedIndexChanged += new EventHandler(mComboboxMaterials_SelectedIndexChanged);
						}
						
						// A read-only text row in the filtering panel shows the material name of
						// the profile as it was when the dialog opened.
						mTextBoxSelectedMaterial = (TextBox)paramDialog.FilteringPanel.CreateDataRow("", "", typeof(TextBox), MyLabeledTagProfile.Mat.Name, Globals.StandardCustomTableLayoutPanelRowHeight, true);
						mTextBoxSelectedMaterial.ReadOnly = true;
						
						DialogResult result = DialogUtil.ShowModalDialog(paramDialog, this);

						if (result == DialogResult.OK)
						{
							// Relies on the combobox order matching the sorted materials array.
							Sylenix.Dental.Material SelectedMaterial = materials[mComboboxMaterials.SelectedIndex];
							// An existing profile saved under a name the dialog reports as new
							// creates a separate profile. The originally selected profile stays
							// unchanged.
							if (!SetNewProfileAsDefault && paramDialog.NewName)
							{
								Sylenix.Dental.TagContentType CType = Sylenix.Dental.TagContentType.OrderNumber; // default
								if (ContentType != null)
								{
									if (ContentType as string == textContent_OrderNumber)
									{
										CType = Sylenix.Dental.TagContentType.OrderNumber;
									}
									else if (ContentType as string == textContent_PartName)
									{
										CType = Sylenix.Dental.TagContentType.PartName;
									}
								}
								Sylenix.Dental.TagContentPattern CPattern = Sylenix.Dental.TagContentPattern.Prefix; // default
								if (ContentPattern != null)
								{
									if (ContentPattern as string == textPattern_Prefix)
									{
										CPattern = Sylenix.Dental.TagContentPattern.Prefix;
									}
									else if (ContentPattern as string == textPattern_Suffix)
									{
										CPattern = Sylenix.Dental.TagContentPattern.Suffix;
									}
								}
								// Uses the same conversions as the temporary profile above,
								// including the +1 on the connector count, but with the dialog's
								// name and material.
								Sylenix.Dental.LabeledTagProfile SavedProfile = LabeledTagProfileSet.CreateNewLabeledTagProfile(paramDialog.ProfileName, CType, CPattern, ContentMaxChars, FontType, OutlineClosed,
																																																																Convert.ToDouble(TextHeight), Convert.ToDouble(TextDepth),
																																																																Convert.ToDouble(PartDistance), Convert.ToDouble(PlaneThickness),
																																																																Convert.ToDouble(PlaneSlope),Convert.ToUInt32(ConnectorCount+1), Convert.ToDouble(ConnectorRadius),
																																																																Convert.ToDouble(ConnectorSlope),Convert.ToDouble(MaximumAngle2),Convert.ToDouble(Offset),
																																																																Convert.ToDouble(DistToPrep2),
																																																																true, SelectedMaterial);
									
								try
								{
									// If saving fails, the new profile is removed from the set
									// again and the method returns false. Success is set only
									// after SaveAll returns.
									LabeledTagProfileSet.SaveAll();
								}
								catch (Exception ex)
								{
									Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
									LabeledTagProfileSet.RemoveLabeledTagProfile(SavedProfile);
									return Success;
								}
								Success = true;
								
								// The default flag is applied only once the save has succeeded.
								if (paramDialog.SetProfileAsDefault)
								{
									LabeledTagProfileSet.SetAsDefault(SavedProfile);
								}
							}
							else
							{
								// This branch overwrites a profile in place. For the temporary
								// profile no prompt is needed, because nothing existing is
								// replaced.
								bool CanSaveOrOverWriteProfile = true;
								if (!SetNewProfileAsDefault)
								{
									using (Sylenix.Utils.LocString ls = new LocString("Form_Operation_LabeledTag_SaveProf", String.Format("Overwrite labeled tag profile '{0}' with the selected parameters?", paramDialog.ProfileName)))
									{
										// The profile name is filled into the localized text's p1
										// placeholder. Any answer other than Yes leaves everything
										// unchanged, though the profile list is still reloaded
										// below.
										ls.InsertParameter("p1", paramDialog.ProfileName);
										InfoBox.InformationBoxResult rslt;
										using (Sylenix.Utils.LocString title = new LocString("Msg_Title_Warning", "Warning"))
										{
											rslt = Globals.ShowMessageBox(ls.GetString(), title.GetString(), InfoBox.InformationBoxButtons.YesNo, InfoBox.InformationBoxIcon.Warning);
										}
										if (rslt != InfoBox.InformationBoxResult.Yes)
										{
											CanSaveOrOverWriteProfile = false;
										}
									}
								}
								
								if (CanSaveOrOverWriteProfile)
								{
									// When the dialog name differs from the starting profile, the
									// target becomes the loaded profile with that name. If none
									// matches, the starting profile is renamed instead.
									if (paramDialog.ProfileName != MyLabeledTagProfile.Name && mLabeledTagProfiles != null)
									{
										foreach (Sylenix.Dental.LabeledTagProfile profile in mLabeledTagProfiles)
										{
											if (profile.Name == paramDialog.ProfileName)
											{
												MyLabeledTagProfile = profile;
												break;
											}
										}
									}
									bool OldProfileWasDefault = false;
									// Default status is removed before the edit whenever the
									// material changes or the user unchecked the default option.
									// The flag records only that this removal happened, so a
									// failed save can restore it.
									if (MyLabeledTagProfile.Mat != SelectedMaterial || !paramDialog.SetProfileAsDefault)
									{
										LabeledTagProfileSet.RemoveAsDefault(MyLabeledTagProfile); // remove at first
										OldProfileWasDefault = true;
									}									

									// if something goes wrong, revert changes to this profile
									string OldName = MyLabeledTagProfile.Name;
									// Each field overwritten below is captured first. Because the
									// profile is changed in place, the catch block can put back
									// every value.
									Sylenix.Dental.TagContentType OldContentType = MyLabeledTagProfile.ContentType;
									Sylenix.Dental.TagContentPattern OldContentPattern = MyLabeledTagProfile.ContentPattern;
									int OldContentMaxChars = MyLabeledTagProfile.ContentMaxChars;
									string OldStringType = MyLabeledTagProfile.FontType;
									bool OldOutlineClosed = MyLabeledTagProfile.OutlineClosed;
									double OldTextHeigth = MyLabeledTagProfile.TextHeight;
									double OldTextDepth = MyLabeledTagProfile.TextDepth;
									double OldPartDistance = MyLabeledTagProfile.PartDistance;
									double OldPlaneThickness = MyLabeledTagProfile.PlaneThickness;
									double OldPlaneSlope = MyLabeledTagProfile.PlaneSlope;
									uint OldConnectorCount = MyLabeledTagProfile.ConnectorCount;
									double OldConnectorRadius = MyLabeledTagProfile.ConnectorRadius;
									double OldConnectorSlope = MyLabeledTagProfile.ConnectorSlope;
									double OldMaximumAngle = MyLabeledTagProfile.MaxAngle;
									double OldOffset = MyLabeledTagProfile.SafetyOffset;
									double OldDistToPrep = MyLabeledTagProfile.DistToPrep;
									bool OldIsActive = MyLabeledTagProfile.IsActive;
									Sylenix.Dental.Material OldMaterial = MyLabeledTagProfile.Mat;

									Sylenix.Dental.TagContentType CType = Sylenix.Dental.TagContentType.OrderNumber; // default
									if (ContentType != null)
									{
										if (ContentType as string == textContent_OrderNumber)
										{
											CType = Sylenix.Dental.TagContentType.OrderNumber;
										}
										else if (ContentType as string == textContent_PartName)
										{
											CType = Sylenix.Dental.TagContentType.PartName;
										}
									}
									Sylenix.Dental.TagContentPattern CPattern = Sylenix.Dental.TagContentPattern.Prefix; // default
									if (ContentPattern != null)
									{
										if (ContentPattern as string == textPattern_Prefix)
										{
											CPattern = Sylenix.Dental.TagContentPattern.Prefix;
										}
										else if (ContentPattern as string == textPattern_Suffix)
										{
											CPattern = Sylenix.Dental.TagContentPattern.Suffix;
										}
									}

									// These writes change the profile object itself. That object
									// may also be an element of mLabeledTagProfiles, so the
									// panel's cached list sees the new values at once.
									MyLabeledTagProfile.Name = paramDialog.ProfileName;
									MyLabeledTagProfile.ContentType = CType;
									MyLabeledTagProfile.ContentPattern = CPattern;
									MyLabeledTagProfile.ContentMaxChars = ContentMaxChars;
									MyLabeledTagProfile.FontType = FontType;
									MyLabeledTagProfile.OutlineClosed = OutlineClosed;
									MyLabeledTagProfile.TextHeight = Convert.ToDouble(TextHeight);
									MyLabeledTagProfile.TextDepth = Convert.ToDouble(TextDepth);
									MyLabeledTagProfile.PartDistance = Convert.ToDouble(PartDistance);
									MyLabeledTagProfile.PlaneThickness = Convert.ToDouble(PlaneThickness);
									MyLabeledTagProfile.PlaneSlope = Convert.ToDouble(PlaneSlope);
									MyLabeledTagProfile.ConnectorCount = Convert.ToUInt32(ConnectorCount+1);
									MyLabeledTagProfile.ConnectorRadius = Convert.ToDouble(ConnectorRadius);
									MyLabeledTagProfile.ConnectorSlope = Convert.ToDouble(ConnectorSlope);
									MyLabeledTagProfile.MaxAngle = Convert.ToDouble(MaximumAngle2);
									MyLabeledTagProfile.SafetyOffset = Convert.ToDouble(Offset);
									MyLabeledTagProfile.DistToPrep = Convert.ToDouble(DistToPrep2);
									MyLabeledTagProfile.IsActive = true;
									MyLabeledTagProfile.Mat = SelectedMaterial;
								
									try
									{
										// On failure every captured field is restored and any
										// removed default status is set again. Success stays
										// false.
										LabeledTagProfileSet.SaveAll();
									}
									catch (Exception ex)
									{
										Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
										// revert
										MyLabeledTagProfile.Name = OldName;
										MyLabeledTagProfile.ContentType = OldContentType;
										MyLabeledTagProfile.ContentPattern = OldContentPattern;
										MyLabeledTagProfile.ContentMaxChars = OldContentMaxChars;
										MyLabeledTagProfile.FontType = OldStringType;
										MyLabeledTagProfile.OutlineClosed = OldOutlineClosed;
										MyLabeledTagProfile.TextHeight = OldTextHeigth;
										MyLabeledTagProfile.TextDepth = OldTextDepth;
										MyLabeledTagProfile.PartDistance = OldPartDistance;
										MyLabeledTagProfile.PlaneThickness = OldPlaneThickness;
										MyLabeledTagProfile.PlaneSlope = OldPlaneSlope;
										MyLabeledTagProfile.ConnectorCount = OldConnectorCount;
										MyLabeledTagProfile.ConnectorRadius = OldConnectorRadius;
										MyLabeledTagProfile.ConnectorSlope  = OldConnectorSlope;
										MyLabeledTagProfile.MaxAngle = OldMaximumAngle;
										MyLabeledTagProfile.SafetyOffset = OldOffset;
										MyLabeledTagProfile.DistToPrep = OldDistToPrep;
										MyLabeledTagProfile.IsActive = OldIsActive;
										MyLabeledTagProfile.Mat = OldMaterial;
										if (OldProfileWasDefault)
										{
											LabeledTagProfileSet.SetAsDefault(MyLabeledTagProfile);
										}
										return Success;
									}
									Success = true;
									
									// Default status is set only after a successful save. This
									// also puts it back when it was removed above only because of
									// a material change.
									if (paramDialog.SetProfileAsDefault)
									{
										LabeledTagProfileSet.SetAsDefault(MyLabeledTagProfile);
									}
								}
							}
							// After any OK outcome the profile list is reloaded and the combobox
							// selects the dialog's name, matching the list by that name.
							GetProfiles(); // reload all profiles like when opening this panel
							comboBoxProfile.SelectedItem = paramDialog.ProfileName;
						}
						else
						{
							// On cancel, a temporary profile built for this dialog is removed from
							// the set. It was never saved, so nothing on disk changes.
							if (SetNewProfileAsDefault)
							{
								LabeledTagProfileSet.RemoveLabeledTagProfile(MyLabeledTagProfile);
							}
						}
					}
				}
			}
			finally
			{
				// Runs on every exit, including the early returns and any exception, so the
				// profile set is always disposed.
				if (LabeledTagProfileSet != null)
				{
					LabeledTagProfileSet.Dispose();
					LabeledTagProfileSet = null;
				}
			}

			return Success;
		}
		
		/// <summary>
		/// Passing true disables both group boxes, and passing false enables them again. Other
		/// controls on the panel are not affected.
		/// </summary>
		private void DisableAllComponents(bool useProfileAuto)
		{
			this.groupBoxShape.Enabled = !useProfileAuto;
			this.groupBoxGeneral.Enabled = !useProfileAuto;
		}

		/// <summary>
		/// When disposing, the designer components are released first. Then the ValueChangedEvent
		/// handler is detached from each custom up-down control, and the click handler from
		/// buttonSetAllSupports, skipping any control that is null. A "-=" with a new delegate
		/// removes the matching handler already subscribed, so these controls stop referring to
		/// this panel. Base disposal always runs last, whether disposing is true or false.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				if (mCustomUpDownPinDiameter != null) mCustomUpDownPinDiameter.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownConDiameter != null) mCustomUpDownConDiameter.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownConHighness != null) mCustomUpDownConHighness.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownConGoInside != null) mCustomUpDownConGoInside.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				
				if (mCustomUpDownBarDiameter != null) mCustomUpDownBarDiameter.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownBarDistance != null) mCustomUpDownBarDistance.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownBarZOffset != null) mCustomUpDownBarZOffset.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);

				if (mCustomUpDownMaximumAngle != null) mCustomUpDownMaximumAngle.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownSafetyOffset != null) mCustomUpDownSafetyOffset.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				
				if (mCustomUpDownBorderLength != null) mCustomUpDownBorderLength.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownInnerDistance != null) mCustomUpDownInnerDistance.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownMinimalDistance != null) mCustomUpDownMinimalDistance.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				if (mCustomUpDownDistToPrep != null) mCustomUpDownDistToPrep.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);
				
				if (mCustomUpDownPinSegmentAngle != null) mCustomUpDownPinSegmentAngle.ValueChangedEvent -= new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ValueChangedEvent);

				if (buttonSetAllSupports != null) buttonSetAllSupports.Click -= new EventHandler(buttonSetAllSupports_Click);
			}
			base.Dispose(disposing);
		}
	}
}
