/*
 * Tests the CommandHandler singleton's life cycle with RecordingCommand, which logs "pre",
 * "execute" and "post" as the handler calls it. A command that is not Interactive ends itself from
 * Execute through FireCommandEnded. An interactive command stays current until the handler, a
 * newer command or a key stroke ends it. The tests check the single-command rule, interruption,
 * and the Escape and Return keys. TestSetup.Init runs before each test.
 */
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using Xunit;

namespace fmInterfaceBase.Tests
{
    /// <summary>
    /// Records its steps; ends at once unless interactive.
    /// </summary>
    public class RecordingCommand : Command
    {
        public readonly List<string> Steps = new List<string>();
        public bool Interactive;
        /// <summary>
        /// PreExecute returns this value. False makes the handler skip Execute and makes CommandExe
        /// return false.
        /// </summary>
        public bool PreResult = true;

        public RecordingCommand(bool canBeInterrupted = true)
        {
            // A command built with false refuses to be replaced by a newer command while it runs.
            mCanBeInterrupted = canBeInterrupted;
        }

        public override bool PreExecute(CommandContext cc) { Steps.Add("pre"); return PreResult; }

        public override bool Execute(CommandContext cc)
        {
            Steps.Add("execute");
            // A non-interactive command ends here, so the handler runs PostExecute and clears
            // CurrentCommand before CommandExe returns.
            if (!Interactive)
                FireCommandEnded();
            return true;
        }

        public override void PostExecute(CommandContext cc) { Steps.Add("post"); }
    }

    public class CommandHandlerTests
    {
        public CommandHandlerTests() { TestSetup.Init(); }

        [Fact]
        public void CommandRunsPreExecutePostAndEnds()
        {
            var handler = CommandHandler.GetInstance();
            var cmd = new RecordingCommand();
            var ended = new List<Command>();
            var idle = new List<Command>();
            cmd.CommandEnded += c => ended.Add(c);
            CommandHandler.CommandIdle onIdle = c => idle.Add(c);
            // The idle handler is removed in finally so the shared handler does not keep this
            // test's list.
            handler.CommandIdleEvent += onIdle;
            try
            {
                Assert.True(handler.CommandExe(cmd));
            }
            finally
            {
                handler.CommandIdleEvent -= onIdle;
            }

            Assert.Equal(new[] { "pre", "execute", "post" }, cmd.Steps);
            Assert.Equal(new Command[] { cmd }, ended);
            Assert.Equal(new Command[] { cmd }, idle);
            Assert.Null(handler.CurrentCommand);
        }

        [Fact]
        public void FailedPreExecuteSkipsExecute()
        {
            var cmd = new RecordingCommand { PreResult = false };
            Assert.False(CommandHandler.GetInstance().CommandExe(cmd));
            Assert.Equal(new[] { "pre" }, cmd.Steps);
        }

        [Fact]
        public void OnlyOneCommandRunsAndEndAllCommandsEndsIt()
        {
            var handler = CommandHandler.GetInstance();
            // An interactive command that cannot be interrupted. The second command is refused
            // with no steps run.
            var running = new RecordingCommand(canBeInterrupted: false) { Interactive = true };
            Assert.True(handler.CommandExe(running));
            Assert.Same(running, handler.CurrentCommand);

            var second = new RecordingCommand();
            Assert.False(handler.CommandExe(second));
            Assert.Empty(second.Steps);
            Assert.Same(running, handler.CurrentCommand);

            // EndAllCommands still ends it, and post is its last step.
            handler.EndAllCommands();
            Assert.Null(handler.CurrentCommand);
            Assert.Equal("post", running.Steps[running.Steps.Count - 1]);
        }

        [Fact]
        public void NewCommandEndsAnInterruptibleOne()
        {
            var handler = CommandHandler.GetInstance();
            // This one can be interrupted, so starting the second command ends it and runs its
            // post step.
            var running = new RecordingCommand { Interactive = true };
            handler.CommandExe(running);

            var second = new RecordingCommand { Interactive = true };
            Assert.True(handler.CommandExe(second));

            Assert.True(running.IsEnded);
            Assert.Contains("post", running.Steps);
            Assert.Same(second, handler.CurrentCommand);
        }

        [Fact]
        public void EscapeEndsAnInteractiveCommand()
        {
            var handler = CommandHandler.GetInstance();
            var running = new RecordingCommand { Interactive = true };
            handler.CommandExe(running);

            // KeyStroke returns true when the key ended the command.
            Assert.True(running.KeyStroke(Keys.Escape, ModifierKeys.None));
            Assert.Null(handler.CurrentCommand);
        }

        private sealed class KeepOnReturnCommand : RecordingCommand
        {
            /// <summary>
            /// mCommandEndOnReturn = false makes Return leave the command running, so KeyStroke
            /// returns false. EndAllCommands then clears it before the second half of the test.
            /// </summary>
            public KeepOnReturnCommand() { Interactive = true; mCommandEndOnReturn = false; }
        }

        [Fact]
        public void ReturnEndsACommandUnlessItKeepsRunningOnReturn()
        {
            var handler = CommandHandler.GetInstance();
            var keeping = new KeepOnReturnCommand();
            handler.CommandExe(keeping);
            Assert.False(keeping.KeyStroke(Keys.Return, ModifierKeys.None));
            Assert.Same(keeping, handler.CurrentCommand);
            handler.EndAllCommands();

            var ending = new RecordingCommand { Interactive = true };
            handler.CommandExe(ending);
            Assert.True(ending.KeyStroke(Keys.Return, ModifierKeys.None));
            Assert.Null(handler.CurrentCommand);
        }
    }
}
