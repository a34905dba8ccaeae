using System;
using Sylenix.Dental;
using Sylenix.Graphics;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Navigation;
using fmInterfaceBase.Interaction.Tooltip;

namespace fmInterfaceBase.Interaction.Graphics
{
    /// <summary>
    /// The interaction controller of a 3D model view on its own scene: the running command's
    /// handlers on the navigation stack get the mouse first; otherwise a drag with the rotate or
    /// pan binding turns or moves the camera, the wheel zooms, and a click picks the object under
    /// the cursor into the selection. A view class derives from it and renders the scene.
    /// </summary>
    public abstract class Controller : IController
    {
        public delegate bool GraphicHandlesFromWindowHandler(IntPtr wndHandle, out IntPtr HDC, out IntPtr HGLRC);

        /// <summary>
        /// Finds the device and render context of a window; set by the view library.
        /// </summary>
        public static event GraphicHandlesFromWindowHandler GraphicHandlesFromWindowEvent;

        public static bool GetGraphicHandlesFromWindow(IntPtr wndHandle, out IntPtr hdc, out IntPtr hglrc)
        {
            hdc = IntPtr.Zero;
            hglrc = IntPtr.Zero;
            return GraphicHandlesFromWindowEvent != null && GraphicHandlesFromWindowEvent(wndHandle, out hdc, out hglrc);
        }

        protected ModelScene3d mScene;
        protected FrameBuffer mFrameBuffer;
        protected NavigationBinding mNavBinding;
        protected INavigationStack mNavStack;
        protected TooltipHandler mTooltipHandler;

        /// <summary>
        /// The move handler of a navigation drag is on the stack.
        /// </summary>
        protected bool mouseMovedHandlerPushed;

        /// <summary>
        /// A button went down in the view and has not come up.
        /// </summary>
        protected bool mouseAction;

        private Point mLastPosition;
        private bool mHasNavigated;
        private bool mIsPreview;

        public event SceneDrawHandler SceneDraw;
        public event MouseMoveInfoHandler MouseInfoMove;

        /// <summary>
        /// The scene can be drawn (its rendering is set up).
        /// </summary>
        public event SceneReadyHandler SceneReady;

        protected Controller(DomainModel model, ObjectSelection selection)
        {
            Model = model;
            Selection = selection;
            mScene = new ModelScene3d();
        }

        protected Controller(BlankModel blankModel, ObjectSelection selection)
        {
            BlankModel = blankModel;
            Selection = selection;
            mScene = new ModelScene3d();
        }

        public DomainModel Model { get; }
        public BlankModel BlankModel { get; }
        public ObjectSelection Selection { get; }

        /// <summary>
        /// The window position (x, y, and depth along the view) of the world point, from the
        /// scene's view rays at three pixels (parallel projection).
        /// </summary>
        public static Sylenix.Geo.Point3d WorldToWinCoordInView(Sylenix.Graphics.Scene scene, Sylenix.Geo.Point3d ptWorld)
        {
            if (scene == null || ptWorld == null)
                return ptWorld;
            scene.GetViewRayAt(0, 0, out Sylenix.Geo.Point3d p0, out Sylenix.Geo.Vector3d dir);
            scene.GetViewRayAt(1, 0, out Sylenix.Geo.Point3d px, out Sylenix.Geo.Vector3d dirX);
            scene.GetViewRayAt(0, 1, out Sylenix.Geo.Point3d py, out Sylenix.Geo.Vector3d dirY);
            double ex = px.X - p0.X, ey = px.Y - p0.Y, ez = px.Z - p0.Z;
            double fx = py.X - p0.X, fy = py.Y - p0.Y, fz = py.Z - p0.Z;
            double dx = ptWorld.X - p0.X, dy = ptWorld.Y - p0.Y, dz = ptWorld.Z - p0.Z;
            double ee = ex * ex + ey * ey + ez * ez, ff = fx * fx + fy * fy + fz * fz;
            if (ee == 0 || ff == 0)
                return ptWorld;
            return new Sylenix.Geo.Point3d((dx * ex + dy * ey + dz * ez) / ee, (dx * fx + dy * fy + dz * fz) / ff, dx * dir.X + dy * dir.Y + dz * dir.Z);
        }

        public ModelScene3d Scene { get { return mScene; } }
        Sylenix.Graphics.Scene IController.Scene { get { return mScene; } }

        public INavigationStack NavStack { get { return mNavStack; } }
        public NavigationBinding NavBinding { get { return mNavBinding; } }

        /// <summary>
        /// Several objects may be selected at once (with the selection rectangle).
        /// </summary>
        public bool MultiObjectSelection { get; set; } = true;

        public bool TouchManipulationActive { get; set; }
        public bool NextMouseDownIsTouchManipulation { get; set; }
        public bool NextMouseUpIsTouchManipulation { get; set; }

        /// <summary>
        /// A preview view shows the scene only: no drop and no selection rectangle.
        /// </summary>
        public virtual bool IsPreview
        {
            get { return mIsPreview; }
            set { mIsPreview = value; }
        }

        public virtual bool ObjSelectionRectUsed { get { return !IsPreview && MultiObjectSelection; } }

        public abstract double ControlWidth { get; }
        public abstract double ControlHeight { get; }
        int IController.ControlWidth { get { return (int)ControlWidth; } }
        int IController.ControlHeight { get { return (int)ControlHeight; } }

        public virtual bool NeedBufferSwap { get { return true; } }
        public virtual bool UseSmoothMotionThread { get { return false; } }
        public virtual IntPtr DeviceContextHandle { get { return IntPtr.Zero; } }
        public virtual IntPtr RenderContextHandle { get { return IntPtr.Zero; } }

        /// <summary>
        /// The cursor position relative to the view.
        /// </summary>
        public abstract Point GetRelativeCursorPosition();

        public abstract void SceneInvalid();

        public virtual void ScenePaint()
        {
            SceneInvalid();
        }

        #region rendering

        public void InitRendering()
        {
            mScene?.Resize(Math.Max(1, (int)ControlWidth), Math.Max(1, (int)ControlHeight), 30);
            SceneReady?.Invoke();
        }

        public void Draw()
        {
            if (mScene == null)
                return;
            mScene.RenderBefore();
            mScene.SetupForPainting(Math.Max(1, (int)ControlWidth), Math.Max(1, (int)ControlHeight));
            mScene.Draw();
            mScene.RenderAfter();
            SceneDraw?.Invoke(this, mScene.SmoothViewActive);
        }

        public void Resized(Size size)
        {
            mScene?.Resize(Math.Max(1, size.Width), Math.Max(1, size.Height), 30);
            SceneInvalid();
        }

        /// <summary>
        /// An offscreen target of the size that the scene is painted into (screen shots).
        /// </summary>
        public FrameBuffer CreateFrameBuffer(Size size)
        {
            mFrameBuffer = new FrameBuffer(mScene, size.Width, size.Height);
            return mFrameBuffer;
        }

        public void ResizeOffscreen(Size size)
        {
            mScene?.Resize(size.Width, size.Height, 50);
        }

        /// <summary>
        /// Paints the scene at the size into the frame buffer (or the scene's own target).
        /// </summary>
        public void PaintOffscreen(Size size)
        {
            if (mScene == null || size.Width <= 0 || size.Height <= 0)
                return;
            bool toBuffer = mFrameBuffer != null && mFrameBuffer.IsValid();
            if (toBuffer)
                mFrameBuffer.RenderBefore();
            else
                mScene.RenderBefore();
            mScene.SetupForPainting(size.Width, size.Height);
            mScene.Draw();
            if (toBuffer)
                mFrameBuffer.RenderAfter();
            else
                mScene.RenderAfter();
        }

        #endregion

        #region mouse and keys

        public void MouseDown(object sender, MouseButtonEventArgs e)
        {
            mouseAction = true;
            mHasNavigated = false;
            mLastPosition = e.Position;
            NextMouseDownIsTouchManipulation = false;
            if (mNavBinding != null && (mNavBinding.Rotating(e) || mNavBinding.Panning(e)) && mNavStack != null && !mouseMovedHandlerPushed)
            {
                mNavStack.PushMouseMoveHandler(NavigationMove);
                mouseMovedHandlerPushed = true;
            }
        }

        public void MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (mouseMovedHandlerPushed)
            {
                mNavStack.PopMouseMoveHandler();
                mouseMovedHandlerPushed = false;
                mNavBinding?.NavigationEnded();
            }
            bool click = mouseAction && !mHasNavigated && !NextMouseUpIsTouchManipulation;
            mouseAction = false;
            NextMouseUpIsTouchManipulation = false;
            if (click && (e.ChangedButton == MouseButtons.Left || e.ChangedButton == MouseButtons.Touch))
                SelectObject(mScene?.PickSelect((uint)Math.Max(0, e.Position.X), (uint)Math.Max(0, e.Position.Y), 4));
        }

        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButtons.Left)
                HandleLeftDblClick();
        }

        /// <summary>
        /// The cursor moves without navigation: the tool tip follows it.
        /// </summary>
        public void MouseMove(object sender, MouseEventArgs e)
        {
            MouseInfoMove?.Invoke(sender, e);
            mTooltipHandler?.MouseMove();
        }

        void IController.MouseMoveInfo(object sender, MouseEventArgs e)
        {
            MouseMove(sender, e);
        }

        private void NavigationMove(object sender, MouseEventArgs e)
        {
            if (mScene == null || mNavBinding == null)
                return;
            if (mNavBinding.Panning(e))
                mScene.MoveCamera(e.Position.X, e.Position.Y, mLastPosition.X, mLastPosition.Y);
            else if (mNavBinding.Rotating(e))
                mScene.RotateCamera(e.Position.X, e.Position.Y, mLastPosition.X, mLastPosition.Y, mScene.CurrentViewCentre());
            else
                return;
            mHasNavigated = true;
            mLastPosition = e.Position;
            SceneInvalid();
        }

        public void MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (mScene == null || e.Delta == 0)
                return;
            mScene.ZoomDynamic(e.Position.X - (int)(ControlWidth / 2), e.Position.Y - (int)(ControlHeight / 2), e.Delta > 0 ? 1.1 : 1 / 1.1);
            SceneInvalid();
        }

        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public virtual void KeyUp(object sender, KeyEventArgs e)
        {
        }

        protected virtual void MouseEnter(object sender)
        {
            mTooltipHandler?.MouseEnter();
        }

        protected virtual void MouseLeave(object sender)
        {
            mTooltipHandler?.MouseLeave();
        }

        protected virtual void GotFocus(object sender)
        {
        }

        protected virtual void LostFocus(object sender)
        {
            mTooltipHandler?.EndTooltip();
        }

        /// <summary>
        /// A double click with the left button on the view; true when it was handled.
        /// </summary>
        protected virtual bool HandleLeftDblClick()
        {
            return false;
        }

        protected virtual void DrawRubberBand(uint llx, uint lly, uint urx, uint ury)
        {
        }

        protected virtual void EraseRubberBand(uint llx, uint lly, uint urx, uint ury)
        {
        }

        /// <summary>
        /// Shows the cursor over the view; the view library sets the handler.
        /// </summary>
        public event SetCursorHandler CursorChanged;

        protected void SetToCursor(Base.Cursors cursor)
        {
            CursorChanged?.Invoke(cursor);
        }

        #endregion

        #region drag and drop

        /// <summary>
        /// Files dragged over the view can be dropped (copied) into the model.
        /// </summary>
        public void DragEnter(object sender, DragEventArgs e)
        {
            if (e == null)
                return;
            e.Effect = !IsPreview && e.Files != null && e.Files.Length > 0 ? DragDropEffects.Copy : DragDropEffects.None;
        }

        public event ObjectDroppedHandler ObjectDropped;

        /// <summary>
        /// Loads every dropped file as a part of the model.
        /// </summary>
        public void Drop(object sender, DragEventArgs e)
        {
            if (e?.Files == null || Model == null || IsPreview)
                return;
            foreach (string file in e.Files)
            {
                NestedPart part = Model.LoadPart(file, null, 0);
                if (part != null)
                    ObjectDropped?.Invoke(part);
            }
            SceneInvalid();
        }

        #endregion

        public void SelectObject(object obj)
        {
            if (Selection == null)
                return;
            Selection.Clear();
            if (obj != null)
                Selection.Add(obj);
            SceneInvalid();
        }

        public virtual void Destroy()
        {
            if (mouseMovedHandlerPushed)
            {
                mNavStack?.PopMouseMoveHandler();
                mouseMovedHandlerPushed = false;
            }
            mTooltipHandler?.Destroy();
            mNavStack?.Destroy();
            mFrameBuffer = null;
        }
    }
}
