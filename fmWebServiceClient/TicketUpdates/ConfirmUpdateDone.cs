/*
 * Posts a list of ticket IDs to the service with isWibuUpdateAvailable fixed to false, and returns
 * a ConfirmUpdateDoneResponse carrying the reply's Message. ValidateRequest rejects arguments of
 * any other type and checks the ticket list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace fmWebServiceClient.TicketUpdates
{
    sealed public class ConfirmUpdateDone : ApiBase
    {
        public ConfirmUpdateDoneResponse SendRequest(ConfirmUpdateDoneRequest request)
        {
            return SendRequestInternal<ConfirmUpdateDoneResponse>(@"https://api.ticketservice.example/v1/tickets/update-status", Verb.Post, request);
        }

        protected override void ValidateRequest(object request)
        {
            var reqItem = request as ConfirmUpdateDoneRequest;
            if (reqItem == null)
            {
                throw new InvalidRequestTypeException(typeof(ConfirmUpdateDoneRequest));
            }

            AssertAreTicketIds(reqItem.Tickets, nameof(ConfirmUpdateDoneRequest.Tickets));
        }
    }

    sealed public class ConfirmUpdateDoneRequest : SerializableObject
    {
        [JsonProperty(@"tickets")]
        public List<string> Tickets { get; set; }

        [JsonProperty(@"isWibuUpdateAvailable")]
        public bool IsWibuUpdateAvailable => false;
    }

    sealed public class ConfirmUpdateDoneResponse : SerializableObject
    {
        public string Message { get; set; }
    }
}
