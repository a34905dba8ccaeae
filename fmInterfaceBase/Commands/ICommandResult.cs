/*
 * Contract for command results that can describe themselves as an XML-info string.
 */
namespace fmInterfaceBase.Commands;

public interface ICommandResult
{
    string ToXMLInfo();
}
