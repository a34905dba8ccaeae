/*
 * Lists the dongle serials found on this machine and, when LAN search is configured, on a network
 * server, each as a DongleInfo with its version and a local flag. Local serials are added before
 * network ones, so the auto-selected first entry is a local dongle whenever one is present. A
 * refresh button rebuilds the list, and a blink button, enabled only for a local selection, makes
 * the selected dongle flash. Each selection change updates that button and raises
 * DongleSelectionChangedEvent with the current DongleInfo or null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using zalviNor.Utilities;
using renveDor.DataHandling;
using zalviNor.Controls.UserControls;
using Sylenix.Utils;
using CodeMeterTools;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaktionslogik für DongleBar.xaml
	/// </summary>
	public sealed partial class DongleBar : UserControl
	{
		#region Constructor

		public DongleBar()
		{
			InitializeComponent();
			// Buttons are created first because InitializeSerialCB sets mBlinkButton.IsEnabled.
			InitializeButtons();
			InitializeSerialCB();
		}
		#endregion

		#region Private Members
		CommandButton mRefreshButton;
		CommandButton mBlinkButton;
		#endregion

		#region Helpers

		private void InitializeButtons()
		{
			// add refresh button for update purposes, if the plugged dongle has changed
			mRefreshButton = new CommandButton(new LocString("General_Update", "Update"), new LocString("General_Update", "Update"), new LocString("LicCenter_DongleBar_Refresh_Description", "Refresh dongle list."), "reset_24", (Style)FindResource("LightGreyButtonStyle"))
			{
				ButtonTextVisible = false,
				Width = 24,
				Height = 24,
				ImageWidth = 20,
				ImageHeight = 20,
				Margin = new Thickness(1),
			};
			// Overrides the height of 24 set in the initializer with the shared image row height;
			// the blink button does the same.
			mRefreshButton.Height = Globals.GetInstance().Size_ImageRowHeight;
			mRefreshButton.Click += new RoutedEventHandler(refreshButton_Click);
			DongleBarGrid.Children.Add(mRefreshButton);
			Grid.SetColumn(mRefreshButton, 2);
			
			// add blink button for dongle detection
			mBlinkButton = new CommandButton(new LocString("LicCenter_DongleBar_Flash_Caption", "Dongle flash"), new LocString("LicCenter_DongleBar_Flash_Caption", "Dongle flash"), new LocString("LicCenter_DongleBar_Flash_Description", "Perform flashing of selected dongle."),
															 "blink_24", (Style)FindResource("LightGreyButtonStyle"))
			{
				ButtonTextVisible = false,
				Width = 24,
				Height = 24,
				ImageWidth = 20,
				ImageHeight = 20,
				Margin = new Thickness(1),
			};
			mBlinkButton.Height = Globals.GetInstance().Size_ImageRowHeight;
			mBlinkButton.Click += new RoutedEventHandler(blinkButton_Click);
			DongleBarGrid.Children.Add(mBlinkButton);
			Grid.SetColumn(mBlinkButton, 3);
		}

		/// <summary>
		/// Rebuilds the whole list, so refresh and UpdateSerials discard the previous entries and
		/// the previous selection.
		/// </summary>
		private void InitializeSerialCB()
		{
			DongleBarSerialComboBox.Items.Clear();

			bool networkSearch;
			string server;
			// Network search flag and server name decide whether the dongle API also looks for
			// network serials and where it reads their versions.
			Globals.GetInstance().GetLanProperties(out networkSearch, out server);

			string[] localSerials;
			string[] networkSerials;

			CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(networkSearch, server, out localSerials, out networkSerials);

			if (localSerials != null && localSerials.Length > 0)
			{
				foreach (string localSerial in localSerials)
				{
					if (!String.IsNullOrEmpty(localSerial))
					{
						// If the version cannot be read the entry shows "0"; otherwise major and
						// minor are joined, e.g. 3 and 10 give "3.10".
						string versionString = "0";
						
						byte majorVersion = 0;
						byte minorVersion = 0;
						if (CMTools_FM.ReadBoxVersion(localSerial, ref majorVersion, ref minorVersion))
							versionString = String.Format("{0}.{1}", majorVersion, minorVersion);

						DongleBarSerialComboBox.Items.Add(new DongleInfo(localSerial, versionString, true));
					}
				}
			}

			if (networkSerials != null && networkSerials.Length > 0)
			{
				foreach (string networkSerial in networkSerials)
				{
					if (!String.IsNullOrEmpty(networkSerial))
					{
						string versionString = "0";

						byte majorVersion = 0;
						byte minorVersion = 0;
						// Network versions are read through the same server that was used for the
						// search.
						if (CMTools_FM.ReadBoxVersion_Network(networkSerial, server, ref majorVersion, ref minorVersion))
							versionString = String.Format("{0}.{1}", majorVersion, minorVersion);

						DongleBarSerialComboBox.Items.Add(new DongleInfo(networkSerial, versionString, false));
					}
				}
			}

			if (DongleBarSerialComboBox.Items.Count > 0)
			{
				// first entry is available and auto selected preferred to network license
				DongleBarSerialComboBox.SelectedItem = DongleBarSerialComboBox.Items[0];
			}

			// determine blink button state while initialization
			DongleInfo selectedDongle = SelectedDongle;
			// Disabled when the list is empty, since SelectedDongle then returns null.
			mBlinkButton.IsEnabled = (selectedDongle != null && selectedDongle.IsLocal);
		}

		public void UpdateSerials()
		{
			InitializeSerialCB();
		}

		#endregion

		#region Button Actions

		private void refreshButton_Click(object sender, RoutedEventArgs e)
		{
			InitializeSerialCB();
		}

		private void blinkButton_Click(object sender, RoutedEventArgs e)
		{
			DongleInfo selectedDongle = SelectedDongle;
			// Blinking is only attempted for a local dongle with a non-empty serial, matching the
			// button's enabled rule.
			if (selectedDongle != null && !String.IsNullOrEmpty(selectedDongle.Serial) && selectedDongle.IsLocal)
			{
				CMTools_ExternAPI.PerformDongleBlink(selectedDongle.Serial);
			}
		}

		#endregion

		#region Events

		public delegate void DongleSelectionChangedHandler(DongleInfo dInfo);
		public event DongleSelectionChangedHandler DongleSelectionChangedEvent;

		private void DongleBarSerialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			DongleInfo selectedDongle = SelectedDongle;
			mBlinkButton.IsEnabled = (selectedDongle != null && selectedDongle.IsLocal);

			if (DongleSelectionChangedEvent != null)
				DongleSelectionChangedEvent(this.SelectedDongle);
		}
		#endregion

		#region Properties

		public DongleInfo SelectedDongle
		{
			get
			{
				// Returns null when nothing is selected or the selected item is not a DongleInfo.
				if (DongleBarSerialComboBox != null && DongleBarSerialComboBox.SelectedItem != null)
				{
					DongleInfo currentDongle = DongleBarSerialComboBox.SelectedItem as DongleInfo;
					if (currentDongle != null)
						return currentDongle;
				}
				return null;
			}
		}

		#endregion

	}
}
