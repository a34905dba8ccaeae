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

        public delegate void MovePartModificationHandler(Command moveCmd);

        /// <summary>
        /// Raised when the parts update their dependents (connectors and the like) again.
        /// </summary>
        public event MovePartModificationHandler MovePartModificationUpdateDependents;

        /// <summary>
        /// Raised when a modification of the parts is applied.
        /// </summary>
        public event MovePartModificationHandler MovePartModificationApplied;

        public bool IsViewMainPlane => mMoveRotControl?.IsViewMainPlane ?? false;
        public bool IsViewXYPlane => mMoveRotControl?.IsViewXYPlane ?? false;
        public bool IsViewXZPlane => mMoveRotControl?.IsViewXZPlane ?? false;
        public bool IsViewYZPlane => mMoveRotControl?.IsViewYZPlane ?? false;

        /// <summary>
        /// Switches the dependent updates of the parts; switched on, the dependents follow the
        /// parts at once.
        /// </summary>
        public void SetUpdateDependents(bool update)
        {
            if (Parts != null)
            {
                foreach (NestedPart part in Parts)
                    part.UpdateDependents = update;
            }
            if (update)
                MovePartModificationUpdateDependents?.Invoke(this);
        }

        public void TriggerModificationApplied()
        {
            MovePartModificationApplied?.Invoke(this);
        }

        /// <summary>
        /// One step of the control by value (mm for moves, degrees for turns) in the view's
        /// direction, in one undo transaction.
        /// </summary>
        private void PerformModify(MoveRotationControl.HotOperationType op, MoveRotationControl.OperationDirection dir, double value)
        {
            if (mMoveRotControl == null)
                return;
            mCc?.Model?.GetUndoManager()?.StartTransaction();
            try
            {
                mMoveRotControl.PerformModify(op, dir, value);
                mCc?.Model?.GetUndoManager()?.CommitTransaction();
            }
            catch
            {
                mCc?.Model?.GetUndoManager()?.RollbackTransaction();
            }
        }

        public void TranslateUp(double offset) { PerformModify(MoveRotationControl.HotOperationType.XYMove, MoveRotationControl.OperationDirection.Up, offset); }
        public void TranslateDown(double offset) { PerformModify(MoveRotationControl.HotOperationType.XYMove, MoveRotationControl.OperationDirection.Down, offset); }
        public void TranslateLeft(double offset) { PerformModify(MoveRotationControl.HotOperationType.XYMove, MoveRotationControl.OperationDirection.Left, offset); }
        public void TranslateRight(double offset) { PerformModify(MoveRotationControl.HotOperationType.XYMove, MoveRotationControl.OperationDirection.Right, offset); }
        public void Rotate_CW(double angle) { PerformModify(MoveRotationControl.HotOperationType.ZRot, MoveRotationControl.OperationDirection.Right, angle); }
        public void Rotate_CCW(double angle) { PerformModify(MoveRotationControl.HotOperationType.ZRot, MoveRotationControl.OperationDirection.Left, angle); }
        public void TiltUp(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.Up, angle); }
        public void TiltDown(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.Down, angle); }
        public void TiltLeft(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.Left, angle); }
        public void TiltRight(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.Right, angle); }
        public void TiltUpLeft(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.UpLeft, angle); }
        public void TiltUpRight(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.UpRight, angle); }
        public void TiltDownLeft(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.DownLeft, angle); }
        public void TiltDownRight(double angle) { PerformModify(MoveRotationControl.HotOperationType.XYRot, MoveRotationControl.OperationDirection.DownRight, angle); }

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
