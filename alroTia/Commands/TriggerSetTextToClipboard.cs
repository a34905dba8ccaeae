/*
 * Repeatedly writes a fixed marker string to the clipboard for one minute, then returns success;
 * both static checks accept every context.
 */
using fmInterfaceBase.Commands;
using zalviNor.Utilities;
using System;
using landaRex;

namespace alroTia.Commands
{
    public class TriggerSetTextToClipboard : InstantCommand
    {
        public TriggerSetTextToClipboard()
        {
            mCanBeInterrupted = false;
        }
        public static bool CanAlwaysBeExecuted()
        {
            return true;
        }
        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }
        public override bool Execute(CommandContext cc)
        {
            DateTime now = DateTime.Now;
            DateTime starttime = now;
            // Each pass overwrites the clipboard again. The loop stops at the first check where
            // the elapsed wall-clock time is one minute or more, so a start at 0s ends just after
            // 60s.
            do
            {
                ClipboardUtil.SetTextToClipboard("TriggerSetTextToClipboard");
                now = DateTime.Now;
            }
            while (now - starttime < TimeSpan.FromMinutes(1));

            return true;
        }
    }
}
