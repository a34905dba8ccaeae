namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// The information line of the running command (status bar text).
    /// </summary>
    public sealed class CommandInfoText
    {
        public event UpdateTextHandler UpdateText;
        public event UpdateTextFromTypeHandler UpdateTextFromType;

        public string Text { get; private set; } = string.Empty;

        public CommandMessage.MessageTypeEnum MessageType { get; private set; } = CommandMessage.MessageTypeEnum.None;

        /// <summary>
        /// Shows the text at once, replacing the current one.
        /// </summary>
        public void InsertInformation_NoStack(string infoText)
        {
            SetText(infoText, CommandMessage.MessageTypeEnum.UserInteractionMessage);
        }

        public void SetText(string infoText, CommandMessage.MessageTypeEnum messageType)
        {
            Text = infoText ?? string.Empty;
            MessageType = messageType;
            Update();
        }

        /// <summary>
        /// Shows the current text again.
        /// </summary>
        public void Update()
        {
            UpdateText?.Invoke(Text);
            UpdateTextFromType?.Invoke(Text, MessageType);
        }
    }
}
