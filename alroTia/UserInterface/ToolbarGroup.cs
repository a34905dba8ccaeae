using System;
using System.Collections.Generic;

namespace alroTia.UserInterface
{
    /// <summary>
    /// One row of tools inside a toolbar group.
    /// </summary>
    public class ToolbarRow
    {
        public List<ToolbarItem> Items { get; }

        public ToolbarRow()
        {
            Items = new List<ToolbarItem>();
        }

        public ToolbarRow(IEnumerable<ToolbarItem> items)
        {
            Items = new List<ToolbarItem>(items);
        }
    }

    /// <summary>
    /// A labelled group of tool rows; with UseAdditionalToolbar the second-level tools go into a
    /// 'More' drop-down.
    /// </summary>
    public class ToolbarGroup
    {
        public string ID { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public bool? UseAdditionalToolbarValue { get; set; } = null;
        public bool UseAdditionalToolbar { get { return UseAdditionalToolbarValue ?? false; } }
        public List<ToolbarRow> Rows { get; } = new List<ToolbarRow>();

        /// <summary>
        /// True when a row holds a tool with the item's command name, ignoring case.
        /// </summary>
        public bool Contains(ToolbarItem itemToFind)
        {
            if (itemToFind == null)
            {
                return false;
            }
            foreach (ToolbarRow row in Rows)
            {
                if (row == null)
                {
                    continue;
                }
                foreach (ToolbarItem item in row.Items)
                {
                    if (item != null && string.Equals(item.CommandName, itemToFind.CommandName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A toolbar page: the groups shown together for one mode.
    /// </summary>
    public class ToolbarPage
    {
        public string ID { get; set; } = string.Empty;
        public List<ToolbarGroup> Groups { get; } = new List<ToolbarGroup>();

        /// <summary>
        /// Set when the user moved a tool between levels; read and cleared by
        /// MenuSettings.HasChangesToolbarsForPage.
        /// </summary>
        public bool HasChanges { get; set; } = false;
    }

    /// <summary>
    /// One row of a toolbar set: tools, separators and groups.
    /// </summary>
    public class ToolbarSetRow
    {
        public List<object> Items { get; } = new List<object>();
    }

    /// <summary>
    /// A toolbar set: rows of tools shown as one box.
    /// </summary>
    public class ToolbarSet
    {
        public string ID { get; set; } = string.Empty;
        public List<object> Items { get; } = new List<object>();
    }

    /// <summary>
    /// A context menu as read from the menu settings: menu items, separators and groups.
    /// </summary>
    public class MenuSet
    {
        public string ID { get; set; } = string.Empty;
        public bool HideOnDisabled { get; set; } = false;
        public bool FirstGroupLevelOpened { get; set; } = false;
        public List<object> Items { get; } = new List<object>();
    }
}
