/*
 * Move directions for batch items; None equals Undefined, so both names mean zero.
 */
namespace valleDex.DataBinding {
    public enum BatchItemMoveMode {
        Undefined,
        None = Undefined,
        Down,
        ToBottom,
        ToTop,
        Up
    }
}
