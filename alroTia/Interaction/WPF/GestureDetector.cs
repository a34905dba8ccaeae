using Sylenix.Dental;
using zalviNor.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Timers;

namespace alroTia.Interaction.WPF
{
    public class GestureDetector : IGestureDetector, IDestroyable
    {
        private readonly bool sDebug = false;
        private readonly bool sRotateAroundPivotUsed = false;


        private FrameworkElement mUIElement;
        private Timer mTimer;
        private Timer mHoldTimer;
        private Gesture mGesture;
        private bool mGestureDetected;
        private Point mCurrentCursor;

        public Gesture CurrentGesture
        {
            get => mGesture;
        }

        /// <summary>
        /// Raises GestureChanged on every call, even when the gesture does not change.
        /// </summary>
        private void SetGesture(Gesture gesture)
        {
            mGesture = gesture;
            GestureChanged?.Invoke(gesture);
        }

        public void ResetGesture()
        {
            SetGesture(Gesture.None);
        }

        public event GestureChangedHandler GestureChanged;

        public bool GestureDetected
        {
            get => mGestureDetected;
        }

        public event EventHandler<ManipulationStartingEventArgs> ManipulationStarting;

        public event EventHandler<ManipulationStartedEventArgs> ManipulationStarted;

        public event EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;

        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;

        public event EventHandler<ManipulationBoundaryFeedbackEventArgs> ManipulationBoundaryFeedback;

        /// <summary>
        /// Time in milliseconds which elapses before a movement to mark the gesture as detected 
        /// </summary>
        private readonly uint sMsForDelay = 300;

        /// <summary>
        /// Number of Touchpoints which are tracked in order to compute the single touch Points, relations and gesture
        /// </summary>
        private readonly uint sTPToIdentify = 5;

        /// <summary>
        /// Distance a single touch point requires to travel in order to be considered the touch point moved
        /// </summary>
        private readonly uint sMotionDistThresh = 5;

        /// <summary>
        /// Distance for which two touch points are still considered to be together and not be moved apart
        /// </summary>
        private readonly uint sRelationDistThresh = 10;

        /// <summary>
        /// Time in milliseconds a single touch has to be held to mark the hold gesture as detected
        /// </summary>
        private readonly uint sMsForHold = 1000;

        /// <summary>
        /// Manipulators normally come grouped as they arrived
        /// </summary>
        private List<List<Manipulator>> mTouchTracked = new List<List<Manipulator>>();

        /// <summary>
        /// Single touch samples
        /// </summary>
        private List<List<Manipulator>> mTouchBackup = new List<List<Manipulator>>();

        /// <summary>
        /// Settings override the defaults only when a value is present. Each value must be a boxed
        /// int, because the (uint)(int) unboxing throws for any other type, and a negative int
        /// wraps to a very large uint. sMsForHold is never read from the settings and always stays
        /// 1000 ms.
        /// </summary>
        public GestureDetector(FrameworkElement uiElement)
        {
            // Read out the gesture properties
            if (AppGlobals.Instance() is AppGlobals appGlobals)
            {
                // Time in milliseconds which elapses before a movement to mark the gesture as detected 
                if (appGlobals.GetValue("gesture_msForDelay") is object msForDelay)
                    sMsForDelay = (uint)(int)msForDelay;

                // Number of Touchpoints which are tracked in order to compute the single touch Points, relations and gesture
                if (appGlobals.GetValue("gesture_tpToIdentify") is object tpToIdentify)
                    sTPToIdentify = (uint)(int)tpToIdentify;

                // Distance a single touch point requires to travel in order to be considered the touch point moved
                if (appGlobals.GetValue("gesture_motionDistThresh") is object motionDistThresh)
                    sMotionDistThresh = (uint)(int)motionDistThresh;

                // Distance for which two touch points are still considered to be together and not be moved apart
                if (appGlobals.GetValue("gesture_relationDistThresh") is object relationDistThresh)
                    sRelationDistThresh = (uint)(int)relationDistThresh;
            }

            // Register the UIElement for handling
            mUIElement = uiElement;
            if (mUIElement != null)
            {
                // Setup the handler
                mUIElement.ManipulationStarting += OnManipulationStarting;
                mUIElement.ManipulationStarted += OnManipulationStarted;
                mUIElement.ManipulationCompleted += OnManipulationCompleted;
                mUIElement.ManipulationDelta += OnManipulationDelta;
            }
        }

        /// <summary>
        /// Unhooks timers before disposing them so no Elapsed can set a gesture on a destroyed
        /// detector. This is safe to call more than once.
        /// </summary>
        public virtual void Destroy()
        {
            // Unhook the elapsed handler so the timer does not fire after being destroyed
            if (mTimer is object)
            {
                mTimer.Elapsed -= OnTimerElapsed;
                mTimer.Dispose();
            }
            mTimer = null;

            if (mHoldTimer is object)
            {
                mHoldTimer.Elapsed -= OnHoldTimerElapsed;
                mHoldTimer.Dispose();
            }
            mHoldTimer = null;

            if (mUIElement is object)
            {
                // Unhook the handler
                mUIElement.ManipulationStarting -= OnManipulationStarting;
                mUIElement.ManipulationStarted -= OnManipulationStarted;
                mUIElement.ManipulationCompleted -= OnManipulationCompleted;
                mUIElement.ManipulationDelta -= OnManipulationDelta;
                mUIElement.ManipulationBoundaryFeedback -= OnManipulationBoundaryFeedback;
            }
            mUIElement = null;
        }

        private void OnManipulationStarting(object sender, ManipulationStartingEventArgs e)
        {
            if (ManipulationStarting is object)
                ManipulationStarting(sender, e);
            e.Handled = true;
        }

        /// <summary>
        /// Buffers are cleared before the first evaluation so that no sample from a previous
        /// manipulation leaks into classification.
        /// </summary>
        private void OnManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            // Reset stored last motions
            mTouchTracked.Clear();
            mTouchBackup.Clear();

            mGestureDetected = false;

            // Evaluate Manipulation
            EvaluateManipulationFirstLast(sender as IInputElement, e.Manipulators);

            if (ManipulationStarted is object)
                ManipulationStarted(sender, e);
            e.Handled = true;
        }

        private void OnManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            // Workaround for not all the fingers handled properly by setting gesture 'none' 
            if ((CurrentGesture != Gesture.None) && (CurrentGesture != Gesture.TouchHold)
                && (e.Manipulators is object) && (e.Manipulators.Count() < 2))
            {
                mTouchTracked.Clear();
                SetGesture(Gesture.None);

                if (sDebug)
                    Trace.WriteLine("Gesture: None");

                return;
            }

            // Evaluate Manipulation
            EvaluateManipulationFirstLast(sender as IInputElement, e.Manipulators);

            if (ManipulationDelta is object)
                ManipulationDelta(sender, e);
            e.Handled = true;
        }

        private void OnManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            if (sDebug)
                Trace.WriteLine("GestureDetector ManipulationCompleted");

            if (mTimer is object)
                mTimer.Stop();

            if (mHoldTimer is object)
                mHoldTimer.Stop();

            // Cancelling a completed manipulation without a detected gesture lets WPF promote the
            // touch to mouse input. The hold timer is stopped above.
            if (!GestureDetected)
                e.Cancel();

            // Reset the gestures
            SetGesture(Gesture.None);

            if (sDebug)
                Trace.WriteLine("Gesture: None");

            // Listeners still see the recorded samples because the buffers are cleared only after
            // this call.
            if (ManipulationCompleted is object)
                ManipulationCompleted(sender, e);

            // Reset stored touch motions
            mTouchTracked.Clear();
            mTouchBackup.Clear();

            // Reset flag
            mGestureDetected = false;

        }

        private void OnManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            if (ManipulationBoundaryFeedback is object)
                ManipulationBoundaryFeedback(sender, e);
        }

        public Point CurrentCursor { get => mCurrentCursor; }

        /// <summary>
        /// In mTouchTracked, Count-1 is the newest sample and Count-2 the one before it. A missing
        /// sample or finger yields (0,0).
        /// </summary>
        public Point OriginFirst
        {
            get
            {
                List<Manipulator> oPos = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;
                return oPos != null && oPos.Count > 0 ? oPos[0].Position : default;
            }
        }

        public Point OriginFirstLast
        {
            get
            {
                List<Manipulator> oPos = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;
                return oPos != null && oPos.Count > 0 ? oPos[0].Position : default;
            }
        }

        public Point OriginSecond
        {
            get
            {
                List<Manipulator> oPos = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;
                return oPos != null && oPos.Count > 1 ? oPos[1].Position : default;
            }
        }

        public Point OriginSecondLast
        {
            get
            {
                List<Manipulator> oPos = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;
                return oPos != null && oPos.Count > 1 ? oPos[1].Position : default;
            }
        }

        /// <summary>
        /// This is the midpoint of the previous sample, not the newest. Example: fingers at (0,0)
        /// and (10,20) give (5,10).
        /// </summary>
        public Point OriginCombined
        {
            get
            {
                List<Manipulator> oPos = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;

                // Assign the two finger Origins
                Point p1 = oPos != null && oPos.Count > 0 ? oPos[0].Position : default;
                Point p2 = oPos != null && oPos.Count > 1 ? oPos[1].Position : default;

                return new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
            }
        }

        public Point OriginCombinedCurrent
        {
            get
            {
                List<Manipulator> oPos = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;

                // Assign the two finger Origins
                Point p1 = oPos != null && oPos.Count > 0 ? oPos[0].Position : default;
                Point p2 = oPos != null && oPos.Count > 1 ? oPos[1].Position : default;

                return new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
            }
        }

        /// <summary>
        /// Returns the newest position of whichever finger moved further between the last two
        /// samples. Ties go to the second finger.
        /// </summary>
        public Point MaxMove
        {
            get
            {
                List<Manipulator> oPos_O = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;
                List<Manipulator> oPos_L = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;

                // Assign the two finger Origins
                Point p1_O = oPos_O != null && oPos_O.Count > 0 ? oPos_O[0].Position : default;
                Point p2_O = oPos_O != null && oPos_O.Count > 1 ? oPos_O[1].Position : default;

                // Assign the two finger OriginsLast
                Point p1_L = oPos_L != null && oPos_L.Count > 0 ? oPos_L[0].Position : default;
                Point p2_L = oPos_L != null && oPos_L.Count > 1 ? oPos_L[1].Position : default;

                // Compute the distance between both
                double dist_O12 = Math.Sqrt(Math.Pow(p1_L.X - p1_O.X, 2) + Math.Pow(p1_L.Y - p1_O.Y, 2));
                double dist_L12 = Math.Sqrt(Math.Pow(p2_L.X - p2_O.X, 2) + Math.Pow(p2_L.Y - p2_O.Y, 2));

                // Return the position
                return dist_O12 > dist_L12 ? p1_O : p2_O;
            }
        }

        public Point MaxMoveLast
        {
            get
            {
                List<Manipulator> oPos_O = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;
                List<Manipulator> oPos_L = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;

                // Assign the two finger Origins
                Point p1_O = oPos_O != null && oPos_O.Count > 0 ? oPos_O[0].Position : default;
                Point p2_O = oPos_O != null && oPos_O.Count > 1 ? oPos_O[1].Position : default;

                // Assign the two finger OriginsLast
                Point p1_L = oPos_L != null && oPos_L.Count > 0 ? oPos_L[0].Position : default;
                Point p2_L = oPos_L != null && oPos_L.Count > 1 ? oPos_L[1].Position : default;

                // Compute the distance between both
                double dist_O12 = Math.Sqrt(Math.Pow(p1_L.X - p1_O.X, 2) + Math.Pow(p1_L.Y - p1_O.Y, 2));
                double dist_L12 = Math.Sqrt(Math.Pow(p2_L.X - p2_O.X, 2) + Math.Pow(p2_L.Y - p2_O.Y, 2));

                // Return the position
                return dist_O12 > dist_L12 ? p1_L : p2_L;
            }
        }

        /// <summary>
        /// Only the first finger is used. Example: a move from (10,10) to (15,7) gives (5,-3).
        /// Returns a zero vector with fewer than two samples.
        /// </summary>
        public Vector Translation
        {
            get
            {
                List<Manipulator> oPos_L = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;
                List<Manipulator> oPos_O = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;

                // Assert that there are two OriginsLast and two Origins
                if (oPos_L == null || oPos_O == null)
                    return default;

                // Only check if OriginLast and Origin of first finger
                Point p1_L = oPos_L.Count > 0 ? oPos_L[0].Position : default;
                Point p1_O = oPos_O.Count > 0 ? oPos_O[0].Position : default;

                // Compute the distance between both
                return p1_O - p1_L;
            }
        }

        /// <summary>
        /// The magnitude is always at least 1 and the sign gives the direction. Example: spacing
        /// from 100 to 230 gives distT 130 and (1.5,1.5); the reverse gives (-1.5,-1.5). An
        /// unchanged spacing gives (-1,-1) because 0 is not above 0.
        /// </summary>
        public Vector Scale
        {
            get
            {
                List<Manipulator> oPos_L = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;
                List<Manipulator> oPos_O = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;

                // Assert that there are two OriginsLast and two Origins
                if (oPos_L == null || oPos_O == null)
                    return default;

                // Assign the two finger OriginsLast
                Point p1_L = oPos_L.Count > 0 ? oPos_L[0].Position : default;
                Point p2_L = oPos_L.Count > 1 ? oPos_L[1].Position : default;

                // Assign the two finger Origins
                Point p1_O = oPos_O.Count > 0 ? oPos_O[0].Position : default;
                Point p2_O = oPos_O.Count > 1 ? oPos_O[1].Position : default;

                // Compute the distance between both
                double dist0 = Math.Sqrt(Math.Pow(p2_L.X - p1_L.X, 2) + Math.Pow(p2_L.Y - p1_L.Y, 2));
                double distT = Math.Sqrt(Math.Pow(p2_O.X - p1_O.X, 2) + Math.Pow(p2_O.Y - p1_O.Y, 2)) - dist0;

                // maximum zoom speed
                double vMaxAbs = Math.Abs(distT) / 260 + 1;

                // zoom in or zoom out
                double vSpeed = distT > 0 ? vMaxAbs : -vMaxAbs;

                if (sDebug)
                    Trace.WriteLine($"Scale translation:{distT} scale:{vSpeed}");

                // Return the scale vector
                return new Vector(vSpeed, vSpeed);
            }
        }

        /// <summary>
        /// Compares the two samples before the newest. Returns (1,1) with fewer than three samples,
        /// or when any point sits exactly at (0,0), which is also what a missing finger yields.
        /// </summary>
        public Vector ScaleLast
        {
            get
            {
                List<Manipulator> oPos_LL = mTouchTracked.Count > 2 ? mTouchTracked[mTouchTracked.Count - 3] : null;
                List<Manipulator> oPos_L = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;

                // Assert that there are two OriginsLast and two Origins
                if (oPos_LL == null || oPos_L == null)
                    return new Vector(1, 1);

                // Assign the two finger OriginsLast
                Point p1_LL = oPos_LL.Count > 0 ? oPos_LL[0].Position : default;
                Point p2_LL = oPos_LL.Count > 1 ? oPos_LL[1].Position : default;

                // Assign the two finger Origins
                Point p1_L = oPos_L.Count > 0 ? oPos_L[0].Position : default;
                Point p2_L = oPos_L.Count > 1 ? oPos_L[1].Position : default;

                if ((p1_LL.X == 0 && p1_LL.Y == 0) ||
                    (p2_LL.X == 0 && p2_LL.Y == 0) ||
                    (p1_L.X == 0 && p1_L.Y == 0) ||
                    (p2_L.X == 0 && p2_L.Y == 0))
                    return new Vector(1, 1);

                // Compute the distance between both
                double dist0 = Math.Sqrt(Math.Pow(p2_LL.X - p1_LL.X, 2) + Math.Pow(p2_LL.Y - p1_LL.Y, 2));
                double distT = Math.Sqrt(Math.Pow(p2_L.X - p1_L.X, 2) + Math.Pow(p2_L.Y - p1_L.Y, 2)) - dist0;

                // maximum zoom speed
                double vMaxAbs = Math.Abs(distT) / 260 + 1;

                // zoom in or zoom out
                double vSpeed = distT > 0 ? vMaxAbs : -vMaxAbs;

                if (sDebug)
                    Trace.WriteLine($"Scale last translation:{distT} scale:{vSpeed}");

                // Return the scale vector
                return new Vector(vSpeed, vSpeed);
            }
        }

        //--------- Single-Touch only methods and properties -------//

        public bool HasTouchInput
        {
            get
            {
                List<Manipulator> oPos = mTouchBackup.Count > 0 ? mTouchBackup[mTouchBackup.Count - 1] : null;
                return ((oPos != null) && (oPos.Count > 0));
            }
        }

        /// <summary>
        /// Becomes false as soon as any gesture is detected, including TouchHold.
        /// </summary>
        public bool IsSingleTouchInput
        {
            get
            {
                // Not any touch input while a gesture is detected
                if (GestureDetected)
                    return false;

                // Evaluate and return
                List<Manipulator> oPos = mTouchBackup.Count > 0 ? mTouchBackup[mTouchBackup.Count - 1] : null;
                return (oPos is object && (oPos.Count == 1));
            }
        }

        //--------- Double-Touch only methods and properties -------//

        public bool IsDoubleTouchInput
        {
            // The newest tracked sample decides whenever one exists. mTouchBackup is consulted
            // only when nothing has been tracked.
            get
            {
                // Not any touch input while a gesture is detected
                if (GestureDetected)
                    return false;

                // Evaluate and return
                if (mTouchTracked is object && mTouchTracked.Count > 0)
                {
                    List<Manipulator> oPos = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;
                    if (oPos is object)
                        return (oPos.Count == 2);
                }

                List<Manipulator> oPos2 = mTouchBackup.Count > 0 ? mTouchBackup[mTouchBackup.Count - 1] : null;
                return (oPos2 is object && (oPos2.Count == 2));
            }
        }

        //--------- Single-Touch only methods and properties -------//

        public Point SingleTouchInitialFirst
        {
            get
            {
                // Returns the first single-touch sample since the manipulation started, not the
                // newest one.
                List<Manipulator> oPos = mTouchBackup.Count > 0 ? mTouchBackup[0] : null;
                return oPos != null && oPos.Count > 0 ? oPos[0].Position : default;
            }
        }

        public Point SingleTouchFirst
        {
            get
            {
                List<Manipulator> oPos = mTouchBackup.Count > 0 ? mTouchBackup[mTouchBackup.Count - 1] : null;
                return oPos != null && oPos.Count > 0 ? oPos[0].Position : default;
            }
        }


        //--------- Other methods and properties -------//

        public void GetLastChanges(out Point p1_1, out Point p1_2, out Point p2_1, out Point p2_2)
        {
            // Init the output default
            p1_1 = default;
            p1_2 = default;
            p2_1 = default;
            p2_2 = default;

            // All four outputs stay (0,0) unless at least two tracked samples exist. A missing
            // second finger also gives (0,0).
            List<Manipulator> oPos_L = mTouchTracked.Count > 1 ? mTouchTracked[mTouchTracked.Count - 2] : null;
            List<Manipulator> oPos_O = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;

            // Assert that there are two OriginsLast and two Origins
            if (oPos_L == null || oPos_O == null)
                return;

            // Output the result
            p1_1 = oPos_L.Count > 0 ? oPos_L[0].Position : default;
            p1_2 = oPos_L.Count > 1 ? oPos_L[1].Position : default;
            p2_1 = oPos_O.Count > 0 ? oPos_O[0].Position : default;
            p2_2 = oPos_O.Count > 1 ? oPos_O[1].Position : default;
        }

        /// <summary>
        /// Turns one set of manipulators into a sample. With fewer than two fingers the sample goes
        /// only to mTouchBackup and the hold timer runs. With two or more, the sample goes to
        /// mTouchTracked, and once sTPToIdentify samples exist the gesture is classified from the
        /// first and last sample only.
        /// </summary>
        private void EvaluateManipulationFirstLast(IInputElement sender, IEnumerable<IManipulator> iManipulators)
        {
            // Assert object is existing
            if (sender == null)
                return;

            // Assert object is valid
            if (iManipulators == null)
                return;

            // Convert IManipulators to List<Manipulator>
            List<Manipulator> iManiPos = new List<Manipulator>();
            foreach (IManipulator iMani in iManipulators)
            {
                if (iMani != null)
                {
                    // Workaround since CachedPosition is not updated during the gesture
                    Manipulator manip = default;
                    manip.IMani = iMani;
                    manip.Position = iMani.GetPosition(mUIElement);
                    // With several fingers, the cursor ends at the position of the last non-null
                    // manipulator.
                    mCurrentCursor = manip.Position;

                    Trace.WriteLine($"CurrentCursor = {mCurrentCursor}");

                    iManiPos.Add(manip);
                }
            }

            // Special case if there is only one touch input
            if (iManipulators.Count() < 2)
            {
                // Add the current touch sample
                mTouchBackup.Add(iManiPos);

                // Restart the Hold timer for a single touch
                if (mHoldTimer is null)
                {
                    // Raise the 'Hold' gesture if no movement is detected for a specified time
                    mHoldTimer = new Timer(sMsForHold);
                    mHoldTimer.Elapsed += OnHoldTimerElapsed;
                }

                // Restart the timer on every touch sample so that the hold time counts from this sample
                mHoldTimer.Stop();
                mHoldTimer.Start();

                // Single-touch samples never reach mTouchTracked, so every two-finger property
                // ignores them.
                return;
            }
            else
            {
                // Reset the Hold timer once another finger touches the UIElement
                if ((mHoldTimer != null) && mHoldTimer.Enabled)
                    mHoldTimer.Stop();
            }

            // Add the current touch sample
            if (mGesture == Gesture.None)
            {
                // Exclude touches with very small finger moves
                var touchPrev = mTouchTracked.Count > 0 ? mTouchTracked[mTouchTracked.Count - 1] : null;
                // Filters jitter only while no gesture is set. If both fingers moved less than 3
                // units since the previous tracked sample, the call returns before recording, so
                // the timer is not toggled either. Once a gesture is set, every sample is
                // recorded.
                if (touchPrev is object)
                {
                    // Assign the two finger Origins
                    Manipulator fiPre = touchPrev.Count > 0 ? touchPrev[0] : default;
                    Manipulator sePre = touchPrev.Count > 1 ? touchPrev[1] : default;

                    Manipulator fiNow = iManiPos.Count > 0 ? iManiPos[0] : default;
                    Manipulator seNow = iManiPos.Count > 1 ? iManiPos[1] : default;

                    var v1 = fiNow.Position - fiPre.Position;
                    var d1 = v1.Length;

                    var v2 = seNow.Position - sePre.Position;
                    var d2 = v2.Length;

                    if (d1 < 3 && d2 < 3)
                        return;
                }
            }

            // Add the current timestamp to the end of the list
            mTouchTracked.Add(iManiPos);

            // Evaluate only while no gesture is set
            if (mGesture != Gesture.None)
                return;

            // Create the timer if it does not exist yet
            if (mTimer is null)
            {
                mTimer = new Timer(sMsForDelay);
                mTimer.Elapsed += OnTimerElapsed;
            }


            // The timer toggles on each recorded sample: a running timer is stopped and a stopped
            // one is started. RotateDelay is therefore raised only if sMsForDelay elapses after an
            // odd-numbered sample without another sample arriving.
            if (mTimer.Enabled)
                mTimer.Stop();
            else
                mTimer.Start();                // Start the timer which will sent a gesture once it elapses

            // With the default of 5, classification first happens on the fifth recorded sample.
            // The list holds every sample since the manipulation started, not just the latest
            // five, so later calls compare against the very first sample.
            var iManiPosList = new List<List<Manipulator>>();
            foreach (var iManiPos2 in mTouchTracked)
            {
                if (iManiPos2 != null)
                    iManiPosList.Add(iManiPos2);
            }

            // Determine whether the gesture can be computed, while(!) the timer still elapses in the background
            if (iManiPosList.Count < sTPToIdentify)
                return;

            // Stop the timer since the gesture gets evaluated right now
            if (mTimer is object)
                mTimer.Stop();

            // Each finger is compared between the first and last sample only, so each finger id
            // gets at most one motion entry. A finger missing from the last sample gets no entry
            // and is later counted as Stayed.
            var motions = new List<Tuple<int, List<TouchMotion>>>();

            // Exctract the first and last finger points
            var iManiPosFirst = iManiPosList[0];
            var iManiPosLast = iManiPosList[iManiPosList.Count - 1];

            if (iManiPosFirst != null && iManiPosLast != null)
            {
                // Evaluate the motion for every finger point
                foreach (Manipulator manipFirst in iManiPosFirst)
                {
                    if (manipFirst.IMani is object)
                    {
                        // Find the finger point with the same ID
                        Manipulator manipLast = new Manipulator();
                        foreach (Manipulator manip in iManiPosLast)
                        {
                            if (manip.IMani != null && manip.IMani.Id == manipFirst.IMani.Id)
                            {
                                manipLast = manip;
                                break;
                            }
                        }

                        // Compute the finger points dist
                        if (manipLast.IMani is object)
                        {
                            Point ptFirst = manipFirst.Position;
                            Point ptLast = manipLast.Position;
                            Vector vDist = ptFirst - ptLast;

                            // Evaluate the motion
                            var motion = (vDist.Length < sMotionDistThresh ? TouchMotion.Stayed : TouchMotion.Moved);

                            // Find the finger id in the last lists
                            var matchIdMotions = (Tuple<int, List<TouchMotion>>)null;
                            foreach (Tuple<int, List<TouchMotion>> tuple in motions)
                            {
                                if ((tuple != null) && (tuple.Item1 == manipFirst.IMani.Id))
                                {
                                    matchIdMotions = tuple;
                                    break;
                                }
                            }

                            if (matchIdMotions is object)
                                matchIdMotions.Item2.Add(motion);
                            else
                                motions.Add(new Tuple<int, List<TouchMotion>>(manipFirst.IMani.Id, new List<TouchMotion> { motion }));
                        }
                    }
                }
            }

            // Build a list of first and last finger points for the relation
            var iManiPoss = new List<List<Manipulator>>();
            // Finger spacing is taken from the first and the last sample. At most two distances
            // exist, which gives at most one relation below.
            iManiPoss.Add(iManiPosFirst);
            iManiPoss.Add(iManiPosLast);

            // Convert to a list of doube travelled distances
            var travelDistances = new List<double>();
            foreach (List<Manipulator> iManiPosFL in iManiPoss)
            {
                if (iManiPosFL != null)
                {
                    var manip1 = iManiPosFL.Count > 0 ? iManiPosFL[0] : default;
                    var manip2 = iManiPosFL.Count > 1 ? iManiPosFL[1] : default;

                    if ((manip1.IMani is object) && (manip2.IMani is object))
                    {
                        Point pt1 = manip1.Position;
                        Point pt2 = manip2.Position;
                        var dist = Math.Sqrt(Math.Pow(pt2.X - pt1.X, 2) + Math.Pow(pt2.Y - pt1.Y, 2));

                        if (sDebug)
                            Trace.WriteLine($"p1:{pt1} p2:{pt2} distance:{dist}");

                        travelDistances.Add(dist);
                    }
                }
            }

            // Assert entrys
            var fiPointFirst = iManiPosFirst != null && iManiPosFirst.Count > 0 ? iManiPosFirst[0] : default;
            var sePointFirst = iManiPosFirst != null && iManiPosFirst.Count > 1 ? iManiPosFirst[1] : default;

            var fiPointLast = iManiPosLast != null && iManiPosLast.Count > 0 ? iManiPosLast[0] : default;
            var sePointLast = iManiPosLast != null && iManiPosLast.Count > 1 ? iManiPosLast[1] : default;

            // Rotation is only recognized, if first and last vectors are not perpendicular
            var rotSafe = false;
            // When both fingers moved with the same sign on X and on Y (zero counts as either
            // sign), the relation is forced to StayedTogether whatever the spacing change.
            // Example: finger one moves (4,-2) and finger two moves (10,-1), so rotSafe is true.
            if ((fiPointFirst.IMani is object) && (sePointFirst.IMani is object) && (fiPointLast.IMani is object && sePointLast.IMani is object))
            {
                var dx1 = fiPointLast.Position.X - fiPointFirst.Position.X;
                var dx2 = sePointLast.Position.X - sePointFirst.Position.X;
                var dy1 = fiPointLast.Position.Y - fiPointFirst.Position.Y;
                var dy2 = sePointLast.Position.Y - sePointFirst.Position.Y;

                // Check signs of both last quadrants.
                rotSafe = ((dx1 <= 0 && dx2 <= 0) || (dx1 >= 0 && dx2 >= 0))
                        && ((dy1 <= 0 && dy2 <= 0) || (dy1 >= 0 && dy2 >= 0));
            }

            var rotated = false;
            // The angle difference is not wrapped at ±180°. A direction going from 179° to -179°
            // therefore gives 358 and counts as rotated.
            if (fiPointFirst.IMani is object && sePointFirst.IMani is object && fiPointLast.IMani is object && sePointLast.IMani is object)
            {
                // Calculate the angle between those two vectors.
                var alpha1 = Math.Atan2(sePointFirst.Position.Y - fiPointFirst.Position.Y, sePointFirst.Position.X - fiPointFirst.Position.X);
                var alpha2 = Math.Atan2(sePointLast.Position.Y - fiPointLast.Position.Y, sePointLast.Position.X - fiPointLast.Position.X);
                var angle = Math.Abs((alpha1 - alpha2) * 180 / Math.PI);

                // When the angle is greater than 8° than we assume the gesture is a rotation.
                rotated = angle > 8;

                if (sDebug)
                    Trace.WriteLine($"rotate:{rotated} angle:{angle}");
            }


            var relations = new List<TouchRelation>();
            for (int i = 0; i < travelDistances.Count - 1; i++)
            {
                var distPrev = travelDistances[i];
                var distNext = travelDistances[i + 1];
                var dist = Math.Abs(distPrev - distNext);

                if (sDebug)
                    Trace.WriteLine($"distPrev:{distPrev} distNext:{distNext} dist:{dist}");

                // While sRotateAroundPivotUsed is false, RotAroundPivot is never added, so
                // Rotate2Pivot cannot be chosen.
                if (sRotateAroundPivotUsed && rotated != false)
                    relations.Add(TouchRelation.RotAroundPivot);
                else if (rotSafe || dist < sRelationDistThresh)
                    relations.Add(TouchRelation.StayedTogether);
                else
                    relations.Add(TouchRelation.MovedApart);
            }

            if (sDebug)
                Trace.WriteLine($"Motion: {motions.Count} Relation: {relations.Count}");

            if (sDebug)
                Trace.WriteLine($"Evaluate motion suggestions");

            short motStayed1 = 0;
            short motMoved1 = 0;
            short motStayed2 = 0;
            short motMoved2 = 0;

            short relStayedTogether = 0;
            short relMovedApart = 0;
            short relRotAroundPivot = 0;

            var m1 = motions.Count > 0 ? motions[0] : null;
            var m2 = motions.Count > 1 ? motions[1] : null;

            if ((m1 != null) && (m1.Item2 != null))
            {
                foreach (TouchMotion mot in m1.Item2)
                {
                    switch (mot)
                    {
                        case TouchMotion.Stayed: motStayed1++; break;
                        case TouchMotion.Moved: motMoved1++; break;
                        case TouchMotion.None: break;
                    }
                }
            }

            if ((m2 != null) && (m2.Item2 != null))
            {
                foreach (TouchMotion mot in m2.Item2)
                {
                    switch (mot)
                    {
                        case TouchMotion.Stayed: motStayed2++; break;
                        case TouchMotion.Moved: motMoved2++; break;
                        case TouchMotion.None: break;
                    }
                }
            }

            foreach (TouchRelation rel in relations)
            {
                switch (rel)
                {
                    case TouchRelation.StayedTogether: relStayedTogether++; break;
                    case TouchRelation.MovedApart: relMovedApart++; break;
                    case TouchRelation.RotAroundPivot: relRotAroundPivot++; break;
                    case TouchRelation.None: break;
                }
            }

            if (sDebug)
                Trace.WriteLine($"motMoved1:{motMoved1} motStayed1:{motStayed1} motMoved2:{motMoved2} motStayed2:{motStayed2} relMovedApart:{relMovedApart} relStayedTogether:{relStayedTogether}");

            // Summarize the last motions to evaluate the gesture
            var tMotion1 = motMoved1 > motStayed1 ? TouchMotion.Moved : TouchMotion.Stayed;
            var tMotion2 = motMoved2 > motStayed2 ? TouchMotion.Moved : TouchMotion.Stayed;
            var tRelation = TouchRelation.StayedTogether;

            // RotAroundPivot must strictly beat both other counts. With a single relation, the one
            // relation found decides.
            if (relMovedApart > relStayedTogether)
                tRelation = TouchRelation.MovedApart;

            if (relRotAroundPivot > relStayedTogether && relRotAroundPivot > relMovedApart)
                tRelation = TouchRelation.RotAroundPivot;

            // Check all possible movements and send the matching gesture
            CheckForGesture(tMotion1, tMotion2, tRelation);
        }

        /// <summary>
        /// Checks run in order and the first match wins. Any case where a finger moved and the
        /// relation is MovedApart is taken as Zoom. When nothing matches, the gesture stays None
        /// while the timer has already been stopped.
        /// </summary>
        private void CheckForGesture(TouchMotion tMotionP1, TouchMotion tMotionP2, TouchRelation tRelation)
        {
            if (sDebug)
                Trace.WriteLine($"tMotion1:{tMotionP1} tMotion2:{tMotionP2} tRelation:{tRelation}");

            if (tMotionP1 == TouchMotion.Moved && tMotionP2 == TouchMotion.Moved &&
                tRelation == TouchRelation.StayedTogether)
            {
                // Pan screen 
                SetGesture(Gesture.Pan);
                mGestureDetected = true;

                if (sDebug)
                    Trace.WriteLine("Gesture: Pan");

                return;
            }

            if (tMotionP1 == TouchMotion.Moved || tMotionP2 == TouchMotion.Moved)
            {
                if (tRelation == TouchRelation.MovedApart)
                {
                    // Zoom in or zoom out
                    SetGesture(Gesture.Zoom);
                    mGestureDetected = true;

                    if (sDebug)
                        Trace.WriteLine("Gesture: Zoom");

                    return;
                }
            }

            if (tMotionP1 == TouchMotion.Stayed && tMotionP2 == TouchMotion.Moved && tRelation == TouchRelation.MovedApart)
            {
                // Rotate
                SetGesture(Gesture.Rotate);
                mGestureDetected = true;

                if (sDebug)
                    Trace.WriteLine("Gesture: Rotate");

                return;
            }

            if (tMotionP1 == TouchMotion.Moved && tMotionP2 == TouchMotion.Moved && tRelation == TouchRelation.RotAroundPivot)
            {
                SetGesture(Gesture.Rotate2Pivot);
                mGestureDetected = true;

                if (sDebug)
                    Trace.WriteLine("Gesture: Rotate2Pivot");

                return;
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so GestureChanged handlers
        /// run off the UI thread here. The timer is dropped without Dispose, and the next
        /// two-finger sample creates a new one.
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (mTimer != null)
            {
                // Unhook the elapsed event handler
                mTimer.Elapsed -= OnTimerElapsed;
                mTimer.Stop();
                mTimer = null;
            }

            // Raise the 'RotateDelay' gesture if no movement is detected for a specified time
            SetGesture(Gesture.RotateDelay);
            mGestureDetected = true;

            if (sDebug)
                Trace.WriteLine("Gesture: RotateDelay");
        }

        /// <summary>
        /// Runs on a thread-pool thread like the delay timer. The timer is dropped so the next
        /// single-touch sample creates a fresh one with the full sMsForHold.
        /// </summary>
        private void OnHoldTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (mHoldTimer != null)
            {
                // Unhook the elapsed event handler
                mHoldTimer.Elapsed -= OnHoldTimerElapsed;
                mHoldTimer.Stop();
                mHoldTimer = null;
            }

            // Raise the 'Hold' gesture if no movement is detected for a specified time
            SetGesture(Gesture.TouchHold);
            mGestureDetected = true;

            if (sDebug)
                Trace.WriteLine("Gesture: TouchHold");
        }
    }
}
