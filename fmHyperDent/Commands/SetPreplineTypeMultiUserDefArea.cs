using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Command to set the prepline type - multiple selection - to UserDefArea
	/// Imports: The whole part is used.
	/// </summary>
	public sealed class SetPreplineTypeMultiUserDefArea : SetPreplineTypeMulti
	{
		/// <summary>
		/// Created once on first use and shared by all instances.
		/// </summary>
		private static Sylenix.Utils.LocString mLabel = null;

		/// <summary>
		///
		/// </summary>
		public SetPreplineTypeMultiUserDefArea()
			: base()
		{
			mSetType = Sylenix.Dental.PrepLineType.UserDefArea;
		}

		/// <summary>
		/// Get the command identifier string.
		/// </summary>
		/// <returns>Command identifier string.</returns>
		public override string GetCommandIdentifier()
		{
			return "PrepTypeUserDefArea";
		}

		/// <summary>
		/// Get the label for the command. This label has to be translated.
		/// This method is called by the command system to obtain the corresponding command label.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static Sylenix.Utils.LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new Sylenix.Utils.LocString("Dental_UserDefArea", "User-defined area");
			}
			return mLabel;
		}

		/// <summary>
		/// Get the icon name for the command. This method is called by the command system to
		/// obtain the corresponding icon name that is shown in a button for example.
		/// Note:
		///  - The icon is just given by name (extension is .ico and file is located in Resources\Menu\<LanguageVariant>\ ).
		///  - This function may return null for no icon.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		/// <seealso cref="GetLabel" />
		public static string GetIconName(fmInterfaceBase.Commands.CommandContext cc)
		{
			return "prep_userdefined";
		}

		/// <summary>
		///
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns></returns>
		public static bool IsCommandGoalActive(fmInterfaceBase.Commands.CommandContext cc)
		{
			return IsCurrentType(cc, Sylenix.Dental.PrepLineType.UserDefArea);
		}

		//-------------------------
		//	CanBeExecuted
		//-------------------------
		/// <summary>
		/// Determine if the command can be executed.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true = command can be executed, false = command cannot be executed.</returns>
		/// <see cref="CommandContext" />
		/// <seealso cref="Execute" />
		/// <seealso cref="fmInterfaceBase.Commands.Command" />
		public new static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
		{
			if (!IsFeatureDetectionAllowed)
				return false;

			if (!SetPreplineTypeMulti.CanBeExecuted(cc))
				return false;

			if (IsCommandGoalActive(cc))
				return true;

			// Unlike the sibling commands, this does not check the selected parts. Only the
			// application setting decides.
			return IsPreplineTypeValid;
		}

		/// <summary>
		/// Caches the setting after the first read, so later changes to it are not seen until the
		/// process restarts.
		/// </summary>
		static bool? mCanCreate_Userdefarea = null;

		/// <summary>
		/// Determines if the preplin is valid
		/// </summary>
		public static bool IsPreplineTypeValid
		{
			get
			{
				Sylenix.Dental.AppGlobals appSettings;
				if (!mCanCreate_Userdefarea.HasValue)
				{
					const string settingName = "opButtonDrawUserDefAreaVisible";
					bool defaultValue = true;
					appSettings = Sylenix.AppBase.Application.Instance?.AppSettings;
					object enabled = appSettings?.GetValue(settingName);

					// The setting falls back to true when the application, its settings or the key
					// are missing. A stored value that is not a bool throws an
					// InvalidCastException here.
					mCanCreate_Userdefarea = enabled != null ? (bool)enabled : defaultValue;
				}
				// The cache is always set by this point, so the default of false is never
				// returned.
				return mCanCreate_Userdefarea.GetValueOrDefault();
			}
		}

		/// <summary>
		/// Execute the command.
		/// This method performs the intended actions of the command.
		/// </summary>
		/// <param name="cc">Command context.</param>
		/// <returns>true = command executed, false = a failure occurred.</returns>
		/// <see cref="CommandContext" />
		/// <seealso cref="CanBeExecuted" />
		/// <seealso cref="fmInterfaceBase.Commands.Command" />
		public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
		{
			try
			{
				// With no captured lines, no dialog is shown and only the type change below runs.
				if (mPreps != null)
				{
					// The category edits and the rollback on cancel share this transaction.
					mModel?.GetUndoManager()?.StartTransaction();
					using (var dlg = new fmInterfaceBase.Windows.Dialogs.GenericDataDialog(
						fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Dental_UserDefArea", "User-defined area"),
						(int)Math.Round((double)fmInterfaceBase.Globals.StandardDataPanelWidth),
						(int)(fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth / 2f),
						0, false, true))
					{
						using (fmInterfaceBase.Globals.SetFormIcon(dlg, "ShowSelectionEditPanel"))
						{

							// The first line supplies the initial category shown. All lines
							// receive the same chosen value.
							Sylenix.Dental.PrepLine firstPrep = (mPreps.Count > 0 ? mPreps[0] : null);
							fmInterfaceBase.Components.CustomNumericUpDownControl numUpDown = null;
							ComboBox comboBoxCatMapping = null;
							Sylenix.Dental.CategoryMappingSet catMappingSet = new Sylenix.Dental.CategoryMappingSet();
							// Detailed category mappings are offered as a named drop-down. Without
							// them, a plain number from 1 to CategoryMapping.MaxNumber is offered.
							if (catMappingSet.HasMapping(Sylenix.Dental.CategoryMappingType.Detailed))
							{
								comboBoxCatMapping = (ComboBox)dlg.DataPanel.CreateDataRow(
									fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Category", "Category"),
									string.Empty, typeof(ComboBox), 0,
									fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight, true);

								if (comboBoxCatMapping != null)
								{
									comboBoxCatMapping.Anchor = AnchorStyles.Left | AnchorStyles.Right;
									comboBoxCatMapping.DropDownStyle = ComboBoxStyle.DropDownList;
									comboBoxCatMapping.FormattingEnabled = true;
									comboBoxCatMapping.Name = ("comboBoxCategory");
									comboBoxCatMapping.TabIndex = (3);

									object selObj = null;
									Sylenix.Dental.CategoryMapping[] mappings = catMappingSet.GetAll(Sylenix.Dental.CategoryMappingType.Detailed);
									if (mappings != null)
									{
										foreach (var mapping in mappings)
										{
											comboBoxCatMapping.Items.Add(mapping);
											if (firstPrep != null && firstPrep.Category == mapping.Number)
												selObj = mapping;
										}
									}
									// Falls back to the first entry when the first line's category
									// has no mapping, so an OK always yields a selection if the
									// list is not empty.
									if (selObj != null)
									{
										comboBoxCatMapping.SelectedItem = selObj;
									}
									else if (comboBoxCatMapping.Items.Count > 0)
									{
										comboBoxCatMapping.SelectedIndex = 0;
									}
								}
							}
							else
							{
								numUpDown = (fmInterfaceBase.Components.CustomNumericUpDownControl)
									dlg.DataPanel.CreateDataRow(
									fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Category", "Category"),
									string.Empty, typeof(fmInterfaceBase.Components.CustomNumericUpDownControl),
									(firstPrep != null ? (decimal)firstPrep.Category : 1m),
									fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight, true);

								if (numUpDown != null)
								{
									numUpDown.Minimum = 1;
									numUpDown.Maximum = Sylenix.Dental.CategoryMapping.MaxNumber;
								}
							}

							// If neither control could be created, the dialog is skipped, but the
							// transaction is still committed and the type is still set.
							if (numUpDown != null || comboBoxCatMapping != null)
							{
								System.Windows.Forms.DialogResult dlgResult = fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());
								if (dlgResult == System.Windows.Forms.DialogResult.OK)
								{
									foreach (var prep in mPreps)
									{
										if (prep == null)
											continue;

										Sylenix.Dental.CategoryMapping mapping;
										// The drop-down takes precedence. The number control is
										// used only when there is no drop-down.
										if (comboBoxCatMapping != null && (mapping = comboBoxCatMapping.SelectedItem as Sylenix.Dental.CategoryMapping) != null)
										{
											prep.Category = mapping.Number;
											continue;
										}
										if (numUpDown != null)
										{
											prep.Category = (int)numUpDown.Value;
											continue;
										}
									}
								}
								else
								{
									// Cancel undoes any category changes, ends the command and
									// returns true without changing the line type.
									mModel?.GetUndoManager()?.RollbackTransaction();
									FireCommandEnded();
									return true;
								}
							}
						}
					}
					// The category changes are committed before the type change, so the two are
					// separate undo steps.
					mModel?.GetUndoManager()?.CommitTransaction();
				}
			}
			catch (Exception ex)
			{
				mModel?.GetUndoManager()?.RollbackTransaction();
				Sylenix.Utils.LocString locError = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
				fmInterfaceBase.Globals.ShowMessageBox(ex.Message, locError.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				FireCommandEnded();
				return false;
			}
			// The type change runs only after a commit, or when no lines were captured. Cancel and
			// errors return earlier.
			return ExecuteSetPrepLineType(cc);
		}

	}
}
