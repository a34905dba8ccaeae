using System.Collections.Generic;
using System.Reflection;
using fmInterfaceBase.Commands;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fmInterfaceBase.Tests
{
    /// <summary>
    /// The commands of this assembly and the interface base are found by the CommandEntryBuilder;
    /// the tests run their commands in a context they set here.
    /// </summary>
    internal static class TestSetup
    {
        public static CommandContext Context = new CommandContext();

        static TestSetup()
        {
            Globals.ProjectAssemblies = new List<Assembly> { typeof(Globals).Assembly, typeof(TestSetup).Assembly };
            Globals.GetCommandContextEvent += () => Context;
        }

        public static void Init(CommandContext cc = null)
        {
            Context = cc ?? new CommandContext();
            CommandHandler.GetInstance().EndAllCommands();
        }
    }
}
