/*
 * Two curve kinds valued one and three, so zero and two match no member.
 */
namespace Sylenix.Dental
{
    public enum FeatureCurveType
    {
        Alveolarridge   = 1,
        ArchCurve       = 3,
    }
}
