using System.Collections.Generic;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves and rotates the parts in Parts with a move/rotation control in the scene. Subclasses
    /// build the control in PreExecute_OnePart; PostExecute takes down what InitMoveRotControl
    /// pushed.
    /// </summary>
    public class MovePart : MoveBase
    {
        private static LocString mLabel;

        /// <summary>
        /// The control shown on the part while the command runs.
        /// </summary>
        protected MoveRotationControl mMoveRotControl;

        /// <summary>
        /// True while the control key switches the control from moving to tilting.
        /// </summary>
        protected bool mControlHandled;

        /// <summary>
        /// The parts the command works on.
        /// </summary>
        public List<NestedPart> Parts { get; set; }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_Move", "Move part");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.IsAtLeastOneFreeObjectSelected<NestedPart>();
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            mCc = cc;
            if (Parts == null)
                Parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            InitMoveRotControl();
            return true;
        }

        /// <summary>
        /// Builds the control; subclasses also push their handlers here.
        /// </summary>
        protected virtual void InitMoveRotControl()
        {
            PreExecute_OnePart();
        }

        /// <summary>
        /// Creates mMoveRotControl for the part; the base has nothing to build.
        /// </summary>
        protected virtual void PreExecute_OnePart()
        {
        }

        /// <summary>
        /// Pops the handlers in reverse order of InitMoveRotControl, unhooks the selection and the
        /// command handler and removes the control from the scene.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            if (cc != null)
            {
                if (mKeyUpHandler != null) cc.NavigationStack.PopKeyUpHandler();
                mKeyUpHandler = null;
                if (mKeyDownHandler != null) cc.NavigationStack.PopKeyDownHandler();
                mKeyDownHandler = null;
                if (mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
                mMouseLMouseDownHandler = null;
                if (mMouseMoveHandler != null) cc.NavigationStack.PopMouseMoveHandler();
                mMouseMoveHandler = null;

                if (cc.Selection != null)
                    cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
            }

            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandRunningEvent -= new CommandHandler.CommandRunning(MovePart_CommandRunningEvent);
                CommandHandler.GetInstance().CommandIdleEvent -= new CommandHandler.CommandIdle(MovePart_CommandIdleEvent);
            }

            if (mMoveRotControl != null)
            {
                mMoveRotControl.DetachFromScene();
                mMoveRotControl.Dispose();
                mMoveRotControl = null;
            }
        }

        /// <summary>
        /// Another command starting ends this move.
        /// </summary>
        protected void MovePart_CommandRunningEvent(Command cmd)
        {
            if (cmd != null && cmd != this)
                FireCommandEnded();
        }

        /// <summary>
        /// Once the handler is idle the move has ended, so the events are no longer needed.
        /// </summary>
        protected void MovePart_CommandIdleEvent(Command cmd)
        {
            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandRunningEvent -= new CommandHandler.CommandRunning(MovePart_CommandRunningEvent);
                CommandHandler.GetInstance().CommandIdleEvent -= new CommandHandler.CommandIdle(MovePart_CommandIdleEvent);
            }
        }
    }
}
