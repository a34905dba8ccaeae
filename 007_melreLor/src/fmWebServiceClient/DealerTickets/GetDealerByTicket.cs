/*
 * Looks up the dealer for a ticket id with a GET on the activity service; there is no request
 * body, so ValidateRequest does nothing.
 */
using Sylenix.Utils;
using System;
using System.Security.Cryptography.X509Certificates;

namespace fmWebServiceClient.DealerTickets
{
  public sealed class GetDealerByTicket: ApiBase
  {
    public GetDealerByTicketResponse SendRequest( string ticketId )
    {
      AssertIsTicketId( ticketId, "ticketId" );
      // The assertion trims only its own copy, so the id is trimmed again before it goes into the
      // URL.
      ticketId = ticketId.Trim();
      return SendRequestInternal<GetDealerByTicketResponse>( ActivityBaseUrl + "v2/dealer-by-ticket?ticketId=" + ticketId, Verb.Get );
    }

    protected override void ValidateRequest( object request )
    {
    }
  }
}
