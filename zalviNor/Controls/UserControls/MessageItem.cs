using System.Collections.Generic;

namespace zalviNor.Controls.UserControls
{
    public enum MessageItemType
    {
        None,
        Info,
        Success,
        Warning,
        Error,
        Cancelled,
        QuestionYesNoCancel,
        MachineConnectEndedSuccess,
        MachineConnectEndedError
    }

    public enum MessageItemIcon
    {
        OK,
        Cancel,
        X,
        Help
    }

    /// <summary>
    /// A button of a message: its icon and text.
    /// </summary>
    public class MessageOption
    {
        public MessageOption(MessageItemIcon icon, string text)
        {
            Icon = icon;
            Text = text;
        }

        public MessageItemIcon Icon { get; }
        public string Text { get; }
    }

    /// <summary>
    /// A message of the MessageBar with its options. A click on an option is reported through the
    /// static MessageItemClick, and the message leaves the bar.
    /// </summary>
    public class MessageItem
    {
        public delegate void MessageItemClickHandler(MessageItem item, MessageOption option);
        public static event MessageItemClickHandler MessageItemClick;

        public MessageItem(MessageItemType messageType, string message, List<MessageOption> options, object identifier)
        {
            MessageType = messageType;
            Message = message;
            Options = options ?? new List<MessageOption>();
            Identifier = identifier;
        }

        public MessageItemType MessageType { get; }
        public string Message { get; }
        public List<MessageOption> Options { get; }

        /// <summary>
        /// The object the message is about, given by its creator.
        /// </summary>
        public object Identifier { get; }

        internal void OnOptionClick(MessageOption option)
        {
            MessageItemClick?.Invoke(this, option);
        }
    }
}
