/*
 * Shows the licenses held on the dongle selected in the dongle bar, grouped into tickets, and lets
 * the user update the dongle's licenses, return a ticket or start an order for one. Dongle
 * selection changes, visibility changes and finished background jobs all lead to UpdateView.
 * UpdateView reads a fresh license snapshot through CurrentTicketData, groups it by ticket ID into
 * Tickets and sets SelectedTicket, whose change callback refills LicenseCollection. The update and
 * return jobs run on WaitForProcess workers, and their completion handlers write the status bar
 * and then rebuild the view. The dictionaries mTicketUpdateMsgs and mTicketActivationMsgs carry
 * per-ticket statuses into the next rebuild, and UpdateView(true) discards them.
 */
using CodeMeterTools;
using renveDor.DataHandling;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.Process;
using zalviNor.Utilities;
using Sylenix.Utils;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using eTicketUpdate = CodeMeterTools.CMTools_ExternAPI.eTicketUpdate;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaction logic for ContentPageLicenses.xaml
	/// </summary>
	public partial class ContentPageLicenses 
	{
		/// <summary>
		/// Holds one TicketInfo for each distinct ticket ID of the current dongle; UpdateView
		/// clears and refills it on every rebuild, and the XAML binds to it through DataContext.
		/// </summary>
		public ObservableCollection<TicketInfo> Tickets { get; } = new ObservableCollection<TicketInfo>();
		/// <summary>
		/// Holds the licenses of SelectedTicket only; OnSelectedTicketChanged refills it and
		/// subscribes to each item's PropertyChanged.
		/// </summary>
		public ObservableCollection<TicketData> LicenseCollection { get; } = new ObservableCollection<TicketData>();

		#region Constructor/Destructor

		/// <summary>
		/// dongleBar may be null; then no selection events arrive, SelectedDongle stays null and
		/// UpdateView always shows an empty list.
		/// </summary>
		public ContentPageLicenses(DongleBar dongleBar)
		{
			this.mDongleBar = dongleBar;
			if (this.mDongleBar != null)
			{
				this.mDongleBar.DongleSelectionChangedEvent += new DongleBar.DongleSelectionChangedHandler(OnDongleSelectionChanged);
			}

			// The DataContext is set before InitializeComponent so the bindings created by the
			// XAML resolve against this page's properties at once.
			this.DataContext = this;

			this.InitializeComponent();

			// Must follow InitializeComponent because it uses FindResource and
			// ContentPageLicensesButtonPanel, both of which come from the XAML.
			this.InitializeButtons();

			this.ContentPageTicketsListView.UseCopyContextMenu();
			this.ContentPageLicensesListView.UseCopyContextMenu();
			this.ContentPageLicensesListView.CellEdit += new CustomListView.CellEditHandler(OnLicenses_CellEdit);

			this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(ContentPage_IsVisibleChanged);
			this.Loaded += new RoutedEventHandler(ContentPage_Loaded);

			// These are static events on TicketInfo, raised by a ticket row's return and order
			// actions; OnClose removes these handlers together with the others added here.
			TicketInfo.ReturnTicketInfo += new TicketInfo.TicketHandler(OnReturnTicketInfo);
			TicketInfo.OrderTicketInfo += new TicketInfo.TicketHandler(OnOrderTicketInfo);

			// Runs last because InitDefaults touches mUpdateButton, which InitializeButtons
			// creates.
			this.InitDefaults();
		}

		/// <summary>
		/// Resets the status bar and disables the update button; only UpdateView turns the button
		/// back on, for a local dongle with at least one ticket.
		/// </summary>
		private void InitDefaults()
		{
			this.ContentPageLicensesStatusBar.InitDefaults();
			this.mUpdateButton.IsEnabled = false;
		}

		#region Buttons

		private void InitializeButtons()
		{
			// Builds an image-only 48x48 round button with a 32x32 icon and places it in cell
			// (0,0) of the button panel.
			mUpdateButton = new CommandButton(new LocString("LicCenter_LicContent_DongleUpdate_Caption", "License update"),
											  new LocString("LicCenter_LicContent_DongleUpdate_Caption", "License update"),
											  new LocString("LicCenter_LicContent_DongleUpdate_Description", "Connect to the SYLENIX! - Server to get the latest license changes."),
											  "Update_32", (Style)this.FindResource("CircleButtonStyle"))
			{
				ButtonTextVisible = false,
				Width = 48,
				Height = 48,
				ImageWidth = 32,
				ImageHeight = 32,
				Margin = new Thickness(5.0)
			};
			this.mUpdateButton.Click += new RoutedEventHandler(this.OnUpdate_Click);
			Grid.SetColumn(mUpdateButton, 0);
			Grid.SetRow(mUpdateButton, 0);
			this.ContentPageLicensesButtonPanel.Children.Add(mUpdateButton);
		}

		/// <summary>
		/// UpdateProcess runs its registration check on the UI thread; only the dongle update
		/// itself moves to a background worker.
		/// </summary>
		void OnUpdate_Click(object sender, RoutedEventArgs e)
		{
			this.UpdateProcess();
		}
		#endregion

		#endregion

		#region Data

		/// <summary>
		/// Null when there is no dongle bar or nothing is selected; every caller turns null into an
		/// empty serial.
		/// </summary>
		public DongleInfo SelectedDongle
		{
			get
			{
				return this.mDongleBar?.SelectedDongle;
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Passing true drops the update and activation statuses, so statuses gathered for the
		/// previous dongle do not appear on the new one.
		/// </summary>
		private void OnDongleSelectionChanged(DongleInfo dInfo)
		{
			this.InitDefaults();
			this.UpdateView(true);
		}

		/// <summary>
		/// Runs on both showing and hiding; UpdateView itself returns early unless this control's
		/// Visibility is Visible.
		/// </summary>
		private void ContentPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			this.InitDefaults();
			this.UpdateView(true);
		}

		/// <summary>
		/// Loaded can fire more than once in WPF; InitUserActionRecordings guards its list setup
		/// with listViewInitSuccess and HandleProductContext with mIsProductContextHandled.
		/// </summary>
		private void ContentPage_Loaded(object sender, RoutedEventArgs e)
		{
			this.InitUserActionRecordings(false);

			this.HandleProductContext();

			// Initial update of the view
			this.OnIsAdvancedViewChanged(this.IsAdvancedView);
		}

		/// <summary>
		/// Runs once per page: it waits for the first LayoutUpdated and then, if the command line
		/// gave a positive product context, finds the first license with that context and marks its
		/// ticket through TicketActivationMsgs. That setter rebuilds the view at once, so the
		/// ticket is shown with the expected end-of-license or end-of-maintenance status.
		/// </summary>
		private void HandleProductContext()
		{
			if (this.mIsProductContextHandled)
			{
				return;
			}

			// Declared as null first so the lambda can refer to itself when it unsubscribes.
			EventHandler onViewReady = null;
			onViewReady = (ds, de) =>
			{
				// LayoutUpdated fires on every layout pass; removing the handler first makes the
				// body run only once.
				this.LayoutUpdated -= onViewReady;
				try
				{
					var commandLineHandler = CommandLineHandler.GetInstance();
					// Becomes 0 when there is no command-line handler or no context, and only
					// values above 0 are acted on.
					var context = commandLineHandler?.ProductContext ?? 0;
					if (context > 0)
					{
						var ticketID = string.Empty;
						// CurrentTicketData reads the dongle again on each get, so this lookup
						// uses a fresh snapshot.
						if (this.CurrentTicketData != null)
						{
							foreach (var t in this.CurrentTicketData)
							{
								if (t?.ProductContext == context)
								{
									ticketID = t.TicketID;
									break;
								}
							}
						}

						if (!string.IsNullOrEmpty(ticketID))
						{
							// The start mode picks the status: License gives EndOfLicenseExpected,
							// Maintenance gives EndOfMaintenanceExpected, and Any or an unknown
							// mode keeps NotDefined.
							var mode = commandLineHandler?.StartLicenseCenterMode ?? StartLicenseCenterMode.Any;
							var msg = eTicketUpdate.NotDefined;
							switch (mode)
							{
								case StartLicenseCenterMode.License:
									msg = eTicketUpdate.EndOfLicenseExpected;
									break;
								case StartLicenseCenterMode.Maintenance:
									msg = eTicketUpdate.EndOfMaintenanceExpected;
									break;
								case StartLicenseCenterMode.Any:
								default:
									break;
							}

							// The setter runs UpdateView(false) with this single entry and then
							// empties and drops the dictionary, so the status is applied to that
							// one rebuild only.
							this.TicketActivationMsgs = new Dictionary<string, eTicketUpdate>()
							{
								{ ticketID, msg },
							};
						}

						this.ReactToCheckedTickets();
					}
				}
				catch (Exception ex)
				{
					// An exception is shown in an error box whose title is the translated app
					// name, falling back to "renveDor".
					CustomMessageBox.ShowMessageBox(ex.Message,
									new object[] {
							Globals.GetInstance()?.TranslatedAppName ?? "renveDor",
							InformationBoxButtons.OK,
							InformationBoxIcon.Error,
						});
				}
			};

			this.LayoutUpdated += onViewReady;

			// The flag is set when the handler is attached, not when it runs, so a second Loaded
			// before the first layout pass cannot attach it twice.
			this.mIsProductContextHandled = true;
		}
		#endregion

		#region Utilities

		/// <summary>
		/// Rebuilds Tickets from a fresh dongle read and restores the selection. With
		/// clearUpdateMessages true, both status dictionaries are dropped first, so every license
		/// comes back with no update or activation status.
		/// </summary>
		void UpdateView(bool clearUpdateMessages)
		{
			// Skips the dongle read while the application is closing.
			if (Globals.GetInstance().IsClosing)
			{
				return;
			}

			// Ensure visibility, so that there is not a performance impact
			if (this.Visibility != Visibility.Visible)
			{
				return;
			}

			// The finally block resets the wait cursor on every path, including the early return
			// for an empty serial inside this try.
			try
			{
				// Busy indicator
				Mouse.OverrideCursor = Cursors.Wait;
				if (clearUpdateMessages)
				{
					if (this.mTicketUpdateMsgs != null)
					{
						this.mTicketUpdateMsgs.Clear();
					}
					// Set to null after clearing; CurrentTicketData treats null and empty
					// dictionaries the same way.
					this.mTicketUpdateMsgs = null;
					if (this.mTicketActivationMsgs != null)
					{
						this.mTicketActivationMsgs.Clear();
					}
					this.mTicketActivationMsgs = null;
				}

				var serial = string.Empty;
				var isLocal = false;
				if (this.SelectedDongle != null)
				{
					serial = this.SelectedDongle.Serial;
					isLocal = this.SelectedDongle.IsLocal;
				}

				// With no serial, clearing SelectedTicket also empties LicenseCollection through
				// its change callback.
				if (string.IsNullOrEmpty(serial))
				{
					this.SelectedTicket = null;
					this.CurrentTickets = new List<string>(0);

					this.TicketsAvailable = false;
					return;
				}

				// The snapshot is read once because each get reads the dongle, and both loops
				// below must see the same licenses.
				var ticketData = this.CurrentTicketData;
				var currentMap = new List<string>();
				// Collects distinct ticket IDs in first-seen order; for example, licenses with IDs
				// A, B, A and "" give the list [A, B, ""], so licenses without an ID form one
				// group.
				foreach (var t in ticketData.Where(t => t != null))
				{
					if (!currentMap.Contains(t.TicketID))
					{
						currentMap.Add(t.TicketID);
					}
				}
				this.CurrentTickets = currentMap;

				// Updating is offered only for a local dongle that has at least one ticket.
				this.mUpdateButton.IsEnabled = isLocal && currentMap != null && currentMap.Count > 0;

				// Refresh Gui
				this.SetListViewLocalDependents();

				// Remember selected ticket
				var selTicket = this.SelectedTicket;
				// The old TicketInfo objects are about to be replaced, so the previous selection
				// is matched again by TicketID below rather than by reference.
				this.SelectedTicket = null;

				// Create and initialize new ticketData collection
				TicketInfo pSelTicket = null;
				this.Tickets.Clear();
				this.TicketsAvailable = false;
				var context = CommandLineHandler.GetInstance()?.ProductContext ?? 0;
				foreach (var ticketID in currentMap)
				{
					var hasPreSelect = false;
					var ticketDataInTicket = new List<TicketData>();
					foreach (var t in ticketData)
					{
						// A null ticket ID and an empty one fall into the same group, matching how
						// IsNullOrEmpty treats both.
						if (t != null && ((string.IsNullOrEmpty(t.TicketID) && string.IsNullOrEmpty(ticketID)) || t.TicketID == ticketID))
						{
							ticketDataInTicket.Add(t);

							// mIsFirstPreSelectTicket is cleared on the first match and never set
							// again, so the command-line pre-selection wins only in the first
							// rebuild that finds a matching license.
							if (this.mIsFirstPreSelectTicket && t.ProductContext == context)
							{
								this.mIsFirstPreSelectTicket = false;
								hasPreSelect = true;
							}
						}
					}

					var ticketInfo = new TicketInfo(ticketDataInTicket);
					this.Tickets.Add(ticketInfo);

					// Order of choice: the pre-selected ticket, then the ticket with the
					// previously selected ID, and the first ticket in currentMap order wins in
					// each case.
					if (pSelTicket == null)
					{
						if (hasPreSelect)
						{
							pSelTicket = ticketInfo;
						}
						else if (selTicket != null)
						{
							if (selTicket.TicketID == ticketInfo.TicketID)
							{
								pSelTicket = ticketInfo;
							}
						}
					}
				}
				this.TicketsAvailable = this.Tickets != null && this.Tickets.Count > 0;

				// If nothing matched, falls back to the first ticket, or to null when there are no
				// tickets.
				this.SelectedTicket = pSelTicket ?? ((this.Tickets != null && this.Tickets.Count > 0) ? this.Tickets[0] : null);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		void SetListViewLocalDependents()
		{
		}

		void SetListViewUpdateGroupStyle()
		{
		}
		#endregion

		#region CurrentData_Handling

		/// <summary>
		/// Subscribed for each license shown in LicenseCollection; only changes to Checked lead to
		/// ReactToCheckedTickets.
		/// </summary>
		private void OnTicketData_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(TicketData.Checked))
			{
				this.ReactToCheckedTickets();
			}
		}

		/// <summary>
		/// CurrentCheckedTickets holds at most one ID, the selected ticket's.
		/// </summary>
		private void ReactToCheckedTickets()
		{
			this.CurrentCheckedTickets.ToList();
		}

		#endregion

		/// <summary>
		/// Only the FeatureMap and DisplayFeatureMap cells of a TicketData row react, by opening
		/// FeatureMapWindow as a modal dialog owned by the main window; other cells and other row
		/// types are ignored.
		/// </summary>
		private void OnLicenses_CellEdit(object modelObj, string propName)
		{
			if (modelObj != null && !string.IsNullOrEmpty(propName))
			{
				var tData = modelObj as TicketData;
				if (tData != null)
				{
					if (propName == nameof(TicketData.FeatureMap) || propName == nameof(TicketData.DisplayFeatureMap))
					{
						new FeatureMapWindow(tData).ShowDialog(Globals.GetInstance().GetMainAppWindow());
					}
				}
			}
		}

		#region Order process

		/// <summary>
		/// False when there is no OrderConfig instance; InitUserActionRecordings uses it to show or
		/// hide the order column.
		/// </summary>
		private bool ShowOrderProcess
		{
			get
			{
				var orderConfig = OrderConfig.GetInstance();
				return orderConfig?.ShowOrderProcess ?? false;
			}
		}

		/// <summary>
		/// Raised through the static TicketInfo event, and always for a single ticket.
		/// </summary>
		private void OnOrderTicketInfo(string ticketID)
		{
			this.OrderProcess(new List<string>() { ticketID });
		}

		/// <summary>
		/// Runs the same registration check as UpdateProcess and calls the order process with the
		/// dongle, the ticket IDs and the dongle's CRM data only when no registration step is
		/// needed. Any other result only writes a red status; results not listed fall into default
		/// and do nothing, and the view is not rebuilt.
		/// </summary>
		private void OrderProcess(List<string> ticketIDs)
		{
			var dongle = string.Empty;
			if (this.SelectedDongle != null)
			{
				dongle = this.SelectedDongle.Serial;
			}

			if (string.IsNullOrEmpty(dongle))
			{
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty."), zalviNor.Controls.UserControls.StatusColor.Red);
				return;
			}

			// Registration check: Update licenses of dongle
			var result = UserRegistration.RegistrationRequest_UpdateDongle(dongle, out string errorOut);
			switch (result)
			{
				default:
					break;
				case UserRegistration.RegRequestResult.NothingRequired:
					OrderConfig orderConfig = OrderConfig.GetInstance();
					orderConfig?.CallOrderProcess(dongle, ticketIDs, UserRegistration.GetCRMData(dongle));
					break;
				case UserRegistration.RegRequestResult.RegistrationNeeded:
					this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_RegNeededUpdate", "User registration is missing - Update of licenses is not possible."), zalviNor.Controls.UserControls.StatusColor.Red);
					break;
				case UserRegistration.RegRequestResult.VerificationNeeded:
					this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_VerifyNeededUpdate", "User registration is available but verification is missing - Update of licenses is not possible."), zalviNor.Controls.UserControls.StatusColor.Red);
					break;
				case UserRegistration.RegRequestResult.Error_Input:
				case UserRegistration.RegRequestResult.Error_Consistency:
				case UserRegistration.RegRequestResult.Error_Server:
				case UserRegistration.RegRequestResult.Error_XMLResult:
				case UserRegistration.RegRequestResult.Error_RemoteCall:
				case UserRegistration.RegRequestResult.Error_Unknown:
					// Prefers the error text returned by the registration call and falls back to a
					// translated generic message.
					this.ContentPageLicensesStatusBar.SetContent(!string.IsNullOrEmpty(errorOut) ? errorOut : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."), zalviNor.Controls.UserControls.StatusColor.Red);
					break;
			}
		}
		#endregion

		#region UpdateProcess

		/// <summary>
		/// InitDefaults disables the update button for the duration of the run; UpdateView turns it
		/// back on. If registration is not needed, UpdateDongle starts the background update, and
		/// its completion handler or catch block rebuilds the view.
		/// </summary>
		void UpdateProcess()
		{
			this.InitDefaults();

			var dongle = string.Empty;
			if (this.SelectedDongle != null)
			{
				dongle = this.SelectedDongle.Serial;
			}

			if (string.IsNullOrEmpty(dongle))
			{
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty."), zalviNor.Controls.UserControls.StatusColor.Red);
				return;
			}

			// Registration check: Update licenses of dongle
			var result = UserRegistration.RegistrationRequest_UpdateDongle(dongle, out string errorOut);
			switch (result)
			{
				case UserRegistration.RegRequestResult.NothingRequired:
					this.UpdateDongle(dongle);
					break;
				case UserRegistration.RegRequestResult.RegistrationNeeded:
					this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_RegNeededUpdate", "User registration is missing - Update of licenses is not possible."), zalviNor.Controls.UserControls.StatusColor.Red);
					break;
				case UserRegistration.RegRequestResult.VerificationNeeded:
					this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_VerifyNeededUpdate", "User registration is available but verification is missing - Update of licenses is not possible."), zalviNor.Controls.UserControls.StatusColor.Red);
					break;
				case UserRegistration.RegRequestResult.Error_Input:
				case UserRegistration.RegRequestResult.Error_Consistency:
				case UserRegistration.RegRequestResult.Error_Server:
				case UserRegistration.RegRequestResult.Error_XMLResult:
				case UserRegistration.RegRequestResult.Error_RemoteCall:
				case UserRegistration.RegRequestResult.Error_Unknown:
					this.ContentPageLicensesStatusBar.SetContent(!string.IsNullOrEmpty(errorOut) ? errorOut : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."), zalviNor.Controls.UserControls.StatusColor.Red);
					break;
			}

			// UpdateDongle is responsible for the rebuild in the NothingRequired case, so the view
			// is rebuilt here only for the other results, keeping the statuses gathered so far.
			if (result != UserRegistration.RegRequestResult.NothingRequired)
			{
				this.UpdateView(false);
				this.SetListViewUpdateGroupStyle();
			}
		}

		/// <summary>
		/// Needs CurrentTickets to have been filled by an earlier UpdateView. It drops the previous
		/// update statuses, runs the dongle update on a WaitForProcess worker and, when the worker
		/// completes, stores the per-ticket statuses so that the following UpdateView(false)
		/// attaches them to each license.
		/// </summary>
		void UpdateDongle(string dongle)
		{
			var ticketIDs = this.CurrentTickets;
			if (ticketIDs == null || ticketIDs.Count == 0)
			{
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_NoContent", "No content available for update."), zalviNor.Controls.UserControls.StatusColor.Red);
				return;
			}

			if (this.mTicketUpdateMsgs != null)
			{
				this.mTicketUpdateMsgs.Clear();
			}
			this.mTicketUpdateMsgs = null;

			CommonMessage ret = null;
			try
			{
				// Validate ticketIDs
				var containsEmpty = false;
				// The empty-ticket check runs on the UI thread before any worker is created;
				// throwing sends the message to the catch block below, which shows it in the
				// status bar.
				CMTools_ExternAPI.ContainsEmptyTicketID(dongle, out containsEmpty);
				if (containsEmpty)
				{
					ret = new CommonMessage(101,
											MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."),
											nameof(this.UpdateDongle));
					throw new Exception(ret.Text);
				}

				// Both ret and this dictionary are captured by the two lambdas: DoWork fills them
				// in and RunWorkerCompleted reads them afterwards.
				Dictionary<string, eTicketUpdate> ticketUpdateMsgs = null;

				// Prepare work with a wait-cursor
				if (this.mUpdateDongle != null)
				{
					// Any worker from an earlier update is disposed before it is replaced.
					this.mUpdateDongle.Dispose();
				}

				this.mUpdateDongle = new WaitForProcess(Globals.GetInstance().MainPage);

				// DoWork
				this.mUpdateDongle.DoWork += new DoWorkEventHandler((s, e) =>
				{
					// Update license time measurement
					Globals.GetInstance()?.PerformTimeUpdateOnce();

					// Runs on the worker thread, so only local variables are written here and the
					// UI is left to the completion handler.
					ret = CMTools_ExternAPI.UpdateDongle(dongle, out ticketUpdateMsgs);
				});

				// Completed
				this.mUpdateDongle.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, e) =>
				{
					// Stored before UpdateView(false), which keeps the dictionary, so the rebuild
					// pairs each license of a ticket with its update status.
					this.mTicketUpdateMsgs = ticketUpdateMsgs;
					if (ret != null)
					{
						// Codes 0 to 3 and 6 map to translated messages, 101 and 404 show the
						// message type and text, and codes 4, 5 and any other code reset the
						// status bar. A null ret changes no status but still rebuilds the view.
						switch (ret.Code)
						{
							case 0: // Success
								// The base product mapping is checked again only after a
								// successful update.
								CyteRelItem.CheckBaseProductMapping();
								this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_UpdateDongle_Success", "Update successful."), zalviNor.Controls.UserControls.StatusColor.Green);
								break;
							case 1: // eE_NoDongle
								LocString noDongleError = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", $"Dongle number '[dongle]' is invalid.");
								noDongleError.InsertParameter("dongle", dongle);
								this.ContentPageLicensesStatusBar.SetContent(noDongleError.GetString(), zalviNor.Controls.UserControls.StatusColor.Red);
								break;
							case 2: // eErrorOnRead
								this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_UpdateDongle_FailedReadTickets", "Failed to read tickets from dongle."), zalviNor.Controls.UserControls.StatusColor.Red);
								break;
							case 3: // eErrorOnContext
								this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_UpdateDongle_FailedDongleContext", "Failed to get dongle context."), zalviNor.Controls.UserControls.StatusColor.Red);
								break;
							case 6: // eMessage_EmptyTicketID
								this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."), zalviNor.Controls.UserControls.StatusColor.Red);
								break;
							case 101:
								this.ContentPageLicensesStatusBar.SetContent($"{ret.Type}: {ret.Text}", zalviNor.Controls.UserControls.StatusColor.Red);
								break;
							case 404:
								this.ContentPageLicensesStatusBar.SetContent($"{ret.Type}: {ret.Text}", zalviNor.Controls.UserControls.StatusColor.Red);
								break;
							case 4: // eSOAPResult_ReceivedError
							case 5: // eMessage_ReceivedError
							default:
								this.ContentPageLicensesStatusBar.InitDefaults();
								break;
						}
					}
					this.UpdateView(false);
					this.SetListViewUpdateGroupStyle();
				});

				this.mUpdateDongle.StartWorker();
			}
			catch (Exception ex)
			{
				// Catches the empty-ticket exception and any failure while setting up or starting
				// the worker; the view is rebuilt without clearing statuses.
				this.ContentPageLicensesStatusBar.SetContent(ex.Message, zalviNor.Controls.UserControls.StatusColor.Red);
				this.UpdateView(false);
				this.SetListViewUpdateGroupStyle();
			}
		}
		#endregion

		#region Return tickets

		/// <summary>
		/// Raised through the static TicketInfo event, and always for a single ticket.
		/// </summary>
		private void OnReturnTicketInfo(string ticketID)
		{
			this.ReturnTicket(new List<string>() { ticketID });
		}

		/// <summary>
		/// Asks for confirmation and continues only when the user picks the second button ("Return
		/// license"). The worker then sends a registration request and a return for each ticket,
		/// and the completion handler builds one status text with a line per ticket and rebuilds
		/// the view with statuses cleared.
		/// </summary>
		private void ReturnTicket(List<string> ticketsToReturn)
		{
			this.ContentPageLicensesStatusBar.InitDefaults();

			if (ticketsToReturn != null && ticketsToReturn.Count > 0)
			{
				var result = CustomMessageBox.ShowMessageBox(new LocString("LicCenter_LicContent_ReturnTicket_Question", "Are you sure you want to return the license?").GetString(),
									new object[] {
							Globals.GetInstance().TranslatedAppName,
							new string[] {
								MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel"),
								MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_ReturnTicket", "Return license"),
							},
							new InformationBoxDecisionStyle[] {
								new InformationBoxDecisionStyle() { Decision = InformationBoxResult.User1, IsAction = false },
								new InformationBoxDecisionStyle() { Decision = InformationBoxResult.User2, IsAction = true },
							},
							InformationBoxButtons.User1User2,
							InformationBoxIcon.Question,
						});

				if (result != InformationBoxResult.User2)
				{
					return;
				}

				var dongle = string.Empty;
				if (this.SelectedDongle != null)
				{
					dongle = this.SelectedDongle.Serial;
				}

				var strBuilderOutput = new System.Text.StringBuilder();
				// Overwritten for each ticket, so the final color is the last processed ticket's:
				// for example, A succeeding (green) and then B failing with code 4 (red) gives
				// red.
				var colorOut = zalviNor.Controls.UserControls.StatusColor.Default;
				var cancelProcess = false;

				// Registration
				var errorOutMap = new Dictionary<string, string>();
				// Return process
				var commonMessageMap = new Dictionary<string, CommonMessage>();

				// Prepare work with a wait-cursor
				if (this.mReturnTicket != null)
				{
					this.mReturnTicket.Dispose();
				}

				this.mReturnTicket = new WaitForProcess(Globals.GetInstance().MainPage);

				// DoWork
				this.mReturnTicket.DoWork += new DoWorkEventHandler((s, e) =>
				{
					// Update license time measurement
					Globals.GetInstance()?.PerformTimeUpdateOnce();

					// Null and empty IDs are skipped, so they appear in neither map.
					foreach (var ticketID in ticketsToReturn.Where(t => !string.IsNullOrEmpty(t)))
					{
						// Registration
						UserRegistration.RegistrationRequest_ReturnTicket(ticketID, false, out string registrationError);
						errorOutMap.Add(ticketID, registrationError);

						// Return process
						var ret = CMTools_ExternAPI.ReturnTicket(ticketID, dongle);
						commonMessageMap.Add(ticketID, ret);
					}
				});

				// Completed
				this.mReturnTicket.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, e) =>
				{
					foreach (var ticketID in errorOutMap.Keys.Where(t => !string.IsNullOrEmpty(t)))
					{
						if (errorOutMap.TryGetValue(ticketID, out var errorOut) &&
							commonMessageMap.TryGetValue(ticketID, out var ret) && ret != null)
						{
							// After a failed return, the dongle information is sent to the
							// registration service for that ticket.
							if (ret.Code != 0)
							{
								UserRegistration.RegistrationRequest_SetDongleInfo(ticketID, dongle, out errorOut);
							}

							switch (ret.Code)
							{
								case 0: // Success
									CyteRelItem.CheckBaseProductMapping();

									LocString successMSG = new LocString("LicCenter_LicContent_ReturnTicket_Success", $"Return of ticket '[ticket]' was successful.");
									successMSG.InsertParameter("ticket", ticketID);
									strBuilderOutput.AppendLine(successMSG.GetString());
									colorOut = zalviNor.Controls.UserControls.StatusColor.Green;
									break;
								case 1: // eE_NoDongle
									LocString noDongleError = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", $"Dongle number '[dongle]' is invalid.");
									noDongleError.InsertParameter("dongle", dongle);
									strBuilderOutput.AppendLine(noDongleError.GetString());
									colorOut = zalviNor.Controls.UserControls.StatusColor.Red;
									break;
								case 2: // eE_InvalidTicketID
									LocString ticketIDError = new LocString("LicCenter_AddTicket_Search_TicketIDInvalid", $"Ticket id '[ticket]' is invalid.");
									ticketIDError.InsertParameter("ticket", ticketID);
									strBuilderOutput.AppendLine(ticketIDError.GetString());
									colorOut = zalviNor.Controls.UserControls.StatusColor.Red;
									break;
								case 3: // eE_FailedUpdateContext
									LocString failedContextError = new LocString("LicCenter_LicContent_ReturnTicket_FailedUpdateContext", $"Could not retrieve update context for '[ticket]'.");
									failedContextError.InsertParameter("ticket", ticketID);
									strBuilderOutput.AppendLine(failedContextError.GetString());
									if (!string.IsNullOrEmpty(ret.Text)) strBuilderOutput.AppendLine(ret.Text);
									colorOut = zalviNor.Controls.UserControls.StatusColor.Red;
									break;
								case 4: // eE_Unknown - Failed to return the ticket
									LocString returnError = new LocString("LicCenter_LicContent_ReturnTicket_Error", $"Failed to return ticket '[ticket]'.");
									returnError.InsertParameter("ticket", ticketID);
									strBuilderOutput.AppendLine(returnError.GetString());
									if (!string.IsNullOrEmpty(ret.Text)) strBuilderOutput.AppendLine(ret.Text);
									colorOut = zalviNor.Controls.UserControls.StatusColor.Red;
									break;
								case 101:
									// Codes 101 and 404 append without a line break and set
									// cancelProcess, which ends the loop so later tickets get no
									// message.
									strBuilderOutput.Append($"{ret.Type}: {ret.Text}");
									colorOut = zalviNor.Controls.UserControls.StatusColor.Red;
									cancelProcess = true;
									break;
								case 404:
									strBuilderOutput.Append($"{ret.Type}: {ret.Text}");
									colorOut = zalviNor.Controls.UserControls.StatusColor.Red;
									cancelProcess = true;
									break;
								default:
									// An unknown code adds its text, or an empty line when it has
									// none, and resets the color to the default.
									if (!string.IsNullOrEmpty(ret.Text))
									{
										strBuilderOutput.AppendLine(ret.Text);
									}
									else
									{
										strBuilderOutput.AppendLine("");
									}
									colorOut = zalviNor.Controls.UserControls.StatusColor.Default;
									break;
							}

							if (cancelProcess)
							{
								break;
							}
						}
					}

					var outMsg = strBuilderOutput.ToString();
					if (!string.IsNullOrEmpty(outMsg))
					{
						// Removes one trailing "\n" and then one "\r", which strips the final line
						// break that AppendLine adds: "A ok\r\nB failed\r\n" becomes "A ok\r\nB
						// failed".
						if (outMsg[outMsg.Length - 1] == '\n') outMsg = outMsg.Remove(outMsg.Length - 1);
						if (outMsg[outMsg.Length - 1] == '\r') outMsg = outMsg.Remove(outMsg.Length - 1);
					}

					this.ContentPageLicensesStatusBar.SetContent(outMsg, colorOut);
					// Passing true drops stored statuses, because the returned tickets change the
					// ticket set.
					this.UpdateView(true);
				});

				this.mReturnTicket.StartWorker();
			}
			else
			{
				// An empty or null list only reports the missing selection and rebuilds the view.
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketSelection", "No tickets selected."), zalviNor.Controls.UserControls.StatusColor.Red);
				this.UpdateView(true);
			}
		}
		#endregion
	}
}
