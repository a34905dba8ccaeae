namespace fmInterfaceBase.Commands
{
    public enum CommandInfoType
    {
        Undoable,
    }

    /// <summary>
    /// An information a command carries about itself (Command.FindInfo).
    /// </summary>
    public class CommandInfo
    {
        public CommandInfoType Type { get; }

        public CommandInfo(CommandInfoType type)
        {
            Type = type;
        }
    }
}
