/*
 * Connects a WPF OpenGL control to the shared graphics controller base. The control's initialize,
 * draw and resize events drive the base rendering, a navigation stack carries mouse input to the
 * base handlers, and optional touch gestures become camera pan, zoom and rotation on the scene. A
 * static constructor hooks process-wide callbacks for graphic handles and modifier-key state, and
 * DestroyStatic removes them again. Touch work is serialized through one lock shared by the
 * manipulation handlers, the mouse-down timer and Destroy. Repaint requests are moved onto the WPF
 * dispatcher thread before the control is invalidated.
 */
using System;
using System.Windows;
using System.Windows.Input;

using System.Drawing;
using SharpGL;
using SharpGL.WPF;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;

using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Base;

using fmInterfaceBase.AppLogic;

using System.Windows.Threading;
using System.Windows.Controls;
using Sylenix.AppBase;
using System.Timers;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// Each instance drives one OpenGL control. Destroy sets that control to null, so members that
    /// check for null become no-ops afterwards.
    /// </summary>
    public class WPFOpenGLController : fmInterfaceBase.Interaction.Graphics.Controller
    {
        /// <summary>
        /// Control this controller renders into and reads input from; null after Destroy.
        /// </summary>
        private SharpGL.WPF.OpenGLControl mOpenGLControl;
        /// <summary>
        /// Touch gesture recognizer. It exists only while the enableTouchManipulation application
        /// value is true, and is null otherwise or after Destroy.
        /// </summary>
        private IGestureDetector mGestureDetector;
        /// <summary>
        /// Cached delegate that SceneInvalid hands to the dispatcher, created on first use so
        /// repeated cross-thread repaints reuse one instance.
        /// </summary>
        private Action mActionInvalid;
        /// <summary>
        /// NaN means no forced size; any other value overrides the control's layout width in
        /// ControlWidth, and the next field does the same for height.
        /// </summary>
        private double mForcedWidth = double.NaN;
        private double mForcedHeight = double.NaN;
        /// <summary>
        /// Restarted at each manipulation start; when it elapses while the touch is still single,
        /// it replays a touch mouse-down. It is created lazily and disposed in Destroy.
        /// </summary>
        private Timer mMouseDownTimer;
        /// <summary>
        /// Pivot for the current touch rotation. It is chosen once per manipulation and cleared to
        /// null on completion, so the next rotation picks again.
        /// </summary>
        private Sylenix.Geo.Point3d mPivotPoint;
        /// <summary>
        /// Serializes the manipulation handlers, the timer callback (which System.Timers.Timer
        /// raises on a thread-pool thread) and timer disposal in Destroy.
        /// </summary>
        private object manipulationLock = new object();
        /// <summary>
        /// Set when a manipulation starts and cleared once the timer has replayed the mouse-down,
        /// so one manipulation produces at most one replay.
        /// </summary>
        private bool mMouseDownPending;
        private bool mIsPrepareMode;
        /// <summary>
        /// Lazily read application settings cached by ObjSelectionRectUsed; null means not read
        /// yet, and ReleaseObjSelectionRectUsed resets both.
        /// </summary>
        private bool? mObjSelectionRectUsed;
        private bool? mEnableTouchManipulation;

        /// <summary>
        /// Subscribes to the control's OpenGL lifecycle events and enables drag and drop for domain
        /// models.
        /// </summary>
        public WPFOpenGLController(DomainModel model, ObjectSelection selection, SharpGL.WPF.OpenGLControl openGLControl) : base(model, selection)
        {
            mOpenGLControl = openGLControl;
            if (mOpenGLControl != null)
            {
                mOpenGLControl.OpenGLInitialized += OnOpenGLInitialized;
                mOpenGLControl.OpenGLDraw += OnOpenGLDraw;
                mOpenGLControl.Resized += OnOpenGLResized;
                mOpenGLControl.SnapsToDevicePixels = true;
                mOpenGLControl.Focus();
            }
            // Must be set before InitializeNavigation, which reads it to decide whether to attach
            // the drag handlers.
            IsDragDropSupported = true;
            InitializeNavigation();
        }

        /// <summary>
        /// Same wiring for a blank model, but without device-pixel snapping and with drag and drop
        /// off, so InitializeNavigation attaches no drag handlers.
        /// </summary>
        public WPFOpenGLController(BlankModel blankModel, ObjectSelection selection, SharpGL.WPF.OpenGLControl openGLControl) : base(blankModel, selection)
        {
            mOpenGLControl = openGLControl;
            if (mOpenGLControl != null)
            {
                mOpenGLControl.OpenGLInitialized += OnOpenGLInitialized;
                mOpenGLControl.OpenGLDraw += OnOpenGLDraw;
                mOpenGLControl.Resized += OnOpenGLResized;
                mOpenGLControl.Focus();
            }
            IsDragDropSupported = false;
            InitializeNavigation();
        }

        /// <summary>
        /// Runs once per process, so the two static callbacks are attached once no matter how many
        /// controllers exist.
        /// </summary>
        static WPFOpenGLController()
        {
            fmInterfaceBase.Interaction.Graphics.Controller.GraphicHandlesFromWindowEvent += OnGraphicHandlesFromWindow;
            fmInterfaceBase.Interaction.Events.KeyEventArgs.IsModifierPressedEvent += OnIsModifierPressed;
        }

        /// <summary>
        /// Creates the WPF navigation binding and stack and hooks control events. Without a control
        /// it returns at once and leaves both unset.
        /// </summary>
        private void InitializeNavigation()
        {
            if (mOpenGLControl == null) return;

            mNavBinding = new WPFNavigationBinding();
            mNavStack = new WPFNavigationStack(mOpenGLControl);
            (mNavStack as WPFNavigationStack).TouchManipulationToMouse += OnTouchManipulationToMouse;

            // Registers the base controller's mouse handlers with the navigation stack, which then
            // delivers the control's mouse events to them.
            mNavStack.PushMouseDownHandler(MouseDown);
            mNavStack.PushMouseUpHandler(MouseUp);
            mNavStack.PushMouseDoubleClickHandler(MouseDblClick);
            mNavStack.PushMouseMoveHandler(MouseMove);
            mNavStack.PushMouseWheelHandler(MouseWheel);

            mOpenGLControl.MouseEnter += OpenGLControl_MouseEnter;
            mOpenGLControl.MouseLeave += OpenGLControl_MouseLeave;
            mOpenGLControl.GotFocus += OpenGLControl_GotFocus;
            mOpenGLControl.LostFocus += OpenGLControl_LostFocus;
            // Drag handlers are attached only for drag-capable, non-preview controllers; the
            // IsPreview setter later removes or reattaches them.
            if (IsDragDropSupported && !IsPreview)
            {
                mOpenGLControl.DragEnter += OpenGLControl_DragEnter;
                mOpenGLControl.Drop += OpenGLControl_Drop;
            }
            InitializeTouchManipulation();
        }

        /// <summary>
        /// Can be called again to rebuild touch handling. It first tears down any existing detector
        /// and turns manipulation off on the control, then creates a new detector only when
        /// enableTouchManipulation reads true.
        /// </summary>
        public void InitializeTouchManipulation()
        {
            if (mGestureDetector != null)
            {
                mGestureDetector.GestureChanged -= OnGestureChanged;
                mGestureDetector.ManipulationStarting -= OnManipulationStarting;
                mGestureDetector.ManipulationStarted -= OnManipulationStarted;
                mGestureDetector.ManipulationCompleted -= OnManipulationCompleted;
                mGestureDetector.ManipulationDelta -= OnManipulationDelta;
                mGestureDetector.ManipulationBoundaryFeedback -= OnManipulationBoundaryFeedback;
                mGestureDetector.Destroy();
                mGestureDetector = null;
            }
            if (mOpenGLControl != null) mOpenGLControl.IsManipulationEnabled = false;

            // A missing value and a false value both leave touch manipulation off.
            if (!AppGlobals.TryGetValueFrom(AppGlobals.Instance(), "enableTouchManipulation", out bool enable) || !enable) return;

            // gestureModeTouchManipulation selects the detector: 0 or a missing value gives
            // GestureDetector, and any other number gives GestureDetectorLite.
            if (!AppGlobals.TryGetValueFrom(AppGlobals.Instance(), "gestureModeTouchManipulation", out int gestureMode)) gestureMode = 0;
            if (gestureMode == 0) mGestureDetector = new GestureDetector(mOpenGLControl);
            else mGestureDetector = new GestureDetectorLite(mOpenGLControl);

            mGestureDetector.GestureChanged += OnGestureChanged;
            mOpenGLControl.IsManipulationEnabled = true;
            // Turns off the platform's press-and-hold right-click emulation on this control, so a
            // held finger reaches the gesture detector instead.
            Stylus.SetIsPressAndHoldEnabled(mOpenGLControl, false);

            mGestureDetector.ManipulationStarting += OnManipulationStarting;
            mGestureDetector.ManipulationStarted += OnManipulationStarted;
            mGestureDetector.ManipulationCompleted += OnManipulationCompleted;
            mGestureDetector.ManipulationDelta += OnManipulationDelta;
            mGestureDetector.ManipulationBoundaryFeedback += OnManipulationBoundaryFeedback;
        }

        /// <summary>
        /// Callback for the navigation stack. While the detector has touch input, it reports the
        /// left button down at the detector's current cursor; otherwise it reports button up at a
        /// default point. The return value tells whether touch supplied the values.
        /// </summary>
        private bool OnTouchManipulationToMouse(out MouseButtonStates leftButtonState, out fmInterfaceBase.Interaction.Point cursorPos)
        {
            if (mGestureDetector != null && mGestureDetector.HasTouchInput)
            {
                leftButtonState = MouseButtonStates.Down;
                System.Windows.Point windowsCursor = mGestureDetector.CurrentCursor;
                cursorPos = new fmInterfaceBase.Interaction.Point(windowsCursor.X, windowsCursor.Y);
                return true;
            }
            leftButtonState = MouseButtonStates.Up;
            cursorPos = new fmInterfaceBase.Interaction.Point();
            return false;
        }

        /// <summary>
        /// Re-raises the detector's gesture changes, so listeners do not need access to the
        /// detector.
        /// </summary>
        public event GestureChangedHandler GestureChanged;

        private void OnGestureChanged(Gesture gesture)
        {
            GestureChanged?.Invoke(gesture);
        }

        /// <summary>
        /// Stops the base, then disposes the timer under the manipulation lock, so a timer callback
        /// already running finishes first. It then unhooks the navigation stack, the detector and
        /// all control events and drops the control reference.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            lock (manipulationLock)
            {
                if (mMouseDownTimer != null)
                {
                    mMouseDownTimer.Stop();
                    mMouseDownTimer.Elapsed -= OnMouseDownTimerElapsed;
                    mMouseDownTimer.Dispose();
                    mMouseDownTimer = null;
                }
            }
            // Unhooked only when navigation was set up, which requires a control.
            if (mNavStack != null)
            {
                (mNavStack as WPFNavigationStack).TouchManipulationToMouse -= OnTouchManipulationToMouse;
            }

            if (mGestureDetector != null)
            {
                mGestureDetector.GestureChanged -= OnGestureChanged;
                mGestureDetector.ManipulationStarting -= OnManipulationStarting;
                mGestureDetector.ManipulationStarted -= OnManipulationStarted;
                mGestureDetector.ManipulationCompleted -= OnManipulationCompleted;
                mGestureDetector.ManipulationDelta -= OnManipulationDelta;
                mGestureDetector.ManipulationBoundaryFeedback -= OnManipulationBoundaryFeedback;
                mGestureDetector.Destroy();
                mGestureDetector = null;
            }
            if (mOpenGLControl != null)
            {
                mOpenGLControl.MouseEnter -= OpenGLControl_MouseEnter;
                mOpenGLControl.MouseLeave -= OpenGLControl_MouseLeave;
                mOpenGLControl.GotFocus -= OpenGLControl_GotFocus;
                mOpenGLControl.LostFocus -= OpenGLControl_LostFocus;
                // Drag handlers are removed unconditionally; removing a handler that was never
                // added does nothing in WPF.
                mOpenGLControl.DragEnter -= OpenGLControl_DragEnter;
                mOpenGLControl.Drop -= OpenGLControl_Drop;
                mOpenGLControl.OpenGLInitialized -= OnOpenGLInitialized;
                mOpenGLControl.OpenGLDraw -= OnOpenGLDraw;
                mOpenGLControl.Resized -= OnOpenGLResized;
                mOpenGLControl = null;
            }
        }

        /// <summary>
        /// Detaches the callbacks attached by the static constructor. That constructor never runs
        /// again, so they stay detached for the rest of the process.
        /// </summary>
        public static void DestroyStatic()
        {
            fmInterfaceBase.Interaction.Graphics.Controller.GraphicHandlesFromWindowEvent -= OnGraphicHandlesFromWindow;
            fmInterfaceBase.Interaction.Events.KeyEventArgs.IsModifierPressedEvent -= OnIsModifierPressed;
        }

        void OnOpenGLInitialized(object sender, SharpGL.WPF.OpenGLEventArgs args)
        {
            InitRendering();
        }

        void OnOpenGLDraw(object sender, SharpGL.WPF.OpenGLEventArgs args)
        {
            Draw();
        }

        /// <summary>
        /// Sizes are rounded up, so a control of 100.4 by 50.0 reports 101 by 50 and the render
        /// size never falls short of the visible area.
        /// </summary>
        void OnOpenGLResized(object sender, SizeChangedEventArgs e)
        {
            Resized(new fmInterfaceBase.Interaction.Size((int)Math.Ceiling(e.NewSize.Width), (int)Math.Ceiling(e.NewSize.Height)));
        }

        /// <summary>
        /// Answers the base controller's request for a window's device and rendering context
        /// handles through a helper.
        /// </summary>
        private static bool OnGraphicHandlesFromWindow(IntPtr wndHandle, out IntPtr HDC, out IntPtr HGLRC)
        {
            return GraphicHandleHelper.GetGraphicHandlesFromWindow(wndHandle, out HDC, out HGLRC);
        }

        /// <summary>
        /// Reads live keyboard state for Control, Alt or Shift, and accepts either the left or the
        /// right key. Each branch compares for equality, so any other value, including combined
        /// flags such as Control with Shift, returns false.
        /// </summary>
        private static bool OnIsModifierPressed(fmInterfaceBase.Interaction.Base.ModifierKeys modifiers)
        {
            if (modifiers == fmInterfaceBase.Interaction.Base.ModifierKeys.Control)
                return (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl));
            if (modifiers == fmInterfaceBase.Interaction.Base.ModifierKeys.Alt)
                return (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt));
            else if (modifiers == fmInterfaceBase.Interaction.Base.ModifierKeys.Shift)
            {
                if ((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))) return true;
            }
            return false;
        }

        /// <summary>
        /// Painting only invalidates the control; the frame is drawn later, when WPF raises
        /// OpenGLDraw.
        /// </summary>
        public override void ScenePaint()
        {
            SceneInvalid();
        }

        /// <summary>
        /// On the dispatcher thread it invalidates directly; from any other thread it blocks on a
        /// synchronous Invoke at Render priority. With no current application, the access test
        /// counts as false and the null-conditional Invoke does nothing.
        /// </summary>
        public override void SceneInvalid()
        {
            if (System.Windows.Application.Current?.Dispatcher?.CheckAccess() ?? false)
            {
                mOpenGLControl?.InvalidateVisual();
            }
            else
            {
                System.Windows.Application.Current?.Dispatcher?.Invoke(System.Windows.Threading.DispatcherPriority.Render, ActionInvalid);
            }
        }

        private void SceneInvalidMainThread()
        {
            mOpenGLControl?.InvalidateVisual();
        }

        /// <summary>
        /// Created once and then reused.
        /// </summary>
        private Action ActionInvalid
        {
            get
            {
                if (mActionInvalid == null)
                    mActionInvalid = new Action(() => { SceneInvalidMainThread(); });
                return mActionInvalid;
            }
        }

        /// <summary>
        /// Fixed answers to the base controller: no buffer swap is requested, and the smooth motion
        /// thread is used.
        /// </summary>
        public override bool NeedBufferSwap
        {
            get { return false; }
        }

        public override bool UseSmoothMotionThread
        {
            get { return true; }
        }

        /// <summary>
        /// Resizes the scene to the offscreen size, passing the fixed third argument 50, and
        /// requests a repaint. It does nothing before a scene exists.
        /// </summary>
        public void ResizeOffscreen(object sender, System.Drawing.Size offscreenSize)
        {
            if (mScene != null)
            {
                mScene.Resize(offscreenSize.Width, offscreenSize.Height, 50);
                SceneInvalid();
            }
        }

        /// <summary>
        /// Renders one frame, into the frame buffer when it is valid and directly through the scene
        /// otherwise. Sizes are truncated to integers, and a width or height of zero or less skips
        /// rendering.
        /// </summary>
        private void PaintOffscreen(SharpGL.WPF.OpenGLControl openGLControl, System.Windows.Size offScrSize)
        {
            int offscreenWidth = (int)offScrSize.Width;
            if ((int)offScrSize.Height <= 0 || offscreenWidth <= 0) return;

            if (mFrameBuffer != null && mFrameBuffer.IsValid())
                mFrameBuffer.RenderBefore();
            else
                mScene.RenderBefore();

            mScene.SetupForPainting((int)offScrSize.Width, (int)offScrSize.Height);
            mScene.Draw();

            if (mFrameBuffer != null && mFrameBuffer.IsValid())
                mFrameBuffer.RenderAfter();
            else
                mScene.RenderAfter();
        }

        /// <summary>
        /// Any exception while reaching the context provider, for example with no control or no
        /// context yet, yields IntPtr.Zero.
        /// </summary>
        public override IntPtr DeviceContextHandle
        {
            get
            {
                try { return mOpenGLControl.OpenGL.RenderContextProvider.DeviceContextHandle; } catch { }
                return IntPtr.Zero;
            }
        }

        public override IntPtr RenderContextHandle
        {
            get
            {
                try { return mOpenGLControl.OpenGL.RenderContextProvider.RenderContextHandle; } catch { }
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// A width forced through UseForcedSize takes priority over the control's layout width; the
        /// result is 0 when there is no control.
        /// </summary>
        public override double ControlWidth
        {
            get
            {
                if (!double.IsNaN(mForcedWidth))
                    return mForcedWidth;
                return mOpenGLControl?.ActualWidth ?? 0d;
            }
        }

        public override double ControlHeight
        {
            get
            {
                if (!double.IsNaN(mForcedHeight))
                    return mForcedHeight;
                return mOpenGLControl?.ActualHeight ?? 0d;
            }
        }

        /// <summary>
        /// Stores the size for ControlWidth and ControlHeight and also applies it to the control.
        /// DisableForcedSize restores NaN, so the layout size applies again.
        /// </summary>
        public void UseForcedSize(double width, double height)
        {
            mForcedWidth = width;
            mForcedHeight = height;
            mOpenGLControl?.UseForcedSize(width, height);
        }

        public void DisableForcedSize()
        {
            mForcedWidth = double.NaN;
            mForcedHeight = double.NaN;
            mOpenGLControl?.DisableForcedSize();
        }

        public void CaptureMouse()
        {
            mOpenGLControl?.CaptureMouse();
        }

        public void ReleaseMouseCapture()
        {
            mOpenGLControl?.ReleaseMouseCapture();
        }

        /// <summary>
        /// A handler returns true to claim a drop, which keeps the base Drop from running.
        /// </summary>
        public delegate bool DropOnControllerHandler(object sender, fmInterfaceBase.Interaction.Events.DragEventArgs args);

        public event DropOnControllerHandler DropOnController;

        /// <summary>
        /// Enter and leave are ignored while any mouse button is down, so crossing the control's
        /// edge with a button held sends neither event to the base.
        /// </summary>
        private void OpenGLControl_MouseEnter(object sender, EventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed || Mouse.MiddleButton == MouseButtonState.Pressed)
                return;

            MouseEnter(sender);
        }

        private void OpenGLControl_MouseLeave(object sender, EventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed || Mouse.MiddleButton == MouseButtonState.Pressed)
                return;

            MouseLeave(sender);
        }

        private void OpenGLControl_GotFocus(object sender, RoutedEventArgs e)
        {
            GotFocus(sender);
        }

        private void OpenGLControl_LostFocus(object sender, RoutedEventArgs e)
        {
            LostFocus(sender);
        }

        private void OpenGLControl_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            base.DragEnter(sender, WPFConverters.ConvertDragEventArgs(sender, e));
        }

        /// <summary>
        /// A drop the converter cannot translate (null) is ignored. Otherwise DropOnController
        /// subscribers see it first, and the base Drop runs only if they do not claim it. With
        /// several subscribers, the multicast call returns only the last handler's result.
        /// </summary>
        private void OpenGLControl_Drop(object sender, System.Windows.DragEventArgs e)
        {
            fmInterfaceBase.Interaction.Events.DragEventArgs args = WPFConverters.ConvertDragEventArgs(sender, e);
            if (args == null)
                return;

            if (DropOnController != null && DropOnController(sender, args))
                return;

            base.Drop(sender, args);
        }

        /// <summary>
        /// Changing preview mode updates the drag handlers, because they must not be active in
        /// preview.
        /// </summary>
        public override bool IsPreview
        {
            get { return base.IsPreview; }
            set
            {
                base.IsPreview = value;

                // Removing before adding keeps at most one subscription of each drag handler,
                // however often the value is set.
                if (mOpenGLControl != null)
                {
                    mOpenGLControl.DragEnter -= OpenGLControl_DragEnter;
                    mOpenGLControl.Drop -= OpenGLControl_Drop;
                    if (!IsPreview)
                    {
                        mOpenGLControl.DragEnter += OpenGLControl_DragEnter;
                        mOpenGLControl.Drop += OpenGLControl_Drop;
                    }
                }
            }
        }

        /// <summary>
        /// Set only by the constructors.
        /// </summary>
        public bool IsDragDropSupported { get; private set; }

        #region Touch manipulation
        /// <summary>
        /// Confines the manipulation to the control and allows every manipulation mode. It raises
        /// synthetic left-button preview and bubbling mouse-down events with this controller as
        /// Source, so mouse listeners see the touch begin; marking the event handled stops its
        /// routing.
        /// </summary>
        private void OnManipulationStarting(object sender, ManipulationStartingEventArgs e)
        {
            lock (manipulationLock)
            {
                e.ManipulationContainer = mOpenGLControl;
                e.Mode = ManipulationModes.All;

                mOpenGLControl?.RaiseEvent(new System.Windows.Input.MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left) { RoutedEvent = Mouse.PreviewMouseDownEvent, Source = this, });
                mOpenGLControl?.RaiseEvent(new System.Windows.Input.MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left) { RoutedEvent = Mouse.MouseDownEvent, Source = this, });

                e.Handled = true;
            }
        }

        /// <summary>
        /// Marks touch as active, hides tooltips and arms the replay timer with its default
        /// interval of 100 milliseconds. The event is left unhandled so it keeps routing.
        /// </summary>
        private void OnManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            lock (manipulationLock)
            {
                TouchManipulationActive = true;
                if (mTooltipHandler != null) mTooltipHandler.TooltipEnabled = false;

                mMouseDownPending = true;
                if (mMouseDownTimer == null)
                {
                    mMouseDownTimer = new Timer();
                    mMouseDownTimer.Elapsed += OnMouseDownTimerElapsed;
                }
                // Stop followed by Start restarts a countdown that is still running, so each
                // manipulation gets a full interval.
                mMouseDownTimer.Stop();
                mMouseDownTimer.Start();
                e.Handled = false;
            }
        }

        /// <summary>
        /// Timer callback. It stops the timer so it fires once per manipulation start. If the touch
        /// is still single and nothing has been replayed, it sends a touch mouse-down at the first
        /// touch's initial point to the navigation stack and then sets the stack's
        /// SuppressNextMouseDown flag.
        /// </summary>
        private void OnMouseDownTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (manipulationLock)
            {
                mMouseDownTimer?.Stop();

                // A second finger that arrives before the timer fires makes the touch multi-touch,
                // and then no mouse-down is replayed.
                if ((mGestureDetector?.IsSingleTouchInput ?? true) && mMouseDownPending)
                {
                    mMouseDownPending = false;
                    System.Windows.Point p = mGestureDetector.SingleTouchInitialFirst;
                    if (NavStack != null)
                    {
                        (NavStack as WPFNavigationStack).OnMouseDown(sender, new fmInterfaceBase.Interaction.Events.MouseButtonEventArgs(
                            false,
                            fmInterfaceBase.Interaction.Base.MouseButtons.Touch,
                            1,
                            new fmInterfaceBase.Interaction.Point(p.X, p.Y),
                            MouseButtonStates.Down, MouseButtonStates.Up, MouseButtonStates.Up));
                        (NavStack as WPFNavigationStack).SuppressNextMouseDown = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ends the manipulation. It stops a pending timer, clears the pivot, restores tooltips,
        /// clears the rubber band and sets both next-is-touch flags. It then raises synthetic
        /// preview and bubbling mouse-up events that pair with the mouse-down events from
        /// OnManipulationStarting.
        /// </summary>
        private void OnManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            lock (manipulationLock)
            {
                mMouseDownTimer?.Stop();

                // The completion event is marked handled only when no gesture was recognized.
                if (mGestureDetector != null && !mGestureDetector.GestureDetected)
                    e.Handled = true;

                mPivotPoint = null;
                if (mTooltipHandler != null) mTooltipHandler.TooltipEnabled = true;

                // EraseRubberBand ignores its coordinates, so the zeros only fill the signature.
                EraseRubberBand(0, 0, 0, 0);
                TouchManipulationActive = false;
                NextMouseDownIsTouchManipulation = true;
                NextMouseUpIsTouchManipulation = true;
                mOpenGLControl?.RaiseEvent(new System.Windows.Input.MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left) { RoutedEvent = Mouse.PreviewMouseUpEvent, Source = this, });
                mOpenGLControl?.RaiseEvent(new System.Windows.Input.MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left) { RoutedEvent = Mouse.MouseUpEvent, Source = this, });
            }
        }

        /// <summary>
        /// A handler returns false to cancel a touch-hold, which makes OnManipulationDelta reset
        /// the detector's gesture.
        /// </summary>
        public delegate bool TouchHoldDetectedHandler(object sender, System.Windows.Point origin);

        public static event TouchHoldDetectedHandler TouchHoldDetected;

        /// <summary>
        /// Runs for each manipulation step. It first raises synthetic mouse-move events, then
        /// applies the detector's current gesture to the camera through the scene.
        /// </summary>
        private void OnManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            lock (manipulationLock)
            {
                mOpenGLControl.RaiseEvent(new System.Windows.Input.MouseEventArgs(Mouse.PrimaryDevice, 0) { RoutedEvent = Mouse.PreviewMouseMoveEvent, Source = this, });
                mOpenGLControl.RaiseEvent(new System.Windows.Input.MouseEventArgs(Mouse.PrimaryDevice, 0) { RoutedEvent = Mouse.MouseMoveEvent, Source = this, });

                if (mScene == null)
                    return;

                // With no recognized gesture the step is left unhandled and nothing moves.
                if (mGestureDetector.CurrentGesture == Gesture.None)
                {
                    e.Handled = false;
                    return;
                }

                if (mGestureDetector.CurrentGesture == Gesture.TouchHold)
                {
                    // The hold is cancelled when a subscriber answers false (with several
                    // subscribers, only the last answer counts). With no subscriber the gesture
                    // stays, and the camera is untouched either way.
                    if (TouchHoldDetected != null && !TouchHoldDetected(this, mGestureDetector.CurrentCursor))
                    {
                        mGestureDetector.ResetGesture();
                        return;
                    }
                }

                else if (mGestureDetector.CurrentGesture == Gesture.Pan)
                {
                    // Translation is negated before the camera moves, and truncated to integers: a
                    // finger move of (10.7, -4) calls MoveCamera(-10, 4, 0, 0).
                    System.Windows.Vector v = mGestureDetector.Translation;
                    if (v.Length != 0)
                    {
                        mScene.MoveCamera((int)(v.X * -1), (int)(v.Y * -1), 0, 0);
                    }
                }

                else if (mGestureDetector.CurrentGesture == Gesture.Zoom)
                {
                    // The zoom centre is the combined touch origin measured from the control's
                    // middle: on an 800 by 600 control, an origin of (500, 200) gives (100, -100).
                    System.Windows.Vector v = mGestureDetector.Scale;
                    System.Windows.Point p = mGestureDetector.OriginCombined;
                    p.X -= mOpenGLControl.ActualWidth / 2;
                    p.Y -= mOpenGLControl.ActualHeight / 2;
                    // A scale of exactly 1 or -1 means no change, so the zoom and repaint are
                    // skipped.
                    if (Math.Abs(v.X) != 1)
                    {
                        mScene.ZoomDynamic((int)p.X, (int)p.Y, v.X);
                        mScene.raise_ScenePaint();
                    }
                }

                else if (mGestureDetector.CurrentGesture == Gesture.Rotate)
                {
                    // The pivot is chosen once per manipulation. It defaults to the view centre
                    // and is replaced by the centre of the bounding box of the object picked under
                    // the first touch's origin: a box from (0,0,0) to (10,4,2) gives (5,2,1).
                    if (mPivotPoint == null)
                    {
                        mPivotPoint = mScene.CurrentViewCentre();
                        System.Windows.Point pPick = mGestureDetector.OriginFirst;
                        object obj = mScene.PickSelect((uint)pPick.X, (uint)pPick.Y, 4);
                        if (obj != null)
                        {
                            BoundingBox3d bb = GraphicViewUtilities.GetBoundingBoxFromObject(Globals.GetInstance().GetCommandContext(), obj);
                            if (bb != null)
                                mPivotPoint = new Point3d((bb.Minimum.X + bb.Maximum.X) / 2, (bb.Minimum.Y + bb.Maximum.Y) / 2, (bb.Minimum.Z + bb.Maximum.Z) / 2);
                        }
                    }

                    // Rotation follows the second touch from its previous to its current position.
                    // A point at exactly (0,0) is treated as irregular and the step is skipped.
                    System.Windows.Point pLast = mGestureDetector.OriginSecondLast;
                    System.Windows.Point p = mGestureDetector.OriginSecond;
                    if ((pLast.X == 0 && pLast.Y == 0) || (p.X == 0 && p.Y == 0)) //irregular value detected?
                        return;

                    mScene.RotateCamera((int)p.X, (int)p.Y, (int)pLast.X, (int)pLast.Y, mPivotPoint);
                }
                else if (mGestureDetector.CurrentGesture == Gesture.RotateDelay)
                {
                    // Picks the pivot under the combined origin rather than under the first touch.
                    if (mPivotPoint == null)
                    {
                        mPivotPoint = mScene.CurrentViewCentre();
                        System.Windows.Point p = mGestureDetector.OriginCombined;
                        object obj = mScene.PickSelect((uint)p.X, (uint)p.Y, 4);
                        if (obj != null)
                        {
                            BoundingBox3d bb = GraphicViewUtilities.GetBoundingBoxFromObject(Globals.GetInstance().GetCommandContext(), obj);
                            if (bb != null)
                                mPivotPoint = new Point3d((bb.Minimum.X + bb.Maximum.X) / 2, (bb.Minimum.Y + bb.Maximum.Y) / 2, (bb.Minimum.Z + bb.Maximum.Z) / 2);
                        }
                    }

                    // Unlike Rotate, which passes the previous and current positions of one touch,
                    // this passes the fixed combined origin as the earlier point and the current
                    // combined point as the later one.
                    System.Windows.Point pOrigin = mGestureDetector.OriginCombined;
                    System.Windows.Point pCur = mGestureDetector.OriginCombinedCurrent;
                    if ((pOrigin.X == 0 && pOrigin.Y == 0) || (pCur.X == 0 && pCur.Y == 0)) //irregular value detected?
                        return;

                    mScene.RotateCamera((int)pCur.X, (int)pCur.Y, (int)pOrigin.X, (int)pOrigin.Y, mPivotPoint);
                }
                else if (mGestureDetector.CurrentGesture == Gesture.Rotate2Pivot)
                {
                    // Same as Rotate, except that the pivot is picked under the combined origin
                    // instead of the first touch's origin.
                    if (mPivotPoint == null)
                    {
                        mPivotPoint = mScene.CurrentViewCentre();
                        System.Windows.Point pPick = mGestureDetector.OriginCombined;
                        object obj = mScene.PickSelect((uint)pPick.X, (uint)pPick.Y, 4);
                        if (obj != null)
                        {
                            BoundingBox3d bb = GraphicViewUtilities.GetBoundingBoxFromObject(Globals.GetInstance().GetCommandContext(), obj);
                            if (bb != null)
                                mPivotPoint = new Point3d((bb.Minimum.X + bb.Maximum.X) / 2, (bb.Minimum.Y + bb.Maximum.Y) / 2, (bb.Minimum.Z + bb.Maximum.Z) / 2);
                        }
                    }

                    System.Windows.Point pLast = mGestureDetector.OriginSecondLast;
                    System.Windows.Point p = mGestureDetector.OriginSecond;
                    if ((pLast.X == 0 && pLast.Y == 0) || (p.X == 0 && p.Y == 0)) //irregular value detected?
                        return;

                    mScene.RotateCamera((int)p.X, (int)p.Y, (int)pLast.X, (int)pLast.Y, mPivotPoint);
                }
                else if (mGestureDetector.CurrentGesture == Gesture.RotateLite)
                {
                    // Follows the first touch instead of the second, both for picking the pivot
                    // and for the rotation step.
                    if (mPivotPoint == null)
                    {
                        mPivotPoint = mScene.CurrentViewCentre();
                        System.Windows.Point pPick = mGestureDetector.OriginFirst;
                        object obj = mScene.PickSelect((uint)pPick.X, (uint)pPick.Y, 4);
                        if (obj != null)
                        {
                            BoundingBox3d bb = GraphicViewUtilities.GetBoundingBoxFromObject(Globals.GetInstance().GetCommandContext(), obj);
                            if (bb != null)
                                mPivotPoint = new Point3d((bb.Minimum.X + bb.Maximum.X) / 2, (bb.Minimum.Y + bb.Maximum.Y) / 2, (bb.Minimum.Z + bb.Maximum.Z) / 2);
                        }
                    }

                    // Previous and current positions of the first touch; a point at (0,0) again
                    // skips the step.
                    System.Windows.Point pLast = mGestureDetector.OriginFirstLast;
                    System.Windows.Point p = mGestureDetector.OriginFirst;
                    if ((pLast.X == 0 && pLast.Y == 0) || (p.X == 0 && p.Y == 0)) //irregular value detected?
                        return;

                    mScene.RotateCamera((int)p.X, (int)p.Y, (int)pLast.X, (int)pLast.Y, mPivotPoint);
                }
                else if (mGestureDetector.CurrentGesture == Gesture.PanAndZoom)
                {
                    // Pans by the movement of the midpoint between both touches. If any of the
                    // four points is exactly (0,0), the whole step is skipped, zoom included.
                    System.Windows.Point p1, p2, p1Last, p2Last;
                    mGestureDetector.GetLastChanges(out p1, out p2, out p1Last, out p2Last);
                    if ((p1.X == 0 && p1.Y == 0) || (p2.X == 0 && p2.Y == 0) || (p1Last.X == 0 && p1Last.Y == 0) || (p2Last.X == 0 && p2Last.Y == 0)) //irregular value detected?
                        return;
                    // Touches moving from (100,100) and (300,100) to (110,120) and (310,120) move
                    // the midpoint from (200,100) to (210,120), and those values go to MoveCamera.
                    System.Windows.Point pCalc = new System.Windows.Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
                    System.Windows.Point pCalcLast = new System.Windows.Point((p1Last.X + p2Last.X) / 2, (p1Last.Y + p2Last.Y) / 2);
                    mScene.MoveCamera((int)pCalc.X, (int)pCalc.Y, (int)pCalcLast.X, (int)pCalcLast.Y);

                    System.Windows.Vector v = mGestureDetector.Scale;
                    // Zooms only when the current scale differs from 1 in magnitude. The centre is
                    // computed as in the Zoom case.
                    if (Math.Abs(Math.Abs(v.X) - 1) > 0)
                    {
                        System.Windows.Vector vLast = mGestureDetector.ScaleLast;
                        if (Math.Abs(Math.Abs(vLast.X) - 1) > 0)
                        {
                            // If the previous scale also differed from 1 but lay on the other side
                            // of it, as with 1.05 after 0.97, the zoom step is dropped.
                            if ((v.X < 1 && vLast.X > 1) || (v.X > 1 && vLast.X < 1)) //Direction changes are not accepted
                                return;
                        }
                        System.Windows.Point p = mGestureDetector.OriginCombined;
                        p.X -= mOpenGLControl.ActualWidth / 2;
                        p.Y -= mOpenGLControl.ActualHeight / 2;
                        mScene.ZoomDynamic((int)p.X, (int)p.Y, v.X);
                        mScene.raise_ScenePaint();
                    }
                }
            }
        }

        private void OnManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
        }

        /// <summary>
        /// Cursor position relative to the control's top-left corner, in WPF device-independent
        /// units.
        /// </summary>
        public override fmInterfaceBase.Interaction.Point GetRelativeCursorPosition()
        {
            System.Windows.Point relCursorPosition = Mouse.GetPosition(mOpenGLControl);
            return new fmInterfaceBase.Interaction.Point(relCursorPosition.X, relCursorPosition.Y);
        }

        /// <summary>
        /// A handler returns true to take over a left double-click; it receives the current
        /// IsPrepareMode.
        /// </summary>
        public delegate bool MoveObjectRequest(bool isPrepareMode);

        public static event MoveObjectRequest MoveObjectRequestHandler;

        public bool IsPrepareMode
        {
            get => mIsPrepareMode;
            set => mIsPrepareMode = value;
        }

        /// <summary>
        /// If the handler answers true (with several subscribers, the last one's answer counts),
        /// the double-click is consumed; otherwise the base behaviour runs.
        /// </summary>
        protected override bool HandleLeftDblClick()
        {
            if (MoveObjectRequestHandler != null && MoveObjectRequestHandler(IsPrepareMode))
                return true;

            return base.HandleLeftDblClick();
        }

        /// <summary>
        /// After the base leave handling, this ends a mouse pan or rotation that is still running.
        /// It pops the move handler if one was pushed, clears the mouse action and tells the
        /// binding navigation has ended. The cursor returns to the arrow in every case.
        /// </summary>
        protected override void MouseLeave(object sender)
        {
            base.MouseLeave(sender);

            fmInterfaceBase.Interaction.Events.MouseEventArgs arg = NavBinding.GetMouseMoveEventArgs(Globals.GetInstance().GetCommandContext());
            if (NavBinding.Panning(arg) || NavBinding.Rotating(arg))
            {
                // Skipped while touch is active or a touch mouse-up is still pending, so leaving
                // the control does not break off a touch navigation.
                if (!TouchManipulationActive && !NextMouseUpIsTouchManipulation)
                {
                    if (mouseMovedHandlerPushed)
                    {
                        mNavStack.PopMouseMoveHandler();
                        mouseMovedHandlerPushed = false;
                    }

                    mouseAction = false;

                    NavBinding.NavigationEnded();
                }
            }
            SetToCursor(fmInterfaceBase.Interaction.Base.Cursors.PointerArrow);
        }

        /// <summary>
        /// The scene stores the rectangle and draws it on the next paint, so only a repaint needs
        /// to be requested.
        /// </summary>
        protected override void DrawRubberBand(uint llx, uint lly, uint urx, uint ury)
        {
            mScene.SetRubberRect(llx, lly, urx, ury);
            SceneInvalid();
        }

        protected override void EraseRubberBand(uint llx, uint lly, uint urx, uint ury)
        {
            // The coordinates are ignored; the whole rubber rectangle is cleared.
            mScene.ClearRubberRect();
            SceneInvalid();
        }

        /// <summary>
        /// Rectangle selection is off in preview, without multi-object selection, and whenever
        /// touch manipulation is enabled. Otherwise the useObjectSelectionRectangle setting
        /// decides. Both settings are read once and cached until ReleaseObjSelectionRectUsed.
        /// </summary>
        public override bool ObjSelectionRectUsed
        {
            get
            {
                if (IsPreview)
                    return false;

                if(!MultiObjectSelection)
                    return false;

                if (!mEnableTouchManipulation.HasValue)
                {
                    var val = AppGlobals.Instance()?.GetValue("enableTouchManipulation");
                    // A missing enableTouchManipulation value counts as false.
                    mEnableTouchManipulation = val != null ? (bool)val : false;
                }

                if(mEnableTouchManipulation.Value)
                    return false;

                if (!mObjSelectionRectUsed.HasValue)
                {
                    var val = AppGlobals.Instance()?.GetValue("useObjectSelectionRectangle");
                    // A missing useObjectSelectionRectangle value counts as true.
                    mObjSelectionRectUsed = val != null ? (bool)val : true;
                }

                return mObjSelectionRectUsed.Value;
            }
        }

        /// <summary>
        /// Makes the next ObjSelectionRectUsed read fetch both settings again, for example after
        /// they change.
        /// </summary>
        public void ReleaseObjSelectionRectUsed()
        {
            mObjSelectionRectUsed = null;
            mEnableTouchManipulation= null;
        }
        #endregion
    }
}
