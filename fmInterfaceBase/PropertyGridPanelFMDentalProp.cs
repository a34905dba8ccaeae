/*
 * Rebuilds a PropertyBag from the property set on every SetCategories call, with one PropertySpec
 * per property name. mNames maps each spec back to its name, so the bag's GetValue and SetValue
 * handlers read and write the set itself at display and edit time. SetProperties and SetReadOnly
 * rerun SetCategories with the stored categories, filter and map, so those fields always hold the
 * arguments of the last call. The categories met during the build fill the base category list,
 * which shows only when icons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Sylenix.Dental;
using fmInterfaceBase.External.Components.PropertyGrid.Flobbster;

namespace fmInterfaceBase
{
    /// <summary>
    /// Property grid panel of a dental property set: one row per property (its label, category
    /// and description from the property's info), read and written through the set itself.
    /// </summary>
    public class PropertyGridPanelFMDentalProp : PropertyGridBasePanel
    {
        private IProperties mProperties;
        private bool mReadOnly;
        private List<string> mCategories;
        private CategoryFilter mCategoryFilter;
        private Dictionary<string, string> mCategoryMap;
        /// <summary>
        /// This map is cleared and refilled on each rebuild, because the old specs belong to the
        /// previous bag.
        /// </summary>
        private readonly Dictionary<PropertySpec, string> mNames = new Dictionary<PropertySpec, string>();

        public PropertyGridPanelFMDentalProp(IProperties properties, bool readOnly, bool categorized)
        {
            mProperties = properties;
            mReadOnly = readOnly;
            mPropertyGrid.PropertySort = categorized ? PropertySort.Categorized : PropertySort.Alphabetical;
            // At construction no categories are chosen; categorized selects grouping by category,
            // otherwise rows are sorted by name.
            SetCategories(null, categorized ? CategoryFilter.ShowAll : CategoryFilter.Alphabetical, null);
        }

        public IProperties Properties => mProperties;

        /// <summary>
        /// Shows another property set, with the categories chosen last.
        /// </summary>
        public void SetProperties(IProperties properties)
        {
            mProperties = properties;
            SetCategories(mCategories, mCategoryFilter, mCategoryMap);
        }

        /// <summary>
        /// Makes every row read-only (or editable where the property allows it).
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            // An unchanged flag skips the rebuild.
            if (mReadOnly == readOnly)
                return;
            mReadOnly = readOnly;
            SetCategories(mCategories, mCategoryFilter, mCategoryMap);
        }

        /// <summary>
        /// Height of a grid row; all rows are as high as the grid's font needs.
        /// </summary>
        public int GetRowHeight(int row)
        {
            // Each row is the font height plus 3 pixels; for example, a 13-pixel font gives 16.
            return mPropertyGrid.Font.Height + 3;
        }

        /// <summary>
        /// Widens the label column to the longest label (as far as half the grid).
        /// </summary>
        public void SetColumnWidth()
        {
            int width = 0;
            foreach (PropertySpec spec in mNames.Keys)
                width = Math.Max(width, TextRenderer.MeasureText(spec.Name ?? string.Empty, mPropertyGrid.Font).Width);
            // The width is the longest label plus four margins plus 16, capped at half the grid.
            // For example, a 120-pixel label with a margin of 4 gives 120 + 16 + 16 = 152.
            width = Math.Min(width + 4 * Globals.StandardControlMarginSize + 16, mPropertyGrid.Width / 2);
            // The splitter is moved through the grid's non-public gridView field and its
            // MoveSplitterTo method; if either is not found, the null-conditional chain does
            // nothing.
            object gridView = typeof(PropertyGrid).GetField("gridView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(mPropertyGrid);
            gridView?.GetType().GetMethod("MoveSplitterTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(gridView, new object[] { width });
        }

        /// <summary>
        /// Rebuilds the rows: a property's category is the one the map gives it (as
        /// "stringId|text"), else its own; with OnlySelection only properties of the given
        /// categories are shown.
        /// </summary>
        public void SetCategories(List<string> categories, CategoryFilter categoryFilter, Dictionary<string, string> categoryMap)
        {
            mCategories = categories;
            mCategoryFilter = categoryFilter;
            mCategoryMap = categoryMap;
            var categoryItems = new List<CategoryItem>();
            // The chosen categories are stored in parsed, translated form, which is the same form
            // that mapped categories take below.
            var shown = new HashSet<string>();
            if (categories != null)
            {
                foreach (string c in categories)
                    shown.Add(CategoryItem.Parse(c).ToString());
            }

            var bag = new PropertyBag();
            bag.GetValue += OnGetValue;
            bag.SetValue += OnSetValue;
            mNames.Clear();

            // With no property set there are no names, and the grid shows an empty bag.
            string[] names = mProperties?.GetProperties() ?? new string[0];
            foreach (string name in names)
            {
                PropertyInfo info = mProperties.GetInfo(name);
                string category;
                string mapped;
                // A map entry overrides the property's own category; for example, "Cat_A|Shape"
                // becomes the translation of Cat_A, with "Shape" as the fallback.
                if (categoryMap != null && categoryMap.TryGetValue(name, out mapped))
                    category = CategoryItem.Parse(mapped).ToString();
                else
                    category = info?.Category?.GetString() ?? string.Empty;
                // With OnlySelection, properties outside the chosen categories are skipped,
                // including those with an empty category unless that category was chosen.
                if (categoryFilter == CategoryFilter.OnlySelection && !shown.Contains(category))
                    continue;
                // Each non-empty category is added once, in order of first appearance; with None
                // no category items are collected.
                if (categoryFilter != CategoryFilter.None && category.Length > 0 && !categoryItems.Exists(c => c.ItemName == category))
                    categoryItems.Add(new CategoryItem(category, category));

                object value = mProperties.GetValue(name);
                // The label falls back to the property name, and the type comes from the current
                // value, with string used for a null value. Under None the category is null, so
                // rows are not grouped.
                var spec = new PropertySpec(info?.Label?.GetString() ?? name, value?.GetType() ?? typeof(string),
                    categoryFilter == CategoryFilter.None ? null : category, info?.Description?.GetString(), value);
                var attributes = new List<Attribute> { new ObjectIDAttribute(name) };
                // A row is read-only when the panel is read-only or the property is constant or
                // disabled.
                if (mReadOnly || (info != null && (info.IsConstant || info.IsDisabled)))
                    attributes.Add(ReadOnlyAttribute.Yes);
                spec.Attributes = attributes.ToArray();
                // Doubles and ints get numeric up-down editors with matching converters; other
                // types keep the grid's defaults.
                if (value is double)
                {
                    spec.EditorType = typeof(Windows.PropertyGrid.DoubleNumericUpDownTypeEditor);
                    spec.ConverterType = typeof(DoubleTypeConverter);
                }
                else if (value is int)
                {
                    spec.EditorType = typeof(Windows.PropertyGrid.IntegerNumericUpDownTypeEditor);
                    spec.ConverterType = typeof(IntegerTypeConverter);
                }
                mNames[spec] = name;
                bag.Properties.Add(spec);
            }

            // This sort replaces the one set in the constructor: grouped for ShowAll and
            // OnlySelection, alphabetical otherwise.
            mPropertyGrid.PropertySort = categoryFilter == CategoryFilter.ShowAll || categoryFilter == CategoryFilter.OnlySelection
                ? PropertySort.Categorized : PropertySort.Alphabetical;
            mPropertyGrid.SelectedObject = bag;
            // Passing false means the category list is shown only when icons are enabled.
            SetCategoryItems(categoryItems, false);
        }

        private void OnGetValue(object sender, PropertySpecEventArgs e)
        {
            string name;
            // The value is read from the set at display time, not taken from the value stored in
            // the spec.
            if (mNames.TryGetValue(e.Property, out name))
                e.Value = mProperties.GetValue(name);
        }

        private void OnSetValue(object sender, PropertySpecEventArgs e)
        {
            string name;
            // A write is ignored while the panel is read-only, even if the grid passes one
            // through.
            if (!mReadOnly && mNames.TryGetValue(e.Property, out name))
                mProperties.SetValue(name, e.Value);
        }
    }
}
