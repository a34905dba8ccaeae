using System.Windows;
using System.Windows.Input;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Navigation;
using IPoint = fmInterfaceBase.Interaction.Point;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// The navigation stack of a WPF model view: the element's mouse events, and the key events
    /// the window hands on, go as interface events to the handler on top of each stack.
    /// </summary>
    public class WPFNavigationStack : NavigationStack
    {
        public delegate bool TouchManipulationToMouseHandler(out MouseButtonStates leftButtonState, out IPoint cursorPos);

        /// <summary>
        /// While a touch manipulation runs, it tells the left button state and the touch point
        /// that mouse moves report instead of the mouse's own.
        /// </summary>
        public event TouchManipulationToMouseHandler TouchManipulationToMouse;

        private FrameworkElement mElement;

        /// <summary>
        /// The next mouse down of the element is not handed on (a touch already reported it).
        /// </summary>
        public bool SuppressNextMouseDown { get; set; }

        public WPFNavigationStack(FrameworkElement element)
        {
            mElement = element;
            if (mElement != null)
            {
                mElement.MouseDown += Element_MouseDown;
                mElement.MouseUp += Element_MouseUp;
                mElement.MouseMove += Element_MouseMove;
                mElement.MouseWheel += Element_MouseWheel;
            }
        }

        private void Element_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (SuppressNextMouseDown)
            {
                SuppressNextMouseDown = false;
                return;
            }
            var args = WPFConverters.ConvertMouseButtonEventArgs(mElement, e);
            if (e.ClickCount == 2)
                MouseDoubleClick(sender, args);
            else
                OnMouseDown(sender, args);
        }

        public void OnMouseDown(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            MouseDown(sender, e);
        }

        private void Element_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MouseUp(sender, WPFConverters.ConvertMouseButtonEventArgs(mElement, e));
        }

        private void Element_MouseMove(object sender, MouseEventArgs e)
        {
            var args = WPFConverters.ConvertMouseEventArgs(mElement, e);
            if (TouchManipulationToMouse != null && TouchManipulationToMouse(out MouseButtonStates left, out IPoint touch))
            {
                args = new fmInterfaceBase.Interaction.Events.MouseEventArgs(touch, left, args.RightButton, args.MiddleButton);
            }
            MouseMove(sender, args);
        }

        private void Element_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            MouseWheel(sender, WPFConverters.ConvertMouseWheelEventArgs(mElement, e));
        }

        public void Control_KeyDown(object sender, KeyEventArgs e)
        {
            var args = WPFConverters.ConvertKeyEventArgs(e);
            KeyDown(sender, args);
            if (args.Handled)
                e.Handled = true;
        }

        public void Control_KeyUp(object sender, KeyEventArgs e)
        {
            var args = WPFConverters.ConvertKeyEventArgs(e);
            KeyUp(sender, args);
            if (args.Handled)
                e.Handled = true;
        }

        public new void Destroy()
        {
            if (mElement != null)
            {
                mElement.MouseDown -= Element_MouseDown;
                mElement.MouseUp -= Element_MouseUp;
                mElement.MouseMove -= Element_MouseMove;
                mElement.MouseWheel -= Element_MouseWheel;
                mElement = null;
            }
            base.Destroy();
        }
    }
}
