namespace alroTia.DataBinding
{
    /// <summary>
    /// One type a selection type control offers: its label, image and the value it stands for.
    /// </summary>
    public class TypeItem
    {
        public TypeItem(string label, string imageSrc, object value)
        {
            Label = label ?? string.Empty;
            ImageSrc = imageSrc;
            Value = value;
        }

        public string Label { get; }
        public string ImageSrc { get; }
        public object Value { get; }

        public override string ToString()
        {
            return Label;
        }
    }
}
