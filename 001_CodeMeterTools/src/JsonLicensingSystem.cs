/*
 * Field holder for one licensing system of a ticket license, with current and maximum activation
 * counts and its list of JsonActivationScheme entries.
 */
namespace CodeMeterTools
{
    public class JsonLicensingSystem
    {
        public int Id;
        public string Name;
        public uint FirmCode;
        public int ActivationCountMax;
        public string TelephoneId;
        public int ActivationCountCurrent;
        public JsonActivationScheme[] ActivationScheme;
        public string CanBeActivated;
    }
}
