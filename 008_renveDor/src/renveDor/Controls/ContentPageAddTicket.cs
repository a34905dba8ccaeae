/*
 * Lets the user look up a license ticket on a server, lists the licenses it would deliver, and
 * writes it onto the locally selected dongle. A search trims the text box, resets the page, then
 * runs CMTools_ExternAPI.SearchTicket in a WaitForProcess worker. That worker's completion handler
 * fills LicenseCollection, the status bar and the checkboxes, and enables the activate button only
 * for acceptable tickets. Activation checks user registration, then runs
 * CMTools_ExternAPI.EnterTicket in a second worker. CurrentTicket carries the searched id from
 * search to activation, and a dongle change or a visibility change resets the page through
 * InitDefaults.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using CodeMeterTools;
using renveDor.DataHandling;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.Process;
using zalviNor.Settings;
using InfoBox;
using static renveDor.DataHandling.UserRegistration;
using zalviNor.Data;
using zalviNor.Utilities;

namespace renveDor.Controls
{
    /// <summary>
    /// ContentPage for ticket adding.
    /// </summary>
    public sealed partial class ContentPageAddTicket : UserControl
    {
        #region Members

        /// <summary>
        /// Search button.
        /// </summary>
        private CommandButton mSearchButton;

        /// <summary>
        /// Activate button.
        /// </summary>
        private CommandButton mActivateButton;

        /// <summary>
        /// DongleBar.
        /// </summary>
        private DongleBar mDongleBar;

        /// <summary>
        /// BackgroundWorker - SearchTicket.
        /// </summary>
        private WaitForProcess mSearchTicket;

        /// <summary>
        /// BackgroundWorker - EnterTicket.
        /// </summary>
        private WaitForProcess mEnterTicket;

        /// <summary>
        /// Flag to prevent multiple binding of listview sorting.
        /// </summary>
        private bool listViewInitSuccess;

        #endregion


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dongleBar"></param>
        public ContentPageAddTicket(DongleBar dongleBar)
        {
            // The dongle bar may be null; then no selection events arrive and SelectedDongle
            // always returns null, so activation, the dongle read and the dongle-based checks
            // never run.
            mDongleBar = dongleBar;
            if (mDongleBar != null)
                mDongleBar.DongleSelectionChangedEvent += new DongleBar.DongleSelectionChangedHandler(DongleSelectionChangedEvent);

            // InitializeComponent must run before InitializeButtons, which adds the buttons to
            // grids declared in the markup. InitDefaults comes last because it disables
            // mActivateButton, which exists only after InitializeButtons.
            InitializeComponent();

            InitializeButtons();

            // The list binds to one collection instance for the control's lifetime; the get-only
            // property cannot be replaced, so code only clears and refills it and the binding and
            // grouping below stay valid.
            ContentPageAddTicketLicenseListView.ItemsSource = LicenseCollection;
            ContentPageAddTicketLicenseListView.UseCopyContextMenu();

            // Groups rows by LicenseInfo.TicketID; a search gives every row the searched id, so
            // the list shows a single group per search.
            CollectionViewSource.GetDefaultView(LicenseCollection).GroupDescriptions.Add(new PropertyGroupDescription("TicketID"));

            // IsVisibleChanged fires both when the page is shown and when it is hidden, and each
            // time the page is reset, so results from an earlier visit are dropped.
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(ContentPage_IsVisibleChanged);
            Loaded += new RoutedEventHandler(ContentPage_Loaded);

            InitDefaults();
        }

        /// <summary>
        /// Initializes the buttons.
        /// </summary>
        private void InitializeButtons()
        {
            // The search button shows only its 20-pixel icon inside a 24 by 24 frame and sits in
            // column 2 of the search grid.
            mSearchButton = new CommandButton(new Sylenix.Utils.LocString("General_Search", "Search"),
                                              new Sylenix.Utils.LocString("General_Search", "Search"),
                                              new Sylenix.Utils.LocString("LicCenter_AddTicket_SearchTicket", "Search ticket to get license informations from server."),
                                              "next_24",
                                              FindResource("LightGreyButtonStyle") as Style)
                                              {
                                                  ButtonTextVisible = false,
                                                  Width = 24,
                                                  Height = 24,
                                                  ImageWidth = 20,
                                                  ImageHeight = 20
                                              };
            // Clicking this button and pressing Return in the text box both end in SearchRequest.
            mSearchButton.Click += new RoutedEventHandler(searchButton_Click);

            ContentPageAddTicketSearchGrid.Children.Add(mSearchButton);
            Grid.SetColumn(mSearchButton, 2);

            // The activate button is disabled by InitDefaults and is enabled only by the search
            // completion handler.
            mActivateButton = new CommandButton(new Sylenix.Utils.LocString("General_Activate", "Activate"),
                                                new Sylenix.Utils.LocString("General_Activate", "Activate"),
                                                new Sylenix.Utils.LocString("LicCenter_AddTicket_ActivateTicket", "Activate ticket now."),
                                                "add_48",
                                                FindResource("LightGreyButtonStyle") as Style)
                                                {
                                                    Width = 64,
                                                    Height = 64,
                                                    ImageWidth = 42,
                                                    ImageHeight = 42,
                                                    Margin = new Thickness(2)
                                                };
            mActivateButton.Click += new RoutedEventHandler(activateButton_Click);

            ContentPageAddTicketInteractionGrid.Children.Add(mActivateButton);
            Grid.SetColumn(mActivateButton, 0);
        }

        /// <summary>
        /// Sets all content to default state.
        /// </summary>
        private void InitDefaults()
        {
            // Resets every field a search fills, including the list, the count, both checkboxes,
            // the dongle number, the status bar and CurrentTicket, and disables activation. It
            // runs on construction, on dongle change, on visibility change and before each search.
            LicenseCollection.Clear();

            mActivateButton.IsEnabled = false;

            ContentPageAddTicketCountLicensesTextBlock.Text = "-";
            ContentPageAddTicketIsActivatedCheckBox.IsChecked = false;
            ContentPageAddTicketValueDongleNoTextBlock.Text = "-";
            ContentPageAddTicketProductExistingCheckBox.IsChecked = false;
            ContentPageAddTicketStatusBar.InitDefaults();

            // With CurrentTicket empty, ActivationProcess stops with the empty-ticket message
            // until a new search sets it.
            CurrentTicket = string.Empty;
        }

        #endregion


        #region Properties

        /// <summary>
        /// License collection.
        /// </summary>
        public ObservableCollection<LicenseInfo> LicenseCollection { get; } = new ObservableCollection<LicenseInfo>();

        /// <summary>
        /// Dongle selected in DongleBar.
        /// </summary>
        public DongleInfo SelectedDongle
        {
            // Read from the dongle bar on every access, so the completion handlers see the
            // selection at the time they run, not the one from when the search started.
            get
            {
                if (mDongleBar != null)
                    return mDongleBar.SelectedDongle;
                return null;
            }
        }

        /// <summary>
        /// Stores the current ticket to activate.
        /// </summary>
        public string CurrentTicket { get; set; }

        /// <summary>
        /// Returns all currently enclosed tickets by this dongle.
        /// </summary>
        public List<TicketData> CurrentTicketData
        {
            get
            {
                // Reads the license information stored on the selected dongle for
                // CodeMeterTools.Globals.FM_FirmCode and wraps each non-null entry in a
                // TicketData. Every get reads the dongle again, so callers keep the result in a
                // local.
                List<TicketData> ret = new List<TicketData>();
                DongleInfo dInfo = SelectedDongle;
                // Only a local dongle with a non-empty serial is read; for any other selection an
                // empty list is returned.
                if (dInfo != null && !string.IsNullOrEmpty(dInfo.Serial) && dInfo.IsLocal)
                {
                    try
                    {
                        List<UserLicenseInformation> ticketInformations;
                        CMTools_ExternAPI.ReadLicenseInfosFromDongle(dInfo.Serial,
                                                                     CodeMeterTools.Globals.FM_FirmCode,
                                                                     out ticketInformations);

                        if (ticketInformations != null)
                        {
                            foreach (var item in ticketInformations)
                            {
                                if (item != null)
                                    ret.Add(new TicketData(item));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A read failure is shown in a modal message box, and the list is still
                        // returned, possibly partly filled.
                        CustomMessageBox.ShowMessageBox(e.Message, "renveDor", InformationBoxButtons.Ok, InformationBoxIcon.Error);
                    }
                }

                return ret;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Dongle selection changed event.
        /// </summary>
        /// <param name="dInfo"></param>
        private void DongleSelectionChangedEvent(DongleInfo dInfo)
        {
            // A new dongle invalidates the checks made against the previous one, so the whole page
            // is reset and the ticket must be searched again.
            InitDefaults();
        }

        /// <summary>
        /// Content is shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InitDefaults();
        }

        /// <summary>
        /// Control loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Sorting setup is tried on each load until it has succeeded once; then the list view
            // styles from the shared resources are applied.
            this.InitUserActionRecordings(false);
            ContentPageAddTicketLicenseListView.Style = Globals.GetInstance().GetResource("ListViewListTemplate") as Style;
            ContentPageAddTicketLicenseListView.ItemContainerStyle = Globals.GetInstance().GetResource("ListViewItemListContainerTemplate") as Style;
        }

        /// <summary>
        /// ENTER - Ticket search.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContentPageAddTicketEnterTicketTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Return starts a search; other keys reach the text box as usual.
            if (e.Key == Key.Return)
                SearchRequest();
        }

        /// <summary>
        /// Ticket search.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            SearchRequest();
        }

        /// <summary>
        /// Searches for ticket.
        /// </summary>
        private void SearchRequest()
        {
            // Trims the box in place so the shown text and the searched id match, e.g. "  ABC  "
            // becomes "ABC".
            if (ContentPageAddTicketEnterTicketTextBox != null)
                ContentPageAddTicketEnterTicketTextBox.Text = ContentPageAddTicketEnterTicketTextBox.Text.Trim();
            // Resetting before the search clears the previous result and keeps activation disabled
            // while the worker runs.
            InitDefaults();

            SearchTicket(ContentPageAddTicketEnterTicketTextBox != null ? ContentPageAddTicketEnterTicketTextBox.Text : string.Empty);
        }

        /// <summary>
        /// Searches the content for given ticket ID. This gives additional information for the transaction.
        /// </summary>
        private void SearchTicket(string ticketID)
        {
            bool isValidTicket = false;
            string currentDongleNo = string.Empty;
            bool productAlreadyExists = false;
            // CurrentTicket is set even when the id is empty or the search later fails;
            // ActivationProcess uses this value, not the text box.
            this.CurrentTicket = ticketID;

            // Is code already existing?
            if (!string.IsNullOrEmpty(ticketID))
            {
                JsonGetTicketInformationResult ticketResult = null;
                CommonMessage ret = null;

                // Only one search worker is kept; the previous one is disposed before a new one is
                // created.
                if (mSearchTicket != null)
                    mSearchTicket.Dispose();
                mSearchTicket = new WaitForProcess(Globals.GetInstance().MainPage);
                // The work delegate only fills the captured locals ret and ticketResult; all
                // control updates happen in the completion handler, which reads them afterwards.
                mSearchTicket.DoWork += (e, l) =>
                {
                    Globals.GetInstance()?.PerformTimeUpdateOnce();
                    ret = CMTools_ExternAPI.SearchTicket(ticketID, out ticketResult);
                };
                mSearchTicket.RunWorkerCompleted += (e, l) =>
                {
                    // ret.Code picks the outcome: 0 success, 1 invalid id, 2 unexpected reply plus
                    // server text, 404 a server-given type and text. Any other code just resets
                    // the status bar.
                    switch (ret.Code)
                    {
                        case 0: // Success

                            // A success code without a result object is reported as a ticket that
                            // does not exist. A result with an empty TicketLicense array still
                            // counts as found, but it lists nothing and leaves activation
                            // disabled.
                            if (ticketResult != null)
                            {
                                if (ticketResult.TicketLicense != null && ticketResult.TicketLicense.Length > 0)
                                {
                                    isValidTicket = true;

                                    // Read once from the dongle here and reused for every STD
                                    // comparison below.
                                    List<TicketData> lCyteRelItems = CurrentTicketData;

                                    // Starts at DateTime.MinValue so the first parseable
                                    // activation date wins; dates that fail to parse also give
                                    // MinValue and never replace it.
                                    DateTime latestActivationDate = DateTime.MinValue;
                                    var ticketData = new List<JsonTicketLicense>();
                                    foreach (var item in ticketResult.TicketLicense)
                                    {
                                        if (item != null)
                                            ticketData.Add(item);
                                    }
                                    // After sorting by TicketLicenseId, the removal below can only
                                    // match items that come earlier in this order than the '#D'
                                    // item.
                                    var orderedTicketData = ticketData.OrderBy(o => o.TicketLicenseId).ToList();
                                    var asItemsWithoutDongle = new List<JsonTicketLicense>();
                                    foreach (var item in orderedTicketData)
                                    {
                                        if (item != null)
                                        {
                                            // Dongle info is saved in a second license item. By convention this item has the item identification extension '#D'.
                                            if (item.ItemIdentification.StartsWith("#D") &&
                                                item.ItemIdentification.Length > 2)
                                            {
                                                // Only if available the dongle serial from #D item is used
                                                foreach (var existingItem in asItemsWithoutDongle)
                                                {
                                                    // A '#D' item longer than two characters removes the
                                                    // first earlier non-dongle item with the same
                                                    // ProductCode, so that product is not listed.
                                                    // Example: id 1 'STD-A' with code '100', then id 2
                                                    // '#D-A' with code '100': id 1 is removed and
                                                    // nothing is listed for product 100.
                                                    if (existingItem != null &&
                                                        existingItem.ProductCode == item.ProductCode)
                                                    {
                                                        // Breaking right after Remove leaves the enumeration
                                                        // before the list is used again and removes only one
                                                        // match per '#D' item.
                                                        asItemsWithoutDongle.Remove(existingItem);
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // An identification of exactly '#D' also lands here;
                                                // its activations still count for the dongle number,
                                                // but the listing loop below skips it.
                                                asItemsWithoutDongle.Add(item);

                                                // Retrieving latest activation date from this ticket to get the current dongle
                                                if (item.Activation != null && item.Activation.Length > 0)
                                                {
                                                    // Only the last entry of each item's Activation
                                                    // array is compared against the dates seen so far.
                                                    JsonActivation act = item.Activation[item.Activation.Length - 1];
                                                    if (act != null && !string.IsNullOrEmpty(act.ActivationDate))
                                                    {
                                                        DateTime dt = ParseDateTime(act.ActivationDate);
                                                        if (dt > latestActivationDate)
                                                        {
                                                            latestActivationDate = dt;
                                                            // The newest activation across all items decides the
                                                            // dongle number. If that newest entry's Kind is
                                                            // anything but 'Activation', the number is cleared
                                                            // even when an older entry named a dongle. Example:
                                                            // item A ends with an 'Activation' on serial X and
                                                            // item B ends with a later entry of another kind:
                                                            // the result is empty and the ticket shows as not
                                                            // activated.
                                                            currentDongleNo = act.Kind == "Activation" ? act.CmBoxSerial : string.Empty;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Builds one LicenseInfo per remaining item; the count and the
                                    // list show these entries, not the raw server items.
                                    foreach (var item in asItemsWithoutDongle)
                                    {
                                        if (item != null)
                                        {
                                            // Only normal personal items are saved. Dongle items are saved with '#D'.
                                            if (item.ItemIdentification.StartsWith("#D"))
                                                continue;

                                            // Check if product code already exists in the basket
                                            // This check is only relevant if ticket contains base products
                                            if (item.ItemIdentification.Contains("STD"))
                                            {
                                                // productAlreadyExists becomes true once any STD
                                                // item's ProductCode text equals the ProductCode of
                                                // an entry already on the dongle. After that, no
                                                // further items are compared. With no dongle entries
                                                // it stays false.
                                                if (lCyteRelItems != null && lCyteRelItems.Count > 0)
                                                {
                                                    if (!productAlreadyExists)
                                                    {
                                                        foreach (TicketData data in lCyteRelItems)
                                                        {
                                                            if (data != null)
                                                            {
                                                                if (item.ProductCode == data.ProductCode.ToString())
                                                                {
                                                                    productAlreadyExists = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            long productCode;
                                            // A ProductCode that is null or not a whole number is
                                            // listed as 0.
                                            if (!long.TryParse(item.ProductCode, out productCode))
                                                productCode = 0;

                                            LicenseInfo info = new LicenseInfo();
                                            info.ProductCode = productCode;
                                            // Falls back to Name only when ProductText is null; an
                                            // empty ProductText is kept.
                                            info.ProductName = item.ProductText != null ? item.ProductText : item.Name;
                                            info.TicketID = ticketID; // Per definition one transaction owns exactly one ticket id
                                            info.ExpirationDate = string.Empty;
                                            LicenseCollection.Add(info);
                                        }
                                    }
                                }

                                // Count and checkboxes are written only when a result object
                                // exists; the other branches keep the defaults from InitDefaults.
                                ContentPageAddTicketCountLicensesTextBlock.Text = LicenseCollection.Count.ToString();
                                ContentPageAddTicketIsActivatedCheckBox.IsChecked = !string.IsNullOrEmpty(currentDongleNo);
                                ContentPageAddTicketProductExistingCheckBox.IsChecked = productAlreadyExists;

                                // The [ticket] marker in the text is filled with the searched id
                                // by InsertParameter before display.
                                Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString("LicCenter_AddTicket_Search_Success", string.Format("Ticket '[ticket]' was found.", ticketID));
                                locString.InsertParameter("ticket", ticketID);
                                ContentPageAddTicketStatusBar.SetContent(locString.GetString(), Globals.GetInstance().Color_Success);
                            }
                            else
                            {
                                Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString("LicCenter_AddTicket_Search_TicketIDNotExist", string.Format("Ticket '[ticket]' does not exist.", ticketID));
                                locString.InsertParameter("ticket", ticketID);
                                ContentPageAddTicketStatusBar.SetContent(locString.GetString(), Globals.GetInstance().Color_Warning);
                            }
                            break;


                        // The status colour marks severity: success for a found ticket, warning
                        // for an unknown one, error for invalid ids and failures.
                        case 1: // Ticket id is invalid
                            Sylenix.Utils.LocString locString1 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Search_TicketIDInvalid", string.Format("Ticket id '[ticket]' is invalid.", ticketID));
                            locString1.InsertParameter("ticket", ticketID);
                            ContentPageAddTicketStatusBar.SetContent(locString1.GetString(), Globals.GetInstance().Color_Error);
                            break;

                        case 2: // Unexpected return values
                            Sylenix.Utils.LocString locString2 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Search_Error", string.Format("Error while getting ticket informations for '[ticket]'.", ticketID));
                            locString2.InsertParameter("ticket", ticketID);
                            // Appends the server's own text on a new line below the localized
                            // message.
                            ContentPageAddTicketStatusBar.SetContent(locString2.GetString() + "\n" + ret.Text, Globals.GetInstance().Color_Error);
                            break;

                        case 404: // Customer specific
                            // Shown as the server-given Type and Text only, without a localized
                            // message.
                            ContentPageAddTicketStatusBar.SetContent(ret.Type + ": " + ret.Text, Globals.GetInstance().Color_Error);
                            break;

                        default:
                            // An unlisted code only resets the status bar and shows no message.
                            ContentPageAddTicketStatusBar.InitDefaults();
                            break;
                    }

                    // Unlock activation button
                    bool lockButton = isValidTicket;
                    // The flag starts as isValidTicket and turns false when the ticket is already
                    // activated on any dongle or an STD product is already on the selected dongle.
                    // It turns true again when the ticket is activated on exactly the selected
                    // dongle. Example: activated on serial X with X selected gives true; with Y
                    // selected it gives false.
                    if (!string.IsNullOrEmpty(currentDongleNo))
                        lockButton = false;
                    if (productAlreadyExists)
                        lockButton = false;
                    // This last rule also overrides productAlreadyExists, so a match with the
                    // selected dongle allows activation even when its product is already present.
                    if (SelectedDongle != null && !string.IsNullOrEmpty(SelectedDongle.Serial) && currentDongleNo == SelectedDongle.Serial)
                        lockButton = true;

                    ContentPageAddTicketValueDongleNoTextBlock.Text = !string.IsNullOrEmpty(currentDongleNo) ? currentDongleNo : "-";
                    DongleInfo dInfo = SelectedDongle;
                    // Activation stays off unless the dongle selected now is local with a serial;
                    // InitDefaults disabled the button before the search, and only this line turns
                    // it back on.
                    if (lockButton && dInfo != null && !string.IsNullOrEmpty(dInfo.Serial) && dInfo.IsLocal)
                        mActivateButton.IsEnabled = true;
                };

                // Start worker
                mSearchTicket.StartWorker();
            }
            else
            {
                // An id that is empty after trimming never starts a worker; the status bar reports
                // empty input and activation stays disabled.
                ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("General_InputEmpty", "Input is empty."), Globals.GetInstance().Color_Error);
                ContentPageAddTicketValueDongleNoTextBlock.Text = "-";
                mActivateButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Parses DateTime.
        /// </summary>
        /// <param name="strDateTime"></param>
        /// <returns></returns>
        private DateTime ParseDateTime(string strDateTime)
        {
            // Accepts only the exact form yyyy-MM-ddTHH:mm:ss under the invariant culture. A
            // missing value, fractional seconds, a zone suffix or any other form gives
            // DateTime.MinValue instead of an exception.
            if (string.IsNullOrEmpty(strDateTime))
                return DateTime.MinValue;

            try
            {
                return DateTime.ParseExact(strDateTime, "yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Activation request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void activateButton_Click(object sender, RoutedEventArgs e)
        {
            ActivationProcess();
        }

        /// <summary>
        /// Performs the dongle activation process.
        /// </summary>
        private void ActivationProcess()
        {
            // Returns without any message when no dongle is selected or the selected one is not
            // local.
            DongleInfo dInfo = SelectedDongle;
            if (dInfo == null || !dInfo.IsLocal)
                return;
            
            // Dongle identification preparation
            if (string.IsNullOrEmpty(dInfo.Serial))
            {
                ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle", "Dongle serial is empty."), Globals.GetInstance().Color_Error);
                return;
            }

            // Uses the id from the last search, not the text now in the box, so edits made after
            // searching have no effect here.
            if (string.IsNullOrEmpty(CurrentTicket))
            {
                ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicket", "Ticket id is empty."), Globals.GetInstance().Color_Error);
                return;
            }

            // The registration check runs synchronously before any worker. Only NothingRequired
            // goes on to EnterTicket; the listed failure results show a message, and unlisted
            // values do nothing.
            RegRequestResult regResult = UserRegistration.RegistrationRequest_NewTicket(CurrentTicket, dInfo.Serial, out string errorOutput);

            switch (regResult)
            {
                case RegRequestResult.NothingRequired:
                    EnterTicket(CurrentTicket);
                    break;
                case RegRequestResult.RegistrationNeeded:
                    ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_RegNeeded", "User registration is missing - Activation of licenses is not possible."), Globals.GetInstance().Color_Error);
                    break;
                case RegRequestResult.VerificationNeeded:
                    ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_VerifyNeeded", "User registration is available but verification is missing - Activation of licenses is not possible."), Globals.GetInstance().Color_Error);
                    break;
                case RegRequestResult.Error_Input:
                case RegRequestResult.Error_Consistency:
                case RegRequestResult.Error_Server:
                case RegRequestResult.Error_XMLResult:
                case RegRequestResult.Error_RemoteCall:
                case RegRequestResult.Error_Unknown:
                    // The error text returned by the registration check is preferred; the generic
                    // unknown-error text appears only when it is empty.
                    ContentPageAddTicketStatusBar.SetContent(!string.IsNullOrEmpty(errorOutput) ? errorOutput : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."), Globals.GetInstance().Color_Error);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Event for activation success.
        /// </summary>
        /// <param name="ticketID"></param>
        public delegate void ActivationSuccessHandler(string ticketID);
        /// <summary>
        /// Raised only from the success branch of EnterTicket, with CurrentTicket as the argument.
        /// </summary>
        public event ActivationSuccessHandler ActivationSuccessEvent;

        /// <summary>
        /// Enters the ticket.
        /// </summary>
        private void EnterTicket(string ticketID)
        {
            // Clears the status bar first so that an earlier message does not stay visible during
            // activation.
            ContentPageAddTicketStatusBar.InitDefaults();
            DongleInfo dInfo = SelectedDongle;
            if (dInfo == null || !dInfo.IsLocal)
                return;

            if (!string.IsNullOrEmpty(ticketID))
            {
                try
                {
                    bool bEmptyTicketIDs = false;
                    // Checked synchronously on the dongle before the server is contacted; a dongle
                    // holding licenses with an empty ticket id stops here, and the catch below
                    // shows the thrown message.
                    CMTools_ExternAPI.ContainsEmptyTicketID(dInfo.Serial, out bEmptyTicketIDs);
                    if (bEmptyTicketIDs)
                    {
                        throw new Exception(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."));
                    }


                    CommonMessage ret = null;
                    // As with searching, only one enter worker is kept and the previous one is
                    // disposed first.
                    if (mEnterTicket != null)
                        mEnterTicket.Dispose();
                    mEnterTicket = new WaitForProcess(Globals.GetInstance().MainPage);
                    mEnterTicket.DoWork += (e, l) =>
                    {
                        // dInfo was captured when EnterTicket started, so the dongle written is
                        // the one selected at click time even if the selection changes before the
                        // worker runs.
                        ret = CMTools_ExternAPI.EnterTicket(ticketID, dInfo.Serial);
                    };
                    mEnterTicket.RunWorkerCompleted += (e, l) =>
                    {
                        // Codes: 0 success, 1 invalid dongle number, 2 invalid ticket id, 3 and 4
                        // empty context content, 5 unexpected reply, 6 empty ticket-id fields, 101
                        // and 404 server-given type and text. Any other code resets the status
                        // bar.
                        switch (ret.Code)
                        {
                            case 0: // Success
                                // Synchronizes the new set content of the dongle to the database.
                                CyteRelItem.CheckBaseProductMapping();

                                Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString("LicCenter_AddTicket_Activate_Success", string.Format("Activation for '[ticket]' was successful.", ticketID));
                                locString.InsertParameter("ticket", ticketID);
                                ContentPageAddTicketStatusBar.SetContent(locString.GetString(), Globals.GetInstance().Color_Success);
                                // After success the input box and the list are emptied, but
                                // CurrentTicket still holds the activated id, which is passed to
                                // subscribers.
                                ContentPageAddTicketEnterTicketTextBox.Clear();
                                LicenseCollection.Clear();
                                ActivationSuccessEvent?.Invoke(CurrentTicket);
                                break;

                            case 1: // Given dongle no is invalid
                                Sylenix.Utils.LocString locString1 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", string.Format("Dongle number '[dongle]' is invalid.", dInfo.Serial));
                                locString1.InsertParameter("dongle", dInfo.Serial);
                                ContentPageAddTicketStatusBar.SetContent(locString1.GetString(), Globals.GetInstance().Color_Error);
                                break;

                            case 2: // Ticket id is invalid
                                Sylenix.Utils.LocString locString2 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Search_TicketIDInvalid", string.Format("Ticket id '[ticket]' is invalid.", ticketID));
                                locString2.InsertParameter("ticket", ticketID);
                                ContentPageAddTicketStatusBar.SetContent(locString2.GetString(), Globals.GetInstance().Color_Error);
                                break;

                            case 3: // Empty content
                                Sylenix.Utils.LocString locString3 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Activate_EmptyContext", string.Format("Current ContextContent for given firmcode ([firmcode]) is empty.", CodeMeterTools.Globals.FM_FirmCode));
                                // The firm code is inserted into the text as a 64-bit integer.
                                locString3.InsertParameter("firmcode", Convert.ToInt64(CodeMeterTools.Globals.FM_FirmCode));
                                ContentPageAddTicketStatusBar.SetContent(locString3.GetString(), Globals.GetInstance().Color_Error);
                                break;

                            case 4: // Empty update content
                                Sylenix.Utils.LocString locString4 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Activate_EmptyUpdateContext", string.Format("Update ContextContent for given Ticket-ID ([ticket])and firmcode ([firmcode]) is empty.", ticketID, CodeMeterTools.Globals.FM_FirmCode));
                                locString4.InsertParameter("ticket", ticketID);
                                locString4.InsertParameter("firmcode", Convert.ToInt64(CodeMeterTools.Globals.FM_FirmCode));
                                ContentPageAddTicketStatusBar.SetContent(locString4.GetString(), Globals.GetInstance().Color_Error);
                                break;

                            case 5: // Unexpected return values
                                Sylenix.Utils.LocString locString5 = new Sylenix.Utils.LocString("LicCenter_AddTicket_Activate_Error", string.Format("Failed to get ticket for ID '[ticket]'.", ticketID));
                                locString5.InsertParameter("ticket", ticketID);
                                ContentPageAddTicketStatusBar.SetContent(locString5.GetString(), Globals.GetInstance().Color_Error);
                                break;

                            case 6:
                                ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."), Globals.GetInstance().Color_Error);
                                break;

                            case 101: // Certificate validation errors
                                ContentPageAddTicketStatusBar.SetContent(ret.Type + ": " + ret.Text, Globals.GetInstance().Color_Error);
                                break;

                            case 404: // Customer specific
                                ContentPageAddTicketStatusBar.SetContent(ret.Type + ": " + ret.Text, Globals.GetInstance().Color_Error);
                                break;
                            default:
                                ContentPageAddTicketStatusBar.InitDefaults();
                                break;
                        }
                    };

                    // Start worker
                    mEnterTicket.StartWorker();
                }
                catch (Exception e)
                {
                    // This catch covers only the synchronous dongle check and the worker setup;
                    // the completion handler runs later, outside this try.
                    ContentPageAddTicketStatusBar.SetContent(e.Message, Globals.GetInstance().Color_Error);
                }
            }
            else
            {
                ContentPageAddTicketStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("General_InputEmpty", "Input is empty."), Globals.GetInstance().Color_Error);
            }
        }

        #endregion


        #region Other

        /// <summary>
        /// Customs listview workaround.
        /// </summary>
        public void InitUserActionRecordings(bool firstInit)
        {
            // The flag keeps sorting and state recording from being set up twice; if SetSorting
            // reports failure, the next Loaded tries again.
            if (!this.listViewInitSuccess)
            {
                // State recording is registered under the key 'addticketlicenses' only after
                // sorting on 'col_code' ascending has succeeded.
                this.listViewInitSuccess = ContentPageAddTicketLicenseListView.SetSorting("col_code", System.ComponentModel.ListSortDirection.Ascending);
                if (this.listViewInitSuccess)
                    UserActionRecordings.InitListViewState("addticketlicenses", ContentPageAddTicketLicenseListView);
            }
        }

        public void ReleaseUserActionRecordings()
        {
            // Uses the same key as InitUserActionRecordings, so the state recorded for this list
            // view is the one released.
            UserActionRecordings.ReleaseListViewState("addticketlicenses", ContentPageAddTicketLicenseListView);
        }
        #endregion
    }
}
