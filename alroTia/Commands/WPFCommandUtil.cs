using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using System.Xml;
using fmInterfaceBase.Commands;
using landaRex;

namespace alroTia.Commands
{
    /// <summary>
    /// The keyboard shortcuts of the commands, read from the program's shortcuts files (base,
    /// then overlay): one element per command name with its Gesture attribute ("Ctrl+S").
    /// </summary>
    public static class WPFCommandUtil
    {
        private static Dictionary<string, KeyGesture> mGestures;

        private static Dictionary<string, KeyGesture> Gestures
        {
            get
            {
                if (mGestures == null)
                {
                    mGestures = new Dictionary<string, KeyGesture>(StringComparer.OrdinalIgnoreCase);
                    ReadShortcuts(Globals.GetInstance()?.ShortcutsFilePath);
                    ReadShortcuts(Globals.GetInstance()?.ShortcutsFilePathOverlay);
                }
                return mGestures;
            }
        }

        private static void ReadShortcuts(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(fileName);
            KeyGestureConverter converter = new KeyGestureConverter();
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && XMLUtil.GetAttribute(node, "Gesture", out string gesture))
                    mGestures[XMLUtil.GetName(node)] = (KeyGesture)converter.ConvertFromInvariantString(gesture);
            }
        }

        /// <summary>
        /// The shortcut of the command; null when it has none.
        /// </summary>
        public static KeyGesture GetKeyGesture(CommandEntry cmdEntry)
        {
            if (cmdEntry?.CmdType == null)
                return null;
            Gestures.TryGetValue(cmdEntry.CmdType.Name, out KeyGesture gesture);
            return gesture;
        }

        /// <summary>
        /// A key binding that runs the command by its shortcut; null when it has none.
        /// </summary>
        public static KeyBinding AddInputBinding(CommandEntry cmdEntry)
        {
            KeyGesture gesture = GetKeyGesture(cmdEntry);
            return gesture == null ? null : new KeyBinding(new AppCommand(cmdEntry), gesture);
        }
    }
}
