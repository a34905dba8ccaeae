/*
 * Follows the WPF manipulation events of one element and names the touch gesture from the number
 * of contacts: in each delta, one contact gives RotateLite, two give PanAndZoom, and any other
 * count gives None. Track stores the first two contact positions and moves the previous ones into
 * the Last fields, so each pair of properties compares the current event with the one before. Each
 * event is passed on to this class's event of the same kind, and the starting, started and delta
 * events are marked handled. Completion resets the gesture, touch count and detection flag, and
 * Destroy unhooks the five handlers added in the constructor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// The simple touch mode: one finger turns the view (RotateLite), two fingers move and zoom
    /// it together (PanAndZoom). No delays, holds or pivot gestures.
    /// </summary>
    public class GestureDetectorLite : IGestureDetector
    {
        private FrameworkElement mUIElement;
        private Gesture mGesture = Gesture.None;
        private int mTouchCount;
        /// <summary>
        /// mFirst and mSecond are the newest positions of the first two contacts, the Last fields
        /// their positions one event earlier, and mInitialFirst the first contact when the
        /// manipulation started.
        /// </summary>
        private Point mFirst, mFirstLast, mSecond, mSecondLast, mInitialFirst;
        /// <summary>
        /// Scale starts at (1,1), meaning no zoom; mScale and mScaleLast hold the scale change of
        /// the latest and the previous delta, not a running total.
        /// </summary>
        private Vector mScale = new Vector(1, 1), mScaleLast = new Vector(1, 1), mTranslation;

        public GestureDetectorLite(FrameworkElement uiElement)
        {
            mUIElement = uiElement;
            if (mUIElement != null)
            {
                mUIElement.ManipulationStarting += OnManipulationStarting;
                mUIElement.ManipulationStarted += OnManipulationStarted;
                mUIElement.ManipulationDelta += OnManipulationDelta;
                mUIElement.ManipulationCompleted += OnManipulationCompleted;
                mUIElement.ManipulationBoundaryFeedback += OnManipulationBoundaryFeedback;
            }
        }

        public event GestureChangedHandler GestureChanged;
        public event EventHandler<ManipulationStartingEventArgs> ManipulationStarting;
        public event EventHandler<ManipulationStartedEventArgs> ManipulationStarted;
        public event EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;
        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;
        public event EventHandler<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback;

        public Gesture CurrentGesture { get { return mGesture; } }
        public bool GestureDetected { get; private set; }
        public bool HasTouchInput { get { return mTouchCount > 0; } }
        public bool IsSingleTouchInput { get { return mTouchCount == 1; } }
        public bool IsDoubleTouchInput { get { return mTouchCount == 2; } }
        public Vector Translation { get { return mTranslation; } }
        public Vector Scale { get { return mScale; } }
        public Vector ScaleLast { get { return mScaleLast; } }
        public Point CurrentCursor { get { return mFirst; } }
        public Point OriginFirst { get { return mFirst; } }
        public Point OriginFirstLast { get { return mFirstLast; } }
        public Point OriginSecond { get { return mSecond; } }
        public Point OriginSecondLast { get { return mSecondLast; } }
        /// <summary>
        /// Midpoint of the two contacts, e.g. (0,0) and (10,4) give (5,2).
        /// </summary>
        public Point OriginCombined { get { return new Point((mFirst.X + mSecond.X) / 2, (mFirst.Y + mSecond.Y) / 2); } }
        public Point OriginCombinedCurrent { get { return OriginCombined; } }
        /// <summary>
        /// Per-axis distance of the first contact from its start, e.g. start (10,10) and now (4,15)
        /// give (6,5).
        /// </summary>
        public Point MaxMove { get { return new Point(Math.Abs(mFirst.X - mInitialFirst.X), Math.Abs(mFirst.Y - mInitialFirst.Y)); } }
        public Point MaxMoveLast { get { return new Point(Math.Abs(mFirstLast.X - mInitialFirst.X), Math.Abs(mFirstLast.Y - mInitialFirst.Y)); } }
        public Point SingleTouchInitialFirst { get { return mInitialFirst; } }

        /// <summary>
        /// The p1 outputs are the current points and the p2 outputs the previous ones.
        /// </summary>
        public void GetLastChanges(out Point p1_1, out Point p1_2, out Point p2_1, out Point p2_2)
        {
            p1_1 = mFirst;
            p1_2 = mSecond;
            p2_1 = mFirstLast;
            p2_2 = mSecondLast;
        }

        public void ResetGesture()
        {
            SetGesture(Gesture.None);
        }

        private void SetGesture(Gesture gesture)
        {
            mGesture = gesture;
            GestureChanged?.Invoke(gesture);
        }

        private void Track(IInputElement relativeTo, System.Collections.Generic.IEnumerable<IManipulator> manipulators)
        {
            // Contacts are taken in the order of the manipulators; with none, the count becomes 0
            // and the stored points keep their old values.
            var points = manipulators == null ? new Point[0] : manipulators.Select(m => m.GetPosition(relativeTo)).ToArray();
            mTouchCount = points.Length;
            // The old positions are saved before the new ones are read, so Last always holds the
            // previous event's points.
            mFirstLast = mFirst;
            mSecondLast = mSecond;
            if (points.Length > 0)
                mFirst = points[0];
            if (points.Length > 1)
                mSecond = points[1];
        }

        private void OnManipulationStarting(object sender, ManipulationStartingEventArgs e)
        {
            ManipulationStarting?.Invoke(sender, e);
            e.Handled = true;
        }

        private void OnManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            GestureDetected = false;
            Track(sender as IInputElement, e.Manipulators);
            // Last is set equal to the current point and the start is recorded, so the first delta
            // measures motion from the touch-down point.
            mFirstLast = mFirst;
            mSecondLast = mSecond;
            mInitialFirst = mFirst;
            ManipulationStarted?.Invoke(sender, e);
            e.Handled = true;
        }

        private void OnManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            Track(sender as IInputElement, e.Manipulators);
            mTranslation = e.DeltaManipulation.Translation;
            mScaleLast = mScale;
            mScale = e.DeltaManipulation.Scale;
            // The gesture depends on the contacts in this event alone, e.g. a second finger
            // landing mid-drag switches RotateLite to PanAndZoom; GestureChanged fires only on a
            // change.
            Gesture gesture = mTouchCount == 1 ? Gesture.RotateLite : mTouchCount == 2 ? Gesture.PanAndZoom : Gesture.None;
            if (gesture != mGesture)
                SetGesture(gesture);
            // Once any delta had one or two contacts, the flag stays true until completion or the
            // next start.
            GestureDetected |= gesture != Gesture.None;
            ManipulationDelta?.Invoke(sender, e);
            e.Handled = true;
        }

        private void OnManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            // This raises GestureChanged even when the gesture was already None; the count and
            // flag are cleared only after the completed handlers run, so those handlers still see
            // the final state.
            SetGesture(Gesture.None);
            ManipulationCompleted?.Invoke(sender, e);
            mTouchCount = 0;
            GestureDetected = false;
        }

        private void OnManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            ManipulationBoundaryFeedback?.Invoke(sender, e);
        }

        public void Destroy()
        {
            if (mUIElement != null)
            {
                mUIElement.ManipulationStarting -= OnManipulationStarting;
                mUIElement.ManipulationStarted -= OnManipulationStarted;
                mUIElement.ManipulationDelta -= OnManipulationDelta;
                mUIElement.ManipulationCompleted -= OnManipulationCompleted;
                mUIElement.ManipulationBoundaryFeedback -= OnManipulationBoundaryFeedback;
                // Cleared so a second Destroy does nothing.
                mUIElement = null;
            }
        }
    }
}
