/*
 * Mutable holder for a message code, text and type. WriteContextFile builds one with code 1 and an
 * empty type and passes it to CMTools.HandleMessage.
 */
using System;

namespace CodeMeterTools
{
    public class CommonMessage
    {
        public CommonMessage(int code, string text, string type)
        {
            Code = code;
            Text = text;
            Type = type;
        }
        #region ATTRIBUTES 

        private int code;
        private string text;
        private string type;

        #endregion
        #region PROPERTIES

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion
    }
}
