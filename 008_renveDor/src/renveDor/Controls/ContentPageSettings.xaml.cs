/*
 * Builds the settings page: it fills the language, product, proxy, LAN and logging controls from
 * AppSettings when the page is created, and writes them back when SaveSettings is called. Proxy
 * host and port are kept in one "proxyurl" setting, so ConvertProxyAndPortToProxyUrl is shared by
 * ValidateSettings and SaveProxySettings, and LoadProxySettings splits the stored URL apart again.
 * Products are grouped by class and act like radio groups: CyteRelItem_PropertyChanged keeps one
 * checked item per class. The mPItem_PropertyChanged flag is set during loading so restoring saved
 * checks does not trigger that rule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics; // Needed for Process.Start
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Data;


using InfoBox;

using renveDor.Settings;
using renveDor.DataHandling;

using zalviNor.Controls.CustomControls;
using zalviNor.Controls.MahApps.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.DataBinding;
using zalviNor.Settings;
using zalviNor.Utilities;
using landaRex;

using Sylenix.Utils;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaktionslogik für ContentPageSettings.xaml
	/// </summary>
	public sealed partial class ContentPageSettings
	{
		private CommandButton mLogFolderButton;

		public ContentPageSettings()
		{
			InitializeComponent();

			// The page is its own binding source, so XAML bindings to LanguageCollection and
			// ProductCollection resolve against these properties; the Initialize calls run after
			// InitializeComponent because they use named controls.
			this.DataContext = this;

            InitializeButtons();
			InitializeLanguageList();
			InitializeBaseProductList();
			InitializeProxySettings();
			InitializeLANSettings();
			InitializeLoggingSettings();

			InitDefaults();

			ContentPageSettingsProductsCheckableListView.UseCopyContextMenu();
			Loaded += ContentPageSettings_Loaded;
		}

        /// <summary>
        /// Creates an icon-only button for opening the log folder and puts it in column 2 of the
        /// logging grid; the image is 4 units smaller than the square button so it fits inside it.
        /// </summary>
        private void InitializeButtons()
        {
            Style buttonstyle = (Style)FindResource("LightGreyButtonStyle");

            mLogFolderButton = new CommandButton(new LocString("General_Open", "Open"), new LocString("General_Open", "Open"), new LocString("Logging_OpenOutFolder", "Open log output folder"), "folder_24", buttonstyle);
            mLogFolderButton.ButtonTextVisible = false;
            mLogFolderButton.ImageDynamicSizing = false;
            mLogFolderButton.UseImageBackground = false;
            mLogFolderButton.Width = Globals.GetInstance().Size_ImageRowHeight;
            mLogFolderButton.Height = Globals.GetInstance().Size_ImageRowHeight;
            mLogFolderButton.ImageWidth = Globals.GetInstance().Size_ImageRowHeight - 4;
            mLogFolderButton.ImageHeight = Globals.GetInstance().Size_ImageRowHeight - 4;
            mLogFolderButton.Click += logFolderButton_Click;
            gridLogging.Children.Add(mLogFolderButton);
            Grid.SetColumn(mLogFolderButton, 2);
        }

		/// <summary>
		/// The language handler is attached here rather than in the constructor, so setting
		/// SelectedValue in InitializeLanguageList does not write the "language" setting back.
		/// </summary>
		private void ContentPageSettings_Loaded(object sender, RoutedEventArgs e)
		{
			if(ContentPageLanguageCombobox != null)
			{
				ContentPageLanguageCombobox.SelectionChanged += ContentPageLanguageCombobox_SelectionChanged;
			}

			// Style for list lines and headers
			ContentPageSettingsProductsCheckableListView.Style = Globals.GetInstance().GetResource("ListViewListTemplate") as Style;
			ContentPageSettingsProductsCheckableListView.ItemContainerStyle = Globals.GetInstance().GetResource("ListViewItemListContainerTemplate") as Style;
		}

		private void InitDefaults()
		{
		}




        /// <summary>
        /// Builds an http URL from the host in the proxy text box and the given port, returning
        /// false and leaving url empty on any failure. An empty port means 80. The port must read
        /// back exactly as typed, so "080", "+80" or "abc" are rejected (a failed parse gives 0,
        /// and "0" differs from "abc"). Ports outside 0–65535 make the UriBuilder throw. A host
        /// that yields an unparsable URL is caught by the Uri check.
        /// </summary>
        private bool ConvertProxyAndPortToProxyUrl(string proxy, string port, out string url)
        {
            url = "";
            string newurl = "";
            int iport = 80;

            if (!string.IsNullOrEmpty(port))
            {
                int.TryParse(port, out iport);
                if ((iport.ToString() != port) || (iport < 0))
                    return false;
            }

            UriBuilder u;
            try
            {
                u = new UriBuilder()
                {
                    Host = ContentPageSettingsProxyTextBox.Text,
                    Port = iport
                };
            }
            catch
            {
                return false;
            }
            newurl = u.ToString();

            // Test validity
            try
            {
                var theUri = new Uri(newurl);
            }
            catch
            {
                return false;
            }

            url = newurl;

            return true;
        }


        /// <summary>
        /// Uses a fixed port of 80 so the result depends on the proxy host text.
        /// </summary>
        private bool ValidateProxy()
        {
            string tmpstring;
            return (ConvertProxyAndPortToProxyUrl(ContentPageSettingsProxyTextBox.Text, "80", out tmpstring));
        }

        /// <summary>
        /// Runs the conversion with the port text box, so a port such as "8o" or "70000" fails
        /// here.
        /// </summary>
        private bool ValidatePort()
        {
            string tmpstring;
            return (ConvertProxyAndPortToProxyUrl("www.vendor.example", ContentPageSettingsProxyPortTextBox.Text, out tmpstring));
        }

        /// <summary>
        /// Only checks the proxy when it is enabled. The host is tested before the port. On the
        /// first failure it shows an error, focuses and selects the bad field, and returns false.
        /// An empty host gets its own message.
        /// </summary>
        public bool ValidateSettings()
        {
            if (checkBoxUseProxy.IsChecked == true)
            {
                if (!ValidateProxy())
                {
                    string tmpstring = ContentPageSettingsProxyTextBox.Text;
                    if (string.IsNullOrEmpty(tmpstring))
                    {
                        tmpstring = MultiLanguageUtil.TranslateStringID("Msg_ProxyEmpty", "Proxy must not be empty.");
                    }
                    else
                    {
                        tmpstring = MultiLanguageUtil.TranslateStringID("Msg_ProxyInvalid", "Invalid proxy") + ": " + tmpstring;
                    }

                    CustomMessageBox.ShowMessageBox(tmpstring, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                    ContentPageSettingsProxyTextBox.Focus();
                    ContentPageSettingsProxyTextBox.SelectAll();

                    return false;
                }

                if (!ValidatePort())
                {
                    CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_PortInvalid", "Invalid port") + ": " + ContentPageSettingsProxyPortTextBox.Text, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                    ContentPageSettingsProxyPortTextBox.Focus();
                    ContentPageSettingsProxyPortTextBox.SelectAll();

                    return false;
                }
            }

            return true;
        }

		/// <summary>
		/// Writes each settings group in turn. Each Save method does nothing when
		/// AppSettings.Instance is null.
		/// </summary>
		public void SaveSettings()
		{
			Logger l = new Logger("renveDor.Controls.ContentPageSettings.SaveSettings");
			l.Log_Info("Start save settings");
			l.Log_Debug("Save base product selection");
			SaveBaseProductSelection();
			l.Log_Debug("Save proxy settings");
			SaveProxySettings();
			l.Log_Debug("Save LAN settings");
			SaveLANSettings();
			l.Log_Debug("Save logging settings");
			SaveLoggingSettings();
		}





		private ObservableCollection<LanguageItem> mLanguageCollection = null;

		/// <summary>
		/// Built once on first access from the supported languages, skipping null entries. Later
		/// calls return the same collection.
		/// </summary>
		public ObservableCollection<LanguageItem> LanguageCollection
		{
			get
			{
				if (mLanguageCollection == null)
				{
					mLanguageCollection = new ObservableCollection<LanguageItem>();

					List<CultureUtil.Language> sortedlanguages = MultiLanguageUtil.GetSupportedLanguages();
					if (sortedlanguages != null)
					{
						CultureUtil.Language l = CultureUtil.CurrentLanguage;

						foreach (CultureUtil.Language itLang in sortedlanguages)
						{
                            if (itLang != null)
                            {
                                mLanguageCollection.Add(new LanguageItem(itLang));
                            }
                        }
					}
				}

				return mLanguageCollection;
			}
		}

		/// <summary>
		/// Preselects the entry whose LanguageId matches the current language. If none matches,
		/// nothing is selected.
		/// </summary>
		private void InitializeLanguageList()
		{
			ContentPageLanguageCombobox.DataContext = LanguageCollection;

            CultureUtil.Language cLang = Globals.GetInstance().Language;
            if (cLang != null)
            {
                foreach (LanguageItem li in LanguageCollection)
                {
                    if ((li != null) && (li.LanguageId == cLang.LanguageId))
                    {
                        ContentPageLanguageCombobox.SelectedValue = li;
                        break;
					}
				}
			}
		}

		/// <summary>
		/// Stores the language as its lower-cased English name, for example "German" becomes
		/// "german". The two Chinese variants are mapped to "chinese" and "chinese_trad" instead.
		/// </summary>
		private void ContentPageLanguageCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (AppSettings.Instance != null)
			{
				if (ContentPageLanguageCombobox.SelectedValue != null)
				{
					LanguageItem ce = ContentPageLanguageCombobox.SelectedValue as LanguageItem;
					if (ce != null)
					{
						string lang = ce.EnglishName.ToLower();

						if (lang == "chinese (simplified)")
						{
							lang = "chinese";
						}
						else if (lang == "chinese (traditional)")
						{
							lang = "chinese_trad";
						}

						AppSettings.Instance.Set("language", lang);
					}
				}
			}
		}






        /// <summary>
        /// Filled once from CyteRelItem.CurrentCyteRels and shown grouped by ClassName.
        /// </summary>
        public ObservableCollection<CyteRelItem> ProductCollection { get; } = new ObservableCollection<CyteRelItem>();
        private void InitializeBaseProductList()
		{
			try
			{
				// The guard is raised while items are subscribed and saved checks are restored, so
				// the one-per-class rule is not applied to loaded values; the finally block lowers
				// it even if loading throws.
				mPItem_PropertyChanged = true;

				foreach (CyteRelItem pItem in CyteRelItem.CurrentCyteRels)
				{
					pItem.PropertyChanged += CyteRelItem_PropertyChanged;

					ProductCollection.Add(pItem);
				}

				LoadBaseProductSelection();
			}
			finally
			{
				mPItem_PropertyChanged = false;
			}

			ContentPageSettingsProductsCheckableListView.AllowSingleChildChecking = false;

			CollectionViewSource.GetDefaultView(ProductCollection).GroupDescriptions.Add(new PropertyGroupDescription("ClassName"));
		}

		/// <summary>
		/// Re-entrancy guard shared by InitializeBaseProductList and CyteRelItem_PropertyChanged;
		/// while true, Checked changes are not acted on.
		/// </summary>
		private bool mPItem_PropertyChanged = false;

		/// <summary>
		/// When any item's Checked changes, that item is set checked and every other item of the
		/// same Class is unchecked. Unchecking the only checked item therefore checks it again. The
		/// guard stops the nested Checked changes made here from re-entering.
		/// </summary>
		private void CyteRelItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(mPItem_PropertyChanged)
			{
				return;
			}
			try
			{
				mPItem_PropertyChanged = true;

				if (e.PropertyName == "Checked")
				{
                    if(sender == null) { return; }
                    CyteRelItem senderItem = sender as CyteRelItem;
                    if(senderItem == null) { return; }

                    if (ProductCollection != null)
					{
						foreach (CyteRelItem pItem in ProductCollection)
						{
							if ((pItem != null) && (pItem.Class == senderItem.Class))
							{
								// Items are matched by Name within the class, so every item
								// sharing the sender's Name stays checked.
								if (pItem.Name == senderItem.Name)
								{
									if (!pItem.Checked)
									{
										pItem.Checked = true;
									}
								}
								else
								{
									pItem.Checked = false;
								}
							}
						}
					}
				}
			}
			finally
			{
				mPItem_PropertyChanged = false;
			}
		}

		/// <summary>
		/// Reads "baseproduct" as ';'-separated product IDs and checks the first item whose
		/// ProductID text equals each entry. Empty entries, such as the one after the trailing ';',
		/// are skipped. IDs with no matching item are ignored.
		/// </summary>
		private void LoadBaseProductSelection()
		{
			if (AppSettings.Instance != null)
			{
				string basestr = AppSettings.Instance.Get("baseproduct");
				if(basestr == null)
				{
					return;
				}
				string[] vers = StringUtil.SeperateString(basestr, ';');

				if((vers != null) && (ProductCollection != null))
				{
					foreach (string ver in vers)
					{
						if (!string.IsNullOrEmpty(ver))
						{
							foreach (CyteRelItem pItem in ProductCollection)
							{
								if (pItem != null)
								{
									if (pItem.ProductID.ToString() == ver)
									{
										pItem.Checked = true;
										break;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves one product ID per class: the first checked item met in ProductCollection order.
		/// For example, checked IDs 3 (class A) and 7 (class B) give "3;7;". Nothing checked gives
		/// an empty string.
		/// </summary>
		private void SaveBaseProductSelection()
		{
			if (AppSettings.Instance != null)
			{
				StringBuilder sb = new StringBuilder();

				// Keyed by class so that later checked items of an already seen class are dropped.
				Dictionary<string, uint> classChecks = new Dictionary<string, uint>();
				if (ProductCollection != null)
				{
					foreach (CyteRelItem pItem in ProductCollection)
					{
						if ((pItem != null) && (pItem.Checked))
						{
							if (!classChecks.ContainsKey(pItem.Class.ToString()))
							{
								classChecks.Add(pItem.Class.ToString(), pItem.ProductID);
							}
						}
					}
				}

				if(classChecks.Values != null)
				{
					foreach (uint id in classChecks.Values)
					{
						sb.Append(id);
						sb.Append(';');
					}
				}

				AppSettings.Instance.Set("baseproduct", sb.ToString());
			}
		}







		private void InitializeProxySettings()
		{
			LoadProxySettings();
		}

		/// <summary>
		/// The host and port text boxes are split back out of "proxyurl". A missing or unparsable
		/// URL leaves both empty, and a URL without an explicit port shows http's default of 80.
		/// Missing username and password become empty strings.
		/// </summary>
		private void LoadProxySettings()
		{
			if (AppSettings.Instance != null)
			{
				checkBoxUseProxy.IsChecked = Globals.ConvertToBoolean(AppSettings.Instance.Get("proxyused"));

				string proxy;
				string portstring;
				try
				{
					Uri uri = new Uri(AppSettings.Instance.Get("proxyurl"));
					proxy = uri.Host;
					portstring = uri.Port.ToString();
				}
				catch
				{
					proxy = string.Empty;
					portstring = string.Empty;
				}
				ContentPageSettingsProxyTextBox.Text = proxy;
				ContentPageSettingsProxyPortTextBox.Text = portstring;


				proxy = AppSettings.Instance.Get("proxyusername");
				if(proxy == null)
				{
					proxy = string.Empty;
				}
				ContentPageSettingsProxyUsernameTextBox.Text = proxy;

				proxy = AppSettings.Instance.Get("proxypassword");
				if (proxy == null)
				{
					proxy = string.Empty;
				}
				ContentPageSettingsProxyPasswordTextBox.Password = proxy;
			}
		}

		private void SaveProxySettings()
		{
			if (AppSettings.Instance != null)
			{
				AppSettings.Instance.Set("proxyused", Globals.ConvertToString(checkBoxUseProxy.IsChecked == true));
				string url;
				// The result is not checked: a conversion failure stores an empty "proxyurl",
				// which loads back as empty host and port.
				ConvertProxyAndPortToProxyUrl(ContentPageSettingsProxyTextBox.Text, ContentPageSettingsProxyPortTextBox.Text, out url);

				AppSettings.Instance.Set("proxyurl", url);
				AppSettings.Instance.Set("proxyusername", ContentPageSettingsProxyUsernameTextBox.Text);
                AppSettings.Instance.Set("proxypassword", ContentPageSettingsProxyPasswordTextBox.Password);
			}
		}








		private void InitializeLANSettings()
		{
			LoadLANSettings();
		}

		private void LoadLANSettings()
		{
			if (AppSettings.Instance != null)
			{
				checkBoxAccessLan.IsChecked = Globals.ConvertToBoolean(AppSettings.Instance.Get("accesslan"));

				string lanname = AppSettings.Instance.Get("lanname");
				if(lanname == null)
				{
					lanname = string.Empty;
				}
				ContentPageSettingsLanServerNameTextBox.Text = lanname;
			}
		}

		private void SaveLANSettings()
		{
			if (AppSettings.Instance != null)
			{
				bool accesslanused = (checkBoxAccessLan.IsChecked == true);
				AppSettings.Instance.Set("accesslan", Globals.ConvertToString(accesslanused));

				string lanname = ContentPageSettingsLanServerNameTextBox.Text;
				AppSettings.Instance.Set("lanname", lanname);
			}
		}






		private void InitializeLoggingSettings()
		{
			LoadLoggingSettings();
		}

		private void LoadLoggingSettings()
		{
			checkBoxLoggingEnabled.IsChecked = Globals.ConvertToBoolean(AppSettings.Instance?.Get("uselogging"));
		}

		/// <summary>
		/// Besides storing "uselogging", this applies it at once: the root level is Debug when
		/// enabled and Off otherwise. Errors are shown to the user instead of propagating out of
		/// SaveSettings.
		/// </summary>
		private void SaveLoggingSettings()
		{
			if (AppSettings.Instance != null)
			{
				try
				{
					bool loggingEnabled = (checkBoxLoggingEnabled.IsChecked == true);
					AppSettings.Instance.Set("uselogging", Globals.ConvertToString(loggingEnabled));

					LogSettings.SetLoggingEnabled(loggingEnabled);
					LogSettings.SetRootLogLevel(loggingEnabled ? LogLevel.Debug : LogLevel.Off);
					LogSettings.SaveSettings();
				}
				catch (Exception e)
				{
					CustomMessageBox.ShowMessageBox(e.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
				}
			}
		}

        private void logFolderButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The path is quoted so a folder with spaces reaches explorer as a single
                // argument.
                Process.Start("explorer.exe", "\"" + LogSettings.GetLogAppDirPath() + "\"");
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }



		/// <summary>
		/// Sets the default sort by name before the list view state is registered under
		/// "contsettingsproducts"; ReleaseUserActionRecordings must use the same key.
		/// </summary>
		public void InitUserActionRecordings()
		{
			ContentPageSettingsProductsCheckableListView.SetSorting("col_name", ListSortDirection.Ascending);
			UserActionRecordings.InitListViewState("contsettingsproducts", ContentPageSettingsProductsCheckableListView);
		}

		public void ReleaseUserActionRecordings()
		{
			UserActionRecordings.ReleaseListViewState("contsettingsproducts", ContentPageSettingsProductsCheckableListView);
		}
	}
}
