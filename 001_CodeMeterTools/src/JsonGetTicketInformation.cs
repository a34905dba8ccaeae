/*
 * Reply shape for ticket information: the shared ReturnMessage plus a Result describing the
 * ticket, its order, its blocking state and its licenses. Each license is a JsonTicketLicense with
 * its own licensing systems and activations.
 */
namespace CodeMeterTools
{
    public class JsonGetTicketInformation : JsonMessage
    {
        public JsonGetTicketInformationResult Result;
    }

    public class JsonGetTicketInformationResult
    {
        public string TicketIdentification;
        public string CustomerIdentification;
        public string ClientIdentification;
        public string CreationDate;
        public bool TempBlocked;
        public string OrderIdentification;
        public long OrderId;
        public JsonTicketLicense[] TicketLicense;
        public int TicketLicenseCount;
    }
}
