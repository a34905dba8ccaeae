/*
 * Field holder for one license of a ticket, nested in
 * JsonGetTicketInformationResult.TicketLicense. It carries return and split permissions,
 * activation state, product data and nested arrays of JsonLicensingSystem and JsonActivation. Its
 * ProductCode is a string, unlike the numeric product codes read from containers.
 */
namespace CodeMeterTools
{
    public class JsonTicketLicense
    {
        public int TicketLicenseId;
        public string Name;
        public string ItemIdentification;
        public bool ReturnAllowed;
        public string ReturnType;
        public bool SplitAllowed;
        public string ActivationType;
        public int ActivationCountCurrent;
        public string NextActivation;
        public JsonLicensingSystem[] LicensingSystem;
        public JsonActivation[] Activation;
        public int SplitLicenseQuantity;
        public bool LicensingSystemSwitchAllowed;
        public bool CanBeActivated;
        public string ProductCode;
        public string ProductText;
        public string Coli;
    }
}
