/*
 * Lets the user pick a dongle from those connected locally or reachable over the LAN, and offers
 * buttons to refresh the list and flash the selected dongle. Scanning fills a combo box with
 * DongleInfo entries that carry each serial, its version and whether it is local, then selects the
 * first entry. Each selection change recalculates whether flashing is allowed, which only local
 * dongles permit, and raises DongleSelectionChangedEvent. The buttons are created in code before
 * the first scan, because the scan and the selection handler both set the flash button's state.
 */
using CodeMeterTools;
using Sylenix.Utils;
using renveDor.DataHandling;
using zalviNor.Controls.UserControls;
using InfoBox;
using System.Windows;
using System.Windows.Controls;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaction logic for DongleBar.xaml
	/// </summary>
	public sealed partial class DongleBar : UserControl
	{
		#region Delegates

		public delegate void DongleSelectionChangedHandler(DongleInfo dInfo);

		#endregion

		#region Events

		/// <summary>
		/// Raised with the current SelectedDongle, which can be null.
		/// </summary>
		public event DongleSelectionChangedHandler DongleSelectionChangedEvent;
		#endregion Events

		#region Constructor

		public DongleBar()
		{
			InitializeComponent();
			// The ViewModel property returns this object by casting DataContext back to
			// DongleViewModel.
			DataContext = new DongleViewModel();
			InitializeButtons();
			InitializeSerialCB();
		}
		#endregion Constructor

		#region Private Members

		private CommandButton mRefreshButton;
		private CommandButton mBlinkButton;
		#endregion Private Members

		#region Properties

		public DongleViewModel ViewModel
		{
			get { return (DataContext as DongleViewModel); }
		}
		#endregion Properties

		#region Private Methods

		/// <summary>
		/// Both buttons use the CircleButtonStyle resource, show only their 24-pixel icon, and are
		/// placed in grid columns 2 and 3.
		/// </summary>
		private void InitializeButtons()
		{
			mRefreshButton = new CommandButton(
				new LocString("General_Update", "Update"),
				new LocString("General_Update", "Update"),
				new LocString("LicCenter_DongleBar_Refresh_Description", "Refresh dongle list."),
				"reset_24",
				FindResource("CircleButtonStyle") as Style)
			{
				ButtonTextVisible = false,
				Width = 40,
				Height = 40,
				ImageWidth = 24,
				ImageHeight = 24,
				Margin = new Thickness(30, 1, 1, 1)
			};
			mRefreshButton.Click += refreshButton_Click;
			DongleBarGrid.Children.Add(mRefreshButton);
			Grid.SetColumn(mRefreshButton, 2);

			mBlinkButton = new CommandButton(
				new LocString("LicCenter_DongleBar_Flash_Caption", "Dongle flash"),
				new LocString("LicCenter_DongleBar_Flash_Caption", "Dongle flash"),
				new LocString("LicCenter_DongleBar_Flash_Description", "Perform flashing of selected dongle."),
				"blink_24",
				FindResource("CircleButtonStyle") as Style)
			{
				ButtonTextVisible = false,
				Width = 40,
				Height = 40,
				ImageWidth = 24,
				ImageHeight = 24,
				Margin = new Thickness(19, 1, 8, 1)
			};
			mBlinkButton.Click += blinkButton_Click;
			DongleBarGrid.Children.Add(mBlinkButton);
			Grid.SetColumn(mBlinkButton, 3);
		}

		private void InitializeSerialCB()
		{
			DongleBarSerialComboBox.Items.Clear();
			bool dye_lan;
			string dyen_lan_pwd;
			// The LAN flag and password from Globals are used both for the serial scan and for the
			// network version reads below.
			Globals.GetInstance().GetLanProperties(out dye_lan, out dyen_lan_pwd);
			CodeMeterTools.CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(dye_lan, dyen_lan_pwd,
				out string[] localSerials, out string[] lanSerials);
			if ((localSerials != null) && (localSerials.Length > 0))
			{
				foreach (string serial in localSerials)
				{
					if (!string.IsNullOrEmpty(serial))
					{
						// Stays "0" when the version cannot be read; otherwise, for example, major
						// 2 and minor 10 give "2.10".
						string version = "0";
						if (CMTools_FM.ReadBoxVersion(serial, out byte major, out byte minor))
						{
							version = string.Format("{0}.{1}", major, minor);
						}
						DongleBarSerialComboBox.Items.Add(new DongleInfo(serial, version, true));
					}
				}
			}
			if ((lanSerials != null) && (lanSerials.Length > 0))
			{
				foreach (string serial in lanSerials)
				{
					if (!string.IsNullOrEmpty(serial))
					{
						string version = "0";
						if (CMTools_FM.ReadBoxVersion_Network(serial, dyen_lan_pwd, out byte major, out byte minor))
						{
							version = string.Format("{0}.{1}", major, minor);
						}
						// LAN dongles are marked as not local, which keeps the flash button
						// disabled for them.
						DongleBarSerialComboBox.Items.Add(new DongleInfo(serial, version, false));
					}
				}
			}

			// Local dongles are added first, so the first local dongle is preselected whenever any
			// are found.
			if (DongleBarSerialComboBox.Items.Count > 0)
			{
				DongleBarSerialComboBox.SelectedItem = DongleBarSerialComboBox.Items[0];
			}

			DongleInfo sel_dongle = SelectedDongle;
			// Set here as well because an empty list has no selection to trigger the
			// SelectionChanged handler.
			mBlinkButton.IsEnabled = ((sel_dongle != null) && (sel_dongle.IsLocal == true));
		}
		#endregion Private Methods

		#region Public Methods

		/// <summary>
		/// Null when the combo box is missing, nothing is selected or the selected item is not a
		/// DongleInfo.
		/// </summary>
		public DongleInfo SelectedDongle
		{
			get
			{
				if ((DongleBarSerialComboBox != null) && (DongleBarSerialComboBox.SelectedItem != null))
				{
					DongleInfo res = (DongleBarSerialComboBox.SelectedItem as DongleInfo);
					if (res != null)
					{
						return (res);
					}
				}
				return (null);
			}
		}

		/// <summary>
		/// Rescans from scratch, just like the refresh button.
		/// </summary>
		public void UpdateSerials()
		{
			InitializeSerialCB();
		}

		#endregion Public Methods

		#region UI Event Handlers

		private void refreshButton_Click(object sender, RoutedEventArgs e)
		{
			InitializeSerialCB();
		}
		private void blinkButton_Click(object sender, RoutedEventArgs e)
		{
			DongleInfo sel_dongle = SelectedDongle;
			// Flashing is only attempted for a local dongle with a non-empty serial, matching the
			// rule that enables the button.
			if ((sel_dongle != null) &&
				(string.IsNullOrEmpty(sel_dongle.Serial) == false) &&
				(sel_dongle.IsLocal == true))
			{
				CMTools_ExternAPI.PerformDongleBlink(sel_dongle.Serial);
			}
		}

		private void DongleBarSerialComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			DongleInfo sel_dongle = SelectedDongle;
			mBlinkButton.IsEnabled = ((sel_dongle != null) && (sel_dongle.IsLocal == true));
			if (DongleSelectionChangedEvent != null)
			{
				// SelectedDongle is read again here and can be null, for example after the list
				// has been cleared.
				DongleSelectionChangedEvent(SelectedDongle);
			}
		}
		#endregion UI Event Handlers
	}
}
