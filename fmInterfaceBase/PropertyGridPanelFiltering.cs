using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.External.Components.PropertyGrid.Flobbster;

namespace fmInterfaceBase
{
    /// <summary>
    /// Property grid panel whose properties are filter choices: each filter is a row choosing
    /// one of its items (enumItem). A change of a choice raises FilterValuesUpdatedEvent, whose
    /// answer, the number of objects the filters let through, is shown under the grid.
    /// </summary>
    public class PropertyGridPanelFiltering : PropertyGridBasePanel
    {
        /// <summary>
        /// A choice of a filter: the text shown, the value it stands for, and whether it can be chosen.
        /// </summary>
        public class enumItem
        {
            public string Text { get; }
            public string Value { get; }
            public bool Enabled { get; }

            public enumItem(string text, string value, bool enabled)
            {
                Text = text;
                Value = value;
                Enabled = enabled;
            }

            public override string ToString()
            {
                return Text ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns the number of objects the filters now let through.
        /// </summary>
        public delegate int FilterValuesUpdatedEventHandler();

        public event FilterValuesUpdatedEventHandler FilterValuesUpdatedEvent;

        /// <summary>
        /// The items a filter row offers (the enabled ones).
        /// </summary>
        private sealed class FilterItemsAttribute : Attribute
        {
            public List<enumItem> Items { get; }

            public FilterItemsAttribute(List<enumItem> items)
            {
                Items = items;
            }
        }

        private sealed class FilterItemsConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                var texts = new List<string>();
                var items = context?.PropertyDescriptor?.Attributes[typeof(FilterItemsAttribute)] as FilterItemsAttribute;
                if (items != null)
                {
                    foreach (enumItem item in items.Items)
                    {
                        if (item.Enabled)
                            texts.Add(item.Text);
                    }
                }
                return new StandardValuesCollection(texts);
            }
        }

        private readonly PropertyBag mBag = new PropertyBag();
        private readonly Dictionary<string, List<enumItem>> mItems = new Dictionary<string, List<enumItem>>();
        private readonly Dictionary<string, enumItem> mSelected = new Dictionary<string, enumItem>();
        private readonly Label mCountLabel;

        /// <param name="categorized">The filters are grouped by category, else sorted by name.</param>
        public PropertyGridPanelFiltering(bool categorized)
        {
            mPropertyGrid.PropertySort = categorized ? PropertySort.Categorized : PropertySort.Alphabetical;
            mPropertyGrid.HelpVisible = false;
            mBag.GetValue += (s, e) =>
            {
                enumItem item;
                e.Value = mSelected.TryGetValue(e.Property.Name, out item) ? item.Text : string.Empty;
            };
            mBag.SetValue += (s, e) => OnFilterChosen(e.Property.Name, e.Value as string);
            mPropertyGrid.SelectedObject = mBag;
            mCountLabel = new Label { Dock = DockStyle.Bottom, AutoSize = true, Visible = false };
            Controls.Add(mCountLabel);
        }

        /// <summary>
        /// Adds a filter row: its items, the name of the row and the text of the item chosen at
        /// first (the "none" entry).
        /// </summary>
        public void AddFilter(ArrayList values, string name, string defaultValue, bool readOnly, bool visible = true, bool sorted = false, string filterID = null)
        {
            var items = new List<enumItem>();
            if (values != null)
            {
                foreach (object o in values)
                {
                    if (o is enumItem item)
                        items.Add(item);
                }
            }
            if (sorted)
                items.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase));
            mItems[name] = items;
            enumItem first = items.Find(i => i.Text == defaultValue) ?? (items.Count > 0 ? items[0] : null);
            if (first != null)
                mSelected[name] = first;

            var spec = new PropertySpec(name, typeof(string), null, null, defaultValue, null, typeof(FilterItemsConverter));
            var attributes = new List<Attribute> { new FilterItemsAttribute(items), new ObjectIDAttribute(filterID ?? name) };
            if (readOnly)
                attributes.Add(ReadOnlyAttribute.Yes);
            if (!visible)
                attributes.Add(BrowsableAttribute.No);
            spec.Attributes = attributes.ToArray();
            mBag.Properties.Add(spec);
            mPropertyGrid.Refresh();
        }

        /// <summary>
        /// Removes all filter rows.
        /// </summary>
        public void ClearFilter()
        {
            mBag.Properties.Clear();
            mItems.Clear();
            mSelected.Clear();
            mPropertyGrid.Refresh();
        }

        /// <summary>
        /// The value of the item chosen in the named filter; empty (and selected false) when the
        /// filter is unknown or nothing is chosen.
        /// </summary>
        public string GetSelectedIDFromEnum(string name, ref bool selected)
        {
            enumItem item;
            if (name != null && mSelected.TryGetValue(name, out item))
                return item.Value ?? string.Empty;
            selected = false;
            return string.Empty;
        }

        /// <summary>
        /// Shows how many objects the filters let through.
        /// </summary>
        public void SetItemCount(int count)
        {
            mCountLabel.Text = MultiLanguageUtil.TranslateStringID("General_Count", "Count") + ": " + count;
            mCountLabel.Visible = true;
        }

        /// <summary>
        /// Makes the panel as high as the given number of grid rows (and the count line).
        /// </summary>
        public void SetHeightFromRows(int rows)
        {
            Height = rows * (mPropertyGrid.Font.Height + 3) + mCountLabel.PreferredHeight + 2 * Globals.StandardControlMarginSize;
        }

        internal int FilterCount => mBag.Properties.Count;

        public float GetAbsoluteHeight()
        {
            return Height;
        }

        private void OnFilterChosen(string name, string text)
        {
            List<enumItem> items;
            if (name == null || !mItems.TryGetValue(name, out items))
                return;
            enumItem chosen = items.Find(i => i.Text == text && i.Enabled);
            if (chosen == null)
                return;
            mSelected[name] = chosen;
            if (FilterValuesUpdatedEvent != null)
                SetItemCount(FilterValuesUpdatedEvent());
        }
    }
}
