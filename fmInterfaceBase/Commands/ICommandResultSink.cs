/*
 * Receives a command's result through SetResult and is told by CommandEnded that the command has
 * ended.
 */
namespace fmInterfaceBase.Commands;

public interface ICommandResultSink
{
    void SetResult(ICommandResult cmdResult);
    void CommandEnded();
}
