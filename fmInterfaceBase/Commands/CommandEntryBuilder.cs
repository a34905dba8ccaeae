using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using landaRex;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// factory class to create the command entry entities
    /// </summary>
    public partial class CommandEntryBuilder
    {
        #region singleton implementation

        /// <summary>
        /// static property for the CommandEntryBuilder object, that only allows 1 instance
        /// </summary>
        public static CommandEntryBuilder Instance
        {
            // The instance is created lazily without locking, so two threads reaching this first
            // at the same time can each build a separate instance and scan all types twice.
            get
            {
                if (mInstance == null)
                {
                    mInstance = new CommandEntryBuilder();
                }

                return mInstance;
            }
        }

        #endregion singleton implementation

        private Type[] assemblyTypes = null;
        private static CommandEntryBuilder mInstance = null;

        private CommandEntryBuilder()
        {
            // Types must be collected before entries are built, because BuildCmdEntries reads
            // assemblyTypes.
            assemblyTypes = GetTypes();

            CommandEntries = BuildCmdEntries();
        }

        /// <summary>
        /// list of CommandEntries containing info about all commands of the dynamic linked assemblies (plugins)
        /// </summary>
        private List<CommandEntry> CommandEntries { get; } = null;

        #region build

        /// <summary>
        /// iniates the Builder to create the CommandEntry entities
        /// </summary>
        /// <returns>a list of CommandEntries</returns>
        private List<CommandEntry> BuildCmdEntries()
        {
            // GetTypes returns null when no project assemblies are set; an empty list keeps
            // FindCommandEntry and InvalidateResultCache working.
            if (assemblyTypes == null)
            {
                return new List<CommandEntry>();
            }

            List<CommandEntry> result = new List<CommandEntry>(500);

            foreach (Type type in assemblyTypes.Where(t => t != null))
            {
                bool isCommand = false;

                Type iter = type;
                // Walks up the whole inheritance chain, so indirect subclasses of Command count
                // too; Command itself does not, since only base types are compared.
                while (((isCommand == false) && (iter.BaseType != null)))
                {
                    isCommand |= Object.Equals(iter.BaseType, typeof(Command));
                    iter = iter.BaseType;
                }

                if (isCommand == false)
                {
                    // type is irrelevant
                    continue;
                }

                // A type whose CommandEntry constructor throws is skipped silently, so one faulty
                // plug-in command does not stop the others from loading.
                try
                {
                    // add a CommandEntry to the result list for every Command found
                    result.Add(new CommandEntry(type));
                }
                catch                   { }
            }

            return result;
        }

        /// <summary>
        /// returns a CommandEntry object, that corresponds to the given identifier
        /// </summary>
        /// <param name="identifier">identifier of the CommandEntry (command type name)</param>
        /// <returns>a CommandEntry object or null</returns>
        public CommandEntry FindCommandEntry(string identifier)
        {
            if (CommandEntries == null)
            {
                return null;
            }

            // The first match wins, so two command types with the same name in different
            // namespaces or assemblies resolve to whichever was scanned first.
            foreach (CommandEntry cmdEntry in CommandEntries.Where(t => t != null))
            {
                // Only the simple type name is compared, ignoring case, so "MyCmd" and "mycmd"
                // find the same entry.
                if (StringUtil.EqualsNonCaseSensitive(cmdEntry.CmdType.Name, identifier))
                {
                    return cmdEntry;
                }
            }

            return null;
        }

        /// <summary>
        /// invalidates the result caches of all CommandEntries
        /// </summary>
        public void InvalidateResultCache()
        {
            if (CommandEntries == null)
            {
                return;
            }

            foreach (var cmdEntry in CommandEntries)
            {
                if (cmdEntry == null)
                {
                    continue;
                }
                cmdEntry.InvalidateResultCache();
            }
        }

        /// <summary>
        /// builds a list of CommandEntries, containing all derived class of a given type, declared in a dynamic linked assembly (plugin)
        /// </summary>
        /// <param name="baseType">the Type of the base class</param>
        /// <returns>a list of CommandEntries containing all derived class of that type</returns>
        public List<CommandEntry> GetDerivedClasses(Type baseType)
        {
            // Unlike CommandEntries, this result is built anew on every call and is not cached.
            List<CommandEntry> result = new List<CommandEntry>(12);

            if (assemblyTypes == null)
            {
                return result;
            }

            foreach (Type type in assemblyTypes.Where(t => t != null))
            {
                bool isBaseType = false;

                Type iter = type;
                // Same chain walk as for commands; baseType itself is never included, only types
                // deriving from it.
                while (((isBaseType == false) && (iter.BaseType != null)))
                {
                    isBaseType |= Object.Equals(iter.BaseType, baseType);
                    iter = iter.BaseType;
                }

                if (isBaseType == false)
                {
                    // type is irrelevant
                    continue;
                }

                try
                {
                    // add a CommandEntry to the result list for every derived class found
                    result.Add(new CommandEntry(type));
                }
                catch     { }
            }

            return result;
        }

        /// <summary>
        /// creates a list of Types, based on a list of assemblies
        /// </summary>
        /// <returns>a list of Types</returns>
        private Type[] GetTypes()
        {
            // Types are read once, at construction, so assemblies added to this list later are
            // never scanned.
            List<Assembly> projectAssemblies = Globals.ProjectAssemblies;
            if (projectAssemblies == null || projectAssemblies.Count == 0)
            {
                return null;
            }

            Type[] allTypes = null;

            foreach (Assembly assembly in projectAssemblies.Where(a => a != null))
            {
                // Assembly.GetTypes throws ReflectionTypeLoadException when any type cannot be
                // loaded; the types that did load are then taken from the exception.
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types;
                }

                int allTypesLength = 0;
                if (allTypes != null)
                {
                    allTypesLength = allTypes.Length;
                }
                // The array grows by copying for each assembly, e.g. assemblies with 100 and 50
                // types give a 150-slot array holding the first 100 at 0..99 and the rest at
                // 100..149.
                Type[] totalTypes = new Type[allTypesLength + types.Length];

                if (allTypes != null)
                {
                    for (int i = 0; i < allTypesLength; i++)
                    {
                        Type type = allTypes[i];
                        // Skipped slots stay null in totalTypes, which is why callers filter out
                        // null types.
                        if (type == null)
                        {
                            continue;
                        }
                        totalTypes[i] = type;
                    }
                }

                if (types != null)
                {
                    for (int i = 0; i < types.Length; i++)
                    {
                        Type type = types[i];
                        if (type == null)
                        {
                            continue;
                        }
                        totalTypes[allTypesLength + i] = type;
                    }
                }

                allTypes = totalTypes;
            }

            return allTypes;
        }

        #endregion build
    }
}
