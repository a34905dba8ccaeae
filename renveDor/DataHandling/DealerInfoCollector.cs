/*
 * Sends a dealer-by-ticket request for one ticket ID and returns the response, or null. Two
 * expected request exceptions return null silently. Any other exception is shown in a localized
 * error message box, and null is returned afterwards.
 */
using System;

using fmWebServiceClient;
using fmWebServiceClient.DealerTickets;

using Sylenix.Utils;

using InfoBox;

namespace renveDor.DataHandling
{
  public sealed class DealerInfoCollector
  {
    public static GetDealerByTicketResponse GetDealerInfo(string ticketID)
    {
      try
      {
        var request = new GetDealerByTicket();
        GetDealerByTicketResponse response = null;
        // These two exceptions are swallowed here so they never reach the outer handler's message
        // box.
        try { response = request.SendRequest(ticketID); }
        catch (InvalidRequestValueException) { /* Do nothing */ }
        catch (EmptyResponseStringException) { /* Do nothing */ }

        return response;
      }
      #region CATCH
      catch (Exception ex)
      {
        LocString CmbTitleError = new LocString("Msg_Title_Error", "Error");
        CustomMessageBox.ShowMessageBox(ex.Message, CmbTitleError.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
      #endregion
      // Reached only after the error box was shown.
      return null;
    }
  }
}
