/*
 * Asks the service which of a set of tickets have an update available. SendRequest posts a
 * CheckPendingUpdatesRequest, whose ticket list serializes under the key tickets, through
 * ApiBase's SendRequestInternal. The reply comes back as a CheckPendingUpdatesResponse, a list
 * holding one TicketId and availability-flag pair per item.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics;

namespace fmWebServiceClient.TicketUpdates
{
    public sealed class CheckPendingUpdates : ApiBase
    {
        public CheckPendingUpdatesResponse SendRequest(CheckPendingUpdatesRequest request)
        {
            return SendRequestInternal<CheckPendingUpdatesResponse>(@"https://api.ticketservice.example/v1/tickets/pending-updates", Verb.Post, request);
        }

        /// <summary>
        /// A null argument also fails here, because the as-cast yields null for both null and wrong
        /// types. Once the type is confirmed, the ticket list is passed to AssertAreTicketIds along
        /// with the property name.
        /// </summary>
        protected override void ValidateRequest(object request)
        {
            var reqItem = request as CheckPendingUpdatesRequest;
            if (reqItem == null)
            {
                throw new InvalidRequestTypeException(typeof(CheckPendingUpdatesRequest));
            }

            AssertAreTicketIds(reqItem.Tickets, nameof(CheckPendingUpdatesRequest.Tickets));
        }
    }

    sealed public class CheckPendingUpdatesRequest : SerializableObject
    {
        [JsonProperty(@"tickets")]
        public List<string> Tickets { get; set; }
    }

    sealed public class CheckPendingUpdatesResponse : List<ResponseItem>
    {
    }

    [DebuggerDisplay(@"{TicketId} : {IsWibuUpdateAvailable}")]
    sealed public class ResponseItem
    {
        public string TicketId { get; set; }
        public bool IsWibuUpdateAvailable { get; set; }
    }
}
