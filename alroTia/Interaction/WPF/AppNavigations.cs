/*
 * Holds one lazily created shared instance that relays keyboard events: handlers register for
 * key-down or key-up, and whoever receives the WPF KeyEventArgs calls RaiseKeyDown or RaiseKeyUp
 * to invoke every registered handler in registration order. Registering a key-down handler also
 * moves logical focus in the active window to the handler's target when that target is a
 * UIElement.
 */
using System;
using System.Linq;
using System.Windows.Input;

namespace alroTia.Interaction.WPF
{
    public class AppNavigations
    {
        private static AppNavigations appNavs;

        public static AppNavigations Instance
        {
            get
            {
                if (appNavs == null)
                {
                    appNavs = new AppNavigations();
                }
                return appNavs;
            }
        }

        /// <summary>
        /// Prevent external classes from creating new instances
        /// </summary>
        private AppNavigations()
        {

        }

        private event KeyDownHandler KeyDown;

        public virtual void RegisterKeyDown(KeyDownHandler func)
        {
            if (func != null)
            {
                KeyDown += func;
            }

            // Focus goes to null, clearing the active window's focused element, when func is null,
            // static, or its target is not a UIElement.
            System.Windows.UIElement element = null;
            if (func != null)
            {
                Object obj = func.Target;
                if (obj != null) element = func.Target as System.Windows.UIElement;
            }
            FocusManager.SetFocusedElement(Globals.GetInstance().GetActiveWindow(), element);
        }

        public virtual void DeregisterKeyDown(KeyDownHandler func)
        {
            if (func != null)
            {
                KeyDown -= func;
            }
        }

        public virtual void RaiseKeyDown(KeyEventArgs e)
        {
            // The null check skips raising when nothing is registered.
            if (KeyDown != null)
            {
                KeyDown(e);
            }
        }

        private event KeyUpHandler KeyUp;

        public virtual void RegisterKeyUp(KeyUpHandler func)
        {
            if (func != null)
            {
                KeyUp += func;
            }
        }

        public virtual void DeregisterKeyUp(KeyUpHandler func)
        {
            if (func != null)
            {
                KeyUp -= func;
            }
        }

        public virtual void RaiseKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null)
            {
                KeyUp(e);
            }
        }
    }
}
