using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

namespace fmInterfaceBase.AppLogic
{
    /// <summary>
    /// Builds the menus, tool strips and context menus of a window from a menu-settings XML file
    /// in config/, and keeps their items' enabled state in line with the commands.
    /// The file: a root element holding MenuStrip, ToolStrip and ContextMenu elements, each with
    /// an id; inside them Command (name = the command's type name, found through the
    /// CommandEntryBuilder), Separator, Menu (label, stringid; holds further entries) and, in tool
    /// strips, RadioGroup (id; holds commands of which one is checked).
    /// </summary>
    public partial class UIToolBuilder
    {
        private readonly Dictionary<string, ItemGroup> mLayouts = new Dictionary<string, ItemGroup>();
        private readonly Dictionary<string, ToolStrip> mBuilt = new Dictionary<string, ToolStrip>();
        private readonly Dictionary<string, IGroupItem> mGroups = new Dictionary<string, IGroupItem>();
        private readonly List<ToolStrip> mStrips = new List<ToolStrip>();
        private readonly List<ToolStripItem> mContextEntries = new List<ToolStripItem>();

        public DomainModel Model { get; set; }

        public UIToolBuilder()
        {
        }

        /// <summary>
        /// Reads the layouts of the menu-settings file (a file name in config/, or a full path).
        /// </summary>
        public UIToolBuilder(string menuSettingsFile)
        {
            ReadXMLData(menuSettingsFile);
        }

        public static string GetConfigPath(string fileName)
        {
            if (Path.IsPathRooted(fileName))
                return fileName;
            return Path.Combine(Path.GetDirectoryName(typeof(UIToolBuilder).Assembly.Location), "..", "config", fileName);
        }

        /// <summary>
        /// Adds the layouts of the file; returns false when the file is not there.
        /// </summary>
        public bool ReadXMLData(string menuSettingsFile)
        {
            string path = GetConfigPath(menuSettingsFile);
            if (!File.Exists(path))
                return false;

            var doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement element && element.HasAttribute("id"))
                {
                    var layout = new ItemGroup(element.Name, element.GetAttribute("id"), null);
                    ReadItems(element, layout);
                    mLayouts[layout.Name] = layout;
                }
            }
            return true;
        }

        private static void ReadItems(XmlElement parent, ItemGroup group)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (!(node is XmlElement element))
                    continue;
                string name = element.Name == "Command" ? element.GetAttribute("name") : element.GetAttribute("id");
                var item = new ItemGroup(element.Name, name, null)
                {
                    Label = element.GetAttribute("label"),
                    StringId = element.GetAttribute("stringid"),
                };
                ReadItems(element, item);
                group.Items.Add(item);
            }
        }

        #region getting the strips

        public MenuStrip GetMenuStrip(string id)
        {
            return GetStrip(id, () => new MenuStrip()) as MenuStrip;
        }

        public ToolStrip GetToolStrip(string id)
        {
            return GetStrip(id, () => new CustomToolStrip());
        }

        public ContextMenuStrip GetContextMenu(string id)
        {
            return GetStrip(id, () => new ContextMenuStrip()) as ContextMenuStrip;
        }

        private ToolStrip GetStrip(string id, System.Func<ToolStrip> create)
        {
            ToolStrip strip;
            if (id == null)
                return null;
            if (mBuilt.TryGetValue(id, out strip))
                return strip;
            ItemGroup layout;
            if (!mLayouts.TryGetValue(id, out layout))
                return null;
            strip = create();
            strip.Name = id;
            BuildToolStrip(strip, layout);
            mBuilt[id] = strip;
            return strip;
        }

        /// <summary>
        /// The radio group with the id, once the tool strip holding it is built.
        /// </summary>
        public IGroupItem GetUIGroupObjectItem(string id)
        {
            IGroupItem group;
            return id != null && mGroups.TryGetValue(id, out group) ? group : null;
        }

        /// <summary>
        /// Adds the layout's items to the strip; the builder keeps the strip's items up to date.
        /// </summary>
        public void BuildToolStrip(ToolStrip strip, ItemGroup layout)
        {
            if (strip == null || layout == null)
                return;
            strip.SuspendLayout();
            AddItems(strip.Items, layout, strip is ToolStripDropDown || strip is MenuStrip, null);
            strip.ResumeLayout();
            External_AddToolStrip(strip);
            UpdateItems(strip.Items, Globals.GetCommandContext());
        }

        private void AddItems(ToolStripItemCollection items, ItemGroup layout, bool asMenu, ToolStripRadioButtonGroup radioGroup)
        {
            foreach (ItemGroup entry in layout.Items)
            {
                switch (entry.Type)
                {
                    case ItemGroup.Separator:
                        items.Add(new ToolStripSeparator());
                        break;
                    case ItemGroup.Menu:
                        var menu = new ToolStripMenuItem(MultiLanguageUtil.TranslateStringID(entry.StringId, entry.Label)) { Tag = entry.StringId };
                        AddItems(menu.DropDownItems, entry, true, null);
                        items.Add(menu);
                        break;
                    case ItemGroup.RadioGroup:
                        var group = new ToolStripRadioButtonGroup(entry.Name);
                        if (entry.Name != null)
                            mGroups[entry.Name] = group;
                        AddItems(items, entry, asMenu, group);
                        break;
                    default:
                        ToolStripItem item = CreateCommandItem(entry.Name, asMenu);
                        if (item == null)
                            break;
                        items.Add(item);
                        if (radioGroup != null && item is ToolStripButton button)
                            radioGroup.Add(button);
                        break;
                }
            }
        }

        private ToolStripItem CreateCommandItem(string commandName, bool asMenu)
        {
            CommandEntry entry = CommandEntryBuilder.Instance.FindCommandEntry(commandName);
            if (entry == null)
                return null;

            CommandContext cc = Globals.GetCommandContext();
            ToolStripItem item;
            if (asMenu)
            {
                var menuItem = new ToolStripMenuItem(entry.GetTitle(cc));
                if (entry.GetCommandDropDownCollection(cc) != null)
                {
                    // A command with a drop-down shows its current entries when the menu opens.
                    menuItem.DropDownItems.Add(new ToolStripSeparator());
                    menuItem.DropDownOpening += (s, e) =>
                    {
                        menuItem.DropDownItems.Clear();
                        var entries = entry.GetCommandDropDownCollection(Globals.GetCommandContext());
                        if (entries != null)
                            menuItem.DropDownItems.AddRange(entries.ToArray());
                    };
                }
                item = menuItem;
            }
            else
            {
                item = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.Image, ToolTipText = entry.GetTitle(cc) };
            }
            item.Name = commandName;
            item.Image = entry.GetImage(cc);
            item.Tag = entry;
            item.Click += (s, e) =>
            {
                if (!(s is ToolStripMenuItem m && m.HasDropDownItems))
                {
                    entry.Execute();
                    ForceUpdate();
                }
            };
            return item;
        }

        #endregion

        #region updates

        public void External_AddToolStrip(ToolStrip strip)
        {
            if (strip != null && !mStrips.Contains(strip))
                mStrips.Add(strip);
        }

        public void External_RemoveToolStrip(ToolStrip strip)
        {
            mStrips.Remove(strip);
        }

        /// <summary>
        /// Brings every item of the builder's strips in line with its command: text, and enabled
        /// when the command can be executed now.
        /// </summary>
        public void ForceUpdate()
        {
            CommandEntryBuilder.Instance.InvalidateResultCache();
            CommandContext cc = Globals.GetCommandContext();
            foreach (ToolStrip strip in mStrips.ToArray())
                UpdateItems(strip.Items, cc);
        }

        private static void UpdateItems(ToolStripItemCollection items, CommandContext cc)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Tag is CommandEntry entry)
                {
                    item.Enabled = entry.CanBeExecuted(cc);
                    item.Visible = entry.CanBeShown(cc);
                    if (item is ToolStripMenuItem menuItem)
                        menuItem.Text = entry.GetTitle(cc);
                }
                if (item is ToolStripDropDownItem dropDown)
                    UpdateItems(dropDown.DropDownItems, cc);
            }
        }

        /// <summary>
        /// Brings the context menu's items up to date and appends the entries the running
        /// command offers (or the given ones), replacing those appended before.
        /// </summary>
        public void UpdateContextMenu(CommandContext cc, ContextMenuStrip menu, List<CommandMenuItem> commandEntries)
        {
            if (menu == null)
                return;
            foreach (ToolStripItem old in mContextEntries)
                menu.Items.Remove(old);
            mContextEntries.Clear();

            UpdateItems(menu.Items, cc);

            List<CommandMenuItem> entries = commandEntries ?? CommandHandler.GetInstance().CurrentCommand?.GetContextMenuEntries();
            if (entries == null || entries.Count == 0)
                return;
            if (menu.Items.Count > 0)
            {
                var separator = new ToolStripSeparator();
                menu.Items.Add(separator);
                mContextEntries.Add(separator);
            }
            foreach (CommandMenuItem entry in entries)
            {
                var item = new ToolStripMenuItem(entry.Label)
                {
                    Checked = entry.Checked,
                    Enabled = entry.Enabled,
                    Image = string.IsNullOrEmpty(entry.ImageName) ? null : Globals.GetImage(entry.ImageName),
                };
                item.Click += (s, e) => entry.Execute();
                menu.Items.Add(item);
                mContextEntries.Add(item);
            }
        }

        /// <summary>
        /// Sizes the strip's images to the standard icon size.
        /// </summary>
        public static void SetImageScalingSize(ToolStrip strip)
        {
            if (strip != null)
                strip.ImageScalingSize = new System.Drawing.Size(Globals.StandardListIconSize, Globals.StandardListIconSize);
        }

        #endregion
    }
}
