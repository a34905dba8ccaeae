using System;
using System.Collections.Generic;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Runs the commands: one command at a time is current; a command that may interrupt (view
    /// commands) runs on top of it, and starting any other command ends the current one first,
    /// if it can be interrupted, else the new command is refused.
    /// </summary>
    public sealed class CommandHandler : IDisposable
    {
        public delegate void CommandRunning(Command command);
        public delegate void CommandIdle(Command command);

        /// <summary>
        /// Raised when a command has started and is running.
        /// </summary>
        public event CommandRunning CommandRunningEvent;

        /// <summary>
        /// Raised when a command has ended.
        /// </summary>
        public event CommandIdle CommandIdleEvent;

        private static CommandHandler mInstance = null;

        /// <summary>
        /// Running commands, the current one last.
        /// </summary>
        private readonly List<Command> mRunning = new List<Command>();
        private readonly Dictionary<Command, CommandContext> mContexts = new Dictionary<Command, CommandContext>();

        /// <summary>
        /// The module (licence product) the commands run for.
        /// </summary>
        public string CmdExeModule { get; set; } = string.Empty;

        public static CommandHandler GetInstance()
        {
            if (mInstance == null)
                mInstance = new CommandHandler();
            return mInstance;
        }

        private CommandHandler()
        {
        }

        public Command CurrentCommand
        {
            get { return mRunning.Count > 0 ? mRunning[mRunning.Count - 1] : null; }
        }

        /// <summary>
        /// Runs the command. Returns false when it was refused, its PreExecute failed or its
        /// Execute returned false.
        /// </summary>
        public bool CommandExe(Command command)
        {
            if (command == null)
                return false;

            Command current = CurrentCommand;
            if (current != null && !command.CanInterrupt)
            {
                if (!current.CanBeInterrupted)
                    return false;
                if (current.GetInvalidCommandsInContext(GetContext(current)).Contains(command.GetType()))
                    return false;
                if (current.CancelOnInterrupt || !current.GetValidCommandsInContext(GetContext(current)).Contains(command.GetType()))
                    EndAllCommands();
            }

            return Run(command);
        }

        /// <summary>
        /// Ends every running command, then runs the command.
        /// </summary>
        public bool CommandExeForce(Command command)
        {
            EndAllCommands();
            return Run(command);
        }

        private CommandContext GetContext(Command command)
        {
            CommandContext cc;
            return mContexts.TryGetValue(command, out cc) ? cc : Globals.GetCommandContext();
        }

        private bool Run(Command command)
        {
            CommandContext cc = Globals.GetCommandContext();

            if (!command.PreExecute(cc))
            {
                command.Dispose();
                return false;
            }

            mRunning.Add(command);
            mContexts[command] = cc;
            command.CommandEnded += CommandEnded;
            cc?.NavigationStack?.CommandStart(command);
            CommandRunningEvent?.Invoke(command);

            bool result;
            try
            {
                result = command.Execute(cc);
            }
            catch
            {
                CommandEnded(command);
                throw;
            }

            // The command keeps running until it ends itself (FireCommandEnded); interactive
            // commands return false from Execute and end in their mouse handlers.
            return result;
        }

        /// <summary>
        /// Ends the command: PostExecute, its message to the info text, the idle event, and
        /// disposal. Does nothing for a command that does not run.
        /// </summary>
        public void CommandEnded(Command command)
        {
            if (command == null || !mRunning.Contains(command))
                return;

            CommandContext cc = GetContext(command);
            mRunning.Remove(command);
            mContexts.Remove(command);
            command.CommandEnded -= CommandEnded;

            try
            {
                command.PostExecute(cc);
            }
            finally
            {
                cc?.NavigationStack?.CommandEnd(command);

                CommandMessage message = command.GetCommandMessage();
                if (message != null && message.MessageType != CommandMessage.MessageTypeEnum.None
                    && message.MessageType != CommandMessage.MessageTypeEnum.DoNotOutput)
                {
                    CommandContext.CommandInfoText.SetText(message.GetMessage(), message.MessageType);
                }

                CommandIdleEvent?.Invoke(command);
                command.Dispose();
            }
        }

        /// <summary>
        /// Ends the running commands, the current one first.
        /// </summary>
        public void EndAllCommands()
        {
            while (mRunning.Count > 0)
            {
                Command command = mRunning[mRunning.Count - 1];
                command.FireCommandEnded();
                // A command ended before (its event already raised) is taken off here.
                CommandEnded(command);
            }
        }

        public void Dispose()
        {
            EndAllCommands();
            if (mInstance == this)
                mInstance = null;
        }
    }
}
