using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;

namespace zalviNor.Behaviour
{
    /// <summary>
    /// Attached behaviour of a DropDownButton: with OpenDropDownAutomatically set, the drop-down
    /// opens as soon as the pointer (or a finger) enters the button.
    /// </summary>
    public static class DropDownButton_DropdownBehavior
    {
        public static readonly DependencyProperty OpenDropDownAutomaticallyProperty = DependencyProperty.RegisterAttached(
            "OpenDropDownAutomatically", typeof(bool), typeof(DropDownButton_DropdownBehavior), new PropertyMetadata(false, OnOpenDropDownAutomaticallyChanged));

        public static bool GetOpenDropDownAutomatically(DependencyObject obj)
        {
            return (bool)obj.GetValue(OpenDropDownAutomaticallyProperty);
        }

        public static void SetOpenDropDownAutomatically(DependencyObject obj, bool value)
        {
            obj.SetValue(OpenDropDownAutomaticallyProperty, value);
        }

        private static void OnOpenDropDownAutomaticallyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = d as DropDownButton;
            if (button == null)
            {
                return;
            }
            button.MouseEnter -= OnMouseEnter;
            if ((bool)e.NewValue)
            {
                button.MouseEnter += OnMouseEnter;
            }
        }

        private static void OnMouseEnter(object sender, MouseEventArgs e)
        {
            var button = (DropDownButton)sender;
            if (!button.IsOpen && button.DropDownContent != null)
            {
                button.IsOpen = true;
            }
        }
    }
}
