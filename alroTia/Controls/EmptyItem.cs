namespace alroTia.Controls
{
    /// <summary>
    /// The entry of a single-choice list that stands for no choice.
    /// </summary>
    public class EmptyItem
    {
        public EmptyItem(string label)
        {
            Label = label ?? string.Empty;
        }

        public string Label { get; }

        public override string ToString()
        {
            return Label;
        }
    }
}
