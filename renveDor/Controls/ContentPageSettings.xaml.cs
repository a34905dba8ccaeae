/*
 * A settings page that fills its controls from AppSettings when it is constructed and writes most
 * of them back only when SaveSettings is called. The covered settings are language, base products,
 * proxy, LAN and logging. The language is the exception: it is written as soon as the combo box
 * selection changes, so Cancel does not undo it. ValidateSettings checks the proxy host and port
 * only when the proxy box is ticked. The product items are shared objects from
 * CyteRelItem.CurrentCyteRels, whose PropertyChanged handlers keep one checked item per class
 * until OnClose detaches them.
 */
using Sylenix.Utils;
using renveDor.DataHandling;
using renveDor.Settings;
using landaRex;
using static landaRex.CultureUtil;
using zalviNor.Controls.CustomControls;
using zalviNor.DataBinding;
using zalviNor.Settings;
using zalviNor.Utilities;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Xps.Packaging;

// ReSharper disable LocalizableElement

namespace renveDor.Controls
{
    public sealed partial class ContentPageSettings : UserControl
    {
        /// <summary>
        /// Apply passes true and Cancel passes false. The page itself neither validates nor saves
        /// here; the subscriber decides what to call.
        /// </summary>
        public delegate void CloseSettingsHandler(ContentPageSettings sender, bool apply);

        public event CloseSettingsHandler CloseSettings;

        private ObservableCollection<LanguageItem> mLanguageCollection;

        /// <summary>
        /// Re-entrancy guard. It is true while this page is itself changing Checked values, so
        /// OnProductItem_PropertyChanged ignores those changes instead of reacting to its own
        /// writes.
        /// </summary>
        private bool mPItem_PropertyChanged;

        public ObservableCollection<CyteRelItem> ProductCollection { get; } = new ObservableCollection<CyteRelItem>();

        public ContentPageSettings()
        {
            InitializeComponent();

            // Bindings on this control then resolve against its own properties, such as
            // ProductCollection and LanguageCollection.
            DataContext = this;

            // The initial language is selected here, before OnLoaded attaches the SelectionChanged
            // handler, so the initial selection does not write the language setting.
            InitializeLanguageList();

            InitializeBaseProductList();
            InitializeProxySettings();
            InitializeLANSettings();
            InitializeLoggingSettings();

            InitDefaults();

            ContentPageSettingsProductsCheckableListView.UseCopyContextMenu();

            // The language handler is attached only once the control is loaded.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ContentPageLanguageCombobox != null)
                ContentPageLanguageCombobox.SelectionChanged += OnLanguage_SelectionChanged;
        }

        private void InitDefaults()
        {
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseSettings?.Invoke(this, false);
        }

        private void applyButton_Click(object sender, RoutedEventArgs e)
        {
            CloseSettings?.Invoke(this, true);
        }

        /// <summary>
        /// Builds an http URL from the host in the proxy text box and the given port. On any
        /// failure it returns false and leaves url as "".
        /// </summary>
        private bool ConvertProxyAndPortToProxyUrl(string proxy, string port, out string url)
        {
            url = "";

            // An empty or null port falls back to 80.
            int portNum = 80;
            if (!string.IsNullOrEmpty(port))
            {
                int.TryParse(port, out portNum);
                // The round-trip check rejects text that TryParse would accept or normalise. For
                // example, "080" parses to 80, but "80" != "080", so it is rejected. "abc" leaves
                // 0, and "0" != "abc", so it is rejected. "-5" round-trips and is caught only by
                // the < 0 test.
                if (portNum.ToString() != port || portNum < 0)
                    return false;
            }

            UriBuilder uriBuilder;
            try
            {
                // UriBuilder's Port setter throws for values above 65535, so a port such as
                // "70000" passes the round-trip check above but fails here.
                uriBuilder = new UriBuilder
                {
                    Host = ContentPageSettingsProxyTextBox.Text,
                    Port = portNum
                };
            }
            catch
            {
                return false;
            }

            string uriString = uriBuilder.ToString();

            try
            {
                // Parsing the built string is the final check. An exception here means the host
                // text does not produce a valid absolute URI.
                new Uri(uriString);
            }
            catch
            {
                return false;
            }

            url = uriString;
            return true;
        }

        private bool ValidateProxy()
        {
            // Port "80" is always valid, so only a bad host can make this return false.
            return ConvertProxyAndPortToProxyUrl(ContentPageSettingsProxyTextBox.Text, "80", out string _);
        }

        private bool ValidatePort()
        {
            // The port text is checked against the host from the proxy text box. ValidateSettings
            // runs ValidateProxy first, so by then a failure here comes from the port.
            return ConvertProxyAndPortToProxyUrl("www.vendor.example", ContentPageSettingsProxyPortTextBox.Text, out string _);
        }

        public bool ValidateSettings()
        {
            // With the proxy box unticked, any host or port text passes. SaveProxySettings would
            // then store "" as proxyurl for invalid text.
            if (checkBoxUseProxy.IsChecked != true)
                return true;

            if (!ValidateProxy())
            {
                string proxy = ContentPageSettingsProxyTextBox.Text;
                // An empty host gets its own message; any other bad host is echoed after the
                // "Invalid proxy" text.
                CustomMessageBox.ShowMessageBox(string.IsNullOrEmpty(proxy) ? MultiLanguageUtil.TranslateStringID("Msg_ProxyEmpty", "Proxy must not be empty.") : (MultiLanguageUtil.TranslateStringID("Msg_ProxyInvalid", "Invalid proxy") + ": " + proxy), "renveDor",
                    InformationBoxButtons.Ok, InformationBoxIcon.Warning);
                // Focusing and selecting the field lets the user retype it at once. Returning
                // false tells the caller not to proceed.
                ContentPageSettingsProxyTextBox.Focus();
                ContentPageSettingsProxyTextBox.SelectAll();
                return false;
            }

            if (!ValidatePort())
            {
                CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_PortInvalid", "Invalid port") + ": " + ContentPageSettingsProxyPortTextBox.Text, "renveDor",
                    InformationBoxButtons.Ok, InformationBoxIcon.Warning);
                ContentPageSettingsProxyPortTextBox.Focus();
                ContentPageSettingsProxyPortTextBox.SelectAll();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs no validation, so ValidateSettings needs to run first. Each step writes its own
        /// keys, so their order does not matter to the stored values.
        /// </summary>
        public void SaveSettings()
        {
            Logger logger = new Logger(GetType());
            logger.Log_Info("Start save settings");

            logger.Log_Debug("Save base product selection");
            SaveBaseProductSelection();
            logger.Log_Debug("Save proxy settings");
            SaveProxySettings();
            logger.Log_Debug("Save LAN settings");
            SaveLANSettings();
            logger.Log_Debug("Save logging settings");
            SaveLoggingSettings();
        }

        public ObservableCollection<LanguageItem> LanguageCollection
        {
            get
            {
                // Built once on first access and then reused. A null list or null entries from
                // GetSupportedLanguages give an empty or shorter collection instead of an error.
                if (mLanguageCollection == null)
                {
                    mLanguageCollection = new ObservableCollection<LanguageItem>();

                    List<Language> languages = MultiLanguageUtil.GetSupportedLanguages();
                    if (languages != null)
                    {
                        foreach (Language language in languages)
                        {
                            if (language != null)
                                mLanguageCollection.Add(new LanguageItem(language));
                        }
                    }
                }
                return mLanguageCollection;
            }
        }

        private void InitializeLanguageList()
        {
            // Items are matched to the current language by LanguageId. If none matches, or there
            // is no current language, the combo box stays unselected.
            ContentPageLanguageCombobox.DataContext = LanguageCollection;
            Language currentLanguage = Globals.GetInstance().Language;
            if (currentLanguage != null)
            {
                foreach (LanguageItem item in LanguageCollection)
                {
                    if (item != null && item.LanguageId == currentLanguage.LanguageId)
                    {
                        ContentPageLanguageCombobox.SelectedValue = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the lower-case English name as the "language" value, for example "German" becomes
        /// "german". The two Chinese variants are renamed: "Chinese (Simplified)" becomes "chinese"
        /// and "Chinese (Traditional)" becomes "chinese_trad".
        /// </summary>
        private void OnLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (AppSettings.Instance != null)
            {
                // A cleared selection or a non-LanguageItem value leaves the setting unchanged.
                if (ContentPageLanguageCombobox.SelectedValue == null) return;

                LanguageItem languageItem = ContentPageLanguageCombobox.SelectedValue as LanguageItem;
                if (languageItem == null) return;

                string s = languageItem.EnglishName.ToLower(CultureInfo.InvariantCulture);
                if (s == "chinese (simplified)")
                    s = "chinese";
                else if (s == "chinese (traditional)")
                    s = "chinese_trad";

                AppSettings.Instance.Set("language", s);
            }
        }

        private void InitializeBaseProductList()
        {
            try
            {
                // The guard stays raised while handlers are attached and stored IDs are checked.
                // Every stored ID is therefore applied as-is, without the one-per-class rule
                // unchecking earlier ones. The finally block resets the guard even if loading
                // throws.
                mPItem_PropertyChanged = true;
                foreach (CyteRelItem productItem in CyteRelItem.CurrentCyteRels)
                {
                    productItem.PropertyChanged += OnProductItem_PropertyChanged;
                    ProductCollection.Add(productItem);
                }

                LoadBaseProductSelection();
            }
            finally
            {
                mPItem_PropertyChanged = false;
            }

            ContentPageSettingsProductsCheckableListView.AllowSingleChildChecking = false;
            // Groups the collection's default view by ClassName.
            CollectionViewSource.GetDefaultView(ProductCollection).GroupDescriptions.Add(new PropertyGroupDescription("ClassName"));
        }

        /// <summary>
        /// Makes each Class behave like a radio group. Checking an item unchecks every other item
        /// of that Class. Unchecking an item sets it back to checked, because it matches its own
        /// Name. For example, with X checked in class A, checking Y unchecks X, and then unchecking
        /// Y re-checks Y.
        /// </summary>
        private void OnProductItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The Checked assignments below raise this event again. Without the guard, each of
            // them would rerun the loop.
            if (mPItem_PropertyChanged)
                return;

            try
            {
                mPItem_PropertyChanged = true;

                // Items are matched by Name within the same Class, so two items sharing both Class
                // and Name would both end up checked.
                if (e.PropertyName == "Checked")
                {
                    if (sender == null)
                        return;

                    CyteRelItem productItem = sender as CyteRelItem;
                    if (productItem == null)
                        return;

                    if (ProductCollection != null)
                    {
                        foreach (CyteRelItem pItem in ProductCollection)
                        {
                            if (pItem != null && pItem.Class == productItem.Class)
                            {
                                if (pItem.Name == productItem.Name)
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
        /// "baseproduct" holds ';'-separated ProductIDs. For example, "12;40;" checks the items
        /// whose ProductID is 12 and 40.
        /// </summary>
        private void LoadBaseProductSelection()
        {
            if (AppSettings.Instance != null)
            {
                string productIdString = AppSettings.Instance.Get("baseproduct");
                if (productIdString == null)
                    return;

                string[] productIdStrings = StringUtil.SeperateString(productIdString, ';');
                if (productIdStrings != null && ProductCollection != null)
                {
                    foreach (string s in productIdStrings)
                    {
                        // Empty pieces, such as one after the trailing ';' that
                        // SaveBaseProductSelection writes, are skipped. IDs with no matching item
                        // are ignored.
                        if (!string.IsNullOrEmpty(s))
                        {
                            foreach (CyteRelItem pItem in ProductCollection)
                            {
                                if (pItem != null)
                                {
                                    // IDs are compared as strings, so the stored text must match
                                    // ProductID.ToString() exactly.
                                    if (pItem.ProductID.ToString() == s)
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
        /// Keeps the first checked item of each Class, keyed by Class.ToString(), and joins their
        /// ProductIDs each followed by ';', for example "12;40;". With nothing checked, "" is
        /// stored.
        /// </summary>
        private void SaveBaseProductSelection()
        {
            if (AppSettings.Instance != null)
            {
                StringBuilder builder = new StringBuilder();

                Dictionary<string, uint> selected = new Dictionary<string, uint>();

                if (ProductCollection != null)
                {
                    foreach (CyteRelItem pItem in ProductCollection)
                    {
                        if (pItem != null && pItem.Checked)
                        {
                            if (!selected.ContainsKey(pItem.Class.ToString()))
                                selected.Add(pItem.Class.ToString(), pItem.ProductID);
                        }
                    }
                }

                if (selected.Values != null)
                {
                    foreach (uint id in selected.Values)
                    {
                        builder.Append(id);
                        builder.Append(';');
                    }
                }

                AppSettings.Instance.Set("baseproduct", builder.ToString());
            }
        }

        private void InitializeProxySettings()
        {
            LoadProxySettings();
        }

        private void LoadProxySettings()
        {
            if (AppSettings.Instance != null)
            {
                // Restores the proxy-used flag first; the host and port fields below are filled
                // from proxyurl whatever its state.
                checkBoxUseProxy.IsChecked = Globals.ConvertToBoolean(AppSettings.Instance.Get("proxyused"));

                string value;
                string host;
                string port;
                try
                {
                    Uri proxyUrl = new Uri(AppSettings.Instance.Get("proxyurl"));
                    host = proxyUrl.Host;
                    port = proxyUrl.Port.ToString();
                }
                catch
                {
                    host = string.Empty;
                    port = string.Empty;
                }
                ContentPageSettingsProxyTextBox.Text = host;
                ContentPageSettingsProxyPortTextBox.Text = port;

                // A missing username or password shows as an empty field.
                value = AppSettings.Instance.Get("proxyusername");
                if (value == null)
                    value = string.Empty;
                ContentPageSettingsProxyUsernameTextBox.Text = value;

                value = AppSettings.Instance.Get("proxypassword");
                if (value == null)
                    value = string.Empty;
                ContentPageSettingsProxyPasswordTextBox.Password = value;
            }
        }

        private void SaveProxySettings()
        {
            if (AppSettings.Instance != null)
            {
                AppSettings.Instance.Set("proxyused", Globals.ConvertToString(checkBoxUseProxy.IsChecked ?? false));

                // The return value is not checked. Invalid host or port text therefore stores ""
                // as "proxyurl", which LoadProxySettings later shows as empty fields.
                ConvertProxyAndPortToProxyUrl(ContentPageSettingsProxyTextBox.Text, ContentPageSettingsProxyPortTextBox.Text, out var proxyUrl);
                AppSettings.Instance.Set("proxyurl", proxyUrl);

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

                string value = AppSettings.Instance.Get("lanname");
                if (value == null)
                    value = string.Empty;
                ContentPageSettingsLanServerNameTextBox.Text = value;
            }
        }

        private void SaveLANSettings()
        {
            if (AppSettings.Instance != null)
            {
                bool access = checkBoxAccessLan.IsChecked ?? false;
                // The LAN flag and server name are stored as entered; an unticked box (false or
                // null) stores false.
                AppSettings.Instance.Set("accesslan", Globals.ConvertToString(access));

                string value = ContentPageSettingsLanServerNameTextBox.Text;
                AppSettings.Instance.Set("lanname", value);
            }
        }

        private void InitializeLoggingSettings()
        {
            LoadLoggingSettings();
        }

        private void LoadLoggingSettings()
        {
            // Unlike the other loaders, this one does not skip when AppSettings.Instance is null;
            // it passes null to ConvertToBoolean.
            checkBoxLoggingEnabled.IsChecked = Globals.ConvertToBoolean(AppSettings.Instance?.Get("uselogging"));
        }

        private void SaveLoggingSettings()
        {
            if (AppSettings.Instance != null)
            {
                // Enabling logging sets the root level to Info, and disabling sets it to Error.
                // The flag is written both to AppSettings and to LogSettings, which then persists
                // it. Any exception is shown as a warning instead of leaving SaveSettings.
                try
                {
                    AppSettings.Instance.Set("uselogging", Globals.ConvertToString(checkBoxLoggingEnabled.IsChecked ?? false));
                    LogSettings.SetLoggingEnabled(checkBoxLoggingEnabled.IsChecked ?? false);
                    LogSettings.SetRootLogLevel((checkBoxLoggingEnabled.IsChecked ?? false) ? LogLevel.Info : LogLevel.Error);
                    LogSettings.SaveSettings();
                }
                catch (Exception ex)
                {
                    CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.Ok, InformationBoxIcon.Warning);
                }
            }
        }

        private void logFolderButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens Explorer on the log directory. A failure to start it is reported to the
                // user rather than thrown.
                Process.Start("explorer.exe", LogSettings.GetLogAppDirPath());
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.Ok, InformationBoxIcon.Warning);
            }
        }

        public void InitUserActionRecordings()
        {
            // Sorts the product list by the col_name column in ascending order.
            ContentPageSettingsProductsCheckableListView.SetSorting("col_name", ListSortDirection.Ascending);
        }

        public void ReleaseUserActionRecordings()
        { }

        /// <summary>
        /// The product items come from CyteRelItem.CurrentCyteRels rather than being created
        /// here. Their handlers are removed on close to stop them calling into this page
        /// afterwards.
        /// </summary>
        public void OnClose()
        {
            // Detaching the Loaded and SelectionChanged handlers stops a reloaded page from
            // writing the language setting after close.
            Loaded -= OnLoaded;

            if (ContentPageLanguageCombobox != null)
                ContentPageLanguageCombobox.SelectionChanged -= OnLanguage_SelectionChanged;

            if (ProductCollection != null)
            {
                foreach (CyteRelItem productItem in ProductCollection)
                    productItem.PropertyChanged -= OnProductItem_PropertyChanged;
            }

        }
    }
}
