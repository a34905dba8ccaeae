using System;
using System.Windows.Input;

namespace zalviNor.Commands
{
    /// <summary>
    /// A command that runs the given delegates. CanExecuteChanged is raised by
    /// RaiseCanExecuteChanged, when the state the can-execute delegate reads has changed.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> mExecute;
        private readonly Func<object, bool> mCanExecute;
        // Kept as object so the class loads where WPF is absent (the tests run under Mono).
        private readonly object mGesture;

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            mExecute = execute ?? throw new ArgumentNullException(nameof(execute));
            mCanExecute = canExecute;
        }

        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : this(execute == null ? null : new Action<object>(o => execute()),
                   canExecute == null ? null : new Func<object, bool>(o => canExecute()))
        {
        }

        /// <summary>
        /// A command with a shortcut; the gesture is kept in Gesture for the view's input binding.
        /// </summary>
        public RelayCommand(KeyGesture gesture, Action execute, Func<bool> canExecute = null)
            : this(execute, canExecute)
        {
            mGesture = gesture;
        }

        public KeyGesture Gesture { get { return (KeyGesture)mGesture; } }

        /// <summary>
        /// Free for the owner, e.g. the menu item the command belongs to.
        /// </summary>
        public object Tag { get; set; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return mCanExecute == null || mCanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            mExecute(parameter);
        }

        public void RaiseCanExecuteChanged(object sender = null)
        {
            CanExecuteChanged?.Invoke(sender ?? this, EventArgs.Empty);
        }
    }
}
