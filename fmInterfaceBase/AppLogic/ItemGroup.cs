using System.Collections;
using System.Collections.Generic;

namespace fmInterfaceBase.AppLogic
{
    /// <summary>
    /// One entry of a menu or tool strip layout: a command (Name is its type name), a separator
    /// (Type "Separator"), a sub menu (Type "Menu") or a radio group (Type "RadioGroup") holding
    /// further entries.
    /// </summary>
    public class ItemGroup
    {
        public const string Separator = "Separator";
        public const string Menu = "Menu";
        public const string RadioGroup = "RadioGroup";

        public string Type { get; }
        public string Name { get; }
        public BitArray Flags { get; }

        /// <summary>
        /// Text and its string id, for sub menus.
        /// </summary>
        public string Label { get; set; }
        public string StringId { get; set; }

        public List<ItemGroup> Items { get; } = new List<ItemGroup>();

        public ItemGroup(string type, string name, BitArray flags)
        {
            Type = type;
            Name = name;
            Flags = flags;
        }

        public ItemGroup(List<ItemGroup> items)
        {
            if (items != null)
                Items.AddRange(items);
        }
    }
}
