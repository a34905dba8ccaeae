/*
 * Shows the licence tickets on the dongle selected in a DongleBar as a grouped, checkable list,
 * and drives the order, update, return and refresh actions for them. UpdateView is the central
 * refresh: it rebuilds LicenseCollection from CurrentTicketData, which reads the dongle each time
 * it is accessed, and then sets which buttons are enabled. Two dictionaries keyed by ticket ID,
 * one from the last dongle update and one from activations, tag each ticket with an update state.
 * SetListViewUpdateGroupStyle uses that state to colour, expand and pre-check the group headers.
 * The update and return actions run on WaitForProcess workers, and their completion handlers write
 * the status bar and refresh the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;

using CodeMeterTools;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.DataBinding;
using zalviNor.Process;
using zalviNor.Settings;
using zalviNor.Utilities;

using renveDor.DataHandling;
using static renveDor.DataHandling.UserRegistration;
using InfoBox;
using Sylenix.Utils;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaction logic for ContentPageLicenses.xaml
	/// </summary>
	public sealed partial class ContentPageLicenses : UserControl
	{
		/// <summary>
		/// Bound as the list view's ItemsSource and grouped by TicketGroup. UpdateView clears and
		/// refills it, attaching TicketData_PropertyChanged to each item it adds and detaching it
		/// from each item it removes.
		/// </summary>
		public ObservableCollection<TicketData> LicenseCollection { get; } = new ObservableCollection<TicketData>();
		/// <summary>
		/// Holds the per-ticket result of the last dongle update, keyed by ticket ID. It is null
		/// when there is none. UpdateDongle's completion handler fills it, and UpdateView(true)
		/// drops it.
		/// </summary>
		private Dictionary<string, CMTools_ExternAPI.eTicketUpdate> mTicketUpdateMsgs = null;
		/// <summary>
		/// Works as a one-shot input. The setter stores the dictionary, refreshes the list so
		/// CurrentTicketData can tag tickets from it, and styles the groups from it. It then clears
		/// the caller's dictionary and drops it, so the getter reads null afterwards. If the page
		/// is hidden, UpdateView returns at once and the messages are discarded without being
		/// shown.
		/// </summary>
		public Dictionary<string, CMTools_ExternAPI.eTicketUpdate> TicketActivationMsgs
		{
			get
			{
				return mTicketActivationMsgs;
			}
			set
			{
				mTicketActivationMsgs = value;

				UpdateView(false);
				// Must run after UpdateView, while mTicketActivationMsgs is still set, because it
				// reads those messages to expand and pre-check groups.
				SetListViewUpdateGroupStyle();

				if (mTicketActivationMsgs != null)
					mTicketActivationMsgs.Clear();
				mTicketActivationMsgs = null;
			}
		}
		/// <summary>
		/// Activation states keyed by ticket ID. They are only set for the span of the
		/// TicketActivationMsgs setter.
		/// </summary>
		private Dictionary<string, CMTools_ExternAPI.eTicketUpdate> mTicketActivationMsgs = null;

		/// <summary>
		/// Stays null unless InitializeButtons created it, so every use of it is null-checked. The
		/// other three buttons are always created.
		/// </summary>
		private CommandButton mOrderButton = null;
		private CommandButton mUpdateButton = null;
		private CommandButton mReturnButton = null;
		private CommandButton mViewButton = null;

		private DongleBar mDongleBar = null;

		/// <summary>
		/// Ensures the product-context handler from the command line is attached only once, even
		/// though Loaded can fire repeatedly.
		/// </summary>
		private bool mIsProductContextHandled = false;
		/// <summary>
		/// Each run disposes the previous worker and replaces it with a new one.
		/// </summary>
		private WaitForProcess mUpdateDongle = new WaitForProcess();
		private WaitForProcess mReturnTicket = new WaitForProcess();
		/// <summary>
		/// Set once sorting and the saved list view state have been applied. Until then, each
		/// Loaded tries again.
		/// </summary>
		private bool mWasListViewInitSuccessful = false;

		/// <summary>
		/// The order of steps matters here. InitializeComponent must create the grid, list view and
		/// status bar before InitializeButtons adds buttons and looks up styles, and InitDefaults
		/// runs last because it uses the buttons.
		/// </summary>
		public ContentPageLicenses(DongleBar dongleBar)
		{
			mDongleBar = dongleBar;
			if (mDongleBar != null)
			{
				mDongleBar.DongleSelectionChangedEvent += DongleSelectionChangedEvent;
			}

			// Lets the XAML bind directly to this control's properties, such as ExpWarnDays.
			this.DataContext = this;

			InitializeComponent();

			InitializeButtons();

			// Sets the list view's AllowSingleChildChecking flag to false.
			ContentPageLicensesCheckableListView.AllowSingleChildChecking = false;

			ContentPageLicensesCheckableListView.ItemsSource = LicenseCollection;
			ICollectionView view = CollectionViewSource.GetDefaultView(LicenseCollection);
			// Groups tickets by their TicketGroup value. SetListViewLocalDependents and
			// SetListViewUpdateGroupStyle later walk the group headers this creates.
			view.GroupDescriptions.Add(new PropertyGroupDescription("TicketGroup"));
			ContentPageLicensesCheckableListView.UseCopyContextMenu();
			ContentPageLicensesCheckableListView.CellEdit += ListView_CellEdit;

			this.IsVisibleChanged += ContentPage_IsVisibleChanged;
			this.Loaded += ContentPage_Loaded;

			InitDefaults();
		}

		/// <summary>
		/// Resets the status bar and disables the action buttons. The refresh button is enabled
		/// only when a dongle with a non-empty serial is selected.
		/// </summary>
		private void InitDefaults()
		{
			ContentPageLicensesStatusBar.InitDefaults();

			string dongle = string.Empty;
			if (SelectedDongle != null)
				dongle = SelectedDongle.Serial;

			if (mOrderButton != null)
				mOrderButton.IsEnabled = false;
			mUpdateButton.IsEnabled = false;
			mReturnButton.IsEnabled = false;
			mViewButton.IsEnabled = !string.IsNullOrEmpty(dongle);
		}

		/// <summary>
		/// Builds the buttons in grid columns 0, 1, 2 and 4. The order button is added only when
		/// the order config enables it and the command-line mode is License or Maintenance. For any
		/// other mode, buttonName stays null and column 0 stays empty. Each button's Click routes
		/// to one of the process methods below.
		/// </summary>
		private void InitializeButtons()
		{
			if (ShowOrderProcess)
			{
				LocString buttonName = null;
				LocString buttonDescription = null;
				switch(CommandLineHandler.GetInstance().StartLicenseCenterMode)
				{
				case StartLicenseCenterMode.License:
					buttonName = new LocString("LicCenter_LicContent_Order_Caption", "License order");
					buttonDescription = new LocString("LicCenter_LicContent_Order_Description", "Place your order to renew licenses of selected ticket(s).");
					break;
				case StartLicenseCenterMode.Maintenance:
					buttonName = new LocString("LicCenter_MaiContent_Order_Caption", "Maintenance order");
					buttonDescription = new LocString("LicCenter_MaiContent_Order_Description", "Place your order to renew maintenance of selected ticket(s).");
					break;
				}

				if (buttonName != null)
				{
					mOrderButton = new CommandButton(buttonName, buttonName, buttonDescription, "Order_48", (Style)this.FindResource("LightGreyButtonStyle"))
					{
						ButtonTextVisible = true,
						Width = 64,
						Height = 64,
						ImageWidth = 42,
						ImageHeight = 42,
						Margin = new Thickness(2)
					};
					this.mOrderButton.Click += new RoutedEventHandler(this.orderButton_Click);
					this.ContentPageLicensesButtonGrid.Children.Add(this.mOrderButton);
					Grid.SetColumn(this.mOrderButton, 0);
				}
			}

			LocString buttonUpdateName = new LocString("LicCenter_LicContent_DongleUpdate_Caption", "License update");
			LocString buttonUpdateDescription = new LocString("LicCenter_LicContent_DongleUpdate_Caption", "License update");
			LocString buttonUpdateTooltip = new LocString("LicCenter_LicContent_DongleUpdate_Description", "Connect to the SYLENIX! - Server to get the latest license changes.");
			this.mUpdateButton = new CommandButton(buttonUpdateName, buttonUpdateDescription, buttonUpdateTooltip, "SaveProject_48", (Style)this.FindResource("LightGreyButtonStyle"))
			{
				ButtonTextVisible = true,
				Width = 64,
				Height = 64,
				ImageWidth = 42,
				ImageHeight = 42,
				Margin = new Thickness(2)
			};
			this.mUpdateButton.Click += new RoutedEventHandler(this.updateButton_Click);
			this.ContentPageLicensesButtonGrid.Children.Add(this.mUpdateButton);
			Grid.SetColumn(this.mUpdateButton, 1);

			LocString buttonReturnName = new LocString("General_Return", "Return");
			LocString buttonReturnDescription = new LocString("General_Return", "Return");
			LocString buttonReturnTooltip = new LocString("LicCenter_LicContent_ReturnTicket_Description", "Return the licenses of checked tickets to the SYLENIX! - Server.");
			this.mReturnButton = new CommandButton(buttonReturnName, buttonReturnDescription, buttonReturnTooltip, "prev_48", (Style)this.FindResource("LightGreyButtonStyle"))
			{
				ButtonTextVisible = true,
				Width = 64,
				Height = 64,
				ImageWidth = 42,
				ImageHeight = 42,
				Margin = new Thickness(2)
			};
			this.mReturnButton.Click += new RoutedEventHandler(this.returnButton_Click);
			this.ContentPageLicensesButtonGrid.Children.Add(this.mReturnButton);
			Grid.SetColumn(this.mReturnButton, 2);

			LocString buttonViewName = new LocString("General_Update", "Update");
			LocString buttonViewDescription = new LocString("General_Update", "Update");
			LocString viewTooltip = new LocString("LicCenter_LicContent_RefreshView_Description", "Refresh license list to view current content on dongle.");
			this.mViewButton = new CommandButton(buttonViewName, buttonViewDescription, viewTooltip, "reset_48", (Style)this.FindResource("LightGreyButtonStyle"))
			{
				ButtonTextVisible = true,
				Width = 64,
				Height = 64,
				ImageWidth = 42,
				ImageHeight = 42,
				Margin = new Thickness(2)
			};
			this.mViewButton.Click += new RoutedEventHandler(this.viewButton_Click);
			this.ContentPageLicensesButtonGrid.Children.Add(this.mViewButton);
			Grid.SetColumn(this.mViewButton, 4);
		}

		private void orderButton_Click(object sender, RoutedEventArgs e)
		{
			OrderProcess();
		}

		private void updateButton_Click(object sender, RoutedEventArgs e)
		{
			UpdateProcess();
		}

		private void returnButton_Click(object sender, RoutedEventArgs e)
		{
			ReturnTicket();
		}

		private void viewButton_Click(object sender, RoutedEventArgs e)
		{
			UpdateView(true);
		}

		#region Properties
		/// <summary>
		/// Null when the page was built without a DongleBar or nothing is selected.
		/// </summary>
		public DongleInfo SelectedDongle
		{
			get { return mDongleBar?.SelectedDongle; }
		}

		/// <summary>
		/// Reads the licence information fresh from the dongle on every access, so repeated reads
		/// cost repeated dongle calls. A ticket whose ID is a key in mTicketUpdateMsgs or
		/// mTicketActivationMsgs is created with that state. Every other ticket is created plain.
		/// For example, with update messages {"T1": UpdateSuccess} and T1 and T2 on the dongle, T1
		/// carries UpdateSuccess and T2 carries no state. With no serial the result is an empty
		/// list. If an exception occurs, a message box is shown and the tickets gathered so far are
		/// returned.
		/// </summary>
		public List<TicketData> CurrentTicketData
		{
			get
			{
				string dongle = string.Empty;
				if (SelectedDongle != null)
					dongle = SelectedDongle.Serial;

				List<TicketData> ticketData = new List<TicketData>();
				if (!string.IsNullOrEmpty(dongle))
				{
					try
					{
						bool bIsOverLan;
						string strLANIP;
						Globals.GetInstance().GetLanProperties(out bIsOverLan, out strLANIP);
						// Always treats a local dongle as non-LAN, whatever the global LAN setting
						// says.
						if (SelectedDongle != null && SelectedDongle.IsLocal)
							bIsOverLan = false;

						List<UserLicenseInformation> ticketInfos;
						CMTools_ExternAPI.ReadLicenseInfosFromDongle(dongle, CodeMeterTools.Globals.FM_FirmCode, bIsOverLan, strLANIP, out ticketInfos);
						if (ticketInfos != null)
						{
							foreach (UserLicenseInformation ticketInfo in ticketInfos.Where(l => l != null))
							{
								bool bAdded = false;
								if (mTicketUpdateMsgs != null && mTicketUpdateMsgs.Count >0)
								{
									foreach (string sKey in mTicketUpdateMsgs.Keys.Where(t => !string.IsNullOrEmpty(t)))
									{
										if (sKey == ticketInfo.TicketID)
										{
											CMTools_ExternAPI.eTicketUpdate ticketUpdateType;
											// The key comes from the dictionary's own key set, so
											// this lookup is expected to succeed. If it fails, the
											// ticket falls through to the plain case.
											if (!mTicketUpdateMsgs.TryGetValue(sKey, out ticketUpdateType))
												break;
											ticketData.Add(new TicketData(ticketInfo, ticketUpdateType));
											bAdded = true;
											break;
										}
									}
								}
								if (mTicketActivationMsgs != null && mTicketActivationMsgs.Count > 0)
								{
									foreach (string sKey in mTicketActivationMsgs.Keys.Where(t => !string.IsNullOrEmpty(t)))
									{
										if (sKey == ticketInfo.TicketID)
										{
											CMTools_ExternAPI.eTicketUpdate ticketUpdateType;
											if (!mTicketActivationMsgs.TryGetValue(sKey, out ticketUpdateType))
												break;
											ticketData.Add(new TicketData(ticketInfo, ticketUpdateType));
											bAdded = true;
											break;
										}
									}
								}

								if (!bAdded)
									ticketData.Add(new TicketData(ticketInfo));
							}

						}
					}
					catch (Exception ex)
					{
						CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
					}
				}
				return ticketData;
			}
		}

		/// <summary>
		/// Returns the distinct, non-empty ticket IDs currently shown. The Where filter checks the
		/// list that the loop is filling, so duplicates are skipped as the loop runs. For example,
		/// IDs A, A, "", B give [A, B].
		/// </summary>
		public List<string> CurrentTickets
		{
			get
			{
				List<string> tickets = new List<string>();
				try
				{
					if (LicenseCollection != null && LicenseCollection.Count > 0)
					{
						foreach(TicketData ticket in LicenseCollection.Where(t => t != null && !tickets.Contains(t.TicketID) && !string.IsNullOrEmpty(t.TicketID)))
						{
							tickets.Add(ticket.TicketID);
						}
					}
				}
				catch (Exception ex)
				{
					CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
				}

				return tickets;
			}
		}

		/// <summary>
		/// Works like CurrentTickets but keeps only checked items. ReturnTicket relies on these IDs
		/// being distinct, because it uses them as dictionary keys.
		/// </summary>
		private List<string> CurrentCheckedTickets
		{
			get
			{
				List<string> tickets = new List<string>();
				try
				{
					if (LicenseCollection != null && LicenseCollection.Count > 0)
					{
						foreach (TicketData ticket in LicenseCollection.Where(t => t != null && t.Checked && !tickets.Contains(t.TicketID) && !string.IsNullOrEmpty(t.TicketID)))
						{
							tickets.Add(ticket.TicketID);
						}
					}
				}
				catch (Exception ex)
				{
					CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
				}

				return tickets;
			}
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Calls InitDefaults, then sets the refresh button again from the event's dongle argument.
		/// It then reloads, dropping any pending update or activation states.
		/// </summary>
		private void DongleSelectionChangedEvent(DongleInfo dInfo)
		{
			InitDefaults();

			string dongle = dInfo != null ? dInfo.Serial : string.Empty;
			mViewButton.IsEnabled = !string.IsNullOrEmpty(dongle);

			UpdateView(true);
		}

		/// <summary>
		/// Runs whenever visibility changes. UpdateView itself skips the reload when Visibility is
		/// not Visible or the application is closing.
		/// </summary>
		private void ContentPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			InitDefaults();
			UpdateView(true);
		}

		private void ContentPage_Loaded(object sender, RoutedEventArgs e)
		{
			// Retries sorting and restores the saved state on each load until that succeeds once.
			InitUserActionRecordings(false);

			HandleProductContext();

			// Applies the list styles from the global resources at load time.
			ContentPageLicensesCheckableListView.Style = Globals.GetInstance().GetResource("ListViewListTemplate") as Style;
			ContentPageLicensesCheckableListView.ItemContainerStyle = Globals.GetInstance().GetResource("ListViewItemListContainerTemplate") as Style;
		}

		/// <summary>
		/// Defers the work to the first LayoutUpdated after load, so the list view's groups exist
		/// by then. The handler removes itself on first run. If the command line gives a product
		/// context above zero, it finds the first ticket with that context. It marks that ticket as
		/// waiting for a licence or maintenance order, depending on the start mode, which expands
		/// and checks its group through TicketActivationMsgs. It then enables the order and return
		/// buttons as the check state requires.
		/// </summary>
		private void HandleProductContext()
		{
			EventHandler layoutReadyMethod = null;
			layoutReadyMethod = (ds, de) =>
				{
					// Unsubscribes first, because LayoutUpdated fires often and the handler must
					// run only once.
					this.LayoutUpdated -= layoutReadyMethod;
					try
					{
						CommandLineHandler cmdLinehandler = CommandLineHandler.GetInstance();
						if (cmdLinehandler != null)
						{
							int prodContext = cmdLinehandler.ProductContext;
							if (prodContext > 0)
							{
								string affectedTicketForCurrentProductContext = string.Empty;
								if (CurrentTicketData != null)
								{
									foreach (TicketData ticketData in CurrentTicketData)
									{
										if (ticketData != null && ticketData.ProductContext == prodContext)
										{
											affectedTicketForCurrentProductContext = ticketData.TicketID;
											break;
										}
									}
								}

								if (!string.IsNullOrEmpty(affectedTicketForCurrentProductContext))
								{
									CMTools_ExternAPI.eTicketUpdate ticketUpdateType = CMTools_ExternAPI.eTicketUpdate.None;
									switch (cmdLinehandler.StartLicenseCenterMode)
									{
									case StartLicenseCenterMode.License:
										ticketUpdateType = CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderLic;
										break;
									case StartLicenseCenterMode.Maintenance:
										ticketUpdateType = CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderMai;
										break;
									}
									if (ticketUpdateType != CMTools_ExternAPI.eTicketUpdate.None)
									{
										TicketActivationMsgs = new Dictionary<string, CMTools_ExternAPI.eTicketUpdate>()
										{
											{ affectedTicketForCurrentProductContext, ticketUpdateType }
										};
									}
								}

								// Called explicitly so the order and return buttons reflect the
								// pre-checked ticket.
								ReactToCheckedTickets();
							}
						}
					}
					catch (Exception ex)
					{
						CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance()?.TranslatedAppName ?? "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
					}
				};

			// The flag is tested here, after the lambda is built, so a second call creates the
			// handler but never attaches it.
			if (mIsProductContextHandled)
				return;

			this.LayoutUpdated += layoutReadyMethod;
			mIsProductContextHandled = true;
		}

		/// <summary>
		/// Rebuilds the list from the dongle. When clearUpdateMessages is true, it first drops both
		/// state dictionaries, so no ticket is coloured. Order and return start disabled because
		/// the rebuilt items begin unchecked in the list, unless styling checks them later. Update
		/// is enabled only for a local dongle that has at least one ticket.
		/// </summary>
		private void UpdateView(bool clearUpdateMessages)
		{
			if (Globals.GetInstance().IsClosing)
				return;
			if (this.Visibility != Visibility.Visible)
				return;

			try
			{
				// Shows the wait cursor during the dongle read. The finally block restores it,
				// including on the early return when no dongle is selected.
				Mouse.OverrideCursor = Cursors.Wait;

				if (clearUpdateMessages)
				{
					if (mTicketUpdateMsgs != null)
						mTicketUpdateMsgs.Clear();
					mTicketUpdateMsgs = null;

					if (mTicketActivationMsgs != null)
						mTicketActivationMsgs.Clear();
					mTicketActivationMsgs = null;
				}

				if (LicenseCollection != null && LicenseCollection.Count > 0)
				{
					// Detaches the handler before the items are discarded, so old tickets no
					// longer call ReactToCheckedTickets.
					foreach (TicketData ticket in LicenseCollection.Where(t => t != null))
						ticket.PropertyChanged -= TicketData_PropertyChanged;
					LicenseCollection.Clear();
				}

				string dongle = string.Empty;
				bool bLocal = false;
				if (SelectedDongle != null)
				{
					dongle  = SelectedDongle.Serial;
					bLocal  = SelectedDongle.IsLocal;
				}

				if (string.IsNullOrEmpty(dongle))
					return;

				List<TicketData> ticketData = CurrentTicketData;
				if (ticketData != null && ticketData.Count > 0)
				{
					foreach(TicketData ticket in ticketData.Where(t => t != null))
					{
						ticket.PropertyChanged += TicketData_PropertyChanged;
						LicenseCollection.Add(ticket);
					}
				}

				List<string> tickets = CurrentTickets;
				if (mOrderButton != null)
					mOrderButton.IsEnabled = false;
				mUpdateButton.IsEnabled = bLocal && tickets != null && tickets.Count > 0;
				mReturnButton.IsEnabled = false;
				SetListViewLocalDependents();
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Walks the group headers under the list view's first StackPanel. Each group's header
		/// checkbox is enabled only for a local dongle. A failure on one group is ignored so the
		/// rest are still processed.
		/// </summary>
		private void SetListViewLocalDependents()
		{
			foreach (UIElement contElement in ((StackPanel)VisualUtil.GetDescendantByType(ContentPageLicensesCheckableListView, typeof(StackPanel))).Children)
			{
				if (contElement == null)
					continue;

				try
				{
					GroupItem groupItem = contElement as GroupItem;
					if (groupItem == null)
						continue;

					Expander expander = (Expander)VisualUtil.GetDescendantByType(groupItem, typeof(Expander));
					CheckBox checkBox = (CheckBox)VisualUtil.GetDescendantByType(expander, typeof(CheckBox));
					if (checkBox != null)
						checkBox.IsEnabled = SelectedDongle != null && SelectedDongle.IsLocal;
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// Collapses every group, then restyles each header from the ticket behind it. A group is
		/// expanded when its ticket has an activation state of UpdateSuccessLess or either
		/// WaitForReturnOrder state. It is also checked for the two wait states. The header's
		/// colour follows the ticket's TicketUpdate value: ToInit gives info, both success states
		/// give success, Error gives error, the wait states give warning, and anything else gives
		/// the default colour.
		/// </summary>
		private void SetListViewUpdateGroupStyle()
		{
			foreach (UIElement contElement in ((StackPanel)VisualUtil.GetDescendantByType(ContentPageLicensesCheckableListView, typeof(StackPanel))).Children)
			{
				if (contElement == null)
					continue;

				try
				{
					GroupItem groupItem = contElement as GroupItem;
					if (groupItem == null)
						continue;

					Expander expander = (Expander)VisualUtil.GetDescendantByType(groupItem, typeof(Expander));
					expander.IsExpanded = false;

					CheckBox checkBox = (CheckBox)VisualUtil.GetDescendantByType(expander, typeof(CheckBox));
					if (checkBox != null)
					{
						TicketData ticket = null;

						if (checkBox.DataContext != null)
						{
							// The group's DataContext holds the group rather than a TicketData, so
							// its non-public SeedItem property is read by reflection to get a
							// representative ticket. If this fails, the catch below skips the
							// group.
							ticket = (TicketData)checkBox.DataContext.GetType().GetProperty("SeedItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(checkBox.DataContext, null);
						}

						if (ticket != null)
						{
							if (mTicketActivationMsgs != null && mTicketActivationMsgs.Count > 0)
							{
								foreach (string sKey in mTicketActivationMsgs.Keys.Where(t => !string.IsNullOrEmpty(t)))
								{
									CMTools_ExternAPI.eTicketUpdate ticketUpdateType;
									if (!mTicketActivationMsgs.TryGetValue(sKey, out ticketUpdateType))
										continue;

									if (sKey != ticket.TicketID)
										continue;

									if (ticketUpdateType != CMTools_ExternAPI.eTicketUpdate.UpdateSuccessLess &&
										ticketUpdateType != CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderLic &&
										ticketUpdateType != CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderMai)
										continue;

									expander.IsExpanded = true;
									if (ticketUpdateType == CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderLic ||
										ticketUpdateType == CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderMai)
									{
										checkBox.IsChecked = true;
										// Sets the model flag as well as the checkbox, so
										// CurrentCheckedTickets sees the ticket as checked.
										ticket.Checked = true;
									}
								}
							}

							switch (ticket.TicketUpdate)
							{
							case CMTools_ExternAPI.eTicketUpdate.ToInit:
								checkBox.Foreground = Globals.GetInstance().Color_Info;
								break;
							case CMTools_ExternAPI.eTicketUpdate.UpdateSuccessLess:
							case CMTools_ExternAPI.eTicketUpdate.UpdateSuccess:
								checkBox.Foreground = Globals.GetInstance().Color_Success;
								break;
							case CMTools_ExternAPI.eTicketUpdate.Error:
								checkBox.Foreground = Globals.GetInstance().Color_Error;
								break;
							case CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderLic:
							case CMTools_ExternAPI.eTicketUpdate.WaitForReturnOrderMai:
								checkBox.Foreground = Globals.GetInstance().Color_Warning;
								break;
							default:
								checkBox.Foreground = Globals.GetInstance().Color_Default;
								break;
							}
						}
					}
				}
				catch
				{ }
			}
		}

		/// <summary>
		/// Only changes to Checked affect the buttons.
		/// </summary>
		private void TicketData_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Checked")
				ReactToCheckedTickets();
		}

		/// <summary>
		/// Enables order and return when at least one ticket is checked, and disables them
		/// otherwise.
		/// </summary>
		private void ReactToCheckedTickets()
		{
			List<string> tickets = CurrentCheckedTickets;

			if (mOrderButton != null)
				mOrderButton.IsEnabled = tickets != null && tickets.Count > 0;
			mReturnButton.IsEnabled = tickets != null && tickets.Count > 0;
		}

		/// <summary>
		/// Opens the feature map dialog, owned by the main window, when a FeatureMap or
		/// DisplayFeatureMap cell of a ticket row is edited.
		/// </summary>
		private void ListView_CellEdit(object modelObj, string propName)
		{
			if (modelObj != null && !string.IsNullOrEmpty(propName))
			{
				TicketData ticket = modelObj as TicketData;
				if (ticket != null)
				{
					if (propName == "FeatureMap" || propName == "DisplayFeatureMap")
					{
						FeatureMapWindow ftmWnd = new FeatureMapWindow(ticket);
						ftmWnd.ShowDialog(Globals.GetInstance().GetMainAppWindow());
					}
				}
			}
		}
		#endregion

		#region Button
		#region Button Processes
		/// <summary>
		/// Is false when no OrderConfig instance exists.
		/// </summary>
		private bool ShowOrderProcess { get { return OrderConfig.GetInstance()?.ShowOrderProcess ?? false;  } }
		/// <summary>
		/// Requires a serial and a registration check. Only the NothingRequired result starts the
		/// order, passing the checked ticket IDs and the CRM data for the dongle. Every other
		/// result is reported in the status bar, and an error result prefers the server's own text
		/// when it has one.
		/// </summary>
		private void OrderProcess()
		{
			string dongle = string.Empty;
			if (SelectedDongle != null)
				dongle = SelectedDongle.Serial;
			if (string.IsNullOrEmpty(dongle))
			{
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty."), Globals.GetInstance().Color_Error);
				return;
			}

			string errorStrOut;
			RegRequestResult regResult = UserRegistration.RegistrationRequest_UpdateDongle(dongle, out errorStrOut);
			switch (regResult)
			{
			case RegRequestResult.NothingRequired:
				renveDor.DataHandling.OrderConfig.GetInstance()?.CallOrderProcess(dongle, CurrentCheckedTickets, DataHandling.UserRegistration.GetCRMData(dongle));
				break;
			case RegRequestResult.RegistrationNeeded:
				ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_RegNeededUpdate", "User registration is missing - Update of licenses is not possible."), Globals.GetInstance().Color_Error);
				break;
			case RegRequestResult.VerificationNeeded:
				ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_VerifyNeededUpdate", "User registration is available but verification is missing - Update of licenses is not possible."), Globals.GetInstance().Color_Error);
				break;
			case RegRequestResult.Error_Input:
			case RegRequestResult.Error_Consistency:
			case RegRequestResult.Error_Server:
			case RegRequestResult.Error_XMLResult:
			case RegRequestResult.Error_RemoteCall:
			case RegRequestResult.Error_Unknown:
				ContentPageLicensesStatusBar.SetContent(!string.IsNullOrEmpty(errorStrOut) ? errorStrOut : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."), Globals.GetInstance().Color_Error);
				break;
			}
		}

		/// <summary>
		/// Resets the buttons, then checks registration. On NothingRequired, the list refresh
		/// happens in UpdateDongle's completion handler. On any other result, the list is refreshed
		/// here at once, keeping any pending states.
		/// </summary>
		private void UpdateProcess()
		{
			InitDefaults();

			string dongle = string.Empty;
			if (SelectedDongle != null)
				dongle = SelectedDongle.Serial;
			if (string.IsNullOrEmpty(dongle))
			{
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty."), Globals.GetInstance().Color_Error);
				return;
			}

			string errorStrOut;
			RegRequestResult regResult = UserRegistration.RegistrationRequest_UpdateDongle(dongle, out errorStrOut);
			switch(regResult)
			{
			case RegRequestResult.NothingRequired:
				UpdateDongle(dongle);
				break;
			case RegRequestResult.RegistrationNeeded:
				ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_RegNeededUpdate", "User registration is missing - Update of licenses is not possible."), Globals.GetInstance().Color_Error);
				break;
			case RegRequestResult.VerificationNeeded:
				ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_VerifyNeededUpdate", "User registration is available but verification is missing - Update of licenses is not possible."), Globals.GetInstance().Color_Error);
				break;
			case RegRequestResult.Error_Input:
			case RegRequestResult.Error_Consistency:
			case RegRequestResult.Error_Server:
			case RegRequestResult.Error_XMLResult:
			case RegRequestResult.Error_RemoteCall:
			case RegRequestResult.Error_Unknown:
				ContentPageLicensesStatusBar.SetContent(!string.IsNullOrEmpty(errorStrOut) ? errorStrOut : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."), Globals.GetInstance().Color_Error);
				break;
			}

			if (regResult != RegRequestResult.NothingRequired)
			{
				UpdateView(false);
				SetListViewUpdateGroupStyle();
			}
		}

		/// <summary>
		/// Needs at least one ticket shown. It drops the previous update results, refuses dongles
		/// that hold licences with empty ticket IDs, and then runs the dongle update on a worker.
		/// The empty-ID check throws into the catch below, which reports the message and refreshes
		/// the list.
		/// </summary>
		private void UpdateDongle(string dongle)
		{
			List<string> tickets = CurrentTickets;
			if (tickets == null || tickets.Count == 0)
			{
				ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_NoContent", "No content available for update."), Globals.GetInstance().Color_Error);
				return;
			}

			if (mTicketUpdateMsgs != null)
				mTicketUpdateMsgs.Clear();
			mTicketUpdateMsgs = null;

			CommonMessage ret = null;
			try
			{
				bool bContainsEmptyTicketID;
				CMTools_ExternAPI.ContainsEmptyTicketID(dongle, out bContainsEmptyTicketID);
				if (bContainsEmptyTicketID)
				{
					// Creates this message with code 101 only to carry its text into the exception
					// thrown next.
					ret = new CommonMessage(101, MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."), "UpdateDongle");
					throw new System.Exception(ret.Text);
				}

				Dictionary<string, CMTools_ExternAPI.eTicketUpdate> ticketUpdateMsgs = null;
				if (mUpdateDongle != null)
					mUpdateDongle.Dispose();
				mUpdateDongle = new WaitForProcess(Globals.GetInstance().MainPage);
				// The worker assigns the captured locals ret and ticketUpdateMsgs. The completion
				// handler reads them once the worker has finished.
				mUpdateDongle.DoWork += new System.ComponentModel.DoWorkEventHandler((e, ret2) =>
				{
					Globals.GetInstance()?.PerformTimeUpdateOnce();
					ret = CMTools_ExternAPI.UpdateDongle(dongle, out ticketUpdateMsgs);
				});
				mUpdateDongle.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler((e, ret2) =>
				{
					// Stored before the refresh below, so CurrentTicketData can tag each ticket
					// with its update result and the groups get coloured.
					mTicketUpdateMsgs = ticketUpdateMsgs;

					if (ret != null)
					{
						// Each handled code maps to its own status text. Codes 101 and 404 show
						// the message's own type and text. Any other code resets the status bar.
						switch(ret.Code)
						{
						case 0:
							CyteRelItem.CheckBaseProductMapping();
							ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_UpdateDongle_Success", "Update successful."), Globals.GetInstance().Color_Success);
							break;
						case 1:
							LocString errDongleID = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", string.Format("Dongle number '[dongle]' is invalid."));
							errDongleID.InsertParameter("dongle", dongle);
							ContentPageLicensesStatusBar.SetContent(errDongleID.GetString(), Globals.GetInstance().Color_Error);
							break;
						case 2:
							ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_UpdateDongle_FailedReadTickets", "Failed to read tickets from dongle."), Globals.GetInstance().Color_Error);
							break;
						case 3:
							ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_UpdateDongle_FailedDongleContext", "Failed to get dongle context."), Globals.GetInstance().Color_Error);
							break;
						case 6:
							ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."), Globals.GetInstance().Color_Error);
							break;
						case 101:
						case 404:
							ContentPageLicensesStatusBar.SetContent(ret.Type + ": " + ret.Text, Globals.GetInstance().Color_Error);
							break;
						default:
							ContentPageLicensesStatusBar.InitDefaults();
							break;
						}
					}

					UpdateView(false);
					SetListViewUpdateGroupStyle();
				});
				mUpdateDongle.StartWorker();
			}
			catch(Exception ex)
			{
				ContentPageLicensesStatusBar.SetContent(ex.Message, Globals.GetInstance().Color_Error);
				UpdateView(false);
				SetListViewUpdateGroupStyle();
			}
		}

		/// <summary>
		/// Asks for confirmation, listing each checked ticket ID on its own line, and continues
		/// only on Yes. The worker then makes a registration return request and a dongle return for
		/// each ticket, and records both results under the ticket ID. With no ticket checked, it
		/// reports an error and reloads the list.
		/// </summary>
		private void ReturnTicket()
		{
			ContentPageLicensesStatusBar.InitDefaults();

			List<string> ticketsToReturn = CurrentCheckedTickets;
			if (ticketsToReturn != null && ticketsToReturn.Count > 0)
			{
				LocString question = new LocString("LicCenter_LicContent_ReturnTicket_Question", "The licenses of the following tickets will be returned to the SYLENIX! - Server. Are you sure?[tickets]");
				System.Text.StringBuilder sBuilderTickets = new System.Text.StringBuilder();
				foreach(string ticket in ticketsToReturn.Where(t => !string.IsNullOrEmpty(t)))
				{
					sBuilderTickets.Append("\n");
					sBuilderTickets.Append(ticket);
				}
				question.InsertParameter("tickets", sBuilderTickets.ToString());
				if (CustomMessageBox.ShowMessageBox(question.GetString(), Globals.GetInstance().TranslatedAppName, InformationBoxButtons.YesNo, InformationBoxIcon.Warning) != InformationBoxResult.Yes)
					return;

				string serial = string.Empty;
				if (SelectedDongle != null)
					serial = SelectedDongle.Serial;

				System.Text.StringBuilder strBuilderOutput = new System.Text.StringBuilder();
				SolidColorBrush colorOut = Globals.GetInstance().Color_Default;

				bool cancelProcess = false;
				Dictionary<string, string> errorOutMap = new Dictionary<string, string>();
				Dictionary<string, CommonMessage> commonMessageMap = new Dictionary<string, CommonMessage>();
				if (mReturnTicket != null)
					mReturnTicket.Dispose();
				mReturnTicket = new WaitForProcess(Globals.GetInstance().MainPage);
				mReturnTicket.DoWork += new System.ComponentModel.DoWorkEventHandler((e, ret) =>
				{
					Globals.GetInstance()?.PerformTimeUpdateOnce();

					foreach (string ticketToReturn in ticketsToReturn.Where(t => !string.IsNullOrEmpty(t)))
					{
						string errorOut;
						UserRegistration.RegistrationRequest_ReturnTicket(ticketToReturn, false, out errorOut);
						// Add throws on a duplicate key. The IDs are unique because
						// CurrentCheckedTickets removes duplicates.
						errorOutMap.Add(ticketToReturn, errorOut);

						CommonMessage commonMsg = CMTools_ExternAPI.ReturnTicket(ticketToReturn, serial);
						commonMessageMap.Add(ticketToReturn, commonMsg);
					}
				});
				// Turns each ticket's result into one status line. The colour is set by whichever
				// ticket is processed last. For example, a success followed by a code 4 failure
				// shows both lines in the error colour. Codes 101 and 404 stop the loop, so any
				// later tickets get no line.
				mReturnTicket.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler((e, ret) =>
				{
					foreach (string ticketKey in errorOutMap.Keys.Where(t => !string.IsNullOrEmpty(t)))
					{
						string errorOutValue;
						CommonMessage commonMsgValue;
						if (errorOutMap.TryGetValue(ticketKey, out errorOutValue) && commonMessageMap.TryGetValue(ticketKey, out commonMsgValue))
						{
							if (commonMsgValue != null)
							{
								// A return that did not report code 0 also sends a registration
								// request to set the dongle info for that ticket and serial.
								if (commonMsgValue.Code != 0)
								{
									UserRegistration.RegistrationRequest_SetDongleInfo(ticketKey, serial, out errorOutValue);
								}

								switch (commonMsgValue.Code)
								{
								case 0:
									CyteRelItem.CheckBaseProductMapping();
									LocString retval = new LocString("LicCenter_LicContent_ReturnTicket_Success", string.Format("Return of ticket '[ticket]' was successful.", ticketKey));
									retval.InsertParameter("ticket", ticketKey);
									strBuilderOutput.AppendLine(retval.GetString());
									colorOut = Globals.GetInstance().Color_Success;
									break;
								case 1:
									LocString errDongleID = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", string.Format("Dongle number '[dongle]' is invalid.", serial));
									errDongleID.InsertParameter("dongle", serial);
									strBuilderOutput.AppendLine(errDongleID.GetString());
									colorOut = Globals.GetInstance().Color_Error;
									break;
								case 2:
									LocString errTicketID = new LocString("LicCenter_AddTicket_Search_TicketIDInvalid", string.Format("Ticket id '[ticket]' is invalid.", ticketKey));
									errTicketID.InsertParameter("ticket", ticketKey);
									strBuilderOutput.AppendLine(errTicketID.GetString());
									colorOut = Globals.GetInstance().Color_Error;
									break;
								case 3:
									LocString errFailedContext = new LocString("LicCenter_LicContent_ReturnTicket_FailedUpdateContext", string.Format("Could not retrieve update context for '[ticket]'.", ticketKey));
									errFailedContext.InsertParameter("ticket", ticketKey);
									strBuilderOutput.AppendLine(errFailedContext.GetString());
									if (!string.IsNullOrEmpty(commonMsgValue.Text))
										strBuilderOutput.AppendLine(commonMsgValue.Text);
									colorOut = Globals.GetInstance().Color_Error;
									break;
								case 4:
									LocString errFailed = new LocString("LicCenter_LicContent_ReturnTicket_Error", string.Format("Failed to return ticket '[ticket]'.", ticketKey));
									errFailed.InsertParameter("ticket", ticketKey);
									strBuilderOutput.AppendLine(errFailed.GetString());
									if (!string.IsNullOrEmpty(commonMsgValue.Text))
										strBuilderOutput.AppendLine(commonMsgValue.Text);
									colorOut = Globals.GetInstance().Color_Error;
									break;
								case 101:
									strBuilderOutput.Append(commonMsgValue.Type + ": " + commonMsgValue.Text);
									colorOut = Globals.GetInstance().Color_Error;
									cancelProcess = true;
									break;
								case 404:
									strBuilderOutput.Append(commonMsgValue.Type + ": " + commonMsgValue.Text);
									colorOut = Globals.GetInstance().Color_Error;
									cancelProcess = true;
									break;
								default:
									if (!string.IsNullOrEmpty(commonMsgValue.Text))
										strBuilderOutput.AppendLine(commonMsgValue.Text);
									else
										strBuilderOutput.AppendLine("");
									colorOut = Brushes.Black;
									break;
								}
								if (cancelProcess)
									break;
							}
						}
					}

					// AppendLine ends each line with a carriage return and line feed. Those two
					// characters are trimmed from the end so the status bar shows no trailing
					// empty line.
					string output = strBuilderOutput.ToString();
					if (!string.IsNullOrEmpty(output))
					{
						if (output[output.Length - 1] == '\n')
							output = output.Remove(output.Length - 1);
						if (output[output.Length - 1] == '\r')
							output = output.Remove(output.Length - 1);
					}

					ContentPageLicensesStatusBar.SetContent(output, colorOut);
					// Reloads with both state dictionaries cleared, so the list shows the dongle's
					// contents after the return.
					UpdateView(true);
				});
				mReturnTicket.StartWorker();
			}
			else
			{
				this.ContentPageLicensesStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketSelection", "No tickets selected."), Globals.GetInstance().Color_Error);
				UpdateView(true);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Stored in the user action recordings as an integer, with a default of 14. The setter's
		/// cast truncates the value, so 7.9 is stored as 7. Each shown ticket is then told to raise
		/// its expiration-date change.
		/// </summary>
		public decimal ExpWarnDays
		{
			get
			{
				return UserActionRecordings.GetAsInt("expWarnDays", 14);
			}
			set
			{
				UserActionRecordings.SetFromInt("expWarnDays", (int)value);
				if (LicenseCollection == null)
					return;
				foreach (TicketData ticket in LicenseCollection)
					ticket.RaiseExpirationDateChanged();
			}
		}

		#region User action recordings
		/// <summary>
		/// Sorting by col_code ascending must succeed before the saved list view state is restored
		/// under the key contticketlicenses.
		/// </summary>
		public void InitUserActionRecordings(bool firstInit)
		{
			if (!mWasListViewInitSuccessful)
			{
				mWasListViewInitSuccessful = ContentPageLicensesCheckableListView.SetSorting("col_code", System.ComponentModel.ListSortDirection.Ascending);
				if (mWasListViewInitSuccessful)
					UserActionRecordings.InitListViewState("contticketlicenses", ContentPageLicensesCheckableListView);
			}
		}
		/// <summary>
		/// Hands the list view's state to UserActionRecordings under the same key that
		/// InitUserActionRecordings used.
		/// </summary>
		public void ReleaseUserActionRecordings()
		{
			UserActionRecordings.ReleaseListViewState("contticketlicenses", ContentPageLicensesCheckableListView);
		}
		#endregion
	}
}
