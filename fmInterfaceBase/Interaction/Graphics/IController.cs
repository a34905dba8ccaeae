using fmInterfaceBase.Interaction.Events;
using Sylenix.Graphics;

namespace fmInterfaceBase.Interaction.Graphics
{
    public delegate void SceneDrawHandler(IController sender, bool smoothViewActive);

    /// <summary>
    /// The interaction controller of a model view: it turns mouse and key input into navigation
    /// and picking on the view's scene.
    /// </summary>
    public interface IController
    {
        Scene Scene { get; }

        /// <summary>
        /// Size of the view's client area in pixels.
        /// </summary>
        int ControlWidth { get; }
        int ControlHeight { get; }

        event SceneDrawHandler SceneDraw;

        /// <summary>
        /// The cursor moved over the view (whether or not a command handled the move).
        /// </summary>
        event MouseMoveInfoHandler MouseInfoMove;

        void MouseDown(object sender, MouseButtonEventArgs e);
        void MouseUp(object sender, MouseButtonEventArgs e);
        void MouseDblClick(object sender, MouseButtonEventArgs e);
        void MouseMoveInfo(object sender, MouseEventArgs e);
        void KeyDown(object sender, KeyEventArgs e);
        void KeyUp(object sender, KeyEventArgs e);

        void SelectObject(object obj);

        /// <summary>
        /// Marks the scene for redrawing.
        /// </summary>
        void SceneInvalid();

        /// <summary>
        /// The handlers of the running command for the view's mouse and keys.
        /// </summary>
        Navigation.INavigationStack NavStack { get; }

        /// <summary>
        /// Paints the scene at the size offscreen (for screen shots).
        /// </summary>
        void PaintOffscreen(Size size);
    }
}
