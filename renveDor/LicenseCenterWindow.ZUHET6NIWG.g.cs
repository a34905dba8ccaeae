using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InfoBox;

namespace renveDor
{
    sealed partial class LicenseCenterWindow : global::zalviNor.Window.ExtendedWindow
    {
        public Controls.DongleBar DongleBar { get; private set; }

        public LicenseCenterWindow()
        {
            InitializeComponent();

            if (Settings.AppSettings.Instance != null)
            {
                Settings.AppSettings.Instance.PropertyChangedEvent += new landaRex.Data.Properties.PropertyChangedHandler(PropertyChanged);
            }

            InitCommonAppEnvironment();

            InitPageContent();

            DongleBar.DongleSelectionChangedEvent += OnDongleSelectionChanged;
            Controls.ContentPageRegistration.RegistrationSuccessEvent += ContentPageRegistration_RegistrationSuccessEvent;

            //Update registration button
            DataHandling.DongleInfo dInfo = null;
            if (DongleBar != null && DongleBar.SelectedDongle != null)
            {
                dInfo = DongleBar.SelectedDongle;
            }
            OnDongleSelectionChanged(dInfo);

            mMainPage = MainPage;

            IsLicenseCenterActive = true;

            Title = "FM SelneFen";
        }

        public static void InitCommonAppEnvironment()
        {
            if (mInitCommonAppEnvCompleted)
            {
                return;
            }

            if(Settings.AppSettings.Instance != null && Sylenix.Registration.Globals.Instance() != null)
            {
                Sylenix.Registration.Globals.Instance().ProxyUsed = Globals.ConvertToBoolean(Settings.AppSettings.Instance.Get("proxyused"));
                string proxyURL = Settings.AppSettings.Instance.Get("proxyurl");
                if(!string.IsNullOrEmpty(proxyURL))
                {
                    Sylenix.Registration.Globals.Instance().ProxyURL = proxyURL;
                }
                string proxyUser = Settings.AppSettings.Instance.Get("proxyusername");
                if (!string.IsNullOrEmpty(proxyUser))
                {
                    Sylenix.Registration.Globals.Instance().ProxyUser = proxyUser;
                }
                string proxyPass = Settings.AppSettings.Instance.Get("proxypassword");
                if (!string.IsNullOrEmpty(proxyPass))
                {
                    Sylenix.Registration.Globals.Instance().ProxyPass = proxyPass;
                }

                CodeMeterTools.CMTools.Proxy = CreateProxyObject();
            }

            //Some basic preparations
            string ipAddress = string.Empty;
            bool result;
            try
            {
                string ipInfo;
                result = Sylenix.Registration.RegAPICall.ReadIpAddress(out ipAddress, out ipInfo) == 0;
            }catch(Exception) { result = false; }
            if (result)
            {
                CodeMeterTools.CMTools_ExternAPI.SetIpAddress(ipAddress);
            }
            else
            {
                Sylenix.Utils.LocString lTitle = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
                Sylenix.Utils.LocString lMsg = new Sylenix.Utils.LocString("Msg_EServerConnection", "Connection to server failed!");

                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(lMsg.GetString());
                if(Sylenix.Registration.Globals.Instance() != null)
                {
                    if(Sylenix.Registration.Globals.Instance().BaseURL != null)
                    {
                        sbMsg.AppendLine();
                        sbMsg.Append("Url: ");
                        sbMsg.Append(Sylenix.Registration.Globals.Instance().BaseURL);
                    }
                    if(Sylenix.Registration.Globals.Instance().ProxyUsed && Sylenix.Registration.Globals.Instance().ProxyURL != null)
                    {
                        sbMsg.AppendLine();
                        Sylenix.Utils.LocString lProxyUrl = new Sylenix.Utils.LocString("Msg_ServerUrl", "Proxy url");
                        sbMsg.Append(lProxyUrl.GetString());
                        sbMsg.Append(": ");
                        sbMsg.Append(Sylenix.Registration.Globals.Instance().ProxyURL);
                        if(Sylenix.Registration.Globals.Instance().ProxyUser != null)
                        {
                            sbMsg.AppendLine();
                            Sylenix.Utils.LocString lProxyUser = new Sylenix.Utils.LocString("Msg_ServerUname", "User name");
                            sbMsg.Append(lProxyUser.GetString());
                            sbMsg.Append(": ");
                            sbMsg.Append(Sylenix.Registration.Globals.Instance().ProxyUser);
                        }
                    }
                }
                sbMsg.AppendLine();
                sbMsg.AppendLine();
                Sylenix.Utils.LocString lContExe = new Sylenix.Utils.LocString("LicCenter_Main_ContinueExe", "Continue execution of the application?");
                sbMsg.Append(lContExe.GetString());

                InfoBox.InformationBoxResult rMsg = InfoBox.CustomMessageBox.ShowMessageBoxInTaskbar(sbMsg.ToString(), lTitle.GetString(), InfoBox.InformationBoxButtons.YesNo, InfoBox.InformationBoxIcon.Error);
                if (rMsg == InfoBox.InformationBoxResult.No)
                {
                    Application.Current.Shutdown();
                    Environment.Exit(1);
                    return;
                }
            }

            mInitCommonAppEnvCompleted = true;
        }

        private static bool mInitCommonAppEnvCompleted = false;

        private void PropertyChanged(string field, string value)
        {
            Globals.GetInstance().PropertyChanged(field, value);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            InitUserActionRecordings(true);
        }

        private void InitPageContent()
        {
            //Init dongle bar
            DongleBar = new Controls.DongleBar();
            MainPage.AddCommonTopBar(DongleBar);

            //Toolbar main
            mPageAddTicket = new Controls.ContentPageAddTicket(DongleBar);
            MainPage.AddToolBarItem(zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Left, "add",
                                    new Sylenix.Utils.LocString("General_Add", "Add"),
                                    new Sylenix.Utils.LocString("LicCenter_AddTicket_Caption", "Enter ticket"),
                                    new Sylenix.Utils.LocString("LicCenter_AddTicket_Description", "Enter a ticket id to display the connected license informations."),
                                    "add_48", zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.ModeChoice, mPageAddTicket);
            mPageAddTicket.ViewModel.ActivationSuccessEvent += OnActivationSuccess;

            mPageLicenseContent = new Controls.ContentPageLicenses(DongleBar);
            MainPage.AddToolBarItem(zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Left, "content",
                                    new Sylenix.Utils.LocString("LicCenter_LicContent_Short", "Licenses"),
                                    new Sylenix.Utils.LocString("LicCenter_LicContent_Caption", "License content"),
                                    new Sylenix.Utils.LocString("LicCenter_LicContent_Description", "Available license content on current dongle."),
                                    "listMode_list_48", zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.ModeChoice, mPageLicenseContent);

            mPageAdvanced = new Controls.ContentPageAdvancedTools(DongleBar);
            MainPage.AddContextMenuPage("advancedtools",
                                        new Sylenix.Utils.LocString("LicCenter_AdvancedTools_Caption", "Advanced tools"),
                                        new Sylenix.Utils.LocString("LicCenter_AdvancedTools_Caption", "Advanced tools"),
                                        new Sylenix.Utils.LocString("LicCenter_AdvancedTools_Description", "Further dongle related functionality"),
                                        "arrowLeft_24", "content", mPageAdvanced);

            //Top bar right
            AddEventButton(zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Action, zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right, "registration",
                            null, new Sylenix.Utils.LocString("LicCenter_Registration_Short", "Registration"),
                                  new Sylenix.Utils.LocString("LicCenter_Registration_ShowUserReg", "Show user registration data"),
                            "user_24");
            AddEventButton(zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Action, zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right, "settings",
                            null, new Sylenix.Utils.LocString("Menu_Settings", "Settings"),
                                  new Sylenix.Utils.LocString("LicCenter_Settings_Description", "Edit user settings"),
                            "settings_24");
            AddEventButton(zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Action, zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right, "about",
                            null, new Sylenix.Utils.LocString("Form_Dialog_About", "About"),
                                  new Sylenix.Utils.LocString("LicCenter_About_Description", "Informations for SYLENIX! - SelneFen"),
                            "info_24");
            AddEventButton(zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Action, zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right, "close",
                            null, new Sylenix.Utils.LocString("General_Close", "Close"),
                                  new Sylenix.Utils.LocString("LicCenter_Main_Close", "Close SYLENIX! - SelneFen"),
                            "CloseApp_24");

            //Set inital page
            List<DataHandling.TicketData> ticketData = mPageLicenseContent.CurrentTicketData;
            bool hasLicense = ticketData != null && ticketData.Count > 0;
            DataHandling.CommandLineHandler cmdLineHandler = DataHandling.CommandLineHandler.GetInstance();
            bool hasContext = (cmdLineHandler?.ProductContext ?? 0) > 0;
            if (hasLicense || hasContext)
            {
                MainPage.SetPage("content");
            }
            else
            {
                MainPage.SetPage("add");
            }
        }

        private void AddEventButton(zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType iType, zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide side, string identifier,
                                    Sylenix.Utils.LocString buttonText, Sylenix.Utils.LocString tooltipCaption, Sylenix.Utils.LocString tooltipDescription, string imageSrc)
        {
            //Add buttons to use events
            zalviNor.Controls.UserControls.ModeChoiceButton btn = new zalviNor.Controls.UserControls.ModeChoiceButton();
            zalviNor.Utilities.PropertyUtil.SetTagProperty(btn, "identifier", identifier);
            btn.CanUntoggleItself = false;
            btn.Margin = iType == zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.ModeChoice ? new Thickness(3, 9, 3, 9) : new Thickness(2);
            btn.IsBareStyle = true;
            btn.ItemWidth = 28;
            btn.ItemHeight = 28;
            if (buttonText != null)
            {
                btn.Label = buttonText.GetStringId() + "|" + buttonText.GetString();
                btn.LabelVisible = true;
            }

            if (tooltipDescription != null)
            {
                btn.ToolTipLabel = tooltipDescription.GetStringId() + "|" + tooltipDescription.GetString();
            }
            else btn.UpdateToolTipLabel();

            btn.ImageSrc = imageSrc;
            btn.ImageVisible = true;
            btn.IsToggable = iType != zalviNor.Controls.UserControls.ToolbarContentPanel.InteractionType.Action;

            btn.SetImageSize(new Size(18, 18));

            btn.HorizontalAlignment = HorizontalAlignment.Center;

            btn.Click += OnEventButton_Click;
            if(side == zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right)
            {
                MainToolbarRight.Children.Add(btn);
            }
            
        }

        private void OnEventButton_Click(object sender, RoutedEventArgs e)
        {
            string id = zalviNor.Utilities.PropertyUtil.GetTagProperty(sender as Control, "identifier");
            if (string.IsNullOrEmpty(id)) return;
            OnToolbarButtonClick(this, id);
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            if(MainPage != null)
            {
                MainPage.OnLanguageChanged();
            }
        }

        private void OnToolbarButtonClick(object sender, string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) return;

            //Handle via coded ID
            try
            {
                if (identifier.Equals("registration"))
                {
                    string dongle = string.Empty;
                    if (DongleBar != null && DongleBar.SelectedDongle != null)
                    {
                        dongle = DongleBar.SelectedDongle.Serial;
                    }
                    if (DongleBar != null && !string.IsNullOrEmpty(dongle))
                    {
                        DataHandling.UserRegistration.ShowUserRegistration(dongle);
                    }
                }
                else if (identifier.Equals("settings"))
                {
                    IWebProxy oldProxy = CreateProxyObject();
                    bool? res = new SettingsWindow().ShowDialog(this);
                    if (res == true)
                    {
                        IWebProxy newProxy = CreateProxyObject();
                        if (AreProxiesDifferent(oldProxy, newProxy))
                        {
                            CustomMessageBox.ShowMessageBoxInTaskbar(new Sylenix.Utils.LocString("Msg_RestartLCRequired", "These changes require a restart of the application.\n\nPlease save your changes, close and restart SelneFen").GetString(),
                                                                   null,
                                                                   InformationBoxButtons.OK,
                                                                   InformationBoxIcon.Information);
                            CodeMeterTools.CMTools.Proxy = newProxy;
                        }
                    }
                }
                else if (identifier.Equals("about"))
                {
                    //Show about window
                    new AboutWindow(zalviNor.Converter.ImageConverter.ConvertImage("corpLogo.png"), Globals.GetInstance().Copyright).ShowDialog(this);
                }
                else if (identifier.Equals("close"))
                {
                    //Close window
                    Close();
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message);
            }
        }

        private bool AreProxiesDifferent(IWebProxy proxy1, IWebProxy proxy2)
        {
            if (proxy1 == null && proxy2 == null) return false;
            if (proxy1 == null && proxy2 != null || proxy1 != null && proxy2 == null) return true;

            Uri serverURL = new Uri(CodeMeterTools.CMTools.UrlServer);
            Uri p1Url = proxy1.GetProxy(serverURL);
            Uri p2Url = proxy2.GetProxy(serverURL);
            if (p1Url != p2Url) return true;

            ICredentials p1Cred = proxy1.Credentials;
            ICredentials p2Cred = proxy2.Credentials;
            if (p1Cred == null && p2Cred == null) return false;
            if (p1Cred == null && p2Cred != null || p1Cred != null && p2Cred == null) return true;
            NetworkCredential p1Cred2 = p1Cred.GetCredential(serverURL, "Basic");
            NetworkCredential p2Cred2 = p2Cred.GetCredential(serverURL, "Basic");
            if (p1Cred2 == null && p2Cred2 == null) return false;
            if (p1Cred2 == null && p2Cred2 != null || p1Cred2 != null && p2Cred2 == null) return true;
            string uname1 = p1Cred2.UserName;
            if (uname1 == null) uname1 = string.Empty;
            string uname2 = p2Cred2.UserName ?? string.Empty;
            string pass1 = p1Cred2.Password ?? string.Empty;
            string pass2 = p2Cred2.Password ?? string.Empty;
            return !uname1.Equals(uname2) || !pass1.Equals(pass2);
        }

        private static IWebProxy CreateProxyObject()
        {
            IWebProxy proxy = null;
            if (Settings.AppSettings.Instance != null)
            {
                string useProxy = Settings.AppSettings.Instance.Get("proxyused");
                string proxyName = Settings.AppSettings.Instance.Get("proxyurl");
                string proxyUser = Settings.AppSettings.Instance.Get("proxyusername");
                string proxyPass = Settings.AppSettings.Instance.Get("proxypassword");
                if (Globals.ConvertToBoolean(useProxy))
                {
                    try
                    {

                        proxy = new WebProxy(proxyName, true, null, new NetworkCredential(proxyUser, proxyPass));
                    }
                    catch
                    {
                    }
                }
            }
            return proxy;
        }

        private void OnDongleSelectionChanged(DataHandling.DongleInfo dInfo)
        {
            //Update registration button
            CheckUserRegButton(dInfo);
        }

        private void OnActivationSuccess(string ticketID)
        {
            if (MainPage != null)
            {
                MainPage.SetPage("content");
                if (mPageLicenseContent != null)
                {
                    Dictionary<string, CodeMeterTools.CMTools_ExternAPI.eTicketUpdate> state = new Dictionary<string, CodeMeterTools.CMTools_ExternAPI.eTicketUpdate>();
                    state.Add(ticketID, CodeMeterTools.CMTools_ExternAPI.eTicketUpdate.Activated);
                    mPageLicenseContent.TicketActivationMsgs = state;
                }
            }
        }

        private void ContentPageRegistration_RegistrationSuccessEvent(DataHandling.RegistrationData regData)
        {
            CheckUserRegButton(regData != null ? new DataHandling.DongleInfo(regData.DongleNo, string.Empty, true) : null);
        }

        private void CheckUserRegButton(DataHandling.DongleInfo dInfo)
        {
            bool show = false;
            if (dInfo != null)
            {
                if (dInfo.IsLocal)
                {
                    bool requestingRegistration;
                    string verification;
                    if (!string.IsNullOrEmpty(dInfo.Serial) &&
                        DataHandling.UserRegistration.RegistrationRequest_RegistrationAvailable(dInfo.Serial, out requestingRegistration, out verification))
                    {
                        show = true;
                    }
                }
            }
            MainPage.ShowButton("registration", show);
        }

        protected override void ExtendedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true; //prevent closing with escape key
                return;
            }

            base.ExtendedWindow_PreviewKeyDown(sender, e);
        }

        protected override bool ShowFormClosingDialog()
        {
            return !CodeMeterTools.Globals.CloseLock;
        }

        protected override void CloseAllContents()
        {
            Globals.GetInstance().IsClosing = true;
            Controls.ContentPageRegistration.RegistrationSuccessEvent -= ContentPageRegistration_RegistrationSuccessEvent;

            if (DongleBar != null)
            {
                DongleBar.DongleSelectionChangedEvent -= OnDongleSelectionChanged;
            }

            if (mPageAddTicket != null)
            {
                mPageAddTicket.ViewModel.ActivationSuccessEvent -= OnActivationSuccess;
            }

            if (Settings.AppSettings.Instance != null)
            {
                Settings.AppSettings.Instance.PropertyChangedEvent -= PropertyChanged;
            }

            ReleaseUserActionRecordings();

            mPageAddTicket?.OnClose();
            mPageLicenseContent?.OnClose();
            mPageAdvanced?.OnClose();
        }

        private Controls.ContentPageAddTicket mPageAddTicket;
        private Controls.ContentPageLicenses mPageLicenseContent;
        private Controls.ContentPageAdvancedTools mPageAdvanced;

        #region UPDATE HEADER

        private bool mIsUpdateCenterActive = false;
        private bool mIsLicenseCenterActive = false;
        private bool IsHeaderUpdate = false;
        private const string UpdateCenterID = "uc_id";
        private const string LicenseCenterID = "lc_id";
        private readonly FrameworkElement mMainPage;

        public bool IsUpdateCenterActive
        {
            set
            {
                if (mIsUpdateCenterActive != value)
                {
                    mIsUpdateCenterActive = value;
                    if (value) HeaderActiveChanged(UpdateCenterID);
                }
            }
            get
            {
                return mIsUpdateCenterActive;
            }
        }

        public bool IsLicenseCenterActive
        {
            set
            {
                if (mIsLicenseCenterActive != value)
                {
                    mIsLicenseCenterActive = value;
                    if (value) HeaderActiveChanged(LicenseCenterID);
                }
            }
            get
            {
                return mIsLicenseCenterActive;
            }
        }

        private void OnUpdateCenter_Checked(object sender, RoutedEventArgs e)
        {
            if (IsHeaderUpdate) return;
            try
            {
                IsHeaderUpdate = true;
                IsUpdateCenterActive = true;
                IsLicenseCenterActive = false;
            }
            finally
            {
                IsHeaderUpdate = false;
            }
        }

        private void OnLicenseCenter_Checked(object sender, RoutedEventArgs e)
        {
            if (IsHeaderUpdate) return;
            try
            {
                IsHeaderUpdate = true;
                IsUpdateCenterActive = false;
                IsLicenseCenterActive = true;
            }
            finally
            {
                IsHeaderUpdate = false;
            }
        }

        private void OnUpdateCenter_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsHeaderUpdate) return;
            try
            {
                IsHeaderUpdate = true;
                if (mIsUpdateCenterActive) IsUpdateCenterActive = true;
            }
            finally
            {
                IsHeaderUpdate = false;
            }
        }

        private void OnLicenseCenter_Unchecked(object sender, RoutedEventArgs e)
        {
            if (IsHeaderUpdate) return;
            try
            {
                IsHeaderUpdate = true;
                if (mIsLicenseCenterActive) IsLicenseCenterActive = true;
            }
            finally
            {
                IsHeaderUpdate = false;
            }
        }

        private void HeaderActiveChanged(string id)
        {
            if (id == UpdateCenterID)
            {
                if (MainGrid.Children.Contains(mMainPage))
                {
                    MainGrid.Children.Remove(mMainPage);
                }
            }
            else if (id == LicenseCenterID)
            {
                if (!MainGrid.Children.Contains(mMainPage))
                {
                    MainGrid.Children.Add(mMainPage);
                }
            }
        }
        #endregion

        #region USER RECORDINGS
        /// <summary>
        /// Initializes the velious recordings of this window
        /// </summary>
        private void InitUserActionRecordings(bool firstInit)
        {
            if (firstInit)
            {
                zalviNor.Settings.UserActionRecordings.InitWindowPlacement("LicenseCenterWindow", this);
            }
            mPageAddTicket?.InitUserActionRecordings(firstInit);
            mPageLicenseContent?.InitUserActionRecordings(firstInit);
        }

        /// <summary>
        /// Releases all user action recordings, so that the user action recordings can be saved
        /// </summary>
        private void ReleaseUserActionRecordings()
        {
            zalviNor.Settings.UserActionRecordings.ReleaseWindowPlacement("LicenseCenterWindow", this);

            mPageAddTicket?.ReleaseUserActionRecordings();
            mPageLicenseContent?.ReleaseUserActionRecordings();
        }
        #endregion
    }
}
