/*
 * Reply shape that SendReceipt parses. A Result.Status of false is logged as an error.
 */
namespace CodeMeterTools
{
    public class JsonConfirmLicenseUpdate : JsonMessage
    {
        public JsonConfirmLicenseUpdateResult Result;
    }

    public class JsonConfirmLicenseUpdateResult
    {
        public bool Status;
    }
}
