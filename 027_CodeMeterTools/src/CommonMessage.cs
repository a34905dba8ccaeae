/*
 * A mutable message record holding a numeric code, a text and a type string, set in the
 * constructor and exposed through read-write properties. WriteContextFile builds one with code 1
 * and an empty type to report an exception to HandleMessage.
 */
using System;

namespace CodeMeterTools
{
    public class CommonMessage
    {
        #region Constants and Fields

        private int code;

        private string text;

        private string type;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The values are stored exactly as given, with no checks, so a null text or type stays
        /// null.
        /// </summary>
        public CommonMessage(int code, string text, string type)
        {
            this.code = code;
            this.text = text;
            this.type = type;
        }
        #endregion

        #region Public Properties

        public int Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
            }
        }

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        #endregion
    }
}
