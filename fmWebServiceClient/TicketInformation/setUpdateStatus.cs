/*
 * Posts one update flag for a list of tickets and reads back a message. Validation is the same as
 * in GetUpdateStatus: the right request type with at least one well-formed ticket id.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace fmWebServiceClient.TicketInformation
{
    public sealed class SetUpdateStatus : ApiBase
    {
        public SetUpdateStatusResponse SendRequest(SetUpdateStatusRequest request)
        {
            return SendRequestInternal<SetUpdateStatusResponse>(ActivityBaseUrl + @"v1/tickets/update-status", Verb.Post, request);
        }

        protected override void ValidateRequest(object request)
        {
            if (request is SetUpdateStatusRequest validatedRequest == false)
            {
                throw new InvalidRequestTypeException(typeof(SetUpdateStatusRequest));
            }

            AssertAreTicketIds(validatedRequest.Tickets, "Tickets");
        }
    }

    public sealed class SetUpdateStatusRequest
    {
        /// <summary>
        /// As a non-nullable bool, the flag is always sent, even when false, because only null
        /// values are dropped during serialization.
        /// </summary>
        [JsonProperty("isWibuUpdateAvailable")]
        public bool IsWibuUpdateAvailable { get; set; }

        [JsonProperty("tickets")]
        public List<string> Tickets { get; set; }
    }

    /// <summary>
    /// The debugger shows only the server's message for a response.
    /// </summary>
    [DebuggerDisplay("{Message}")]
    public sealed class SetUpdateStatusResponse : SerializableObject
    {
        public string Message { get; set; }
    }
}
