/*
 * Describes one message box to show: a localized caption and text, buttons, an icon and an
 * optional user option. Every constructor chains to the first, so those five properties are always
 * assigned. MessageParameters and MessageSuffix are set only by the overloads that take them, and
 * otherwise stay null. All properties are read-only after construction.
 */
using System.Collections.Generic;
using Sylenix.Utils;
using System.Windows.Forms;

namespace telvaVo
{
    public sealed class InitMessage
    {
        //properties
        public LocString                 Caption           { get; }
        public LocString                 Message           { get; }
        /// <summary>
        /// Name-to-value pairs that go with the text, such as the key Dir added by LicenseCheckup
        /// for directory errors.
        /// </summary>
        public Dictionary<string,string> MessageParameters { get; }
        public string                    MessageSuffix     { get; }
        public MessageBoxButtons         Buttons           { get; }
        public MessageBoxIcon            Icon              { get; }
        public UserOption                UserOption        { get; }

        /// <summary>
        /// The option argument may be left out, and UserOption then stays null.
        /// </summary>
        public InitMessage(LocString caption, LocString message, MessageBoxButtons buttons, MessageBoxIcon icon, UserOption option = null) {
            Caption    = caption;
            Message    = message;
            Buttons    = buttons;
            Icon       = icon;
            UserOption = option;
        }
        public InitMessage(LocString caption, LocString message, Dictionary<string,string> messageParameters
                          ,MessageBoxButtons buttons, MessageBoxIcon icon, UserOption option = null)
            : this(caption, message, buttons, icon, option) {
            MessageParameters = messageParameters;
        }
        public InitMessage(LocString caption, LocString message, string messageSuffix
                          ,MessageBoxButtons buttons, MessageBoxIcon icon, UserOption option = null)
            : this(caption, message, buttons, icon, option) {
            MessageSuffix = messageSuffix;
        }
        /// <summary>
        /// The only overload that sets both extras; each of the other two sets just one of them.
        /// </summary>
        public InitMessage(LocString caption, LocString message, Dictionary<string,string> messageParameters, string messageSuffix
                          ,MessageBoxButtons buttons, MessageBoxIcon icon, UserOption option = null)
            : this(caption, message, buttons, icon, option) {
            MessageParameters = messageParameters;
            MessageSuffix     = messageSuffix;
        }
    }
}
