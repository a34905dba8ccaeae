using System.Windows.Input;

namespace zalviNor
{
    public partial class Globals
    {
        /// <summary>
        /// The command a button or menu item with the command name runs; null where the program
        /// has no such command.
        /// </summary>
        public virtual ICommand GetCommand(string commandName)
        {
            return null;
        }
    }
}
