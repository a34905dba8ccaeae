/*
 * Reply shape holding the shared ReturnMessage plus an update context with its Length and Md5
 * values in Result.
 */
namespace CodeMeterTools
{
    public class JsonReturnLicenses : JsonMessage
    {
        public JsonReturnLicensesResult Result;
    }

    public class JsonReturnLicensesResult
    {
        public string UpdateContext;
        public uint Length;
        public string Md5;
    }
}
