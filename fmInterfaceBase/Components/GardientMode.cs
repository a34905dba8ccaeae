/*
 * Two orientation choices, Horizontal and Vertical, used wherever a GardientMode value is taken.
 */
namespace fmInterfaceBase.Components
{
    public enum GardientMode
    {
        Horizontal,
        Vertical,
    }
}
