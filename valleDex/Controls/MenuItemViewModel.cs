/*
 * Holds one context menu entry's label, command and keyboard shortcut for binding.
 */
using zalviNor.Commands;
using System.Windows.Input;

namespace valleDex.Controls
{
    public class MenuItemViewModel
    {
        public string Header { get; set; }

        public RelayCommand Command { get; set; }

        public KeyGesture Gesture { get; set; }
    }
}
