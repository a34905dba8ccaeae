using Sylenix.Dental;

namespace fmHyperDentWPF.DataBinding
{
    /// <summary>
    /// A part type the user can choose for a part.
    /// </summary>
    public class PartTypeItem
    {
        public PartTypeItem(IPartType type)
        {
            Type = type;
        }

        public IPartType Type { get; }

        public string Label { get { return Type?.DisplayString ?? string.Empty; } }

        public override string ToString()
        {
            return Label;
        }
    }
}
