/*
 * Menu commands that each open one modal settings dialog over the application form. Every class
 * follows one sequence: show a wait cursor while the dialog is built, drop it, set the dialog's
 * size limits, restore its stored position (and for some, its size) under a string key, show it
 * modally, then save the position back under the same key. Each Execute catches any exception into
 * an error message box, then calls FireCommandEnded and returns true on every path. Several
 * commands gate themselves through a static CanBeExecuted that PreExecute forwards to, and some
 * extend the list of commands valid while they run. The blank administration command wraps its
 * property-grid dialog in an AppGlobals transaction that commits only on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.Utils;
using Sylenix.Utils.Data;
using Sylenix.Utils.Math;

using Sylenix.Geo;
using Sylenix.Dental;
using fmAppBase;
using fmCompute;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Tools;
using fmInterfaceBase.Tools.Viewer;
using fmInterfaceBase.Windows.Dialogs;

using fmDental.Graphics;

using fmHyperDent.Settings;
using fmHyperDent.Settings.Dialogs;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Opens the machining settings dialog and restores and saves both its position and its size.
	/// Each step is traced through a Logger, so a slow or failing step can be located in the log.
	/// </summary>
	public class ShowMachiningSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		/// <summary>
		/// Cached label shared by all instances of this class; it stays null until GetLabel is
		/// first called.
		/// </summary>
		private static LocString mLabel = null;
		#endregion

		public ShowMachiningSettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			// Lazy creation: the first call builds the LocString and every later call returns that
			// same object, whatever CommandContext is passed, since cc is never read.
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_Machining", "Machining...");
			}
			return mLabel;
		}

		public override List<Type> GetValidCommandsInContext(CommandContext cc)
		{
			// Starts from the base list and appends the two tool-magazine print and export
			// commands, so they count as valid while this command runs; the list returned by the
			// base is extended in place.
			List<Type> typeList = base.GetValidCommandsInContext(cc);
			typeList.Add(typeof(fmAppBase.Commands.PrintDocToolMagazines));
			typeList.Add(typeof(fmAppBase.Commands.ExportDocToolMagazines));
			return typeList;
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				using (WaitCursor tmpWait = WaitCursor.Show())
				{
					Logger logger = new Logger("fmHyperDent.Commands.ShowMachiningSettingsDialog");
					logger.Log_Trace("Begin - Using MachiningSettingsDialog");

					// The using blocks nest so that the icon scope ends first, then the dialog is
					// disposed, and the wait-cursor object is disposed last at the outer block.
					using (MachiningSettingsDialog mSettingsDlg = new MachiningSettingsDialog())
					{
						// SetFormIcon returns a disposable, so its lifetime is bound to this
						// block, which ends only after the position has been saved.
						using (Globals.SetFormIcon(mSettingsDlg, "ShowMachiningSettingsDialog.bmp"))
						{
							// Disposing inside the outer using removes the wait cursor once the
							// dialog and its icon exist, so the user works in the modal dialog
							// with a normal cursor.
							tmpWait.Dispose();

							logger.Log_Trace("Begin - SetScreenCheckedMinimumSize");
							// Width and Height are read before InitDialogPositionAndSize runs, so
							// the minimum comes from the designer size rather than from a restored
							// size.
							DialogUtil.SetScreenCheckedMinimumSize(mSettingsDlg, mSettingsDlg.Width, mSettingsDlg.Height);
							logger.Log_Trace("End - SetScreenCheckedMinimumSize");

							logger.Log_Trace("Begin - InitDialogPositionAndSize");
							// The key "machiningSettingsDialog" must match the one passed to
							// SaveDialogPositionAndSize below; the dialog's current Top, Left,
							// Width and Height are passed in with it.
							DialogUtil.InitDialogPositionAndSize("machiningSettingsDialog", mSettingsDlg, mSettingsDlg.Top, mSettingsDlg.Left, mSettingsDlg.Width, mSettingsDlg.Height);
							logger.Log_Trace("End - InitDialogPositionAndSize");

							logger.Log_Trace("Begin - ShowModalDialog");
							// The DialogResult is ignored, so the command takes the same path for
							// OK and Cancel, and the position is saved in both cases.
							DialogUtil.ShowModalDialog(mSettingsDlg, Globals.GetApplicationForm());
							logger.Log_Trace("End - ShowModalDialog");

							// Runs after the modal loop returns but before the dialog is disposed,
							// so its final bounds can still be read.
							DialogUtil.SaveDialogPositionAndSize("machiningSettingsDialog", mSettingsDlg);
						}
					}

					logger.Log_Trace("End - Using MachiningSettingsDialog");
				}
			}
			catch (Exception ex)
			{
				// Any exception from building, positioning or showing the dialog lands here. Only
				// its Message is shown, under a localized "Error" title, and the command then
				// completes normally below.
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			// Reached on both the success and the error path, so command-ended listeners are
			// always notified; Execute reports true even after an error.
			FireCommandEnded();
			return true;
		}
	}


	/// <summary>
	/// Opens the blank type settings dialog. Unlike the machining dialog, it stores only its
	/// position, and both its minimum and maximum size are given the designer size.
	/// </summary>
	public class ShowBlankTypeSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowBlankTypeSettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_BlankTypes", "Blank types...");
			}
			return mLabel;
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				using (WaitCursor tmpWait = WaitCursor.Show())
				{
					using (BlankTypeSettingsDialog btSettingsDlg = new BlankTypeSettingsDialog())
					{
						using (Globals.SetFormIcon(btSettingsDlg, "ShowBlankTypeSettingsDialog.bmp"))
						{
							// Same early drop of the wait cursor as in the machining command,
							// before any sizing or showing.
							tmpWait.Dispose();

							DialogUtil.SetScreenCheckedMinimumMaximumSize(btSettingsDlg, btSettingsDlg.Width, btSettingsDlg.Height);

							// Uses the same key as SaveDialogPosition two lines below; the
							// dialog's current Top and Left are passed in with it.
							DialogUtil.InitDialogPosition("blankTypeSettingsDialog", btSettingsDlg, btSettingsDlg.Top, btSettingsDlg.Left);
							DialogUtil.ShowModalDialog(btSettingsDlg, Globals.GetApplicationForm());
							DialogUtil.SaveDialogPosition("blankTypeSettingsDialog", btSettingsDlg);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}
	}


	/// <summary>
	/// Opens blank administration in a generic PropertyGridDialog bound to the AppGlobals instance,
	/// with two categories whose icons come from GetImages and GetCategoryIconEvent. No wait cursor
	/// is shown here.
	/// </summary>
	public class ShowBlankAdminSettingsDialog : ShowPropertySettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowBlankAdminSettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_BlankAdmin", "Blank administration...");
			}
			return mLabel;
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				AppGlobals appGlobals = AppGlobals.Instance();

				// When Instance() returns null, no dialog and no error message appear, and the
				// command still ends normally.
				if (appGlobals != null)
				{
					// Each entry is a string ID and its default text joined by '|'. The saved
					// blanks entry is repeated verbatim in sCategoryMap, and both IDs are
					// translated again in GetCategoryIconEvent to pick icons.
					List<string> list = new List<string>();
					list.Add("Form_Settings_BlankAdmin_NewBlanks|New blanks");
					list.Add("Form_Settings_BlankAdmin_SavedBlanks|Saved blanks");

					Dictionary<string, string> sCategoryMap = new Dictionary<string, string>();
					// Maps the property "savedblank_activate" to the saved blanks category string,
					// written identically to the list entry so both name one category.
					sCategoryMap.Add("savedblank_activate", "Form_Settings_BlankAdmin_SavedBlanks|Saved blanks");

					using (PropertyGridDialog pgSettingsDlg = new PropertyGridDialog(appGlobals, "Form_Settings_BlankAdmin", "Blank administration settings", true, false, false, false, false, list, fmInterfaceBase.PropertyGridBasePanel.CategoryFilter.ShowAll, sCategoryMap))
					{
						using (Globals.SetFormIcon(pgSettingsDlg, "ShowBlankAdminSettingsDialog.bmp"))
						{
							// Passes -1 for top and left, together with the standard big dialog
							// size, instead of the form's own bounds. The key must match the
							// SaveDialogPositionAndSize call after the transaction.
							DialogUtil.InitDialogPositionAndSize("blankAdminSettingsDialog", pgSettingsDlg, -1, -1, Globals.StandardBigDialogWidth, Globals.StandardBigDialogHeight);
							InitCategoryIcons(pgSettingsDlg);

							// The transaction starts after the dialog is built and positioned but
							// before it is shown, so everything done while the dialog is open
							// falls inside it.
							appGlobals.StartTransaction();
							// The finally block calls RollbackTransaction after either branch, and
							// also when ShowModalDialog throws, before the exception reaches the
							// outer catch.
							try
							{
								// Every result other than OK, including Cancel or closing the
								// window, takes the rollback branch; only OK commits.
								if(DialogUtil.ShowModalDialog(pgSettingsDlg, Globals.GetApplicationForm()) != DialogResult.OK)
								{
									appGlobals.RollbackTransaction();
								}
								else
								{
									appGlobals.CommitTransaction();
								}
							}
							finally
							{
								// AppGlobals.Destroy() and other actions might check for 'inTrans'
								appGlobals.RollbackTransaction();
							}

							DialogUtil.SaveDialogPositionAndSize("blankAdminSettingsDialog", pgSettingsDlg);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}

		/// <summary>
		/// The keys "blank_new" and "blank_save" are the names GetCategoryIconEvent passes to
		/// GetCategoryIcon, so the two methods must change together.
		/// </summary>
		protected override Dictionary<string, Bitmap> GetImages()
		{
			Dictionary<string, Bitmap> retval = new Dictionary<string, Bitmap>();
			retval["blank_new"] = LoadPreFilteredIcon("blank_new.png");
			retval["blank_save"] = LoadPreFilteredIcon("blank_save.png");
			return retval;
		}

		protected override Image GetCategoryIconEvent(fmInterfaceBase.PropertyGridBasePanel.CategoryItem cItem)
		{
			// Null items, null names and empty names skip both comparisons and get null, meaning
			// no icon. Names are compared with the translated text of the same IDs used in
			// Execute, so a match follows the current UI language.
			if (cItem != null && cItem.ItemName != null && !cItem.ItemName.Equals(string.Empty))
			{
				// new blanks
				if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Form_Settings_BlankAdmin_NewBlanks", "New blanks")))
				{
					return GetCategoryIcon("blank_new");
				}
				// saved blanks
				else if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Form_Settings_BlankAdmin_SavedBlanks", "Saved blanks")))
				{
					return GetCategoryIcon("blank_save");
				}
			}

			// Any other category name, such as one added to the list in Execute without a branch
			// here, also gets no icon.
			return null;
		}
	}


	/// <summary>
	/// Opens the part identification settings dialog. Like the blank type command, it gives both
	/// size limits the designer size and stores only the position, under
	/// "partIdentificationSettingsDialog".
	/// </summary>
	public class ShowPartIdentificationSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowPartIdentificationSettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_PartIdentification", "Part identification...");
			}
			return mLabel;
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				using (WaitCursor tmpWait = WaitCursor.Show())
				{
					using (PartIdentificationSettingsDialog pidSettingsDlg = new PartIdentificationSettingsDialog())
					{
						using (Globals.SetFormIcon(pidSettingsDlg, "ShowPartIdentificationSettingsDialog"))
						{
							// The wait cursor is dropped before sizing and showing, as in the
							// other commands.
							tmpWait.Dispose();

							DialogUtil.SetScreenCheckedMinimumMaximumSize(pidSettingsDlg, pidSettingsDlg.Width, pidSettingsDlg.Height);

							// Pairs with the SaveDialogPosition call two lines below through the
							// same key.
							DialogUtil.InitDialogPosition("partIdentificationSettingsDialog", pidSettingsDlg, pidSettingsDlg.Top, pidSettingsDlg.Left);
							DialogUtil.ShowModalDialog(pidSettingsDlg, Globals.GetApplicationForm());
							DialogUtil.SaveDialogPosition("partIdentificationSettingsDialog", pidSettingsDlg);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}
	}


	/// <summary>
	/// Opens the building element settings dialog with the same position-only flow. Its position is
	/// stored under the key "buildElementSettingsDialog", which both the restore and the save call
	/// must keep using.
	/// </summary>
	public class ShowBuildingElementSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowBuildingElementSettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_BuildingElements", "Building elements...");
			}
			return mLabel;
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				using(WaitCursor tmpWait = WaitCursor.Show())
				{
					using (BuildingElementSettingsDialog beSettingsDlg = new BuildingElementSettingsDialog())
					{
						using (Globals.SetFormIcon(beSettingsDlg, "ShowBuildingElementSettingsDialog.bmp"))
						{
							tmpWait.Dispose();

							DialogUtil.SetScreenCheckedMinimumMaximumSize(beSettingsDlg, beSettingsDlg.Width, beSettingsDlg.Height);

							// The current Top and Left are passed in with the key; the save call
							// below writes back under the identical string.
							DialogUtil.InitDialogPosition("buildElementSettingsDialog", beSettingsDlg, beSettingsDlg.Top, beSettingsDlg.Left);
							DialogUtil.ShowModalDialog(beSettingsDlg, Globals.GetApplicationForm());
							DialogUtil.SaveDialogPosition("buildElementSettingsDialog", beSettingsDlg);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}
	}


	/// <summary>
	/// Opens the tool settings dialog. It is gated through CanBeExecuted and opens only when the
	/// context carries a model.
	/// </summary>
	public class ShowToolSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowToolSettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if(mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_Tools", "Tools...");
			}
			return mLabel;
		}

		/// <summary>
		/// Returns false at once when the "templateedit" check fails, without consulting the base
		/// rule; otherwise ShowSettingDialog.CanBeExecuted decides.
		/// </summary>
		public static bool CanBeExecuted(CommandContext cc)
		{
			// not permitted for templateedit
			if(!hyperDENT.cl("templateedit"))
			{
				return false;
			}
			
			return ShowSettingDialog.CanBeExecuted(cc);
		}

		/// <summary>
		/// Forwarding the static check here means the same rule also stops the command before
		/// Execute runs.
		/// </summary>
		public override bool PreExecute(CommandContext cc)
		{
			return CanBeExecuted(cc);
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				// Without a context or a model, no dialog opens, yet the command still fires its
				// end event and returns true.
				if(cc != null && cc.Model != null)
				{
					using (WaitCursor tmpWait = WaitCursor.Show())
					{
						using (ToolSettingsDialog tSettingsDlg = new ToolSettingsDialog())
						{
							using (Globals.SetFormIcon(tSettingsDlg, "ShowToolSettingsDialog.bmp"))
							{
								tmpWait.Dispose();

								DialogUtil.SetScreenCheckedMinimumMaximumSize(tSettingsDlg, tSettingsDlg.Width, tSettingsDlg.Height);

								// Position-only restore under "toolSettingsDialog", saved again
								// after the modal dialog returns.
								DialogUtil.InitDialogPosition("toolSettingsDialog", tSettingsDlg, tSettingsDlg.Top, tSettingsDlg.Left);
								DialogUtil.ShowModalDialog(tSettingsDlg, Globals.GetApplicationForm());
								DialogUtil.SaveDialogPosition("toolSettingsDialog", tSettingsDlg);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}
	}


	/// <summary>
	/// Opens the milling strategies dialog. It adds both strategy display commands to the valid
	/// list, uses the "templateedit" gate, requires a ModelView, and opens at the standard big
	/// size.
	/// </summary>
	public class ShowMillStrategySettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowMillStrategySettingsDialog()
		{
		}

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if(mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_MillStrategies", "Milling strategies...");
			}
			return mLabel;
		}

		public override List<Type> GetValidCommandsInContext(CommandContext cc)
		{
			// Both the full and the lite strategy commands stay valid while this dialog's command
			// is active.
			List<Type> typeList = base.GetValidCommandsInContext(cc);
			typeList.Add(typeof(fmHyperDent.Commands.ShowMillStrategy));
			typeList.Add(typeof(fmHyperDent.Commands.ShowMillStrategyLite));
			return typeList;
		}

		/// <summary>
		/// Same gate as the tool command: a failed "templateedit" check returns false before the
		/// base rule is consulted.
		/// </summary>
		public static bool CanBeExecuted(CommandContext cc)
		{
			// not permitted for templateedit
			if (!hyperDENT.cl("templateedit"))
			{
				return false;
			}
			
			return ShowSettingDialog.CanBeExecuted(cc);
		}

		public override bool PreExecute(CommandContext cc)
		{
			return CanBeExecuted(cc);
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				// Checks ModelView rather than Model, as the tool command does; without it nothing
				// is shown and the command still ends normally.
				if(cc != null && cc.ModelView != null)
				{
					using (WaitCursor tmpWait = WaitCursor.Show())
					{
						using (MillStrategySettingsDialog msSettingsDlg = new MillStrategySettingsDialog())
						{
							using (Globals.SetFormIcon(msSettingsDlg, "ShowMillStrategySettingsDialog"))
							{
								tmpWait.Dispose();

								DialogUtil.SetScreenCheckedMinimumSize(msSettingsDlg, msSettingsDlg.Width, msSettingsDlg.Height);

								// Passes -1 for top and left and the standard big size instead of
								// the form's own bounds, while the minimum set on the line above
								// still uses the designer size.
								DialogUtil.InitDialogPositionAndSize("millStrategiesDialog", msSettingsDlg, -1, -1, Globals.StandardBigDialogWidth, Globals.StandardBigDialogHeight);
								DialogUtil.ShowModalDialog(msSettingsDlg, Globals.GetApplicationForm());
								DialogUtil.SaveDialogPositionAndSize("millStrategiesDialog", msSettingsDlg);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}
	}

	/// <summary>
	/// Opens the user milling strategies dialog. The flow matches the full strategies command,
	/// except that CanBeExecuted has no "templateedit" gate and only the lite strategy command is
	/// added to the valid list.
	/// </summary>
	public class ShowMillStrategyLiteSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		public ShowMillStrategyLiteSettingsDialog()
		{
		}
		
		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if(mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_UserMillStrategies", "User milling strategies...");
			}
			return mLabel;
		}
		
		public override List<Type> GetValidCommandsInContext(CommandContext cc)
		{
			List<Type> typeList = base.GetValidCommandsInContext(cc);
			typeList.Add(typeof(fmHyperDent.Commands.ShowMillStrategyLite));
			return typeList;
		}
		
		public static bool CanBeExecuted(CommandContext cc)
		{
			// Only the base rule applies, so this command stays available in cases where the full
			// strategies command is refused.
			return ShowSettingDialog.CanBeExecuted(cc);
		}
		
		public override bool PreExecute(CommandContext cc)
		{
			return CanBeExecuted(cc);
		}
		
		public override bool Execute(CommandContext cc)
		{
			try
			{
				if (cc != null && cc.ModelView != null)
				{
					using (WaitCursor tmpWait = WaitCursor.Show())
					{
						using (MillStrategyLiteSettingsDialog msSettingsDlg = new MillStrategyLiteSettingsDialog())
						{
							using (Globals.SetFormIcon(msSettingsDlg, "ShowMillStrategyLiteSettingsDialog"))
							{
								tmpWait.Dispose();
								
								DialogUtil.SetScreenCheckedMinimumSize(msSettingsDlg, msSettingsDlg.Width, msSettingsDlg.Height);
								// Uses its own key, "millStrategiesLiteDialog", so its size and
								// position are stored apart from the full strategies dialog.
								DialogUtil.InitDialogPositionAndSize("millStrategiesLiteDialog", msSettingsDlg, -1, -1, Globals.StandardBigDialogWidth, Globals.StandardBigDialogHeight);
								DialogUtil.ShowModalDialog(msSettingsDlg, Globals.GetApplicationForm());
								DialogUtil.SaveDialogPositionAndSize("millStrategiesLiteDialog", msSettingsDlg);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}
			
			FireCommandEnded();
			return true;
		}
	}

    /// <summary>
    /// Opens the milling strategy defaults dialog. It keeps the base gate and the base
    /// valid-command list, requires a ModelView, and opens at the standard big size under
    /// "millStrategiesDefaultsDialog".
    /// </summary>
    public class ShowMillStrategyDefaultsSettingsDialog : ShowSettingDialog
    {
        #region Locstrings
        private static LocString mLabel = null;
        #endregion

        public ShowMillStrategyDefaultsSettingsDialog()
        {
        }

        //
        // Common methods
        //
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Settings_MillStrategiesDef", "Milling strategies defaults ...");
            }
            return mLabel;
        }

        /// <summary>
        /// A pass-through, so no extra commands become valid while this dialog runs.
        /// </summary>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        { return base.GetValidCommandsInContext(cc); }

        public static bool CanBeExecuted(CommandContext cc)
        { return ShowSettingDialog.CanBeExecuted(cc); }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                if (cc != null && cc.ModelView != null)
                {
                    using (WaitCursor tmpWait = WaitCursor.Show())
                    {
                        using (MillStrategyDefaultsSettingsDialog msSettingsDlg = new MillStrategyDefaultsSettingsDialog())
                        {
                            using (Globals.SetFormIcon(msSettingsDlg, "ShowMillStrategyDefaultsSettingsDialog"))
                            {
                                tmpWait.Dispose();

                                DialogUtil.SetScreenCheckedMinimumSize(msSettingsDlg, msSettingsDlg.Width, msSettingsDlg.Height);

                                // The -1 top and left and the standard big size are passed in with
                                // the key; the save call below writes the final bounds back under
                                // the same string.
                                DialogUtil.InitDialogPositionAndSize("millStrategiesDefaultsDialog", msSettingsDlg, -1, -1, Globals.StandardBigDialogWidth, Globals.StandardBigDialogHeight);
                                DialogUtil.ShowModalDialog(msSettingsDlg, Globals.GetApplicationForm());
                                DialogUtil.SaveDialogPositionAndSize("millStrategiesDefaultsDialog", msSettingsDlg);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LocString locHeading = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            FireCommandEnded();
            return true;
        }
    }

	/// <summary>
	/// Opens the category mappings dialog. It uses the "templateedit" gate but does not check the
	/// context in Execute, gives both size limits the designer size, and passes -1, -1 with its
	/// position key.
	/// </summary>
	public class ShowCategoryMappingSettingsDialog : ShowSettingDialog
	{
		#region Locstrings
		private static LocString mLabel = null;
		#endregion

		//
		// Common methods
		//
		public static LocString GetLabel(CommandContext cc)
		{
			if(mLabel == null)
			{
				mLabel = new LocString("Menu_Settings_CategoryMappings", "Category mappings...");
			}
			return mLabel;
		}

		/// <summary>
		/// Same gate as the tool and strategy commands; PreExecute below forwards to it.
		/// </summary>
		public static bool CanBeExecuted(CommandContext cc)
		{
			// not permitted for templateedit
			if (!hyperDENT.cl("templateedit"))
			{
				return false;
			}
			
			return ShowSettingDialog.CanBeExecuted(cc);
		}

		public override bool PreExecute(CommandContext cc)
		{
			return CanBeExecuted(cc);
		}

		public override bool Execute(CommandContext cc)
		{
			try
			{
				// Execute never reads cc, so once the gate passes, the dialog opens even without a
				// model or view.
				using (WaitCursor tmpWait = WaitCursor.Show())
				{
					using (CategoryMappingSettingsDialog cmSettingsDlg = new CategoryMappingSettingsDialog())
					{
						using (Globals.SetFormIcon(cmSettingsDlg, "ShowCategoryMappingSettingsDialog"))
						{
							tmpWait.Dispose();

							DialogUtil.SetScreenCheckedMinimumMaximumSize(cmSettingsDlg, cmSettingsDlg.Width, cmSettingsDlg.Height);

							// Passes -1, -1 rather than the dialog's own Top and Left, unlike the
							// other position-only commands.
							DialogUtil.InitDialogPosition("categoryMappingSettingsDialog", cmSettingsDlg, -1, -1);
							DialogUtil.ShowModalDialog(cmSettingsDlg, Globals.GetApplicationForm());
							DialogUtil.SaveDialogPosition("categoryMappingSettingsDialog", cmSettingsDlg);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LocString locHeading = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			FireCommandEnded();
			return true;
		}
	}


    /// <summary>
    /// Opens the parts dialog, built from the current model. After the command finishes,
    /// PostExecute refreshes the application form's UI builder.
    /// </summary>
    public class ShowPartSettingsDialog : ShowSettingDialog
    {
        #region Locstrings
        private static LocString mLabel = null;
        #endregion

        public ShowPartSettingsDialog()
        {
        }

        //
        // Common methods
        //
        public static new LocString GetLabel(CommandContext cc)
        {
            // GetLabel is declared with 'new', hiding a base GetLabel, so a call made through the
            // base type returns the base label rather than this one.
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Settings_Parts", "Parts...");
            }
            return mLabel;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The model is checked first because it is passed straight into the dialog's
                // constructor below.
                if (cc != null && cc.Model != null)
                {
                    using (WaitCursor tmpWait = WaitCursor.Show())
                    {
                        using (PartSettingsDialog pSettingsDlg = new PartSettingsDialog(cc.Model))
                        {
                            using (Globals.SetFormIcon(pSettingsDlg, "ShowPartSettingsDialog.bmp"))
                            {
                                tmpWait.Dispose();

                                DialogUtil.SetScreenCheckedMinimumSize(pSettingsDlg, pSettingsDlg.Width, pSettingsDlg.Height);

                                // The dialog's own bounds are passed in with the key
                                // "partInfoDialog", which the save call after the modal dialog
                                // also uses.
                                DialogUtil.InitDialogPositionAndSize("partInfoDialog", pSettingsDlg, pSettingsDlg.Top, pSettingsDlg.Left, pSettingsDlg.Width, pSettingsDlg.Height);
                                DialogUtil.ShowModalDialog(pSettingsDlg, Globals.GetApplicationForm());
                                DialogUtil.SaveDialogPositionAndSize("partInfoDialog", pSettingsDlg);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LocString locHeading = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, locHeading.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            FireCommandEnded();
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            // The base PostExecute runs first. The UI builder is then updated after Execute has
            // already closed and disposed the dialog, and regardless of whether Execute hit an
            // error.
            base.PostExecute(cc);
            fmHyperDentForm af = Globals.GetApplicationForm();
            af.UpdateUIBuilder();
        }
    }
}
