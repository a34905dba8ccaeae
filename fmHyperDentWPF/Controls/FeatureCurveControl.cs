/*
 * A prepare-mode panel that shows just the translated feature-curve title and hint text.
 */
namespace fmHyperDentWPF.Controls
{
    public class FeatureCurveControl : PrepareModeControl
    {
        public FeatureCurveControl()
            : base("Compact_Mode_FeatureCurve", "Feature curve", "Compact_Hint_FeatureCurve", "Draw the feature curves of the part.")
        {
        }
    }
}
