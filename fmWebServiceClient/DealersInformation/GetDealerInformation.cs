/*
 * Fetches dealer information by numeric id with a GET on the activity service; ids of zero or
 * below fail validation before any request.
 */
using Sylenix.Utils;
using System.Security.Cryptography.X509Certificates;

namespace fmWebServiceClient.DealersInformation
{
  public sealed class GetDealerInformation: ApiBase
  {
    public GetDealerInformationResponse SendRequest( long dealerId )
    {
      AssertIsPositive( dealerId, "dealerId" );
      return SendRequestInternal<GetDealerInformationResponse>(
        $"{ActivityBaseUrl}v1/public/dealers-informations/{dealerId}", Verb.Get );
    }

    protected override void ValidateRequest( object request )
    {
    }
    
  }
}
