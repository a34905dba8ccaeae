// Stand-in for the FolderSelect component (a folder picker built on the Vista file dialog),
// which no package registry serves. Only the members the project calls, over the WinForms
// FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace FolderSelect
{
    public class FolderSelectDialog
    {
        public string InitialDirectory { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The chosen folder.
        /// </summary>
        public string FileName { get; private set; } = string.Empty;

        /// <summary>
        /// Shows the picker over the window; true when a folder was chosen.
        /// </summary>
        public bool ShowDialog(IntPtr hWndOwner)
        {
            using (var dialog = new FolderBrowserDialog { Description = Title ?? string.Empty, SelectedPath = InitialDirectory ?? string.Empty })
            {
                Control owner = hWndOwner != IntPtr.Zero ? Control.FromHandle(hWndOwner) : null;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
