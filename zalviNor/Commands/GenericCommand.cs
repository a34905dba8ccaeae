using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace zalviNor.Commands
{
    /// <summary>
    /// Base of the commands that the buttons and menu items of the WPF programs run. A derived
    /// command tells whether it can run and runs; the visual and choice state it finds while
    /// checking is reported through CheckVisualContent and IsChoiceChecked.
    /// </summary>
    public class GenericCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raised while the command checks whether it can run, for controls that show a state.
        /// </summary>
        public event EventHandler CheckVisualContent;

        public delegate void IsChoiceCheckedHandler(GenericCommand sender, bool isChecked);
        public event IsChoiceCheckedHandler IsChoiceChecked;

        /// <summary>
        /// The command is a choice (a menu item with a check mark).
        /// </summary>
        public bool IsChoice { get; set; }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public virtual void Execute(object parameter)
        {
        }

        /// <summary>
        /// The choices of a command with a drop-down menu; null when it has none.
        /// </summary>
        public virtual List<GenericMenuChoice> GetMenuChoiceCollection(object parameter)
        {
            return null;
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnCheckVisualContent()
        {
            CheckVisualContent?.Invoke(this, EventArgs.Empty);
        }

        protected void OnIsChoiceChecked(bool isChecked)
        {
            IsChoiceChecked?.Invoke(this, isChecked);
        }

        public virtual void Destroy()
        {
            CanExecuteChanged = null;
            CheckVisualContent = null;
            IsChoiceChecked = null;
        }
    }

    /// <summary>
    /// One entry of a command's drop-down menu: its text and the object that runs it.
    /// </summary>
    public class GenericMenuChoice
    {
        public string Label { get; set; }
        public object ControlObject { get; set; }
    }
}
