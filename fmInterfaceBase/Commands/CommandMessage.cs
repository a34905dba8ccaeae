/*
 * Holds a command's outcome type and one text per kind of outcome, and resolves which text
 * applies. The enum gives many names to few values: each alias equals one of ten base members,
 * from None up to Critical. Code can set MessageType with any alias it likes. GetMessage then
 * switches only on the base members, and every alias lands in the same case.
 * CommandHandler.CommandEnded shows the resolved text on the info line unless the type is None or
 * DoNotOutput.
 */
namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// The texts a command reports to the user, and which of them applies after the run.
    /// </summary>
    public sealed class CommandMessage
    {
        public enum MessageTypeEnum
        {
            /// <summary>
            /// Base values in declaration order are None, DoNotOutput, NoAutomaticMessage, Success,
            /// Support, UserInteractionMessage, Lock, Error, Warning, Critical. Each "X = Y" entry
            /// is only another name for Y and adds no value.
            /// </summary>
            None, NONE = None, Nothing = None, Empty = None, Default = None, Normal = None, DoNotOutput, NoAutomaticMessage,
            Success, SUCCESS = Success, Finish = Success, CommandFinished = Success, AllPartsProcessed = Success, UpdateAndFinish = Success, Updated = Success, AfterExecution = Success, LastMessage = Success, SuccessEndToolTip = Success, MSG_TYPE_OK = Success,
            Support, Info = Support, Information = Support, MSG = Support, TEXT = Support, Header = Support, Milestone = Support, Recommendation = Support, NonGeneralUserInformation = Support, ToolTip = Support, RunningCommandToolTip = Support, PopUp = Support, Continue = Support, INIT = Support, LOCATE = Support, TEXT_MESSAGE = Support, LOCATE_MESSAGE = Support,
            UserInteractionMessage, Interaction = UserInteractionMessage, SingleMouseClick = UserInteractionMessage, UserChoiceRequest = UserInteractionMessage,
            Lock, LOCKED = Lock, NotAvailable = Lock, NO = Lock,
            Error, ERROR = Error, FAILURE = Error, CommandFailed = Error, FailCancel = Error, Exception = Error, ProcessingError = Error, ErrorEndToolTip = Error, MSG_TYPE_ERROR = Error,
            Warning, WARNING = Warning, LevelWarning = Warning,
            Critical,
            /// <summary>
            /// These two aliases come last, so they do not shift the base values. MSG_TYPE_IGNORE
            /// therefore reads as DoNotOutput.
            /// </summary>
            MSG_TYPE_IGNORE = DoNotOutput, NO_MESSAGE = None,
        }

        public MessageTypeEnum MessageType { get; set; } = MessageTypeEnum.None;

        public string SuccessMessage { get; set; } = string.Empty;
        public string SupportMessage { get; set; } = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;
        public string LockMessage { get; set; } = string.Empty;
        public string UserInteractionMessage { get; set; } = string.Empty;

        /// <summary>
        /// Show the message as soon as it is set, not only when the command ends.
        /// </summary>
        public bool UpdateImmediately { get; set; }

        /// <summary>
        /// The text that belongs to the message type; empty for None and DoNotOutput.
        /// </summary>
        public string GetMessage()
        {
            // Each case names one base member per value. An alias cannot be added as a further
            // case, because it would repeat an existing value.
            switch (MessageType)
            {
                case MessageTypeEnum.Success: return SuccessMessage;
                case MessageTypeEnum.Support: return SupportMessage;
                case MessageTypeEnum.UserInteractionMessage: return UserInteractionMessage;
                case MessageTypeEnum.Lock: return LockMessage;
                case MessageTypeEnum.Error:
                case MessageTypeEnum.Critical:
                // Warning and Critical have no text of their own and share the error text.
                case MessageTypeEnum.Warning: return ErrorMessage;
                // NoAutomaticMessage also falls here, so it yields an empty string.
                default: return string.Empty;
            }
        }
    }
}
