/*
 * Wraps the licenses of one ticket as a bindable view model, turning them into display strings,
 * status icons and commands. Dates are combined across all licenses (latest maintenance start,
 * earliest maintenance end, earliest expiration), but the shown expiration date and its icon
 * prefer the first main-product license. Ticket ID, order text and notification come from the
 * first license alone. The dealer contact control is built lazily once the dropdown opens,
 * fetching dealer data through DealerInfoCollector. The return and order commands raise static
 * events carrying the ticket ID for outside handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using CodeMeterTools;
using renveDor.ProductDialog;
using fmWebServiceClient.DealerTickets;
using zalviNor.Commands;
using zalviNor.Converter;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using landaRex;
using Sylenix.Api;
using zalviNor.About;
using zalviNor.Settings;
using static CodeMeterTools.CMTools_ExternAPI;

namespace renveDor.DataHandling
{
  public sealed class TicketInfo : NotifyPropertyChangedBase
  {
    /// <summary>
    /// A date in the past whose year is at or below this counts as "no expiration" rather than
    /// expired in ExpirationDateValidImage.
    /// </summary>
    public const int MinExpirationYear = 2000;
    public const int MinMaintenanceYear = 2000;

    public delegate void TicketHandler(string ticketID);
    /// <summary>
    /// Static, so one subscriber receives the requests of every TicketInfo instance.
    /// </summary>
    public static event TicketHandler ReturnTicketInfo;
    public static event TicketHandler OrderTicketInfo;

    /// <summary>
    /// The list reference is kept as given, so later changes to it show up in every computed
    /// property.
    /// </summary>
    public TicketInfo(System.Collections.Generic.List<TicketData> licenses)
    {
      this.Licenses = licenses;
      this.CopyTicketID = new RelayCommand(Execute_CopyTicketID);
      this.ReturnTicket = new RelayCommand(Execute_ReturnTicket);
      this.OrderTicket = new RelayCommand(Execute_OrderTicket);
    }
    


    // ***********************************************************
    // DEALER INFO DROPDOWN
    bool mIsDropDownOpen = false;
    /// <summary>
    /// Built once and reused afterwards, even after the dropdown closes again.
    /// </summary>
    UIElement mContactInfoControl;

    public string ExpirationDate
    {
      get
      {
        // If the main product has no parsable expiration date, the earliest expiration across all
        // licenses is used; if none exists either, MaxValue stays and " - " is shown.
        if (!MaintenanceExpiration(out DateTime dateTime))
          dateTime = MinExpiration;

        if (dateTime.Equals(DateTime.MaxValue))
          return " - ";

        return dateTime.ToShortDateString();
      }
    }

    public ImageSource ExpirationDateValidImage
    {
      get
      {
        if (!MaintenanceExpiration(out DateTime dateTime))
          dateTime = MinExpiration;

        // Example with the default 14 warning days: expiring in 10 days shows the warning icon, in
        // 30 days the accept icon.
        if (dateTime.Date >= DateTime.Now.Date) // Valid?
        {
          int expw = UserActionRecordings.GetAsInt("expWarnDays", 14);
          // Both operands are whole dates, so TotalDays is an exact day count before the cast.
          if ((int)(dateTime.Date - DateTime.Now.Date).TotalDays >= expw)
            return ImageConverter.ConvertImage("accept_24");
          else
            return ImageConverter.ConvertImage("warning_24");
        }

        // A past date such as 1 Jan 2000 is read as a placeholder and shows accept instead of
        // delete.
        if (dateTime.Date.Year <= MinExpirationYear) // No expiration
          return ImageConverter.ConvertImage("accept_24");

        return ImageConverter.ConvertImage("delete_24"); // Expired
      }
    }

    public bool IsDropDownOpen
    {
      get { return mIsDropDownOpen; }
      set
      {
        if (mIsDropDownOpen != value)
        {
          mIsDropDownOpen = value;

          // Raising the notification only on the first opening makes the binding re-read
          // InfoControl, whose getter then builds the control.
          if (mIsDropDownOpen && mContactInfoControl == null)
          {
            NotifyPropertyChanged("InfoControl");
          }
        }
      }
    }

    public UIElement InfoControl
    {
      get
      {
        // Requiring an open dropdown keeps the dealer request from being sent until the user asks
        // for it.
        if (mContactInfoControl == null && IsDropDownOpen)
        {
          string ticketID = this.TicketID;
          // Days is zero or negative when maintenance ends today or later. With no maintenance end
          // at all, MaxValue also gives a negative span, so the button is shown.
          bool showEmailButton = (DateTime.Now - GetMinMaintenanceEnd()).Days <= 0; // Maintenance still valid?
          GetDealerByTicketResponse response = DealerInfoCollector.GetDealerInfo(ticketID);

          // The response is passed on even when the request failed and it is null.
          mContactInfoControl = new ContactInfoControl(ticketID, showEmailButton, App.ResponseToData(response)) { Margin = new System.Windows.Thickness(12) };
        }

        return mContactInfoControl;
      }
    }

    public System.Collections.Generic.List<TicketData> Licenses { get; }

    public string MaintenanceStart
    {
      get
      {
        // MinValue means no license had a parsable start date.
        DateTime startMaintenance = GetMaxMaintenanceStart();
        if (startMaintenance == DateTime.MinValue)
          return " - ";

        return startMaintenance.ToShortDateString();
      }
    }

    public string MaintenanceEnd
    {
      get
      {
        // MaxValue means no license had a parsable end date.
        DateTime endMaintenance = GetMinMaintenanceEnd();
        if (endMaintenance == DateTime.MaxValue)
          return " - ";

        return endMaintenance.ToShortDateString();
      }
    }

    public ImageSource MaintenanceEndValidImage
    {
      get
      {
        DateTime endMaintenance = GetMinMaintenanceEnd();
        if (endMaintenance.Date >= DateTime.Now.Date) // Valid?
        {
          int expw = UserActionRecordings.GetAsInt("expWarnDays", 14);
          if ((int)(endMaintenance.Date - DateTime.Now.Date).TotalDays >= expw)
            return ImageConverter.ConvertImage("accept_24");
          else
            return ImageConverter.ConvertImage("warning_24");
        }

        // MaxValue from missing end dates is caught by the valid branch above, so this only sees
        // past dates with a placeholder year.
        if (endMaintenance.Date.Year <= MinMaintenanceYear) // No maintenance? (Maintenance is never until MaxValue)
          return ImageConverter.ConvertImage("accept_24");

        return ImageConverter.ConvertImage("delete_24"); // Expired
      }
    }

    public DateTime MinExpiration
    {
      get
      {
        // MaxValue stays as a sentinel when the list is empty or no expiration date parses.
        var expirationTime = DateTime.MaxValue;
        if (Licenses != null && Licenses.Count > 0)
          foreach (TicketData license in Licenses)
            if (license != null && license.ExpirationDateExists &&
              DateTime.TryParse(license.ExpirationDate, out DateTime newTime))
              if (newTime < expirationTime)
                expirationTime = newTime;

        return expirationTime;
      }
    }

    private DateTime GetMaxMaintenanceStart()
    {
      var result = DateTime.MinValue;
      foreach (TicketData license in Licenses.WhereNotNull(l => l.MaintenanceStartExists))
        if (DateTime.TryParse(license.MaintenanceStart, out DateTime newTime) && newTime > result)
          result = newTime;

      return result;
    }

    private DateTime GetMinMaintenanceEnd()
    {
      var result = DateTime.MaxValue;
      foreach (TicketData license in Licenses.WhereNotNull(l => l.MaintenanceEndExists))
        if (DateTime.TryParse(license.MaintenanceEnd, out DateTime newTime) && newTime < result)
          result = newTime;

      return result;
    }

    public string OrderText
    {
      get
      {
        // An empty or null list falls back to the enum's default value, which selects the licence
        // renewal text.
        eTicketUpdate ticketUpdate = (this.Licenses != null && this.Licenses.Count > 0) ? this.Licenses[0].TicketUpdate : default(eTicketUpdate);

        if (ticketUpdate != eTicketUpdate.tuMai_Expiration_Expected)
          return MultiLanguageUtil.TranslateStringID("LicCenter_LicContent_Order_Description", "Place your order to renew licenses of ticket.");

        return MultiLanguageUtil.TranslateStringID("LicCenter_MaiContent_Order_Description", "Place your order to renew maintenance of ticket.");
      }
    }

    public string ProductName
    {
      get
      {
        // Prefers the license whose feature map marks the main product, then falls back to the
        // first license's name.
        var mainLicense = Licenses.WhereNotNull().FirstOrDefault(l => LicensingUtil.GetIsMainProduct(l.FeatureMap));
        string productName = mainLicense?.ProductName;
        if (productName == null)
        {
          if (Licenses?.Count > 0)
            productName = Licenses[0].ProductName;
          else
            return string.Empty;
        }

        return productName;
      }
    }

    /// <summary>
    /// True when the list is empty or the first license has no ticket group.
    /// </summary>
    public bool ShowWarning { get { return string.IsNullOrEmpty(TicketID); } }

    public Brush TicketBrush
    {
      get => Globals.GetInstance().GetResource("hd-blackBrush") as Brush;
    }

    public string TicketID
    {
      get
      {
        if (Licenses != null && Licenses.Count > 0)
          return Licenses[0].TicketGroup;

        return string.Empty;
      }
    }

    public string TicketNotification
    {
      get
      {
        // Only the first license's update state decides the message.
        eTicketUpdate ticketUpdate = (this.Licenses != null && this.Licenses.Count > 0) ? this.Licenses[0].TicketUpdate : default(eTicketUpdate);

        switch (ticketUpdate)
        {
          case eTicketUpdate.tuNo_Changes:
            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketNoChanges", "No changes");

          case eTicketUpdate.tuUpdated:
            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketUpdated", "Updated");

          case eTicketUpdate.tuActivated:
            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketActivated", "Activated");

          case eTicketUpdate.tuUpdate_Error:
            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketError", "Error while updating");

          case eTicketUpdate.tuLic_Expiration_Expected:
            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_LicenseExpirationExpected", "License expiration is expected");

          case eTicketUpdate.tuMai_Expiration_Expected:
            var maintenanceEndDateTime = GetMinMaintenanceEnd();
            // A maintenance end dated today is not yet before today, so it still reads as
            // "expected", not "expired".
            if (maintenanceEndDateTime < DateTime.Today)
              return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_MaintenanceExpired", "Maintenance has expired");
            return MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_MaintenanceExpirationExpected", "Maintenance expiration is expected");

          default:
            return string.Empty;
        }
      }
    }

    // ***********************************************************
    // COMMANDS

    #region CopyTicketID
    public RelayCommand CopyTicketID { get; set; }

    private void Execute_CopyTicketID()
    {
      string clipboardText = this.TicketID;
      // Without a ticket ID, the first license's warning text is copied instead.
      if (this.ShowWarning)
        clipboardText = (Licenses != null && Licenses.Count > 0) ? Licenses[0].WarningText : string.Empty;

      ClipboardUtil.SetTextToClipboard(clipboardText);
    }
    #endregion

    #region ReturnTicket
    public RelayCommand ReturnTicket { get; set; }

    private void Execute_ReturnTicket()
    {
      // Does nothing when no handler is subscribed.
      ReturnTicketInfo?.Invoke(this.TicketID);
    }
    #endregion

    #region OrderTicket
    public RelayCommand OrderTicket { get; set; }

    private void Execute_OrderTicket()
    {
      OrderTicketInfo?.Invoke(this.TicketID);
    }
    #endregion


    // ***********************************************************
    // HELPERS

    private bool MaintenanceExpiration(out DateTime maintenanceEnd)
    {
      // Preset so the out value is defined even when no main license exists. TryParse overwrites
      // it on failure, but callers ignore it whenever false is returned and use MinExpiration
      // instead.
      maintenanceEnd = DateTime.MaxValue;

      // This only checks the main product expiration date
      var mainLicense = Licenses.WhereNotNull().FirstOrDefault(l => LicensingUtil.GetIsMainProduct(l.FeatureMap));
      // True only when the first main-product license has an expiration date that parses.
      return mainLicense != null &&
        mainLicense.ExpirationDateExists &&
        DateTime.TryParse(mainLicense.ExpirationDate, out maintenanceEnd);
    }
  }
}
