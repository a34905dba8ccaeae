using System;
using System.Collections.Generic;
using System.Reflection;

namespace fmInterfaceBase.Commands
{
    public partial class CommandEntryBuilder
    {
        /// <summary>
        /// The command types found, by their type name.
        /// </summary>
        public Dictionary<string, Type> CommandTypes
        {
            get
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                foreach (CommandEntry entry in CommandEntries)
                {
                    if (entry?.CmdType != null && !types.ContainsKey(entry.CmdType.Name))
                        types.Add(entry.CmdType.Name, entry.CmdType);
                }
                return types;
            }
        }
    }

    public partial class CommandEntry
    {
        /// <summary>
        /// Runs a new instance of the command through the CommandHandler, with its public
        /// properties first set to the given name and value pairs.
        /// </summary>
        public bool ExecuteCommandEntry(List<Tuple<string, object>> propCollection)
        {
            Command cmd = CreateCommand();
            if (propCollection != null)
            {
                foreach (Tuple<string, object> prop in propCollection)
                {
                    if (prop == null)
                        continue;
                    PropertyInfo info = CmdType.GetProperty(prop.Item1, BindingFlags.Public | BindingFlags.Instance);
                    if (info == null || !info.CanWrite)
                        throw new ArgumentException(CmdType.Name + ": " + prop.Item1);
                    info.SetValue(cmd, prop.Item2);
                }
            }
            return CommandHandler.GetInstance().CommandExe(cmd);
        }
    }
}
