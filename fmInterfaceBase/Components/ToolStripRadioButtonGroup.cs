using System.Collections.Generic;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Tool strip buttons of which exactly one is checked; a click checks the clicked one.
    /// </summary>
    public class ToolStripRadioButtonGroup : IGroupItem
    {
        public string Name { get; }

        public List<ToolStripButton> Buttons { get; } = new List<ToolStripButton>();

        public ToolStripRadioButtonGroup(string name)
        {
            Name = name;
        }

        public void Add(ToolStripButton button)
        {
            Buttons.Add(button);
            button.Click += (s, e) => Check((ToolStripButton)s);
        }

        /// <summary>
        /// Checks the button of the named command and unchecks the others.
        /// </summary>
        public void CheckItem(string commandName)
        {
            foreach (ToolStripButton button in Buttons)
            {
                if (button.Tag is CommandEntry entry && entry.CmdType.Name == commandName)
                {
                    Check(button);
                    return;
                }
            }
        }

        private void Check(ToolStripButton checkedButton)
        {
            foreach (ToolStripButton button in Buttons)
                button.Checked = button == checkedButton;
        }
    }
}
