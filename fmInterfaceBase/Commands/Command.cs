using System;
using System.Collections.Generic;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Base of every command. The CommandHandler runs PreExecute, then Execute; a command ends by
    /// calling FireCommandEnded (at once for an instant command, later for an interactive one that
    /// works through the mouse and key handlers), and the handler then runs PostExecute.
    /// </summary>
    public partial class Command : IDisposable
    {
        public delegate void CommandEndedHandler(Command which);

        /// <summary>
        /// Raised once, when the command ends.
        /// </summary>
        public event CommandEndedHandler CommandEnded;

        /// <summary>
        /// The command may run while another command runs, without ending it (view commands).
        /// </summary>
        protected bool mCanInterrupt = false;

        /// <summary>
        /// The command runs at once and leaves menus and tools enabled.
        /// </summary>
        protected bool mDirectExec = false;

        /// <summary>
        /// Another command may be started while this one runs.
        /// </summary>
        protected bool mCanBeInterrupted = true;

        /// <summary>
        /// When another command is started, this one is ended first.
        /// </summary>
        protected bool mCancelOnInterrupt = true;

        protected bool mHasBeenDisposed = false;

        protected CommandMessage commandMessage = new CommandMessage();

        /// <summary>
        /// The context the command runs in, kept by the commands that work through handlers.
        /// </summary>
        protected CommandContext mCc = null;

        /// <summary>
        /// The selection may change while the command runs without ending it.
        /// </summary>
        protected bool mCanSelectionBeChanged = false;

        /// <summary>
        /// Return ends the command as Escape does.
        /// </summary>
        protected bool mCommandEndOnReturn = true;

        /// <summary>
        /// While the command runs, the view shows the information of the object under the mouse.
        /// </summary>
        protected bool mShowObjectToolTipInformation = false;

        /// <summary>
        /// The worker of a command that computes in the background; null while none runs.
        /// </summary>
        protected CommandWorker Worker { get; set; }

        private bool mEnded = false;

        /// <summary>
        /// The command's information of the type; null when it has none (a command that carries
        /// one overrides this).
        /// </summary>
        public virtual CommandInfo FindInfo(CommandInfoType type)
        {
            return null;
        }

        /// <summary>
        /// Breaks the command off: it ends, and the command it interrupted is the current one again.
        /// </summary>
        public virtual void CancelCommand()
        {
            FireCommandEnded();
        }

        /// <summary>
        /// Shows the cursor in the model view of the command's context.
        /// </summary>
        protected void SetCursor(Cursors cursor)
        {
            (mCc ?? Globals.GetCommandContext())?.ModelView?.SetCursor(cursor);
        }

        protected void SetCursor(Cursors cursor, MouseEventArgs e)
        {
            SetCursor(cursor);
        }

        /// <summary>
        /// Shows the command's information text in the status line.
        /// </summary>
        protected void InsertInformation(string infoText)
        {
            CommandContext.CommandInfoText.InsertInformation_NoStack(infoText);
        }

        public static void InsertInformationStatic(CommandContext cc, string infoText)
        {
            CommandContext.CommandInfoText.InsertInformation_NoStack(infoText);
        }

        public bool DirectExec => mDirectExec;
        public bool CanInterrupt => mCanInterrupt;
        public bool CanBeInterrupted => mCanBeInterrupted;
        public bool CancelOnInterrupt => mCancelOnInterrupt;
        public bool IsEnded => mEnded;

        public CommandMessage GetCommandMessage()
        {
            return commandMessage;
        }

        public virtual bool PreExecute(CommandContext cc)
        {
            return true;
        }

        public virtual bool Execute(CommandContext cc)
        {
            return true;
        }

        public virtual void PostExecute(CommandContext cc)
        {
        }

        /// <summary>
        /// Ends the command; only the first call raises CommandEnded.
        /// </summary>
        public void FireCommandEnded()
        {
            if (mEnded)
                return;
            mEnded = true;
            CommandEnded?.Invoke(this);
        }

        /// <summary>
        /// The name the command is found by (see CommandEntryBuilder.FindCommandEntry).
        /// </summary>
        public virtual string GetCommandIdentifier()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Commands that may run while this one runs.
        /// </summary>
        public virtual List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            return new List<Type>();
        }

        /// <summary>
        /// Commands that may not run while this one runs.
        /// </summary>
        public virtual List<Type> GetInvalidCommandsInContext(CommandContext cc)
        {
            return new List<Type>();
        }

        /// <summary>
        /// Entries the command adds to the context menu while it runs; null for none.
        /// </summary>
        public virtual List<CommandMenuItem> GetContextMenuEntries()
        {
            return null;
        }

        #region keys and mouse

        /// <summary>
        /// Escape ends the command. Returns true when the key was used.
        /// </summary>
        public virtual bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Escape || (mCommandEndOnReturn && key == Keys.Return))
            {
                FireCommandEnded();
                return true;
            }
            return false;
        }

        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
            if (e != null && KeyStroke(e.Key, e.Modifiers))
                e.Handled = true;
        }

        public virtual void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public virtual void MouseMove(object sender, MouseEventArgs e)
        {
        }

        public virtual void MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void LMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void LMouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            mHasBeenDisposed = true;
        }
    }
}
