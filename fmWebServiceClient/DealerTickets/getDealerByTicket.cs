/*
 * Looks up the dealer linked to a ticket with a GET request that carries the ticket id in the
 * query string. It also defines the nested classes the JSON reply is read into. Every property is
 * nullable or a reference, so fields the reply leaves out stay null.
 */
namespace fmWebServiceClient.DealerTickets
{
    public sealed class GetDealerByTicket : ApiBase
    {
        public GetDealerByTicketResponse SendRequest(string ticketId)
        {
            AssertIsTicketId(ticketId, "ticketId");
            // Validation trimmed only its own copy, so the id is trimmed again before it goes into
            // the address.
            ticketId = ticketId.Trim();
            return SendRequestInternal<GetDealerByTicketResponse>(ActivityBaseUrl + @"v2/dealer-by-ticket?ticketId=" + ticketId, Verb.Get);
        }

        /// <summary>
        /// There is no request body, since SendRequestInternal receives null, so there is nothing
        /// to check.
        /// </summary>
        protected override void ValidateRequest(object request)
        {
        }
    }

    public sealed class GetDealerByTicketResponse : SerializableObject
    {
        public long? Id { get; set; }

        public string DealerId { get; set; }

        public string Name { get; set; }

        public Logo Logo { get; set; }

        public Configuration Configuration { get; set; }

        public ContactData SupportContact { get; set; }

        public ContactData SalesContact { get; set; }
    }

    public sealed class Configuration : SerializableObject
    {
        public ConfigurationPermissions Permissions { get; set; }

        public string ConfigurationType { get; set; }
    }

    public sealed class ConfigurationPermissions : SerializableObject
    {
        public bool? StrictModeConfiguration { get; set; }
    }

    public sealed class Logo : SerializableObject
    {
        public string Url { get; set; }
    }

    public sealed class ContactData : SerializableObject
    {
        public string Phone { get; set; }

        public string Email { get; set; }

        public string WebUrl { get; set; }

        public ContactPermissions Permissions { get; set; }
    }

    public sealed class ContactPermissions : SerializableObject
    {
        public bool? ShowInfoToOutOfMaintenanceUsers { get; set; }
    }
}
