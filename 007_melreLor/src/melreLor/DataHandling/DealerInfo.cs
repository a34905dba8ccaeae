/*
 * Resolves dealer data for a ticket id by chaining two service calls: the ticket lookup yields a
 * numeric dealer Id, which then fetches the dealer information holding the component base URL and
 * the configuration type.
 */
using fmWebServiceClient.DealerTickets;
using fmWebServiceClient.DealersInformation;
using System.Diagnostics;

namespace melreLor.DataHandling
{
  [DebuggerDisplay("{DealerId}")]
  public class DealerInfo
  {
    /// <summary>
    /// Never throws: any failure, such as an invalid id, no connection, a missing Id or
    /// configuration, or an unparsable body, yields an instance with CannotConnect true and the
    /// other properties null or false.
    /// </summary>
    public static DealerInfo Create( string ticketId )
    {
      try
      {
        return new DealerInfo( ticketId );
      }
      catch
      {
        return new DealerInfo();
      }
    }
    private DealerInfo()
    {
      CannotConnect = true;
    }
    private DealerInfo( string ticketId )
    {
      GetDealerByTicketResponse dealerResponse = new GetDealerByTicket().SendRequest( ticketId );
      GetDealerInformationResponse dealerInfo = new GetDealerInformation().SendRequest( dealerResponse.Id.Value );
      ComponentsBaseUrl = dealerInfo.Configuration.ComponentBaseUrl;
      DealerId = dealerResponse.DealerId;
      // Exact, case-sensitive comparison, so a null or differently cased type counts as
      // configured.
      IsConfigured = dealerInfo.Configuration.ConfigurationType != "None";
    }

    public bool CannotConnect { get; set; }
    public string ComponentsBaseUrl { get; }
    public string DealerId { get; }
    public bool IsConfigured { get; }
  }
}
