/*
 * View model for a form where the user types a ticket ID, looks up the licenses it holds, and
 * activates it onto the selected local dongle. InitDefaults supplies the dongle and resets the
 * result state. SearchRequest trims the ID and calls CMTools_ExternAPI.SearchTicket inside a
 * WaitForProcess worker. The completion handler filters the returned licenses into
 * LicenseCollection, compares their product codes with those read from the dongle through
 * CurrentTicketData, and decides CanActivateTicket. The ActivateTicket command runs
 * ActivationProcess, which checks user registration and then calls EnterTicket in a second worker.
 * On success, EnterTicket clears the form and raises ActivationSuccessEvent.
 */
using CodeMeterTools;
using Sylenix.Utils;
using renveDor.DataHandling;
using static renveDor.DataHandling.UserRegistration;
using zalviNor.Commands;
using zalviNor.Controls.UserControls;
using zalviNor.Process;
using zalviNor.Utilities;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;

namespace renveDor.Controls
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that every setter below can push its changes to the
    /// bound form. Most setters stay silent when the value is unchanged; Info always notifies.
    /// </summary>
    public class AddTicketViewModel : INotifyPropertyChanged
    {
        #region Member

        /// <summary>
        /// Backing field for a focus pulse. TriggerFocusTicketID sets it to true and then back to
        /// false.
        /// </summary>
        private bool mFocusTicketID;
        private string mTicketID = string.Empty;
        private ObservableCollection<LicenseInfo> mLicenseCollection;
        private StatusInfo mInfo;

        private bool mCanActivateTicket;

        private bool mProductAlreadyExists;

        private bool mTicketIsActivated;
        private string mTicketActivatedText = string.Empty;
        private bool mLicensesAvailable;
        private string mLicensesAvailableText = string.Empty;

        /// <summary>
        /// Kept in a field so the next search can dispose the previous worker before creating a new
        /// one.
        /// </summary>
        private WaitForProcess mSearchTicket;
        /// <summary>
        /// Kept in a field so the next activation can dispose the previous worker before creating a
        /// new one.
        /// </summary>
        private WaitForProcess mEnterTicket;
        #endregion

        #region Constructor

        /// <summary>
        /// The enabled state of ActivateTicket comes from CanExecute_ActivateTicket, which reads
        /// CanActivateTicket. After changing that flag, code must call RaiseCanExecuteChanged so
        /// the command state is queried again.
        /// </summary>
        public AddTicketViewModel()
        {
            this.ClearTicketID = new RelayCommand(this.Execute_ClearTicketID);
            ActivateTicket = new RelayCommand(Execute_ActivateTicket, CanExecute_ActivateTicket);
        }

        public void OnLoaded()
        {
        }

        public void OnClosing()
        {
        }

        /// <summary>
        /// Resets the search and activation results for the given dongle. This is the only place
        /// SelectedDongle is assigned, so it must run before a search or activation can use a
        /// dongle. TicketID and Info are left untouched.
        /// </summary>
        public void InitDefaults(DongleInfo dongleInfo)
        {
            this.LicenseCollection.Clear();
            this.ActivateTicket?.RaiseCanExecuteChanged();
            this.SelectedDongle = dongleInfo;
            this.CanActivateTicket = false;
            this.ProductAlreadyExists = false;
            this.TicketIsActivated = false;
            this.TicketActivatedText = string.Empty;
            this.LicensesAvailable = false;
            this.LicensesAvailableText = string.Empty;
        }

        #endregion

        #region Ticket ID

        /// <summary>
        /// The setter also notifies IsTicketIDEmpty, because that property is computed from
        /// TicketID and has no notification of its own.
        /// </summary>
        public string TicketID
        {
            get => this.mTicketID;
            set
            {
                if (this.mTicketID != value)
                {
                    this.mTicketID = value;
                    NotifyPropertyChanged(nameof(TicketID));
                    NotifyPropertyChanged(nameof(IsTicketIDEmpty));
                }
            }
        }

        /// <summary>
        /// True for both null and an empty string. A string of spaces counts as not empty.
        /// </summary>
        public bool IsTicketIDEmpty => string.IsNullOrEmpty(this.TicketID);

        /// <summary>
        /// Bound as a trigger rather than as a state. Only the change to true is meaningful, so the
        /// value rests at false between pulses.
        /// </summary>
        public bool FocusTicketID
        {
            get => this.mFocusTicketID;
            set
            {
                if (this.mFocusTicketID != value)
                {
                    this.mFocusTicketID = value;
                    NotifyPropertyChanged(nameof(FocusTicketID));
                }
            }
        }

        /// <summary>
        /// Setting true and then false raises two notifications. Because the setter skips equal
        /// values, leaving the flag at true would make the next call produce no notification, and
        /// the field would not receive focus again.
        /// </summary>
        private void TriggerFocusTicketID()
        {
            this.FocusTicketID = true;
            this.FocusTicketID = false;
        }

        #endregion

        #region Dongle

        /// <summary>
        /// Private and not notified. It only holds the dongle passed to InitDefaults, which search,
        /// activation and CurrentTicketData read.
        /// </summary>
        private DongleInfo SelectedDongle { get; set; }

        #endregion

        #region WaitProcess

        /// <summary>
        /// The setter always raises PropertyChanged, even when the same object is assigned again,
        /// so each new StatusInfo refreshes the status display.
        /// </summary>
        public StatusInfo Info
        {
            get => this.mInfo;
            set 
            {
                this.mInfo = value;
                NotifyPropertyChanged(nameof(Info));
            }
        }

        #endregion

        #region CanActivateTicket

        /// <summary>
        /// Setting this flag does not refresh the ActivateTicket command by itself. Callers follow
        /// the change with ActivateTicket.RaiseCanExecuteChanged.
        /// </summary>
        public bool CanActivateTicket
        {
            get => this.mCanActivateTicket;
            set
            {
                if (this.mCanActivateTicket != value)
                {
                    this.mCanActivateTicket = value;
                    NotifyPropertyChanged(nameof(CanActivateTicket));
                }
            }
        }

        #endregion

        #region ProductAlreadyExists

        public bool ProductAlreadyExists
        {
            get => this.mProductAlreadyExists;
            set
            {
                if (this.mProductAlreadyExists != value)
                {
                    this.mProductAlreadyExists = value;
                    NotifyPropertyChanged(nameof(ProductAlreadyExists));
                }
            }
        }

        #endregion

        #region TicketActivated

        public bool TicketIsActivated
        {
            get => this.mTicketIsActivated;
            set
            {
                if (this.mTicketIsActivated != value)
                {
                    this.mTicketIsActivated = value;
                    NotifyPropertyChanged(nameof(TicketIsActivated));
                }
            }
        }

        public string TicketActivatedText
        {
            get => this.mTicketActivatedText;
            set
            {
                if (this.mTicketActivatedText != value)
                {
                    this.mTicketActivatedText = value;
                    NotifyPropertyChanged(nameof(TicketActivatedText));
                }
            }
        }

        /// <summary>
        /// A non-empty serial means the ticket's newest activation went to that dongle. The serial
        /// is passed as the "did" parameter for the [did] placeholder, and TicketIsActivated is set
        /// to true. An empty or null serial clears both the text and the flag.
        /// </summary>
        private void HandleTicketActivated(string currentDongleNo)
        {
            if (!string.IsNullOrEmpty(currentDongleNo))
            {
                LocString locStr = new LocString("LicCenter_AddTicket_Activate_Exists", "Exists already on dongle [did]");
                locStr.InsertParameter("did", currentDongleNo);
                this.TicketActivatedText = locStr.GetString();
                this.TicketIsActivated = true;
            }
            else
            {
                this.TicketActivatedText = string.Empty;
                this.TicketIsActivated = false;
            }
        }

        #endregion

        #region LicensesAvailable

        public bool LicensesAvailable
        {
            get => this.mLicensesAvailable;
            set
            {
                if (this.mLicensesAvailable != value)
                {
                    this.mLicensesAvailable = value;
                    NotifyPropertyChanged(nameof(LicensesAvailable));
                }
            }
        }

        public string LicensesAvailableText
        {
            get => this.mLicensesAvailableText;
            set
            {
                if (this.mLicensesAvailableText != value)
                {
                    this.mLicensesAvailableText = value;
                    NotifyPropertyChanged(nameof(LicensesAvailableText));
                }
            }
        }

        /// <summary>
        /// With three licenses, the "count" parameter 3 fills the [count] placeholder and
        /// LicensesAvailable becomes true. A null or empty collection clears the text and the flag.
        /// </summary>
        private void HandleLicensesAvailable(ObservableCollection<LicenseInfo> licenses)
        {
            if (licenses != null && licenses.Count > 0)
            {
                LocString locStr = new LocString("LicCenter_License_CountLics", "[count] licenses");
                locStr.InsertParameter("count", licenses.Count);
                this.LicensesAvailableText = locStr.GetString();
                this.LicensesAvailable = true;
            }
            else
            {
                this.LicensesAvailableText = string.Empty;
                this.LicensesAvailable = false;
            }
        }

        #endregion

        #region LicenseCollection

        /// <summary>
        /// Created lazily and exposed without a setter. Clear and Add always work on the same
        /// instance, so a bound list keeps its source across searches.
        /// </summary>
        public ObservableCollection<LicenseInfo> LicenseCollection
        {
            get
            {
                if (this.mLicenseCollection == null)
                {
                    this.mLicenseCollection = new ObservableCollection<LicenseInfo>();
                }
                return this.mLicenseCollection;
            }
        }

        #endregion

        #region Clear TicketID Command

        public RelayCommand ClearTicketID { get; set; }

        /// <summary>
        /// Empties the ID, then resets all result flags through InitDefaults while keeping the
        /// current dongle. Finally it pulses focus back to the input field.
        /// </summary>
        private void Execute_ClearTicketID()
        {
            this.TicketID = string.Empty;
            this.InitDefaults(this.SelectedDongle);
            this.TriggerFocusTicketID();
        }

        #endregion

        #region Activate Ticket Command

        public RelayCommand ActivateTicket { get; set; }

        /// <summary>
        /// Runs synchronously. Any long work is handed to a worker inside EnterTicket.
        /// </summary>
        private void Execute_ActivateTicket()
        {
            this.ActivationProcess();
        }

        /// <summary>
        /// Mirrors CanActivateTicket. The command is enabled only after a search has approved
        /// activation for the current dongle.
        /// </summary>
        private bool CanExecute_ActivateTicket()
        {
            return this.CanActivateTicket;
        }

        #endregion

        #region CurrentTicketData

        /// <summary>
        /// Reads the dongle again on every access. It returns an empty list when no dongle is
        /// selected, the serial is empty, or the dongle is not local. If the read or a TicketData
        /// constructor throws, a message box shows the error and the entries collected so far are
        /// returned. The result is never null.
        /// </summary>
        public List<TicketData> CurrentTicketData
        {
            get
            {
                List<TicketData> ticketData = new List<TicketData>();

                DongleInfo dInfo = this.SelectedDongle;
                if (dInfo != null && !string.IsNullOrEmpty(dInfo.Serial) && dInfo.IsLocal)
                {
                    try
                    {
                        // The firm code comes from CodeMeterTools.Globals. The licenses are
                        // returned through the out parameter, and null entries are skipped below.
                        CMTools_ExternAPI.ReadLicenseInfosFromDongle(dInfo.Serial, CodeMeterTools.Globals.FM_FirmCode, out List<UserLicenseInformation> licenses);
                        if (licenses != null)
                        {
                            foreach (UserLicenseInformation license in licenses)
                            {
                                if (license != null)
                                {
                                    ticketData.Add(new TicketData(license));
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        CustomMessageBox.ShowMessageBox(e.Message, "renveDor", InformationBoxButtons.OKCancel, InformationBoxIcon.Asterisk);
                    }
                }
                return ticketData;
            }
        }

        #endregion

        #region Search

        public void SearchRequest()
        {
            // The assignment goes through the setter, so the form is notified only if whitespace
            // was actually removed.
            this.TicketID = this.TicketID.Trim();

            this.SearchTicket();
        }

        private void SearchTicket()
        {
            // An empty ID does not start a search. It clears the "already activated" text and
            // disables the ActivateTicket command.
            if (!string.IsNullOrEmpty(this.TicketID))
            {
                // These locals are shared by both lambdas. DoWork fills ret and ticketResult, and
                // the completion handler reads them and sets the three result variables.
                JsonGetTicketInformationResult ticketResult = null;
                CommonMessage ret = null;

                bool isValidTicket = false;
                string currentDongleNo = string.Empty;
                bool productAlreadyExists = false;

                // Disposes the previous worker, if any, before a new one is created.
                mSearchTicket?.Dispose();
                mSearchTicket = new WaitForProcess(Globals.GetInstance().MainPage);
                // The DoWork handler makes the remote calls. It requests one time update and then
                // runs the search, whose code and text come back in ret.
                mSearchTicket.DoWork += (e, l) =>
                {
                    Globals.GetInstance()?.PerformTimeUpdateOnce();
                    ret = CMTools_ExternAPI.SearchTicket(this.TicketID, out ticketResult);
                };
                // The completion handler applies the outcome to the view model. Every property
                // change for a search happens here.
                mSearchTicket.RunWorkerCompleted += (e, l) =>
                {
                    // Code 0 with a result lists the licenses, code 0 without one reports a
                    // missing ticket, and codes 1, 2 and 404 report errors. Any other code blanks
                    // the message.
                    switch (ret.Code)
                    {
                        case 0:   // success
                            {
                                if (ticketResult != null)
                                {
                                    // A result without licenses still runs the
                                    // HandleLicensesAvailable and HandleTicketActivated calls
                                    // below, but isValidTicket stays false, so activation is never
                                    // offered.
                                    if (ticketResult.TicketLicense != null && ticketResult.TicketLicense.Length > 0)
                                    {
                                        isValidTicket = true;

                                        List<TicketData> currentData = this.CurrentTicketData;

                                        // Starts at MinValue, so the first parseable activation
                                        // date always wins the comparison. Dates that fail to
                                        // parse come back as MinValue and are never chosen.
                                        DateTime highestDate = DateTime.MinValue;
                                        List<JsonTicketLicense> searchLicenses = new List<JsonTicketLicense>();
                                        foreach (JsonTicketLicense license in ticketResult.TicketLicense)
                                        {
                                            if (license != null)
                                            {
                                                searchLicenses.Add(license);
                                            }
                                        }

                                        // The licenses are sorted by TicketLicenseId, so a "#D"
                                        // entry can only remove an entry with the same product
                                        // code and a lower id. For example, with id 1 for product
                                        // 100 and id 2 as "#D…" for product 100, id 1 is removed.
                                        // If the "#D" entry had the lower id, there would be
                                        // nothing yet to remove, and id 1 would stay.
                                        List<JsonTicketLicense> sortedLicenses = searchLicenses.OrderBy(o => o.TicketLicenseId).ToList();

                                        List<JsonTicketLicense> relevantLicenses = new List<JsonTicketLicense>();
                                        foreach (JsonTicketLicense license in sortedLicenses)
                                        {
                                            if (license != null)
                                            {
                                                // An identification that starts with "#D" and is
                                                // longer than two characters removes the first
                                                // earlier entry with the same ProductCode. It is
                                                // never added itself, and its activations are not
                                                // examined. An identification of exactly "#D" falls
                                                // through: it is added and its activations count,
                                                // but the filter further down keeps it out of the
                                                // visible list.
                                                if (license.ItemIdentification.StartsWith("#D", StringComparison.Ordinal) && license.ItemIdentification.Length > 2)
                                                {
                                                    // Only the first match is removed. The break leaves
                                                    // the loop immediately after Remove, so the list is
                                                    // not enumerated again after it changed.
                                                    foreach (JsonTicketLicense insertedLicense in relevantLicenses)
                                                    {
                                                        if (insertedLicense != null && insertedLicense.ProductCode == license.ProductCode)
                                                        {
                                                            relevantLicenses.Remove(insertedLicense);
                                                            break;
                                                        }
                                                    }

                                                    continue;
                                                }

                                                relevantLicenses.Add(license);

                                                // Only the last element of Activation is examined.
                                                // An entry removed later by a "#D" entry has already
                                                // been counted here, so its date and serial remain
                                                // in effect.
                                                if (license.Activation != null && license.Activation.Length > 0)
                                                {
                                                    // get last activation
                                                    JsonActivation activation = license.Activation[license.Activation.Length - 1];
                                                    if (activation != null && !string.IsNullOrEmpty(activation.ActivationDate))
                                                    {
                                                        DateTime dt = ParseDateTime(activation.ActivationDate);
                                                        if (dt > highestDate)
                                                        {
                                                            highestDate = dt;
                                                            // The newest event decides the serial. If its Kind
                                                            // is not "Activation", currentDongleNo becomes
                                                            // empty, even if an older event named a dongle.
                                                            currentDongleNo = activation.Kind == "Activation" ? activation.CmBoxSerial : string.Empty;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        foreach (JsonTicketLicense license in relevantLicenses)
                                        {
                                            if (license != null && !license.ItemIdentification.StartsWith("#D", StringComparison.Ordinal))
                                            {
                                                // Only identifications that contain "STD" are
                                                // checked against the dongle. After the first match,
                                                // further licenses skip the check.
                                                if (license.ItemIdentification.Contains("STD"))
                                                {
                                                    if (currentData != null && currentData.Count > 0 && !productAlreadyExists)
                                                    {
                                                        foreach (TicketData data in currentData)
                                                        {
                                                            if (data != null)
                                                            {
                                                                // This is a string comparison against the dongle's
                                                                // product code as text. A ticket code "0100" would
                                                                // therefore not match a dongle code of 100.
                                                                if (license.ProductCode == data.ProductCode.ToString())
                                                                {
                                                                    productAlreadyExists = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // A product code that is not numeric is shown as 0.
                                                // The license is still listed.
                                                if (!long.TryParse(license.ProductCode, out long productCode))
                                                {
                                                    productCode = 0;
                                                }
                                                // ProductText is used when it is set; when it is
                                                // null, Name is used instead. The expiration date is
                                                // always left empty for ticket licenses.
                                                LicenseInfo info = new LicenseInfo()
                                                {
                                                    ProductCode = productCode,
                                                    ProductName = license.ProductText ?? license.Name,
                                                    TicketID = this.TicketID,
                                                    ExpirationDate = string.Empty,
                                                };
                                                // Entries are appended without clearing first. The
                                                // collection is emptied by InitDefaults and after a
                                                // successful activation.
                                                this.LicenseCollection.Add(info);
                                            }
                                        }
                                    }

                                    this.HandleLicensesAvailable(this.LicenseCollection);
                                    this.HandleTicketActivated(currentDongleNo);

                                    this.ProductAlreadyExists = productAlreadyExists;

                                    LocString locStr = new LocString("LicCenter_AddTicket_Search_Success", "Ticket '[ticket]' was found.");
                                    locStr.InsertParameter("ticket", this.TicketID);
                                }
                                else
                                {
                                    LocString locStr = new LocString("LicCenter_AddTicket_Search_TicketIDNotExist", "Ticket '[ticket]' does not exist.");
                                    locStr.InsertParameter("ticket", this.TicketID);
                                    this.Info = new StatusInfo()
                                    {
                                        Message = locStr.GetString(),
                                        Color = StatusColor.Orange,
                                    };
                                }
                            }
                            break;

                        case 1:
                            {
                                // Code 1 from the search means the ID itself was rejected. This is
                                // shown in red.
                                LocString locStr = new LocString("LicCenter_AddTicket_Search_TicketIDInvalid", "Ticket id '[ticket]' is invalid.");
                                locStr.InsertParameter("ticket", this.TicketID);
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr.GetString(),
                                    Color = StatusColor.Red,
                                };
                            }
                            break;

                        case 2:
                            {
                                // Code 2 appends the service's own text on a new line after the
                                // localized message.
                                LocString locStr = new LocString("LicCenter_AddTicket_Search_Error", "Error while getting ticket informations for '[ticket]'.");
                                locStr.InsertParameter("ticket", this.TicketID);
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr.GetString() + "\n" + ret.Text,
                                    Color = StatusColor.Red,
                                };
                            }
                            break;

                        case 404:   // error
                            // Code 404 shows the returned type and text exactly as they came back,
                            // joined by a colon.
                            this.Info = new StatusInfo()
                            {
                                Message = ret.Type + ": " + ret.Text,
                                Color = StatusColor.Red,
                            };
                            break;

                        default:
                            // An unexpected code blanks the status and uses the neutral color.
                            this.Info = new StatusInfo()
                            {
                                Message = string.Empty,
                                Color = StatusColor.Unkown,
                            };
                            break;
                    }

                    // Activation is allowed when the ticket is valid, it is not active on any
                    // dongle, and no "STD" product already exists on the dongle. If the newest
                    // activation names the selected dongle, activation is allowed again
                    // regardless. For example, with serial "X" selected and currentDongleNo "X",
                    // canActivate is true; with "Y", it is false.
                    bool canActivate = isValidTicket;
                    if (!string.IsNullOrEmpty(currentDongleNo))
                    {
                        canActivate = false;
                    }
                    if (productAlreadyExists)
                    {
                        canActivate = false;
                    }

                    if (this.SelectedDongle != null && !string.IsNullOrEmpty(this.SelectedDongle.Serial) && currentDongleNo == this.SelectedDongle.Serial)
                    {
                        canActivate = true;
                    }

                    // This runs for every result code. Non-zero codes leave currentDongleNo empty,
                    // so they clear the "already activated" text.
                    this.HandleTicketActivated(currentDongleNo);

                    DongleInfo dInfo = this.SelectedDongle;
                    // The dongle must also be local and have a serial. This handler only ever
                    // turns the flag on. InitDefaults, Execute_ClearTicketID and the empty-ID path
                    // turn it off.
                    if (canActivate && dInfo != null && !string.IsNullOrEmpty(dInfo.Serial) && dInfo.IsLocal)
                    {
                        this.CanActivateTicket = true;
                        this.ActivateTicket?.RaiseCanExecuteChanged();
                    }
                };
                mSearchTicket.StartWorker();
            }
            else
            {
                this.HandleTicketActivated(string.Empty);
                this.CanActivateTicket = false;
                this.ActivateTicket?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The format must match exactly, with no fractional seconds, zone or offset. An input such
        /// as "…T10:00:00Z" throws inside ParseExact and is returned as MinValue, the same value
        /// used for null or empty input.
        /// </summary>
        private static DateTime ParseDateTime(string strDateTime)
        {
            if (string.IsNullOrEmpty(strDateTime))
            {
                return DateTime.MinValue;
            }

            try
            {
                return DateTime.ParseExact(strDateTime, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Receives the ticket ID that was activated. EnterTicket reads it before clearing
        /// TicketID.
        /// </summary>
        public delegate void ActivationSuccessHandler(string ticketID);

        public event ActivationSuccessHandler ActivationSuccessEvent;

        #endregion

        #region Registration/Activation

        /// <summary>
        /// A null or non-local dongle returns without any message. An empty serial or an empty
        /// ticket ID sets a red status. Only RegRequestResult.NothingRequired goes on to
        /// EnterTicket. Registration and verification results show why activation is blocked, and
        /// unlisted results do nothing.
        /// </summary>
        private void ActivationProcess()
        {
            DongleInfo dInfo = this.SelectedDongle;
            if (dInfo == null || !dInfo.IsLocal)
            {
                return;
            }

            if (string.IsNullOrEmpty(dInfo.Serial))
            {
                this.Info = new StatusInfo()
                {
                    Message = MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle", "Dongle serial is empty."),
                    Color = StatusColor.Red,
                };
                return;
            }

            if (string.IsNullOrEmpty(this.TicketID))
            {
                this.Info = new StatusInfo()
                {
                    Message = MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicket", "Ticket id is empty."),
                    Color = StatusColor.Red,
                };
                return;
            }

            // The out parameter reason is used only in the error cases. When it is empty, a
            // generic "unknown error" text is shown instead.
            RegRequestResult result = UserRegistration.RegistrationRequest_NewTicket(this.TicketID, dInfo.Serial, out string reason);
            switch (result)
            {
                case RegRequestResult.NothingRequired:
                    this.EnterTicket(this.TicketID);
                    break;

                case RegRequestResult.RegistrationNeeded:
                    this.Info = new StatusInfo()
                    {
                        Message = MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_RegNeeded", "User registration is missing - Activation of licenses is not possible."),
                        Color = StatusColor.Red,
                    };
                    break;

                case RegRequestResult.VerificationNeeded:
                    this.Info = new StatusInfo()
                    {
                        Message = MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_VerifyNeeded", "User registration is available but verification is missing - Activation of licenses is not possible."),
                        Color = StatusColor.Red,
                    };
                    break;

                case RegRequestResult.Error_Input:
                case RegRequestResult.Error_Consistency:
                case RegRequestResult.Error_Server:
                case RegRequestResult.Error_XMLResult:
                case RegRequestResult.Error_RemoteCall:
                case RegRequestResult.Error_Unknown:
                    {
                        this.Info = new StatusInfo()
                        {
                            Message = !string.IsNullOrEmpty(reason) ? reason : MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred."),
                            Color = StatusColor.Red,
                        };
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the status first, so an earlier message does not stay next to a new attempt. A
        /// null or empty ticketID returns after that reset with nothing else done.
        /// </summary>
        private void EnterTicket(string ticketID)
        {
            CommonMessage ret = null;

            this.Info = new StatusInfo()
            {
                Message = string.Empty,
                Color = StatusColor.Unkown,
            };
            DongleInfo dInfo = this.SelectedDongle;
            if (dInfo == null || !dInfo.IsLocal)
            {
                return;
            }

            if (!string.IsNullOrEmpty(ticketID))
            {
                try
                {
                    // The dongle is checked for licenses with an empty ticket field before the
                    // worker starts. If one is found, the exception below goes to the catch block,
                    // which shows its message in red.
                    CMTools_ExternAPI.ContainsEmptyTicketID(dInfo.Serial, out bool hasEmptyTicketField);
                    if (hasEmptyTicketField)
                    {
                        throw new Exception(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."));
                    }

                    // Disposes the previous activation worker before creating a new one, as
                    // SearchTicket does.
                    mEnterTicket?.Dispose();
                    mEnterTicket = new WaitForProcess(Globals.GetInstance().MainPage);
                    mEnterTicket.DoWork += (e, l) =>
                    {
                        // The ticket ID and serial are captured when EnterTicket is called, so
                        // later edits to TicketID do not affect this call.
                        ret = CMTools_ExternAPI.EnterTicket(ticketID, dInfo.Serial);
                    };
                    mEnterTicket.RunWorkerCompleted += (e, l) =>
                    {
                        switch (ret.Code)
                        {
                            case 0:   // ok
                                // The base product mapping is checked before the success message
                                // is built.
                                CyteRelItem.CheckBaseProductMapping();
                                LocString locStr1 = new LocString("LicCenter_AddTicket_Activate_Success", "Activation for '[ticket]' was successful.");
                                locStr1.InsertParameter("ticket", ticketID);
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr1.GetString(),
                                    Color = StatusColor.Green,
                                };
                                // TicketID is read before it is emptied, so the event receives the
                                // ticket that was just activated. The cleared ID and license list
                                // leave the form ready for another ticket.
                                string lastTicket = this.TicketID;
                                this.TicketID = string.Empty;
                                this.LicenseCollection.Clear();
                                // The event fires only on code 0, after the form has been cleared.
                                this.ActivationSuccessEvent?.Invoke(lastTicket);
                                break;

                            // Codes 1 to 6 each map to their own localized message. Only the
                            // serial, ticket ID or firm code is filled into the message.
                            case 1:     // dongle number invalid
                                LocString locStr2 = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", "Dongle number '[dongle]' is invalid.");
                                locStr2.InsertParameter("dongle", dInfo.Serial);
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr2.GetString(),
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 2:     // ticket id invalid
                                LocString locStr3 = new LocString("LicCenter_AddTicket_Search_TicketIDInvalid", "Ticket id '[ticket]' is invalid.");
                                locStr3.InsertParameter("ticket", ticketID);
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr3.GetString(),
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 3:     // content context empty
                                LocString locStr4 = new LocString("LicCenter_AddTicket_Activate_EmptyContext", "Current ContextContent for given firmcode ([firmcode]) is empty.");
                                // The firm code is formatted with its default ToString before it
                                // goes into the [firmcode] placeholder.
                                locStr4.InsertParameter("firmcode", CodeMeterTools.Globals.FM_FirmCode.ToString());
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr4.GetString(),
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 4:     // context update is empty
                                LocString locStr5 = new LocString("LicCenter_AddTicket_Activate_EmptyUpdateContext", "Update ContextContent for given Ticket-ID ([ticket])and firmcode ([firmcode]) is empty.");
                                locStr5.InsertParameter("ticket", ticketID);
                                locStr5.InsertParameter("firmcode", CodeMeterTools.Globals.FM_FirmCode.ToString());
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr5.GetString(),
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 5:     // enter ticket error
                                LocString locStr6 = new LocString("LicCenter_AddTicket_Activate_Error", "Failed to get ticket for ID '[ticket]'.");
                                locStr6.InsertParameter("ticket", ticketID);
                                this.Info = new StatusInfo()
                                {
                                    Message = locStr6.GetString(),
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 6:     // license with empty ticket data
                                // This reports the same condition that the pre-check above turns
                                // into an exception, this time as found by EnterTicket itself.
                                this.Info = new StatusInfo()
                                {
                                    Message = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."),
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 101:
                                // Codes 101 and 404 show the type and text returned by the call,
                                // joined by a colon.
                                this.Info = new StatusInfo()
                                {
                                    Message = ret.Type + ": " + ret.Text,
                                    Color = StatusColor.Red,
                                };
                                break;

                            case 404:   // error
                                this.Info = new StatusInfo()
                                {
                                    Message = ret.Type + ": " + ret.Text,
                                    Color = StatusColor.Red,
                                };
                                break;

                            default:
                                // Any other code blanks the status, matching the reset at the
                                // start of the method.
                                this.Info = new StatusInfo()
                                {
                                    Message = string.Empty,
                                    Color = StatusColor.Unkown,
                                };
                                break;
                        }
                    };
                    this.mEnterTicket.StartWorker();
                }
                catch (Exception e)
                {
                    // Shows the message of any exception thrown before or during the worker setup
                    // in this block, such as the empty-ticket-field check.
                    this.Info = new StatusInfo()
                    {
                        Message = e.Message,
                        Color = StatusColor.Red,
                    };
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Raised by NotifyPropertyChanged with the name of the property whose value the form
        /// should read again.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the caller's name when no argument is given. Every call in
        /// this class passes nameof explicitly, which lets a setter also notify a different,
        /// derived property.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
