/*
 * Asks by POST which tickets in a list have an update pending. The request must be a
 * GetUpdateStatusRequest holding at least one well-formed ticket id, and the reply is a JSON array
 * of per-ticket flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace fmWebServiceClient.TicketInformation
{
    public sealed class GetUpdateStatus : ApiBase
    {
        public GetUpdateStatusResponse SendRequest(GetUpdateStatusRequest request)
        {
            return SendRequestInternal<GetUpdateStatusResponse>(ActivityBaseUrl + @"v1/tickets/pending-updates", Verb.Post, request);
        }

        protected override void ValidateRequest(object request)
        {
            // A null request also fails this type test.
            if (request is GetUpdateStatusRequest validatedRequest == false)
            {
                throw new InvalidRequestTypeException(typeof(GetUpdateStatusRequest));
            }

            AssertAreTicketIds(validatedRequest.Tickets, "Tickets");
        }
    }

    public sealed class GetUpdateStatusRequest
    {
        [JsonProperty("tickets")]
        public List<string> Tickets { get; set; }
    }

    /// <summary>
    /// Derives from the list itself so that a top-level JSON array deserializes directly; it does
    /// not get SerializableObject's JSON ToString.
    /// </summary>
    public sealed class GetUpdateStatusResponse : List<UpdateStatus>
    {
    }

    public sealed class UpdateStatus : SerializableObject
    {
        public string TicketId { get; set; }

        public bool IsWibuUpdateAvailable { get; set; }
    }
}
