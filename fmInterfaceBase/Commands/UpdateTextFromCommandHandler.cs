/*
 * Delegate signatures for passing info text, optionally tagged with a message type, and an undo
 * callback that takes the command context and returns a bool.
 */
namespace fmInterfaceBase.Commands;

public delegate void UpdateTextHandler(string infoText);
public delegate void UpdateTextFromTypeHandler(string infoText, CommandMessage.MessageTypeEnum messageType);

public delegate bool UndoOperationHandler(CommandContext cc);
