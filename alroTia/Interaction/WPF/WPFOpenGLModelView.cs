/*
 * Hosts a SharpGL OpenGL control as the content of a WPF user control and serves it as an
 * IModelView. The constructor creates the selection, the control and a WPFOpenGLController over
 * the model, the selection and the control. It then routes the controller's cursor and drop
 * events, and the control's initialisation and right-button release, to the view's own handlers
 * and events. Most other members pass straight on to the controller, its navigation binding or its
 * navigation stack. Dispose removes the two named handlers and destroys the controller.
 */
using System.Windows;
using System.Windows.Controls;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Graphics;
using fmInterfaceBase.Interaction.Navigation;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// The 3D view of a model in a WPF window: an OpenGL control whose controller renders the
    /// model's scene and turns the mouse, key, touch and drop input into navigation and the
    /// running command's events.
    /// </summary>
    public class WPFOpenGLModelView : UserControl, IModelView
    {
        public readonly SharpGL.WPF.OpenGLControl openGLControl;
        private readonly WPFOpenGLController mController;

        public event SceneReadyHandler SceneReady;
        public event OpenContextMenuHandler OpenContextMenu;
        public event IsContextMenuOpenedHandler IsContextMenuOpened;
        public event ObjectDroppedHandler ObjectDropped;

        public WPFOpenGLModelView(DomainModel model)
        {
            Model = model;
            // The selection must exist before the controller is built, because the controller
            // receives this instance.
            Selection = new ObjectSelection();
            openGLControl = new SharpGL.WPF.OpenGLControl();
            Content = openGLControl;
            mController = new WPFOpenGLController(model, Selection, openGLControl);
            mController.CursorChanged += SetCursor;
            mController.ObjectDropped += part => ObjectDropped?.Invoke(part);
            // SceneReady is raised once the OpenGL control reports initialisation, which is the
            // point at which the scene can be drawn.
            openGLControl.OpenGLInitialized += (s, e) => SceneReady?.Invoke();
            openGLControl.MouseRightButtonUp += OnMouseRightButtonUp;
        }

        public DomainModel Model { get; }
        public BlankModel BlankModel { get { return mController.BlankModel; } }
        public ObjectSelection Selection { get; }
        public WPFOpenGLController Controller { get { return mController; } }
        IController IModelView.Controller { get { return mController; } }

        public bool MouseWheelForwardZoomOut { get; set; }

        /// <summary>
        /// Returns null when the controller has no navigation binding; a value set in that case is
        /// dropped.
        /// </summary>
        public IMouseKeyBinding RotateMouseKeyBinding
        {
            get { return mController.NavBinding?.RotateMouseKeyBinding; }
            set { if (mController.NavBinding != null) mController.NavBinding.RotateMouseKeyBinding = value; }
        }

        public IMouseKeyBinding PanMouseKeyBinding
        {
            get { return mController.NavBinding?.PanMouseKeyBinding; }
            set { if (mController.NavBinding != null) mController.NavBinding.PanMouseKeyBinding = value; }
        }

        private void OnMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // If a handler reports that a context menu is already open, the release is ignored so
            // that no second menu opens. With no handler attached, the menu opens.
            if (IsContextMenuOpened?.Invoke() ?? false)
                return;
            OpenContextMenu?.Invoke(WPFConverters.ConvertMouseEventArgs(openGLControl, e));
        }

        /// <summary>
        /// A key pressed while the view has no focus (the window hands it on); true when the
        /// running command or the view handled it.
        /// </summary>
        public bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            var args = new fmInterfaceBase.Interaction.Events.KeyEventArgs(key, modifiers);
            // The navigation stack sees the key first. The controller gets it only when the stack
            // returns false, or when there is no stack of type NavigationStack. Either one may set
            // Handled, which becomes the result.
            if (!((mController.NavStack as NavigationStack)?.KeyDown(this, args) ?? false))
                mController.KeyDown(this, args);
            return args.Handled;
        }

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
            // Setting null clears the local value, so the background falls back to whatever styles
            // or inheritance provide.
            Background = useTB ? System.Windows.Media.Brushes.Transparent : null;
        }

        public void SetCursor(Cursors cur)
        {
            // Cross and CrossHair map to the WPF cross, and None, Default and PointerArrow map to
            // the arrow. Every other cursor shows as the hand.
            openGLControl.Cursor = cur == Cursors.Cross || cur == Cursors.CrossHair ? System.Windows.Input.Cursors.Cross
                : cur == Cursors.None || cur == Cursors.Default || cur == Cursors.PointerArrow ? System.Windows.Input.Cursors.Arrow
                : System.Windows.Input.Cursors.Hand;
        }

        public void Clear()
        {
            Selection?.Clear();
        }

        public void ClearAll()
        {
            Clear();
            // Unlike Clear, this also destroys the navigation stack, so navigation input stops
            // reaching handlers.
            mController.NavStack?.Destroy();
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
            if (Model == null)
                return null;
            // The slot is cast to int, so values above int.MaxValue wrap around; for example,
            // 3000000000 becomes -1294967296.
            NestedPart part = Model.LoadPart(fileName, partName, (int)slotPosition);
            // Only a loaded part invalidates the scene for a redraw; a null result leaves the
            // scene untouched.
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
            return fmInterfaceBase.Interaction.Graphics.Controller.WorldToWinCoordInView(mController.Scene, ptWorld);
        }

        public void OnClosing()
        {
            // Only the navigation stack is torn down here; the controller stays alive until
            // Dispose.
            mController.NavStack?.Destroy();
        }

        public void Destroy()
        {
            Dispose();
        }

        public void Dispose()
        {
            mController.CursorChanged -= SetCursor;
            openGLControl.MouseRightButtonUp -= OnMouseRightButtonUp;
            // The handlers are removed first, so a teardown inside the controller cannot raise a
            // cursor change or a context menu on this view.
            mController.Destroy();
        }
    }
}
