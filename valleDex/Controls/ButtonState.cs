/*
 * Three play-control states; Undefined is zero, the default value of a ButtonState.
 */
namespace valleDex.Controls {
    public enum ButtonState {
        Undefined,
        Play,
        Pause,
    }
}
