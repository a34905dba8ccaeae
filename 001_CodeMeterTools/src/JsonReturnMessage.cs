/*
 * Status block of each JSON reply. SendReceipt logs its ErrorText when the confirmation status is
 * false.
 */
using System;

namespace CodeMeterTools
{
    public class JsonReturnMessage
    {
        public int ReturnCode;
        public string ErrorText;
        public string Application;
        public string Function;
        public string Version;
    }
}
