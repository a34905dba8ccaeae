using System;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Licensing;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Delegate invoked when given command has ended
    /// Warning: due to the nature of asynchronous invoke, the command may have fired before this has happened!
    /// </summary>
    public delegate void FireCommandEndedHandler();


    /// <summary>
    /// Resolves the nested part that belongs to the given command context.
    /// </summary>
    public delegate NestedPart GetNestedPartHandler(CommandContext cc);



}
