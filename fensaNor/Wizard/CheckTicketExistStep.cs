/*
 * Checks the license tickets on a single dongle and then either activates a ticket id typed by the
 * user or updates the one ticket already present. Start runs CheckTicketExist, which sends each
 * blocking license call to a worker through Task.Run and then acts on the Status that call set.
 * The worker methods pass their results back through fields: mTicketStatus, mActivationResult,
 * mUpdateStatus, mTicketsToActivate and mErrorMsg. The retry paths clear the first dongle's cached
 * ticket list and call CheckTicketExist again, so the whole check restarts instead of returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Threading.Tasks;
using InfoBox;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using Sylenix.Utils;
using fensaNor.Communication;
using System.Windows.Controls;

namespace fensaNor.Wizard
{
	//=============================================================================================================
	public class CheckTicketExistStep : WizardStep
	{
		//---------------------------------------------------------------------------------------------------------
		public enum eTicketStatus
		{
			/// <summary>
			/// Reset value, set at the start of each check and each update before any result is
			/// known.
			/// </summary>
			None,
			/// <summary>
			/// Set when the cached result does not hold exactly one dongle, even after the ticket
			/// ids were fetched again.
			/// </summary>
			DongleFailed,
			/// <summary>
			/// A dongle with a null or empty ticket list; this gives Request status and prompts the
			/// user for a ticket id.
			/// </summary>
			NoTicket,
			OneTicket,
			/// <summary>
			/// Two or more tickets give Cancelled status, and the Cancelled branch lists their ids
			/// for manual setup.
			/// </summary>
			MultiTicket
		}
	
		//---------------------------------------------------------------------------------------------------------
		private eTicketStatus mTicketStatus;
		/// <summary>
		/// Taken from the first ticket of the first dongle in the activation result; it is
		/// CommunicationProblem when that ticket is missing or the call fails.
		/// </summary>
		private ActivationResult mActivationResult;
		/// <summary>
		/// Taken from the first ticket of the first dongle in the update result; it is Error when
		/// the result has no such ticket.
		/// </summary>
		private TicketInfo.eUpdateStatus mUpdateStatus;
		/// <summary>
		/// A one-element list holding the id the user typed, built just before ActivateTicketRun
		/// reads it.
		/// </summary>
		private List<TicketInfo> mTicketsToActivate;

        //---------------------------------------------------------------------------------------------------------
        public CheckTicketExistStep() : base(MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_Main", "Check ticket"))
		{
		}

        //---------------------------------------------------------------------------------------------------------
        public override void Start()
		{
			// CheckTicketExist is async void, so Start returns at its first await; the step
			// reports its outcome later through Status and Ended.
			Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_Start", "Processing ticket existence check.");
			CheckTicketExist();
		}

		//---------------------------------------------------------------------------------------------------------
		public override void Stop()
		{
		}

		//---------------------------------------------------------------------------------------------------------
		private async void CheckTicketExist()
		{
			var logger = new Logger(GetType(), "CheckTicketExist");
			logger.Log_Info("Step started: Check ticket");
			// The worker overwrites Status, and the fields it writes on the worker thread are read
			// here after the await.
			Status = eStepStatus.Processing;
			await Task.Run(CheckTicketExistRun);

			logger.Log_Info(string.Format("Status: {0}", Status));
			switch (Status)
			{
				case eStepStatus.Request:
					// CheckTicketExistRun sets Request only together with NoTicket; any other
					// combination falls through to Ended.
					if(mTicketStatus == eTicketStatus.NoTicket)
					{
						// The text box is placed inside the message box as its input field; the
						// margins of -23 push it outward on the left, top and right.
						var textBox = new TextBox() 
						{ 
							Margin = new Thickness(-23, -23, -23, 0)
						};
						// The handler removes itself so it runs only once; it puts off focusing
						// until the first layout pass and disables OK, so an empty id cannot be
						// confirmed.
						RoutedEventHandler loadedReadyMethod = null;
						loadedReadyMethod = new RoutedEventHandler((ls, le) =>
						{
							textBox.Loaded -= loadedReadyMethod;
							EventHandler layoutReadyMethod = null;
							layoutReadyMethod = new EventHandler((ds, de) =>
							{
								textBox.LayoutUpdated -= layoutReadyMethod;
								textBox.Focus();
							});
							textBox.LayoutUpdated += layoutReadyMethod;

							// The OK button is looked up by part name in the currently active
							// window, and nothing changes if it is not found.
							var okButton = VisualUtil.FindChild<Button>(Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive), "PART_OkButton");
							if (okButton != null) okButton.IsEnabled = false;
						});
						textBox.Loaded += loadedReadyMethod;

						// Escape closes the active window directly; the handler marks the key as
						// handled so the text box does not process it further.
						KeyEventHandler keyDownHandler = null;
						keyDownHandler = new KeyEventHandler((ks, ke) =>
						{
							if (ke.Key == Key.Escape)
							{
								Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive)?.Close();
								ke.Handled = true;
							}
						});
						textBox.KeyDown += keyDownHandler;

						// OK is enabled for any non-empty text, so an id made only of spaces still
						// passes.
						var textChanged = new TextChangedEventHandler((ks, ke) =>
						{
							var okButton = VisualUtil.FindChild<Button>(Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive), "PART_OkButton");
							if (okButton != null) okButton.IsEnabled = !string.IsNullOrEmpty(textBox.Text);
						});
						textBox.TextChanged += textChanged;

						// The call blocks until the dialog closes; only then are the key and text
						// handlers removed.
						InformationBoxResult result = CustomMessageBox.ShowMessageBox(
							MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_EnterTicket", "No product license found. To activate, please enter your ticket id here:"),
							Globals.GetInstance().TranslatedAppName, 
							InformationBoxButtons.OKCancel,
							InformationBoxIcon.Warning,
							new InformationBoxDecisionStyle[] { new InformationBoxDecisionStyle { Decision = InformationBoxResult.OK, IsAction = true }, new InformationBoxDecisionStyle { Decision = InformationBoxResult.Cancel, IsAction = false } },
							textBox);

						textBox.KeyDown -= keyDownHandler;
						textBox.TextChanged -= textChanged;
						// Any result other than OK cancels the step, with no activation attempt.
						if (result != InformationBoxResult.OK)
						{
							Description = MultiLanguageUtil.TranslateStringID("InstallWizard_Cancelled", "Cancelled");
							Status = eStepStatus.Cancelled;
							break;
						}
						mTicketsToActivate = new List<TicketInfo>() { new TicketInfo() { ID = textBox.Text } };

						Status = eStepStatus.Processing;
						// ActivateTicketRun may set Error, but the switch below looks only at
						// mActivationResult.
						await Task.Run(ActivateTicketRun);

						// The id shown in the messages comes from the cached LicenseCenterCommands
						// result, not from the typed text, and can be null.
						string ticketId = LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos?.FirstOrDefault()?.TicketInfos?.FirstOrDefault()?.ID;
						string msg = string.Empty;
						// NoNetwork, NoAccount, CommunicationProblem and unknown results set msg
						// for a retry prompt. WrongTicketId and AlreadyActivated show their own
						// box and leave msg empty, so the check restarts with no extra question.
						switch (mActivationResult)
						{
							case ActivationResult.NoNetwork:
								msg = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_NoInternet", "Internet connection is not available.");
								break;
							case ActivationResult.NoAccount:
								msg = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_NoUserRegistration", "User registration is needed.");
								break;
							// Success and LicenseCenterAlreadyRunning finish the step at once,
							// bypassing the retry logic.
							case ActivationResult.Success:
								Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_TicketActivated", "Ticket '[p1]' was activated.", ticketId);
								Status = eStepStatus.Success;
								Ended();
								return;
							case ActivationResult.WrongTicketId:
								InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_TicketNotFound", "Ticket '[p1]' not found.", ticketId), Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
								break;
							case ActivationResult.AlreadyActivated:
								InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_ActivatedElsewhere", "Ticket '[p1]' is already activated somewhere else.", ticketId), Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
								break;
							case ActivationResult.LicenseCenterAlreadyRunning:
								Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicketActivate_LicenseCenterAlreadyRunning", "License Center is already running. Unable to activate ticket '[p1]', wizard cancelled.", ticketId);
								Status = eStepStatus.Error;
								Ended();
								return;
							case ActivationResult.CommunicationProblem:
							default:
								// At this point mErrorMsg holds the result message stored by
								// ActivateTicketRun.
								msg = !string.IsNullOrEmpty(mErrorMsg) ? mErrorMsg : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred.");
								break;
						}

						// Any answer other than Yes ends the step with Error; Yes goes on to clear
						// the cache and check again.
						if (!string.IsNullOrEmpty(msg) &&
							InfoBox.CustomMessageBox.ShowMessageBox(
								msg, 
								Globals.GetInstance().TranslatedAppName, 
								InformationBoxButtons.YesNo, 
								InformationBoxIcon.Error, 
								new InformationBoxDecisionStyle[] {
									new InformationBoxDecisionStyle { Decision = InformationBoxResult.Yes, IsAction = true },
									new InformationBoxDecisionStyle { Decision = InformationBoxResult.Cancel, IsAction = false } }) != InformationBoxResult.Yes)
						{
							Status = eStepStatus.Error;
							Ended();
							return;
						}
						// If the cache holds one dongle, clearing its list makes the next check
						// see NoTicket and prompt again.
						LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos?.FirstOrDefault()?.TicketInfos?.Clear();
						// The recursive call is async void, so this run returns at once and the
						// new run calls Ended itself.
						CheckTicketExist();
						return;
					}
					break;

				case eStepStatus.Error:
                    Description = MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error");
                    // For DongleFailed, the fixed no-dongle text replaces any message left by
                    // GetTicketIDs.
                    if (mTicketStatus == eTicketStatus.DongleFailed) 
                        mErrorMsg = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_NoDongle", "No dongle found.");
					// When an exception caused the Error, its message is shown here.
					if (!string.IsNullOrEmpty(mErrorMsg))
						InfoBox.CustomMessageBox.ShowMessageBox(mErrorMsg, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
					break;

				case eStepStatus.Warning:
					Description = MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning");
					if (!string.IsNullOrEmpty(mErrorMsg))
						InfoBox.CustomMessageBox.ShowMessageBox(mErrorMsg, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Warning);
					break;

				case eStepStatus.Cancelled:
                    Description = MultiLanguageUtil.TranslateStringID("InstallWizard_Cancelled", "Cancelled");
                    // Each non-empty ticket id from the first dongle is added on its own line
                    // below the fixed text.
                    if (mTicketStatus == eTicketStatus.MultiTicket)
                    {
                        mErrorMsg = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_MultiDongle", "More than one ticket on dongle found. Please perform the configuration manually.\nTickets:");
                        var dongle = LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos is { Count: > 0 } dongleInfos ? dongleInfos[0] : null;
						if (dongle?.TicketInfos?.WhereNotNull() is { } tickets)
							foreach (var ticket in tickets)
							{
								if (!string.IsNullOrEmpty(ticket.ID))
									mErrorMsg += "\n" + ticket.ID;
							}
					}
					if (!string.IsNullOrEmpty(mErrorMsg))
						InfoBox.CustomMessageBox.ShowMessageBox(mErrorMsg, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
					break;

				case eStepStatus.Success:
					{
						// Success from the check means exactly one ticket was found, so that
						// ticket is updated next.
						Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_TicketUpdating", "Updating licenses.");
						Status = eStepStatus.Processing;
						await Task.Run(UpdateTicketsRun);

						string ticketId = LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos?.FirstOrDefault()?.TicketInfos?.FirstOrDefault()?.ID;
						// NoChanges and Updated end with Success; a License Center that is already
						// running ends with Warning.
						switch (mUpdateStatus)
						{
							case TicketInfo.eUpdateStatus.NoChanges:
                                Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_NoUpdates", "No updates for ticket '[p1]'.", ticketId);
                                Status = eStepStatus.Success;
                                Ended();
                                return;

							case TicketInfo.eUpdateStatus.Updated:
                                Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicket_TicketUpdated", "Ticket '[p1]' was updated.", ticketId);
                                Status = eStepStatus.Success;
                                Ended();
                                return;

							case TicketInfo.eUpdateStatus.LicenseCenterAlreadyRunning:
                                Description = MultiLanguageUtil.TranslateStringID("InstallWizard_CheckTicketUpdate_LicenseCenterAlreadyRunning", "License Center is already running. Possible update of ticket '[p1]' was skipped.", ticketId);
                                Status = eStepStatus.Warning;
                                Ended();
                                return;

							// Error and any other update status use the same Yes/No retry as a
							// failed activation.
							default:
								if (InfoBox.CustomMessageBox.ShowMessageBox(
									!string.IsNullOrEmpty(mErrorMsg) ? mErrorMsg : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."),
									Globals.GetInstance().TranslatedAppName, 
									InformationBoxButtons.YesNo, 
									InformationBoxIcon.Error, 
									new InformationBoxDecisionStyle[] {
										new InformationBoxDecisionStyle { Decision = InformationBoxResult.Yes, IsAction = true },
										new InformationBoxDecisionStyle { Decision = InformationBoxResult.Cancel, IsAction = false } }) != InformationBoxResult.Yes)
								{
									Status = eStepStatus.Error;
									Ended();
									return;
								}
                                LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos?.FirstOrDefault()?.TicketInfos?.Clear();
                                CheckTicketExist();
								return;
						}
					}
			}
			// Reached after Error, Warning, Cancelled, user cancellation or a Request without
			// NoTicket.
			Ended();
		}

		//---------------------------------------------------------------------------------------------------------
		private void CheckTicketExistRun()
		{
			// Classifies the cached result first. If it does not hold exactly one dongle, fetches
			// the ticket ids once and recurses only when exactly one dongle results. Example:
			// cache empty, fetch returns one dongle with two tickets, so the recursion gives
			// MultiTicket and Cancelled. The recursion stops because it always takes the
			// one-dongle branch.
			try
			{
				var logger = new Logger(GetType(), "CheckTicketExistRun");
				logger.Log_Info("Checking ticket exist...");
				mTicketStatus = eTicketStatus.None;
				var lcc = LicenseCenterCommands.Instance;
				var dongleInfos = lcc.ResultInfo?.DongleInfos;

				if (dongleInfos is { Count: 1 })
				{
					// A null dongle entry or ticket list counts the same as an empty list.
					var tickets = dongleInfos[0]?.TicketInfos;
					if (tickets?.Count > 0)
					{
						if (tickets.Count == 1)
						{
							logger.Log_Info($"Check ticket: success - ticket nr.: {tickets[0].ID}");
							mTicketStatus = eTicketStatus.OneTicket;
							Status = eStepStatus.Success;
						}
						else
						{
							logger.Log_Info("Check ticket: cancelled - multiple tickets");
							mTicketStatus = eTicketStatus.MultiTicket;
							Status = eStepStatus.Cancelled;
						}
					}
					else
					{
						logger.Log_Info("Check ticket: request - no ticket");
						mTicketStatus = eTicketStatus.NoTicket;
						Status = eStepStatus.Request;
					}
				}
				else
				{
					// The fetch writes mErrorMsg through its out parameter whether or not it
					// succeeds.
					if (lcc.GetTicketIDs(out _, out mErrorMsg) &&
						lcc.ResultInfo?.DongleInfos is { Count: 1 })
					{
						// ticket id's were retrieved, check those
						CheckTicketExistRun();
						return;
					}
					logger.Log_Info("Check ticket: error - No dongles found, or too many");
					mTicketStatus = eTicketStatus.DongleFailed;
					Status = eStepStatus.Error;
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the check as Error with its message, and mTicketStatus keeps
				// its last value.
				mErrorMsg = ex.Message;
				Status = eStepStatus.Error;
			}
		}

		//---------------------------------------------------------------------------------------------------------
		private void ActivateTicketRun()
		{
			try
			{
				var logger = new Logger(GetType(), "ActivateTicketRun");
				logger.Log_Info("Activate ticket");
				// ActivateTickets receives the one-ticket list built from the user's input.
				if (LicenseCenterCommands.Instance.ActivateTickets(mTicketsToActivate, out LicenseResultInfo resultInfo, out mErrorMsg))
				{
					mActivationResult = resultInfo?.DongleInfos?.FirstOrDefault()?.TicketInfos?.FirstOrDefault()?.ActivationResult ?? ActivationResult.CommunicationProblem;
					logger.Log_Info($"Activate ticket - ActivationResult: {mActivationResult}");
				}
				else
				{
					logger.Log_Info("Activate ticket - failed");
					mActivationResult = ActivationResult.CommunicationProblem;
					// A failed call sets Error and CommunicationProblem, so the caller offers a
					// retry.
					Status = eStepStatus.Error;
				}
				// The message kept for display is the result's own message, which is null when no
				// result came back.
				mErrorMsg = resultInfo?.Message;
			}
			catch (Exception ex)
			{
				mErrorMsg = ex.Message;
				Status = eStepStatus.Error;
			}
		}

		//---------------------------------------------------------------------------------------------------------
		private void UpdateTicketsRun()
        {
			try
			{
				var logger = new Logger(GetType(), "UpdateTicketsRun");
				logger.Log_Info("Update ticket");
				mTicketStatus = eTicketStatus.None;
				var lcc = LicenseCenterCommands.Instance;

				var dongleInfos = lcc.ResultInfo?.DongleInfos;
				// The cached ticket list is passed only for exactly one dongle; otherwise null is
				// passed.
				var tickets = dongleInfos is { Count: 1 } ? dongleInfos[0]?.TicketInfos : null;
				if (lcc.UpdateTickets(tickets, out LicenseResultInfo resultInfo, out mErrorMsg))
				{
					mUpdateStatus = resultInfo?.DongleInfos?.FirstOrDefault()?.TicketInfos?.FirstOrDefault()?.UpdateStatus ?? TicketInfo.eUpdateStatus.Error;
					logger.Log_Info($"Update ticket - UpdateStatus: {mUpdateStatus}");
				}
				else
                {
					logger.Log_Info("Update ticket - failed");
					// On failure only Status changes here; mUpdateStatus is not written in this
					// branch.
					Status = eStepStatus.Error;
				}
				// As with activation, the stored message comes from the result and is null when no
				// result came back.
				mErrorMsg = resultInfo?.Message;
			}
			catch (Exception ex)
			{
				mErrorMsg = ex.Message;
				Status = eStepStatus.Error;
			}
		}

		//---------------------------------------------------------------------------------------------------------
	}
}
