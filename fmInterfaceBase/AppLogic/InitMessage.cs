/*
 * Holds one message to be shown later: a localized caption and text, plus the Windows Forms
 * buttons and icon to show with it. The constructors set every value and nothing can change it
 * afterward. The longer constructors chain to the four-argument one and then add placeholder
 * parameters, a plain suffix, or both.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Sylenix.Utils;


namespace fmInterfaceBase.AppLogic
{
    public sealed class InitMessage
    {
        public LocString Caption
        {
            get;
            private set;
        }

        public LocString Message
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Maps placeholder names to values, e.g. "Dir" for a "[Dir]" text. It stays null when a
        /// constructor without a dictionary was used.
        /// </summary>
        public Dictionary<string, string> MessageParameters
        {
            get;
            private set;
        }

        /// <summary>
        /// Extra plain text kept apart from the localized message, e.g. a newline followed by an
        /// exception message. It is null unless a suffix constructor was used.
        /// </summary>
        public string MessageSuffix
        {
            get;
            private set;
        }
        
        public MessageBoxButtons Buttons
        {
            get;
            private set;
        }

        public MessageBoxIcon Icon
        {
            get;
            private set;
        }

        
        
        public InitMessage(LocString caption, LocString message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            this.Caption   = caption; 
            this.Message   = message;
            this.Buttons   = buttons;
            this.Icon      = icon;
        }

        public InitMessage(LocString caption, LocString message, Dictionary<string, string> messageParameters, MessageBoxButtons buttons, MessageBoxIcon icon)
            : this(caption, message, buttons, icon)
        {
            this.MessageParameters = messageParameters;
        }

        public InitMessage(LocString caption, LocString message, string messageSuffix, MessageBoxButtons buttons, MessageBoxIcon icon)
            : this(caption, message, buttons, icon)
        {
            this.MessageSuffix = messageSuffix;
        }

        public InitMessage(LocString caption, LocString message, Dictionary<string, string> messageParameters, string messageSuffix, MessageBoxButtons buttons, MessageBoxIcon icon)
            : this(caption, message, buttons, icon)
        {
            this.MessageParameters = messageParameters;
            this.MessageSuffix = messageSuffix;
        }
    }
}
