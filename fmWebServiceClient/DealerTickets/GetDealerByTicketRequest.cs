/*
 * Request body holding one ticket ID, serialized as JSON key ticketId.
 */
using Newtonsoft.Json;

namespace fmWebServiceClient.DealerTickets
{
    sealed public class GetDealerByTicketRequest : SerializableObject
    {
        [JsonProperty(@"ticketId")]
        public string TicketId { get; set; }
    }
}
