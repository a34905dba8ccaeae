/*
 * Reads the live WPF mouse and keyboard state for the navigation of a model view.
 * WPFMouseKeyBinding answers the base class's button and key queries by polling Mouse and Keyboard
 * when asked, so a binding only matches while its inputs are actually held. WPFNavigationBinding
 * sets up its rotate and pan bindings on the right button and turns the current cursor position
 * over the model view into an interface mouse event.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Navigation;
using IPoint = fmInterfaceBase.Interaction.Point;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// A mouse and key combination read from the WPF mouse and keyboard.
    /// </summary>
    public sealed class WPFMouseKeyBinding : MouseKeyBinding
    {
        public WPFMouseKeyBinding(MouseButtons mouseButton, Keys key) : base(mouseButton, key) { }

        public WPFMouseKeyBinding(List<MouseButtons> mouseButtons, List<Keys> keys) : base(mouseButtons, keys) { }

        public override bool IsMouseButtonDown(MouseButtons mouseButton)
        {
            // Any button other than left, right or middle counts as not pressed, so a binding on
            // it never matches.
            switch (mouseButton)
            {
                case MouseButtons.Left: return Mouse.LeftButton == MouseButtonState.Pressed;
                case MouseButtons.Right: return Mouse.RightButton == MouseButtonState.Pressed;
                case MouseButtons.Middle: return Mouse.MiddleButton == MouseButtonState.Pressed;
                default: return false;
            }
        }

        public override bool IsKeyDown(Keys key)
        {
            switch (key)
            {
                // None means the binding needs no key, so it always counts as held; the rotate
                // binding relies on this.
                case Keys.None: return true;
                // Control and ControlKey accept either Ctrl key, while the L and R variants accept
                // only that one side.
                case Keys.Control:
                case Keys.ControlKey: return Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
                case Keys.LControlKey: return Keyboard.IsKeyDown(Key.LeftCtrl);
                case Keys.RControlKey: return Keyboard.IsKeyDown(Key.RightCtrl);
                case Keys.Shift:
                case Keys.ShiftKey: return Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
                case Keys.LShiftKey: return Keyboard.IsKeyDown(Key.LeftShift);
                case Keys.RShiftKey: return Keyboard.IsKeyDown(Key.RightShift);
                // Alt is the only Alt value recognised; every key not listed here counts as up.
                case Keys.Alt: return Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
                default: return false;
            }
        }
    }

    /// <summary>
    /// The navigation of a WPF model view: the right button rotates, with Ctrl it pans.
    /// </summary>
    public sealed class WPFNavigationBinding : NavigationBinding
    {
        public WPFNavigationBinding()
        {
            // Both bindings use the right button and differ only by Ctrl; with Ctrl held both
            // match, because None always counts as down.
            mRotateMouseKeyBinding = new WPFMouseKeyBinding(MouseButtons.Right, Keys.None);
            mPanMouseKeyBinding = new WPFMouseKeyBinding(MouseButtons.Right, Keys.Control);
        }

        public override fmInterfaceBase.Interaction.Events.MouseEventArgs GetMouseMoveEventArgs(CommandContext cc)
        {
            // Returns null when there is no context or its model view is not a WPF input element.
            IInputElement view = cc?.ModelView as IInputElement;
            if (view == null)
                return null;
            // The position is relative to the view's top-left corner, in device-independent units.
            Point pos = Mouse.GetPosition(view);
            return new fmInterfaceBase.Interaction.Events.MouseEventArgs(new IPoint(pos.X, pos.Y),
                WPFConverters.ConvertButtonState(Mouse.LeftButton), WPFConverters.ConvertButtonState(Mouse.RightButton),
                WPFConverters.ConvertButtonState(Mouse.MiddleButton));
        }
    }
}
