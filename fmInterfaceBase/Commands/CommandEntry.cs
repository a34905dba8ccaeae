using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Sylenix.Utils;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// A command type as menus and tool bars see it: its static label, icon name and
    /// can-be-executed test (found by reflection and cached), and a way to run a new instance.
    /// </summary>
    public partial class CommandEntry
    {
        public Type CmdType { get; }

        private readonly Dictionary<string, MethodCache> mMethods = new Dictionary<string, MethodCache>();
        private bool? mCanBeExecuted = null;

        public CommandEntry(Type cmdType)
        {
            if (cmdType == null || !typeof(Command).IsAssignableFrom(cmdType) || cmdType.IsAbstract || cmdType.ContainsGenericParameters)
                throw new ArgumentException("not a command type", nameof(cmdType));
            if (cmdType.GetConstructor(Type.EmptyTypes) == null)
                throw new ArgumentException("command type without default constructor", nameof(cmdType));
            CmdType = cmdType;
        }

        /// <summary>
        /// The public static method of the command type (or its bases) with the name, taking a
        /// CommandContext or nothing.
        /// </summary>
        private MethodInfo FindMethod(string name)
        {
            MethodCache cache;
            if (!mMethods.TryGetValue(name, out cache))
            {
                cache = new MethodCache();
                mMethods[name] = cache;
            }
            if (!cache.WasSearched)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
                cache.Method = CmdType.GetMethod(name, flags, null, new[] { typeof(CommandContext) }, null)
                    ?? CmdType.GetMethod(name, flags, null, Type.EmptyTypes, null);
            }
            return cache.Method;
        }

        private object Call(string name, CommandContext cc)
        {
            MethodInfo method = FindMethod(name);
            if (method == null)
                return null;
            return method.Invoke(null, method.GetParameters().Length == 1 ? new object[] { cc } : new object[0]);
        }

        public LocString GetLabel(CommandContext cc)
        {
            return Call("GetLabel", cc) as LocString;
        }

        /// <summary>
        /// The title of the command's menu item: its GetTitle where it has one, else its label
        /// (a LocString or an already translated string).
        /// </summary>
        public string GetTitle(CommandContext cc)
        {
            string title = Call("GetTitle", cc) as string;
            if (!string.IsNullOrEmpty(title))
                return title;
            return GetLabel(cc)?.GetString() ?? Call("GetLabel", cc) as string ?? CmdType.Name;
        }

        /// <summary>
        /// The image name of the command: its GetIconName where it has one, else the type name.
        /// </summary>
        public string GetIconName(CommandContext cc)
        {
            return Call("GetIconName", cc) as string ?? CmdType.Name;
        }

        public Image GetImage(CommandContext cc)
        {
            return Call("GetStatusIcon", cc) as Image ?? Globals.GetImage(GetIconName(cc));
        }

        /// <summary>
        /// CanAlwaysBeExecuted, else CanBeExecuted(cc); a command with neither can be executed.
        /// The result is kept until InvalidateResultCache.
        /// </summary>
        public bool CanBeExecuted(CommandContext cc)
        {
            if (mCanBeExecuted.HasValue)
                return mCanBeExecuted.Value;
            bool result;
            if (Call("CanAlwaysBeExecuted", cc) is bool always && always)
                result = true;
            else
                result = !(Call("CanBeExecuted", cc) is bool can) || can;
            mCanBeExecuted = result;
            return result;
        }

        public bool CanBeShown(CommandContext cc)
        {
            return !(Call("CanBeShown", cc) is bool shown) || shown;
        }

        /// <summary>
        /// The entries the command offers under its menu item; null when it offers none.
        /// </summary>
        public System.Collections.Generic.List<ToolStripItemEx> GetCommandDropDownCollection(CommandContext cc)
        {
            return Call("GetCommandDropDownCollection", cc) as System.Collections.Generic.List<ToolStripItemEx>;
        }

        public bool IsCommandGoalActive(CommandContext cc)
        {
            return Call("IsCommandGoalActive", cc) is bool active && active;
        }

        public void InvalidateResultCache()
        {
            mCanBeExecuted = null;
        }

        public Command CreateCommand()
        {
            return (Command)Activator.CreateInstance(CmdType);
        }

        /// <summary>
        /// Runs a new instance of the command through the CommandHandler.
        /// </summary>
        public bool Execute()
        {
            return CommandHandler.GetInstance().CommandExe(CreateCommand());
        }
    }
}
