/*
 * Hosts a 3D scene in a WinForms control and sends each mouse, wheel and key event first to the
 * navigation stack, passing it on to the nested controller only when the stack returns false.
 * Between mouse down, move and up, the controller keeps the last pointer position and a navigating
 * flag. It rotates the scene's camera on a drag and zooms on the wheel, and each change ends in
 * SceneInvalid, which repaints the control and raises SceneDraw. Loading a file goes through the
 * domain model, whether by call or by drag and drop. The scene is resized with the control, and
 * SceneReady is raised whenever the window handle is created.
 */
using System;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Navigation;

namespace fmInterfaceBase.Interaction.WinForms
{
    /// <summary>
    /// The 3D view of a model in a WinForms window. It turns the window's mouse and key input
    /// into the interface's events for the running command (navigation stack) or, when no
    /// command takes them, for its controller's navigation on the scene. The OpenGL renderer
    /// is not there, so the view shows its background only; without a given scene the view keeps
    /// its own on a scene block of the graphics kernel.
    /// </summary>
    public class WinFormsOpenGLModelView : UserControl, IModelView
    {
        private readonly WinFormsController mController;
        /// <summary>
        /// Holds the interface cursor exactly as given to SetCursor, because the WinForms Cursor
        /// property only tells default, cross and hand apart.
        /// </summary>
        private Base.Cursors mCursor = Base.Cursors.None;

        public event SceneReadyHandler SceneReady;
        public event OpenContextMenuHandler OpenContextMenu;
        /// <summary>
        /// Asked when the right button is released; with no subscriber the menu counts as not open.
        /// </summary>
        public event IsContextMenuOpenedHandler IsContextMenuOpened;
        public event ObjectDroppedHandler ObjectDropped;

        public WinFormsOpenGLModelView(DomainModel model, ObjectSelection selection, Scene scene)
        {
            Model = model;
            Selection = selection;
            NavigationStack = new NavigationStack();
            // A null scene is replaced by a new ModelScene3d, so a controller built here always
            // has a scene.
            mController = new WinFormsController(this, scene ?? new ModelScene3d());
            BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            // Without AllowDrop, WinForms raises neither OnDragEnter nor OnDragDrop for this
            // control.
            AllowDrop = true;
        }

        public DomainModel Model { get; }
        public ObjectSelection Selection { get; }
        public BlankModel BlankModel { get; set; }
        public IController Controller => mController;
        public NavigationStack NavigationStack { get; }

        public bool MouseWheelForwardZoomOut { get; set; }
        /// <summary>
        /// Both defaults use the right button and differ only in the Control modifier.
        /// </summary>
        public IMouseKeyBinding RotateMouseKeyBinding { get; set; } = new WinFormsMouseKeyBinding(Base.MouseButtons.Right, Base.Keys.None);
        public IMouseKeyBinding PanMouseKeyBinding { get; set; } = new WinFormsMouseKeyBinding(Base.MouseButtons.Right, Base.Keys.Control);

        /// <summary>
        /// Disposes only the control; the navigation stack is disposed separately, by OnClosing or
        /// ClearAll.
        /// </summary>
        public void Destroy()
        {
            Dispose();
        }

        public void OnClosing()
        {
            NavigationStack.Dispose();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Raised after the base call, so subscribers already find a valid window handle.
            SceneReady?.Invoke();
        }

        #region appearance

        public void SetBackgroundColors(RgbColor llcol, RgbColor lrcol, RgbColor ulcol, RgbColor urcol)
        {
        }

        public void SetHighlightColors(RgbColor selectedCol, RgbColor editCol)
        {
        }

        public void SetBackgroundImageData(bool useBackgroundImage, double backgroundImageTrans, int backgroundImageSizing, int backgroundImageAlignment,
            ref byte[] backgroundImageBuffer, int backgroundImageWidth, int backgroundImageHeight)
        {
        }

        public void SetUseTransparentBackground(bool useTB)
        {
        }

        public void SetCursor(Base.Cursors cur)
        {
            mCursor = cur;
            // None and Default map to the arrow, Cross and CrossHair map to the cross, and every
            // other value maps to the hand.
            Cursor = cur == Base.Cursors.None || cur == Base.Cursors.Default ? System.Windows.Forms.Cursors.Default
                : cur == Base.Cursors.Cross || cur == Base.Cursors.CrossHair ? System.Windows.Forms.Cursors.Cross
                : System.Windows.Forms.Cursors.Hand;
        }

        #endregion

        #region model

        public void Clear()
        {
            // Selection is null when the view was built without one, as ModelViewDialog builds it.
            Selection?.Clear();
        }

        public void ClearAll()
        {
            Clear();
            // The selection is cleared before the navigation stack is disposed.
            NavigationStack.Dispose();
        }

        public NestedPart LoadObject(string fileName, string partName)
        {
            // Loads into slot 0.
            return LoadObject(fileName, partName, 0);
        }

        /// <summary>
        /// Loads the geometry file as a part of the model, into the blank slot.
        /// </summary>
        public NestedPart LoadObject(string fileName, string partName, uint slotPosition)
        {
            // A view without a model loads nothing and does not redraw.
            if (Model == null)
                return null;
            NestedPart part = Model.LoadPart(fileName, partName, (int)slotPosition);
            // Only a part that actually loaded triggers a redraw; a null result from LoadPart
            // leaves the scene as it was.
            if (part != null)
                mController.SceneInvalid();
            return part;
        }

        /// <summary>
        /// The window position (x, y, and depth along the view) of the world point, from the
        /// view rays at three pixels (parallel projection).
        /// </summary>
        public Point3d WorldToWinCoordInView(Point3d ptWorld)
        {
            // Delegates to the static helper, using this view's scene.
            return fmInterfaceBase.Interaction.Graphics.Controller.WorldToWinCoordInView(mController.Scene, ptWorld);
        }

        #endregion

        #region input

        private Interaction.Point Position(System.Drawing.Point p) => new Interaction.Point(p.X, p.Y);

        /// <summary>
        /// Tests one button's bit in a flags mask; for example, buttons = Left|Right with button =
        /// Right gives Pressed, and with button = Middle gives Released.
        /// </summary>
        private static MouseButtonStates State(System.Windows.Forms.MouseButtons buttons, System.Windows.Forms.MouseButtons button)
        {
            return (buttons & button) != 0 ? MouseButtonStates.Pressed : MouseButtonStates.Released;
        }

        private MouseButtonEventArgs ButtonArgs(System.Windows.Forms.MouseEventArgs e, MouseButtonStates state)
        {
            // Control.MouseButtons gives the buttons held at the time of the call for the three
            // state flags, while e.Button is passed separately as the button that changed.
            System.Windows.Forms.MouseButtons held = Control.MouseButtons;
            return new MouseButtonEventArgs(Position(e.Location),
                State(held, System.Windows.Forms.MouseButtons.Left), State(held, System.Windows.Forms.MouseButtons.Right), State(held, System.Windows.Forms.MouseButtons.Middle),
                WinFormsConverters.ConvertMouseButtonValue(e.Button), state, e.Clicks);
        }

        private Events.MouseEventArgs MoveArgs(System.Windows.Forms.MouseEventArgs e)
        {
            // Here the state comes from e.Button, which lists the held buttons during a move; on
            // the right-button release in OnMouseUp, the same call therefore reports Right as
            // Pressed.
            return new Events.MouseEventArgs(Position(e.Location),
                State(e.Button, System.Windows.Forms.MouseButtons.Left), State(e.Button, System.Windows.Forms.MouseButtons.Right), State(e.Button, System.Windows.Forms.MouseButtons.Middle));
        }

        private static Events.KeyEventArgs KeyArgs(System.Windows.Forms.KeyEventArgs e)
        {
            return new Events.KeyEventArgs(WinFormsConverters.ConvertKeyValue(e.KeyCode), WinFormsConverters.ConvertModifierKeys(e.Modifiers));
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus on a press lets the later key events reach this control.
            Focus();
            var args = ButtonArgs(e, MouseButtonStates.Pressed);
            // The controller sees the press only when the stack returns false; its MouseDown is
            // also where HasNavigated is reset and mLast is set.
            if (!NavigationStack.MouseDown(this, args))
                mController.MouseDown(this, args);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var args = ButtonArgs(e, MouseButtonStates.Released);
            if (!NavigationStack.MouseUp(this, args))
                mController.MouseUp(this, args);
            // A right-button drag that rotated the camera sets HasNavigated, so only a plain right
            // click opens the menu; this check runs even when the stack handled the release.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && !mController.HasNavigated && !(IsContextMenuOpened?.Invoke() ?? false))
                OpenContextMenu?.Invoke(MoveArgs(e));
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var args = ButtonArgs(e, MouseButtonStates.Pressed);
            if (!NavigationStack.MouseDoubleClick(this, args))
                mController.MouseDblClick(this, args);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var args = MoveArgs(e);
            if (!NavigationStack.MouseMove(this, args))
                mController.MouseMoveInfo(this, args);
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // All three button states are sent as Released. With MouseWheelForwardZoomOut set, a
            // forward notch of +120 becomes -120, which makes the controller zoom by 1/1.1 instead
            // of 1.1.
            var args = new MouseWheelEventArgs(Position(e.Location), MouseButtonStates.Released, MouseButtonStates.Released, MouseButtonStates.Released,
                MouseWheelForwardZoomOut ? -e.Delta : e.Delta);
            if (!NavigationStack.MouseWheel(this, args))
                mController.MouseWheel(args);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var args = KeyArgs(e);
            if (!NavigationStack.KeyDown(this, args))
                mController.KeyDown(this, args);
            // Copies back whether the stack or the controller consumed the key, so WinForms can
            // stop further processing of it.
            e.Handled = args.Handled;
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyUp(e);
            var args = KeyArgs(e);
            if (!NavigationStack.KeyUp(this, args))
                mController.KeyUp(this, args);
            e.Handled = args.Handled;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Max(1, ...) keeps the scene at least 1×1 when the client area collapses to zero, for
            // example while the window is minimised.
            mController.Scene?.Resize(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height), 30);
        }

        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            base.OnDragEnter(e);
            // Only file-drop data is accepted, and as a copy; any other data shows the no-drop
            // cursor.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? System.Windows.Forms.DragDropEffects.Copy : System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Files dropped on the view are loaded as parts of the model.
        /// </summary>
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            base.OnDragDrop(e);
            // Any payload that is not a string array ends the drop with nothing loaded.
            if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files))
                return;
            foreach (string file in files)
            {
                // Each file is loaded into slot 0 with a null part name, and ObjectDropped is
                // raised once for each part that loaded.
                NestedPart part = LoadObject(file, null);
                if (part != null)
                    ObjectDropped?.Invoke(part);
            }
        }

        #endregion

        /// <summary>
        /// Navigation on the scene: the rotate binding turns the camera, the pan binding moves
        /// it, the wheel zooms; a click without navigation selects.
        /// </summary>
        private sealed class WinFormsController : IController
        {
            private readonly WinFormsOpenGLModelView mView;
            /// <summary>
            /// Start point of the next rotation step; after each step it moves to the current
            /// position, so each move rotates only by its own delta.
            /// </summary>
            private Interaction.Point mLast;
            /// <summary>
            /// Set when the right or middle button is pressed and cleared on any release; it opens
            /// the gate in MouseMoveInfo.
            /// </summary>
            private bool mNavigating;

            public WinFormsController(WinFormsOpenGLModelView view, Scene scene)
            {
                mView = view;
                Scene = scene;
            }

            public Scene Scene { get; }

            public int ControlWidth => mView.ClientSize.Width;
            public int ControlHeight => mView.ClientSize.Height;

            /// <summary>
            /// Read by the view's OnMouseUp to decide whether a right release opens the context
            /// menu.
            /// </summary>
            public bool HasNavigated { get; private set; }

            public event SceneDrawHandler SceneDraw;
            public event MouseMoveInfoHandler MouseInfoMove;

            public void MouseDown(object sender, MouseButtonEventArgs e)
            {
                mLast = e.Position;
                HasNavigated = false;
                // A middle press also sets the flag, but rotation still requires the rotate
                // binding to match the move.
                mNavigating = e.ChangedButton == Base.MouseButtons.Right || e.ChangedButton == Base.MouseButtons.Middle;
            }

            public void MouseUp(object sender, MouseButtonEventArgs e)
            {
                mNavigating = false;
            }

            public void MouseDblClick(object sender, MouseButtonEventArgs e)
            {
            }

            public void MouseMoveInfo(object sender, Events.MouseEventArgs e)
            {
                // Move info goes out on every move, before the navigation gate is checked.
                MouseInfoMove?.Invoke(sender, e);
                if (!mNavigating || Scene == null)
                    return;
                // Rotation needs the binding to match and the command context to allow it; with no
                // context or no navigation binding, ?? true allows it. Otherwise, mLast and
                // HasNavigated stay as they were.
                if (mView.RotateMouseKeyBinding != null && mView.RotateMouseKeyBinding.CheckMouseKey(e)
                    && (Globals.GetCommandContext()?.NavigationBinding?.RotateEnabled ?? true))
                    Scene.RotateCamera(e.Position.X, e.Position.Y, mLast.X, mLast.Y, Scene.CurrentViewCentre());
                else
                    return;
                HasNavigated = true;
                mLast = e.Position;
                SceneInvalid();
            }

            public void MouseWheel(MouseWheelEventArgs e)
            {
                if (Scene == null)
                    return;
                // Only the sign counts: a delta of 120 or 240 zooms by 1.1, while a negative or
                // zero delta zooms by 1/1.1 ≈ 0.909.
                Scene.ZoomDynamic(e.Position.X, e.Position.Y, e.Delta > 0 ? 1.1 : 1 / 1.1);
                SceneInvalid();
            }

            public void KeyDown(object sender, Events.KeyEventArgs e)
            {
            }

            public void KeyUp(object sender, Events.KeyEventArgs e)
            {
            }

            public void SelectObject(object obj)
            {
                if (obj == null || mView.Selection == null)
                    return;
                // Clearing the selection first makes this a single selection of obj.
                mView.Selection.Clear();
                mView.Selection.Add(obj);
                SceneInvalid();
            }

            public INavigationStack NavStack => mView.NavigationStack;

            public void PaintOffscreen(Interaction.Size size)
            {
                // A size with a zero or negative side draws nothing.
                if (Scene == null || size.Width <= 0 || size.Height <= 0)
                    return;
                Scene.RenderBefore();
                Scene.SetupForPainting(size.Width, size.Height);
                Scene.Draw();
                Scene.RenderAfter();
            }

            public void SceneInvalid()
            {
                mView.Invalidate();
                // The flag passed is false whenever there is no scene.
                SceneDraw?.Invoke(this, Scene != null && Scene.SmoothViewActive);
            }
        }
    }
}
