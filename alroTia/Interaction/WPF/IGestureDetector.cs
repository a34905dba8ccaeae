/*
 * Declares the contract for a destroyable input detector that sorts input into a single Gesture
 * value, raises GestureChanged, and forwards the five WPF manipulation events. It also exposes
 * touch state as points and vectors. Callers read CurrentGesture and GestureDetected and can call
 * ResetGesture.
 */
using System.Windows;
using System.Windows.Input;
using zalviNor.Interfaces;


namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// None is listed first, so it is the enum's default zero value, which an unset Gesture field
    /// holds.
    /// </summary>
    public enum Gesture
    {
        None,
        Pan,
        Rotate,
        RotateDelay,
        Rotate2Pivot,
        RotateLite,
        Zoom,
        PanAndZoom,
        TouchHold
    };

    public delegate void GestureChangedHandler(Gesture gesture);

    public interface IGestureDetector : IDestroyable
    {
        event GestureChangedHandler GestureChanged;

        event System.EventHandler<ManipulationStartingEventArgs> ManipulationStarting;

        event System.EventHandler<ManipulationStartedEventArgs> ManipulationStarted;

        event System.EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;

        event System.EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;

        event System.EventHandler<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback;

        Gesture CurrentGesture { get; }

        void ResetGesture();

        bool GestureDetected { get; }

        /// <summary>
        /// Returns four points in one call through out parameters, so no result object has to be
        /// allocated.
        /// </summary>
        void GetLastChanges(
            out Point p1_1,
            out Point p1_2,
            out Point p2_1,
            out Point p2_2);

        bool HasTouchInput { get; }

        bool IsSingleTouchInput { get; }

        bool IsDoubleTouchInput { get; }

        Vector Translation { get; }

        Vector Scale { get; }

        Vector ScaleLast { get; }

        Point CurrentCursor { get; }

        Point OriginFirst { get; }

        Point OriginFirstLast { get; }

        Point OriginSecond { get; }

        Point OriginSecondLast { get; }

        Point OriginCombined { get; }

        Point OriginCombinedCurrent { get; }

        Point MaxMove { get; }

        Point MaxMoveLast { get; }

        Point SingleTouchInitialFirst { get; }
    }
}
