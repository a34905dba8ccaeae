/*
 * Field holder for one activation record, nested in JsonTicketLicense.Activation.
 */
namespace CodeMeterTools
{
    public class JsonActivation
    {
        public int ActivationId;
        public string ActivationStatus;
        public string CmBoxSerial;
        public string Comment;
        public long FirmCode;
        public string ActivationDate;
        public string Kind;
    }
}
