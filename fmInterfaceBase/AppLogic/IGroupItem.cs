/*
 * Contract for any item that exposes a read-only Name, with no other members.
 */
namespace fmInterfaceBase.AppLogic;

public interface IGroupItem
{
    string Name { get; }
}
