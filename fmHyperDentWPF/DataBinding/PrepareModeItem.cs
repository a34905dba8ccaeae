using zalviNor.DataBinding;

namespace fmHyperDentWPF.DataBinding
{
    /// <summary>
    /// One mode of preparing a part (its key, e.g. "partType" or "mainDir", label and image).
    /// </summary>
    public class PrepareModeItem : NotifyPropertyChangedBase
    {
        public PrepareModeItem(string modeKey, string label, string imageSrc)
        {
            ModeKey = modeKey;
            Label = label;
            ImageSrc = imageSrc;
        }

        public string ModeKey { get; }
        public string Label { get; }
        public string ImageSrc { get; }

        public override string ToString()
        {
            return Label;
        }
    }
}
