/*
 * Holds one shared routed command for copying a cell, with translated display text.
 */
using System.Windows.Input;
using zalviNor.Utilities;

namespace zalviNor.Controls.CustomControls
{
    public static class ListViewCommands
    {
        /// <summary>
        /// The empty gesture collection binds no keyboard shortcut.
        /// </summary>
        public static readonly RoutedUICommand CopyCell = new RoutedUICommand(MultiLanguageUtil.TranslateStringID("General_CopyClipboard", "Copy to clipboard"), "CopyCell", typeof(ListViewCommands), new InputGestureCollection());
    }
}
