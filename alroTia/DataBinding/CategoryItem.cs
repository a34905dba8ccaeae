namespace alroTia.DataBinding
{
    /// <summary>
    /// One category of the property control's list: its name, icon and position in the list.
    /// </summary>
    public class CategoryItem
    {
        public CategoryItem(string categoryName, string icon, int index)
        {
            CategoryName = categoryName ?? string.Empty;
            Icon = icon;
            Index = index;
        }

        public string CategoryName { get; }
        public string Icon { get; }
        public int Index { get; }

        public override string ToString()
        {
            return CategoryName;
        }
    }
}
