/*
 * Reply shape that GetPendingUpdateContext parses. Only Result.UpdateContext is read there.
 */
namespace CodeMeterTools
{
    public class JsonGetLicenses : JsonMessage
    {
        public JsonGetLicensesResult Result;
    }

    public class JsonGetLicensesResult
    {
        public string UpdateContext;
        public string Md5;
        public uint Length;
    }
}
