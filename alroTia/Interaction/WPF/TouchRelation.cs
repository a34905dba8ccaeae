/*
 * Lists touch-relation values; None, listed first, is the default zero value.
 */
namespace alroTia.Interaction.WPF
{
    public enum TouchRelation
    {
        None,
        StayedTogether,
        MovedApart,
        RotAroundPivot
    }
}
