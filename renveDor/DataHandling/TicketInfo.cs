/*
 * Turns a list of license records that share one ticket into bindable values for a single ticket
 * row: the ticket ID, a translated update status, the main product name, expiration and
 * maintenance dates with status icons, and commands. Each date property takes the earliest date it
 * can parse across the licenses. Expiration first prefers the main product's own date.
 * DateTime.MaxValue means no date was found and is shown as " - ". The ID, status and order text
 * come from the first license only, so list order matters. The return and order commands raise
 * static events with the ticket ID, so every instance shares the same subscribers.
 */
using static CodeMeterTools.CMTools_ExternAPI;
using landaRex;
using zalviNor;
using zalviNor.Commands;
using zalviNor.Converter;
using zalviNor.Settings;
using zalviNor.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace renveDor.DataHandling
{
    public class TicketInfo
    {
        /// <summary>
        /// A past date whose year is at or below this bound gets the accept icon instead of the
        /// delete icon; for example, a passed date in year 2000 shows accept, while one in 2001
        /// shows delete.
        /// </summary>
        public const int MinExpirationYear = 2000;
        public const int MinMaintenanceYear = 2000;

        public delegate void TicketHandler(string ticketID);
        /// <summary>
        /// Static, so handlers attached once receive the TicketID of whichever instance ran its
        /// command, and they stay attached until removed.
        /// </summary>
        public static event TicketHandler ReturnTicketInfo;
        public static event TicketHandler OrderTicketInfo;

        public TicketInfo(List<TicketData> licenses)
        {
            // The list is stored as given and may be null, so each member checks for null or empty
            // before it reads Licenses[0].
            Licenses = licenses;

            CopyTicketID = new RelayCommand(Execute_CopyTicketID);
            ReturnTicket = new RelayCommand(Execute_ReturnTicket);
            OrderTicket = new RelayCommand(Execute_OrderTicket);
        }


        public List<TicketData> Licenses { get; }

        public string TicketID
        {
            // Returns the first license's ticket group, or an empty string when there are no
            // licenses.
            get => Licenses != null && Licenses.Count > 0 ? Licenses[0].TicketGroup : string.Empty;
        }

        public bool ShowWarning
        {
            // When true, the copy command copies the first license's warning text instead of the
            // empty ID.
            get => string.IsNullOrEmpty(TicketID);
        }

        public string TicketNotification
        {
            get
            {
                // With no licenses, the enum's zero value is switched on. Any value not listed
                // below falls through to an empty string.
                switch (Licenses != null && Licenses.Count > 0 ? Licenses[0].TicketUpdate : default(eTicketUpdate))
                {
                    case eTicketUpdate.NoChanges:
                        return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketNoChanges", "No changes");
                    case eTicketUpdate.Updated: // Ticket sucessfull updated.
                        return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketUpdated", "Updated");
                    case eTicketUpdate.Activated: // Ticket sucessfull updated and activated.
                        return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketActivated", "Activated");
                    case eTicketUpdate.ProcessFailed: // Error during ticket update.
                        return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketError", "Error while updating");
                    case eTicketUpdate.EndOfLicenseExpected:
                        return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_LicenseExpirationExpected", "License expiration is expected");
                    case eTicketUpdate.EndOfMaintenanceExpected:
                        // MinMaintenance is MaxValue when no maintenance date parses, so that case
                        // reads as expiration expected and not as expired.
                        if (MinMaintenance < DateTime.Today)
                            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_MaintenanceExpired", "Maintenance has expired");
                        return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_MaintenanceExpirationExpected", "Maintenance expiration is expected");
                }
                return string.Empty;
            }
        }

        public Brush TicketBrush
        {
            get => Globals.GetInstance().GetResource("hd-blackBrush") as Brush;
        }

        public string ProductName
        {
            // Prefers the first non-null license whose feature map marks it as the main product.
            // If there is none, or its name is null, it falls back to the first license's name.
            get => Licenses?.WhereNotNull().FirstOrDefault(l => LicensingUtil.GetIsMainProduct(l.FeatureMap))?.ProductName ??
                (Licenses?.Count > 0 ? Licenses[0].ProductName : string.Empty);
        }

        public DateTime MinExpiration
        {
            get
            {
                DateTime minDate = DateTime.MaxValue;
                if (Licenses != null)
                {
                    foreach (TicketData license in Licenses)
                    {
                        // Skips licenses with no expiration flag or with a string TryParse cannot
                        // read under the current culture.
                        if (license?.ExpirationDateExists == true && DateTime.TryParse(license.ExpirationDate, out DateTime expirationDate) && expirationDate < minDate)
                        {
                            minDate = expirationDate;
                        }
                    }
                }

                return minDate;
            }
        }

        /// <summary>
        /// Returns true only when a main-product license has an expiration flag and a parseable
        /// date. With no main license, mainDate stays MaxValue, while a failed parse leaves it at
        /// default(DateTime), so callers ignore it on false.
        /// </summary>
        public bool MainExpiration(out DateTime mainDate)
        {
            mainDate = DateTime.MaxValue;
            var mainLicense = Licenses?.WhereNotNull().FirstOrDefault(l => LicensingUtil.GetIsMainProduct(l.FeatureMap));
            if (mainLicense?.ExpirationDateExists == true && DateTime.TryParse(mainLicense.ExpirationDate, out mainDate))
                return true;
            return false;
        }

        public string ExpirationDate
        {
            get
            {
                // On false the out value is replaced with the earliest expiration over all
                // licenses.
                if (!MainExpiration(out var minDate))
                    minDate = MinExpiration;
                if (minDate != DateTime.MaxValue)
                    return minDate.ToShortDateString();
                return " - ";
            }
        }

        public ImageSource ExpirationDateValidImage
        {
            get
            {
                if (!MainExpiration(out var minDate))
                    minDate = MinExpiration;
                // Compares whole days. With the default 14, a date 10 days ahead or today (0 days)
                // shows warning, and one 20 days ahead shows accept. MaxValue, meaning no date,
                // also shows accept.
                if (minDate.Date >= DateTime.Now.Date)
                {
                    // The warning window comes from a stored setting under "expWarnDays" and
                    // defaults to 14 days.
                    int expireDaysStartWarning = UserActionRecordings.GetAsInt("expWarnDays", 14);
                    if ((minDate.Date - DateTime.Now.Date).TotalDays < expireDaysStartWarning)
                        return ImageConverter.ConvertImage("warning_24");
                    else
                        return ImageConverter.ConvertImage("accept_24");
                }
                else
                {
                    if (minDate.Date.Year <= MinExpirationYear)
                        return ImageConverter.ConvertImage("accept_24");
                    return ImageConverter.ConvertImage("delete_24");
                }
            }
        }

        public DateTime MinMaintenance
        {
            get
            {
                DateTime minDate = DateTime.MaxValue;
                if (Licenses != null)
                {
                    foreach (TicketData license in Licenses)
                    {
                        // Uses the same earliest-parseable-date rule as MinExpiration, but with
                        // the maintenance fields and no main-product preference.
                        if (license?.MaintenanceDateExists == true && DateTime.TryParse(license.MaintenanceDate, out DateTime maintenaceDate) && maintenaceDate < minDate)
                        {
                            minDate = maintenaceDate;
                        }
                    }
                }

                return minDate;
            }
        }
        public string MaintenanceDate
        {
            get
            {
                // MaxValue means no license had a readable maintenance date.
                DateTime minDate = MinMaintenance;
                if (minDate != DateTime.MaxValue)
                    return minDate.ToShortDateString();
                return " - ";
            }
        }

        public ImageSource MaintenanceDateValidImage
        {
            get
            {
                DateTime minDate = MinMaintenance;

                // Uses the same thresholds as ExpirationDateValidImage, but is driven only by the
                // earliest maintenance date.
                if (minDate.Date >= DateTime.Now.Date)
                {
                    int expireDaysStartWarning = UserActionRecordings.GetAsInt("expWarnDays", 14);
                    if ((minDate.Date - DateTime.Now.Date).TotalDays < expireDaysStartWarning)
                        return ImageConverter.ConvertImage("warning_24");
                    else
                        return ImageConverter.ConvertImage("accept_24");
                }
                else
                {
                    // A passed date in a year at or below MinMaintenanceYear still shows accept.
                    if (minDate.Date.Year <= MinMaintenanceYear)
                        return ImageConverter.ConvertImage("accept_24");
                    return ImageConverter.ConvertImage("delete_24");
                }
            }
        }

        public RelayCommand CopyTicketID { get; set; }

        private void Execute_CopyTicketID()
        {
            string copyInformation = TicketID;
            if (ShowWarning)
            {
                // Licenses[0] is not null-checked here, unlike the loops above.
                copyInformation = Licenses != null && Licenses.Count > 0 ? Licenses[0].WarningText : string.Empty;
            }
            // With no licenses this copies an empty string.
            ClipboardUtil.SetTextToClipboard(copyInformation);
        }

        public RelayCommand ReturnTicket { get; set; }

        private void Execute_ReturnTicket()
        {
            // Does nothing when no handler is attached; the ID passed may be empty.
            ReturnTicketInfo?.Invoke(TicketID);
        }

        public RelayCommand OrderTicket { get; set; }

        private void Execute_OrderTicket()
        {
            // Raises the shared order event with this ticket's ID, which may be empty.
            OrderTicketInfo?.Invoke(TicketID);
        }

        public string OrderText
        {
            get
            {
                // Only EndOfMaintenanceExpected gets maintenance wording; every other state,
                // including no licenses, falls through to the license renewal text.
                switch (Licenses != null && Licenses.Count > 0 ? Licenses[0].TicketUpdate : default(eTicketUpdate))
                {
                    case eTicketUpdate.EndOfMaintenanceExpected:
                        return MultiLanguageUtil.TranslateStringID("LicCenter_MaiContent_Order_Description", "Place your order to renew maintenance of ticket.");
                }
                // Lic, Content, Default,...
                return MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_Order_Description", "Place your order to renew licenses of ticket.");
            }
        }
    }
}
