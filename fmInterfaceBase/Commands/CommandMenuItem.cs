namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// A context menu entry that a running command offers (see Command.GetContextMenuEntries).
    /// </summary>
    public class CommandMenuItem
    {
        public delegate void MenuItemExecuteHandler(object sender);

        public event MenuItemExecuteHandler MenuItemExecute;

        public string Label { get; set; } = string.Empty;
        public string ImageName { get; set; } = string.Empty;
        public bool CheckOnClick { get; set; }
        public bool Checked { get; set; }
        public bool Enabled { get; set; } = true;
        public object ItemTag { get; set; }

        /// <summary>
        /// Runs the entry: toggles the check mark where it checks on click, then calls the handlers.
        /// </summary>
        public void Execute()
        {
            if (CheckOnClick)
                Checked = !Checked;
            MenuItemExecute?.Invoke(this);
        }
    }
}
