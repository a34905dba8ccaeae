using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using fmInterfaceBase.Commands;

namespace fmInterfaceBase.AppLogic
{
    /// <summary>
    /// Keyboard shortcuts of the commands, from a shortcut-settings XML file in config/: a root
    /// element holding Shortcut elements with the command's type name and the keys, e.g.
    /// &lt;Shortcut command="UpdateCalculationList" keys="F5" /&gt; or keys="Control, O".
    /// </summary>
    public partial class UIToolBuilder
    {
        private readonly Dictionary<Keys, string> mShortcuts = new Dictionary<Keys, string>();

        /// <summary>
        /// Reads the layouts of the menu-settings file and the shortcuts of the shortcut-settings file.
        /// </summary>
        public UIToolBuilder(string menuSettingsFile, string shortcutSettingsFile) : this(menuSettingsFile)
        {
            string path = GetConfigPath(shortcutSettingsFile);
            if (!File.Exists(path))
                return;
            var doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                Keys keys;
                if (node is XmlElement element && element.Name == "Shortcut" &&
                    Enum.TryParse(element.GetAttribute("keys"), true, out keys))
                    mShortcuts[keys] = element.GetAttribute("command");
            }
        }

        /// <summary>
        /// Runs the command the keys are the shortcut of, when it can run now; true when the keys
        /// are a shortcut.
        /// </summary>
        public bool CheckForShortcuts(Keys keyData)
        {
            string commandName;
            if (!mShortcuts.TryGetValue(keyData, out commandName))
                return false;
            CommandEntry entry = CommandEntryBuilder.Instance.FindCommandEntry(commandName);
            if (entry != null && entry.CanBeExecuted(Globals.GetCommandContext()))
            {
                entry.Execute();
                ForceUpdate();
            }
            return true;
        }

        /// <summary>
        /// While a command runs the items follow what can be executed.
        /// </summary>
        public void CommandStarted(Command cmd)
        {
            ForceUpdate();
        }

        public void CommandEnded()
        {
            ForceUpdate();
        }
    }
}
