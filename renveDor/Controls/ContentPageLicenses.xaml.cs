/*
 * Declares the dependency properties that the XAML binds to, the fields shared with the page's
 * other part, and the properties that read the dongle. Setting SelectedTicket refills
 * LicenseCollection and the license count text through its change callback. CurrentTicketData
 * reads every license from the dongle on each get and attaches any stored update or activation
 * status, and UpdateView builds the ticket list from it. OnClose removes the handlers attached by
 * the constructor and by OnSelectedTicketChanged.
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
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using eTicketUpdate = CodeMeterTools.CMTools_ExternAPI.eTicketUpdate;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaction logic for ContentPageLicenses.xaml
	/// </summary>
	public sealed partial class ContentPageLicenses : UserControl
	{
		/// <summary>
		/// Inherits makes the value visible to descendant elements through property inheritance;
		/// each change runs OnSelectedTicketChanged.
		/// </summary>
		public static readonly DependencyProperty SelectedTicketProperty = DependencyProperty.Register("SelectedTicket",
																				  typeof(TicketInfo),
																				  typeof(ContentPageLicenses),
																				  new FrameworkPropertyMetadata(null,
																								  FrameworkPropertyMetadataOptions.Inherits,
																								  OnSelectedTicketChanged));
		public static readonly DependencyProperty TicketsAvailableProperty = DependencyProperty.Register("TicketsAvailable",
																							typeof(bool),
																							typeof(ContentPageLicenses),
																							new FrameworkPropertyMetadata(false,
																								FrameworkPropertyMetadataOptions.Inherits));
		public static readonly DependencyProperty LicensesAvailableProperty = DependencyProperty.Register("LicensesAvailable",
																							typeof(bool),
																							typeof(ContentPageLicenses),
																							new FrameworkPropertyMetadata(false,
																								FrameworkPropertyMetadataOptions.Inherits));
		public static readonly DependencyProperty LicensesAvailableTextProperty = DependencyProperty.Register("LicensesAvailableText",
																							typeof(string),
																							typeof(ContentPageLicenses),
																							new FrameworkPropertyMetadata(string.Empty,
																								FrameworkPropertyMetadataOptions.Inherits));
		/// <summary>
		/// Typed bool? with a false default; only true counts as advanced, and each change runs
		/// OnIsAdvancedViewChanged to toggle columns.
		/// </summary>
		public static readonly DependencyProperty IsAdvancedViewProperty = DependencyProperty.Register("IsAdvancedView",
																							typeof(bool?),
																							typeof(ContentPageLicenses),
																							new FrameworkPropertyMetadata(false,
																								FrameworkPropertyMetadataOptions.Inherits,
																								OnIsAdvancedViewChanged));

		#region Control members

		private CommandButton mUpdateButton = null;
		private readonly DongleBar mDongleBar;
		/// <summary>
		/// Cleared after the first command-line pre-selection in UpdateView and never set again.
		/// </summary>
		private bool mIsFirstPreSelectTicket = true;
		/// <summary>
		/// Set by HandleProductContext so its layout handler is attached only once.
		/// </summary>
		private bool mIsProductContextHandled;

		// Callbacks
		WaitForProcess mUpdateDongle = null;
		/// <summary>
		/// Holds the current return worker so that a new return can dispose it first.
		/// </summary>
		WaitForProcess mReturnTicket = null;

		// Selnefen
		public TicketInfo SelectedTicket
		{
			get
			{
				return (TicketInfo)GetValue(SelectedTicketProperty);
			}
			set
			{
				SetValue(SelectedTicketProperty, value);
			}
		}
		/// <summary>
		/// Forwards the new value; it is null whenever the selection is cleared.
		/// </summary>
		private static void OnSelectedTicketChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
		{
			var cPage = (ContentPageLicenses)depObj;
			cPage?.OnSelectedTicketChanged(eventArgs.NewValue as TicketInfo);
		}
		/// <summary>
		/// Old handlers are removed before Clear so licenses that are no longer shown stop
		/// triggering ReactToCheckedTickets; removing with a new delegate works because delegates
		/// with the same target and method are equal.
		/// </summary>
		private void OnSelectedTicketChanged(TicketInfo selectedTicket)
		{
			// Clear license data
			if (this.LicenseCollection != null && this.LicenseCollection.Count > 0)
			{
				foreach (var t in this.LicenseCollection.Where(t => t != null))
				{
					t.PropertyChanged -= new PropertyChangedEventHandler(this.OnTicketData_PropertyChanged);
				}
				this.LicenseCollection.Clear();
			}

			// Create new license data
			if (selectedTicket != null && selectedTicket.Licenses != null)
			{
				foreach (var dataItem in selectedTicket.Licenses.Where(t => t != null))
				{
					dataItem.PropertyChanged += new PropertyChangedEventHandler(this.OnTicketData_PropertyChanged);
					this.LicenseCollection.Add(dataItem);
				}
			}

			// Data on licenses
			if (selectedTicket != null && selectedTicket.Licenses != null)
			{
				// The count is that of the ticket's Licenses list, including any null entries
				// skipped above; for a ticket with 3 licenses, "[count]" becomes 3, giving "3
				// licenses" in the default text.
				LocString licStr = new LocString("LicCenter_License_CountLics", "[count] licenses");
				licStr.InsertParameter("count", selectedTicket.Licenses.Count);
				this.LicensesAvailableText = licStr.GetString();
				this.LicensesAvailable = true;
			}
			else
			{
				this.LicensesAvailableText = string.Empty;
				this.LicensesAvailable = false;
			}
		}
		public bool TicketsAvailable
		{
			get
			{
				return (bool)GetValue(TicketsAvailableProperty);
			}
			set
			{
				SetValue(TicketsAvailableProperty, value);
			}
		}
		Dictionary<string, eTicketUpdate> mTicketUpdateMsgs = null;
		Dictionary<string, eTicketUpdate> mTicketActivationMsgs = null;
		/// <summary>
		/// The setter applies a dictionary to exactly one rebuild: it stores it, runs
		/// UpdateView(false), and then clears the caller's dictionary and drops it, so the getter
		/// returns null again afterwards.
		/// </summary>
		public Dictionary<string, eTicketUpdate> TicketActivationMsgs
		{
			get
			{
				return this.mTicketActivationMsgs;
			}
			set
			{
				this.mTicketActivationMsgs = value;
				// Update whole gui
				this.UpdateView(false);
				this.SetListViewUpdateGroupStyle();

				if (this.mTicketActivationMsgs != null)
				{
					this.mTicketActivationMsgs.Clear();
				}
				this.mTicketActivationMsgs = null;
			}
		}
		/// <summary>
		/// Reads the dongle on every get and returns a new list. It is empty when there is no
		/// serial, or when reading fails, in which case an error box is shown first. Each license
		/// gets a stored status if its ticket ID is a key in one of the status dictionaries.
		/// </summary>
		public List<TicketData> CurrentTicketData
		{
			get
			{
				var serial = string.Empty;
				if (this.SelectedDongle != null)
				{
					serial = this.SelectedDongle.Serial;
				}
				var currentMap = new List<TicketData>();
				if (!string.IsNullOrEmpty(serial))
				{
					try
					{
						// Get license server properties
						Globals.GetInstance().GetLanProperties(out var isLicenseServerActive, out var serverUri);
						var searchInLAN = isLicenseServerActive;
						// A local dongle is never searched in the LAN, whatever the license server
						// setting says.
						if (this.SelectedDongle != null && this.SelectedDongle.IsLocal)
						{
							searchInLAN = false;
						}
						CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, searchInLAN, serverUri, out List<UserLicenseInformation> licenses);
						if (licenses != null)
						{
							// Test mode: add copies of the licenses without ticket id
							if (CommandLineHandler.GetInstance().Test_NoTicketID)
							{
								var newLicenses = new List<UserLicenseInformation>();
								foreach (var l in licenses.Where(l => l != null))
								{
									var newData = new UserLicenseInformation()
									{
										TicketID = string.Empty,
										ProductCode = l.ProductCode,
										ProductItemReference = l.ProductItemReference,
										LicenseID = l.LicenseID,
										FeatureMap = l.FeatureMap,
										ProductName = l.ProductName,
										UnitCounter = l.UnitCounter,
										ExpirationTime = l.ExpirationTime,
										MaintenancePeriodStart = l.MaintenancePeriodStart,
										MaintenancePeriodEnd = l.MaintenancePeriodEnd,
										ActivationTime = l.ActivationTime,
										LicenseQuantity = l.LicenseQuantity,
									};
									newData.Data.AddRange(l.Data);
									newLicenses.Add(newData);
								}
								licenses.AddRange(newLicenses);
							}

							// Update GUI with license info
							foreach (var license in licenses.Where(l => l != null))
							{
								bool found = false;
								// Search/create visual tickets - Update message
								if (this.mTicketUpdateMsgs != null && this.mTicketUpdateMsgs.Count > 0)
								{
									foreach (var ticketID in this.mTicketUpdateMsgs.Keys.Where(t => !string.IsNullOrEmpty(t)))
									{
										if (ticketID == license.TicketID)
										{
											if (!this.mTicketUpdateMsgs.TryGetValue(ticketID, out var status))
											{
												break;
											}

											currentMap.Add(new TicketData(license, status));
											found = true;
											break;
										}
									}
								}
								// Search/create visual tickets - Activation message
								if (this.mTicketActivationMsgs != null && this.mTicketActivationMsgs.Count > 0)
								{
									foreach (var ticketID in this.mTicketActivationMsgs.Keys.Where(t => !string.IsNullOrEmpty(t)))
									{
										if (ticketID == license.TicketID)
										{
											if (!this.mTicketActivationMsgs.TryGetValue(ticketID, out var status))
											{
												break;
											}

											currentMap.Add(new TicketData(license, status));
											found = true;
											break;
										}
									}
								}
								if (!found)
								{
									currentMap.Add(new TicketData(license));
								}
							}
						}
					}
					catch (Exception ex)
					{
						CustomMessageBox.ShowMessageBox(ex.Message,
										new object[] {
								"renveDor",
								InformationBoxButtons.OK,
								InformationBoxIcon.Error,
							});
					}
				}

				return currentMap;
			}
		}
		/// <summary>
		/// Holds the distinct ticket IDs set by UpdateView; it is null until the first rebuild, and
		/// UpdateDongle reports "no content" for null or empty.
		/// </summary>
		public List<string> CurrentTickets
		{
			get;
			set;
		}
		/// <summary>
		/// Holds at most one entry, the selected ticket's ID.
		/// </summary>
		private List<string> CurrentCheckedTickets
		{
			get
			{
				var ret = new List<string>();
				if (this.SelectedTicket != null)
				{
					ret.Add(this.SelectedTicket.TicketID);
				}
				return ret;
			}
		}
		public bool LicensesAvailable
		{
			get
			{
				return (bool)GetValue(LicensesAvailableProperty);
			}
			set
			{
				SetValue(LicensesAvailableProperty, value);
			}
		}
		public string LicensesAvailableText
		{
			get
			{
				return (string)GetValue(LicensesAvailableTextProperty);
			}
			set
			{
				SetValue(LicensesAvailableTextProperty, value);
			}
		}
		public bool? IsAdvancedView
		{
			get
			{
				return (bool?)GetValue(IsAdvancedViewProperty);
			}
			set
			{
				SetValue(IsAdvancedViewProperty, value);
			}
		}
		private static void OnIsAdvancedViewChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
		{
			var cPage = (ContentPageLicenses)depObj;
			cPage?.OnIsAdvancedViewChanged((bool?)eventArgs.NewValue);
		}
		/// <summary>
		/// Shows the five advanced license columns only for true and hides them for false or null;
		/// nothing happens when the list's view is not a GridView.
		/// </summary>
		private void OnIsAdvancedViewChanged(bool? isAdvancedView)
		{
			// Licenses result list
			if (!(this.ContentPageLicensesListView.View is GridView gv))
			{
				return;
			}
			var showAdvancedCols = isAdvancedView == true;
			GridViewColumnVisibilityManager.ShowColumn(gv, "col_maindate", showAdvancedCols);
			GridViewColumnVisibilityManager.ShowColumn(gv, "col_epd0", showAdvancedCols);
			GridViewColumnVisibilityManager.ShowColumn(gv, "col_epd1", showAdvancedCols);
			GridViewColumnVisibilityManager.ShowColumn(gv, "col_permissions", showAdvancedCols);
			GridViewColumnVisibilityManager.ShowColumn(gv, "col_featuremap", showAdvancedCols);
			GridViewColumnVisibilityManager.UpdateListView(this.ContentPageLicensesListView);
			this.ContentPageLicensesListView.UpdateColumns();
		}
		private bool listViewInitSuccess;
		/// <summary>
		/// Sets the order column's visibility on every call. Sorting by code and restoring the
		/// saved list state under "contticketlicenses" are retried on each call until SetSorting
		/// succeeds once.
		/// </summary>
		public void InitUserActionRecordings(bool firstInit)
		{
			if (this.ContentPageTicketsListView.View is GridView gv)
			{
				GridViewColumnVisibilityManager.ShowColumn(gv, "col_order", this.ShowOrderProcess);
			}
			if (!this.listViewInitSuccess)
			{
				this.listViewInitSuccess = ContentPageLicensesListView.SetSorting("col_code", System.ComponentModel.ListSortDirection.Ascending);
				if (this.listViewInitSuccess)
				{
					zalviNor.Settings.UserActionRecordings.InitListViewState("contticketlicenses", this.ContentPageLicensesListView);
				}
			}
		}

		/// <summary>
		/// Releases the saved list state under the same key that InitUserActionRecordings restores.
		/// </summary>
		public void ReleaseUserActionRecordings()
		{
			zalviNor.Settings.UserActionRecordings.ReleaseListViewState("contticketlicenses", ContentPageLicensesListView);
		}
		/// <summary>
		/// Removes the handlers added by the constructor and by OnSelectedTicketChanged, including
		/// those on the static TicketInfo events.
		/// </summary>
		public void OnClose()
		{
			// Clear license data
			if (this.LicenseCollection != null)
			{
				foreach (var t in this.LicenseCollection.Where(t => t != null))
				{
					t.PropertyChanged -= new PropertyChangedEventHandler(this.OnTicketData_PropertyChanged);
				}
			}

			// Dispose local objects
			if (this.mUpdateButton != null)
			{
				this.mUpdateButton.Click -= new RoutedEventHandler(this.OnUpdate_Click);
			}

			if (this.mDongleBar != null)
			{
				this.mDongleBar.DongleSelectionChangedEvent -= new DongleBar.DongleSelectionChangedHandler(OnDongleSelectionChanged);
			}
			if (this.ContentPageLicensesListView != null)
			{
				this.ContentPageLicensesListView.CellEdit -= new CustomListView.CellEditHandler(OnLicenses_CellEdit);
			}

			// Dispose control/Events
			this.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(ContentPage_IsVisibleChanged);
			this.Loaded -= new RoutedEventHandler(ContentPage_Loaded);

			TicketInfo.ReturnTicketInfo -= new TicketInfo.TicketHandler(OnReturnTicketInfo);
			TicketInfo.OrderTicketInfo -= new TicketInfo.TicketHandler(OnOrderTicketInfo);
		}
		#endregion
	}
}
