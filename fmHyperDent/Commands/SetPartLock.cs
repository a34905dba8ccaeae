/*
 * Toggles a user lock on the selected nested parts, offered as a menu command whose label, icon
 * and title switch between lock and unlock. The selection is gathered from NestedPart objects and
 * from the NestedPart behind each PartInfoEntity, and the same gathering is repeated in the
 * availability check, the state check and Execute. The current state comes from the ProcessStatus
 * of the first gathered part: Unprocessed means the unlock path is taken. Execute asks for
 * confirmation, changes the parts with the nesting controller switched off, and fills the
 * after-execution message with a part name or a plural text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sylenix.AppBase;
using Sylenix.Utils;
using Sylenix.View;
using Sylenix.Dental;
using Sylenix.ClientPrinting;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Controller.RefreshViewController;

namespace fmHyperDent.Commands
{
	public class SetPartLock : Command
	{
		/// <summary>
		/// Cached result of CanBeShown, shared by all instances; it stays null until the first call
		/// reads the setting, so later changes to the setting are not picked up in this process.
		/// </summary>
		private static bool? mPartLockVisible = null;

		/// <summary>
		/// Built on first use by GetLabel and reused for every later call.
		/// </summary>
		private static LocString mLabelUnlock;

		private static LocString mLabelLock;

		public SetPartLock()
		{
			SetInformationMessages();
		}

		private void SetInformationMessages()
		{
			// Messages are shown after execution rather than immediately. SuccessMessage holds the
			// unlock template and SupportMessage the lock template; both carry a [p1] placeholder
			// that Execute fills with a part name.
			commandMessage.UpdateImmediately = false;
			commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SetPartLock_ErrorMessage", "Could not change part lock.");
			commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetPartLock_MainMessage", "Part '[p1]' unlocked.");
			commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_SetPartLock_SupportMessage", "Part '[p1]' locked.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.AfterExecution;
		}

		#region methods

		/// <summary>
		/// Returns the label for the command.
		/// </summary>
		/// <param name="cc">Command context object.</param>
		/// <returns>Label for the command.</returns>
		public static LocString GetLabel(CommandContext cc)
		{
			// AreSelectedPartsLocked runs CanBeExecuted first, so a selection that cannot run
			// always gets the lock label.
			if (AreSelectedPartsLocked(cc))
			{
				if (mLabelUnlock == null)
				{
					mLabelUnlock = new LocString("Menu_Part_RemoveLock", "Remove part lock");
				}

				return mLabelUnlock;
			}
			else
			{
				if (mLabelLock == null)
				{
					mLabelLock = new LocString("Menu_Part_Lock", "Lock part");
				}

				return mLabelLock;
			}
		}

		/// <summary>
		/// Returns the name for the icon.
		/// </summary>
		/// <param name="cc">Command context object.</param>
		/// <returns>Name for the icon.</returns>
		public static string GetIconName(CommandContext cc)
		{
			if (AreSelectedPartsLocked(cc))
			{
				return "SetPartUnlock";
			}
			else
			{
				return "SetPartLock";
			}
		}

		/// <summary>
		/// Returns true only when the selection holds at least one usable part, none of the usable
		/// parts is system locked, and the usable parts do not mix Unprocessed with other statuses.
		/// For example, one Unprocessed and one processed part return false, while two Unprocessed
		/// parts return true.
		/// </summary>
		public static bool CanBeExecuted(CommandContext cc)
		{
			if (cc == null)
			{
				return false;
			}

			if (!CanBeShown(cc))
			{
				return false;
			}

			// Parts may be selected directly or through PartInfoEntity rows, and both sources feed
			// one list, so a part selected both ways appears twice.
			var parts = cc.AtLeastOneObjectSelected<NestedPart>();
			var partInfos = cc.AtLeastOneObjectSelected<PartInfoEntity>();

			List<NestedPart> partList = new List<NestedPart>();
			if (parts != null)
			{
				partList.AddRange(parts);
			}
			if (partInfos != null)
			{
				foreach (PartInfoEntity p in partInfos)
				{
					if (p == null)
					{
						continue;
					}

					if (p.NestedPart == null)
					{
						continue;
					}

					partList.Add(p.NestedPart);
				}
			}

			NestedPart selectedNestedPart = null;
			foreach (NestedPart p in partList)
			{
				// Null, deleted and browser-hidden parts are ignored, so they neither enable the
				// command nor block it.
				if (p == null || p.IsDeleted())
				{
					continue;
				}

				// Show only parts which are shown in browser
				if (!p.ShowInBrowser)
				{
					continue;
				}

				// A single system-locked part disables the command for the whole selection.
				if (p.GetSystemLocked())
				{
					return false;
				}

				if (selectedNestedPart == null)
				{
					selectedNestedPart = p;
				}
				else
				{
					// The first usable part sets the reference, and any later part on the other
					// side of the Unprocessed boundary rejects the selection.
					if ((selectedNestedPart.ProcessStatus != ProcessStatus.Unprocessed && p.ProcessStatus == ProcessStatus.Unprocessed)
							|| (selectedNestedPart.ProcessStatus == ProcessStatus.Unprocessed && p.ProcessStatus != ProcessStatus.Unprocessed))
						return false;
				}
			}

			// Reached when every gathered part was skipped, for example on an empty selection.
			if(selectedNestedPart == null)
			{
				return false;
			}

			return true;

		}

		public static bool CanBeShown(CommandContext cc)
		{
			if (mPartLockVisible != null)
			{
				return (bool)mPartLockVisible;
			}

			var settings = Sylenix.AppBase.Application.Instance?.AppSettings;
			// A missing application instance or a missing setting leaves obj null, and the command
			// then defaults to visible.
			object obj = settings != null ? settings.GetValue("partLockVisible") : null;
			mPartLockVisible = obj != null ? (bool)obj : true;

			return (bool)mPartLockVisible;
		}

		public static bool AreSelectedPartsLocked(CommandContext cc)
		{
			// Only a selection that passes CanBeExecuted is evaluated; any other selection counts
			// as unlocked.
			if (CanBeExecuted(cc))
			{
				var parts = cc.AtLeastOneObjectSelected<NestedPart>();
				var partInfos = cc.AtLeastOneObjectSelected<PartInfoEntity>();

				List<NestedPart> partList = new List<NestedPart>();
				if (parts != null)
				{
					partList.AddRange(parts);
				}
				if (partInfos != null)
				{
					foreach (PartInfoEntity p in partInfos)
					{
						if (p == null)
						{
							continue;
						}

						if (p.NestedPart == null)
						{
							continue;
						}

						partList.Add(p.NestedPart);
					}
				}

				if (partList.Count > 0)
				{
					// Because CanBeExecuted rejects mixed statuses, the first gathered part stands
					// for the whole selection: Unprocessed yields true, which selects the unlock
					// path. The first entry is taken as gathered, before any null, deleted or
					// hidden filtering.
					return partList[0].ProcessStatus == ProcessStatus.Unprocessed ? true : false;
				}
			}
			
			return false;
		}
		

		public static string GetTitle(CommandContext cc)
		{
			if (CanBeExecuted(cc))
			{
				if (AreSelectedPartsLocked(cc))
					return MultiLanguageUtil.TranslateStringID("Menu_Part_RemoveLock", "Remove lock");
				else
					return MultiLanguageUtil.TranslateStringID("Menu_Part_Lock", "Lock part");
			}
			// An empty title is returned when the command cannot run.
			return "";
		}

		#endregion methods
		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc))
			{
				return false;
			}

			// The validated context is kept on the instance only after CanBeExecuted has passed.
			mCc = cc;

			return true;
		}
		public override void PostExecute(CommandContext cc)
		{
		}
		/// <summary>
		/// Locks or unlocks the selected parts.
		/// </summary>
		/// <param name="cc">Command context object.</param>
		/// <returns>True on success, false on failure.</returns>
		public override bool Execute(CommandContext cc)
		{
			try
			{
				// The nesting controller stays off while parts change and is switched back on in
				// finally, even when an exception escapes.
				cc.Model.EnableNestingController(false);

				InfoBox.InformationBoxResult result;
				// The branch is chosen before the dialog is shown; a No answer changes nothing but
				// still ends the command below.
				if (AreSelectedPartsLocked(cc))
				{
					result = Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Dialog_UnlockParts", "Remove the lock from the selected parts?"), new object[] {
							MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning"),
							InfoBox.InformationBoxButtons.YesNo,
							InfoBox.InformationBoxIcon.Question
					});

					if (result == InfoBox.InformationBoxResult.Yes)
					{
						int numOfUnLocked = 0;
						string partName = string.Empty;

						var parts = cc.AtLeastOneObjectSelected<NestedPart>();
						var partInfos = cc.AtLeastOneObjectSelected<PartInfoEntity>();

						List<NestedPart> partList = new List<NestedPart>();
						if (parts != null)
						{
							partList.AddRange(parts);
						}
						if (partInfos != null)
						{
							foreach (PartInfoEntity p in partInfos)
							{
								if (p == null)
								{
									continue;
								}

								if (p.NestedPart == null)
								{
									continue;
								}

								partList.Add(p.NestedPart);
							}
						}

						foreach (var part in partList)
						{
							if (part == null || part.IsDeleted())
							{
								continue;
							}

							if (!part.ShowInBrowser)
							{
								continue;
							}

							bool unLocked = false;
							// Unlocking removes existing tool paths as well as the user lock. A
							// failure here is reported and marks the message as an error, but the
							// loop continues and still clears the user lock.
							if (part.GetToolPathsExist())
							{
								try
								{
									part.SetToolPathsExist(false);
									unLocked = true;
								}
								catch (Exception e)
								{
									LocString title = new LocString("Msg_Title_Error", "Error");
									Globals.ShowMessageBox(e.Message, new object[] { title.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
									commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
								}
							}

							if (part.GetUserLocked())
							{
								part.SetUserLocked(false);
								unLocked = true;
							}

							// A part counts once even when both its tool paths and its user lock
							// were cleared. partName keeps the last unlocked part, which is the
							// only one when the count is 1.
							if (unLocked)
							{
								partName = part.Part.Name;
								numOfUnLocked++;
							}
						}

						// With exactly one unlocked part, its name replaces [p1] in the unlock
						// template; with zero unlocked parts the message is left untouched.
						if (numOfUnLocked == 1 && partName != string.Empty)
						{
							var p1 = new LocString(commandMessage.SuccessMessage);
							p1.InsertParameter("p1", partName);
							commandMessage.SuccessMessage = p1.GetString();
						}
						else if (numOfUnLocked > 1)
						{
							commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetPartLock_MainMessageMultiple", "Parts unlocked.");
						}
					}
				}
				else
				{
					result = Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Form_Dialog_LockParts", "Lock the selected parts to prevent modification?"), new object[] {
							MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning"),
							InfoBox.InformationBoxButtons.YesNo,
							InfoBox.InformationBoxIcon.Question
					});

					if (result == InfoBox.InformationBoxResult.Yes)
					{
						int locked = 0;
						string partName = string.Empty;

						var parts = cc.AtLeastOneObjectSelected<NestedPart>();
						var partInfos = cc.AtLeastOneObjectSelected<PartInfoEntity>();

						List<NestedPart> partList = new List<NestedPart>();
						if (parts != null)
						{
							partList.AddRange(parts);
						}
						if (partInfos != null)
						{
							foreach (PartInfoEntity p in partInfos)
							{
								if (p == null)
								{
									continue;
								}

								if (p.NestedPart == null)
								{
									continue;
								}

								partList.Add(p.NestedPart);
							}
						}

						foreach (var part in partList)
						{
							if (part == null || part.IsDeleted())
							{
								continue;
							}

							// Every non-null, non-deleted part in the list gets the user lock,
							// without the ShowInBrowser filter that the unlock branch applies.
							part.SetUserLocked(true);
							partName = part.Part.Name;
							locked++;
						}

						if (locked == 1 && partName != string.Empty)
						{
							// The lock template from SupportMessage is filled and written into
							// SuccessMessage, which is the text shown after execution.
							var p1 = new LocString(commandMessage.SupportMessage);
							p1.InsertParameter("p1", partName);
							commandMessage.SuccessMessage = p1.GetString();
						}
						else if (locked > 1)
						{
							commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetPartLock_SupportMessageMultiple", "Parts locked.");
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception from the dialogs or the part changes is shown to the user and
				// turns the after-execution message into an error instead of propagating.
				LocString title = new LocString("Msg_Title_Error", "Error");
				Globals.ShowMessageBox(e.Message, new object[] { title.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
				commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
			}
			finally
			{
				cc.Model.EnableNestingController(true);
			}
			// Reached on every path, including cancellation and caught errors, so Execute always
			// returns true and reports failure only through the message type.
			FireCommandEnded();
			return true;
		}
	}
}
