using System.Collections.Generic;

namespace fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe
{
    /// <summary>
    /// An entry of a choice list edited in a property grid: its object (Tag), text and whether it is chosen.
    /// </summary>
    public class CustomItem
    {
        public object Tag { get; set; }
        public string Text { get; set; }
        public bool Selected { get; set; }

        public CustomItem(object tag, string text, bool selected)
        {
            Tag = tag;
            Text = text;
            Selected = selected;
        }

        /// <summary>
        /// An entry numbered by its caller (IntegerID, also its Tag), described by its text.
        /// </summary>
        public CustomItem(int integerID, string text, bool selected)
            : this((object)integerID, text, selected)
        {
        }

        public int IntegerID => Tag is int id ? id : -1;

        public string Description => Text ?? string.Empty;

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }

    /// <summary>
    /// A choice list edited in a property grid.
    /// </summary>
    public class CustomItemList
    {
        public List<CustomItem> Items { get; } = new List<CustomItem>();

        public CustomItem SelectedItem
        {
            get { return Items.Find(i => i.Selected); }
        }

        public List<CustomItem> SelectedItems
        {
            get { return Items.FindAll(i => i.Selected); }
        }

        /// <summary>
        /// Height a list needs to show every item in a row of its own.
        /// </summary>
        public int Height
        {
            get { return Items.Count * Globals.CustomTableLayoutPanelRowHeight; }
        }

        public override string ToString()
        {
            return string.Join(", ", SelectedItems);
        }
    }
}
