using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Base of SetConnector and SetTraverse: keeps the values the set control gets, creates the
    /// control when the command starts and removes it at its end. Enter ends the command only
    /// when commandEndOnReturn is set; the selection may change while the command runs.
    /// </summary>
    public abstract class SetConnectorBase : MoveBase
    {
        private readonly bool mEndOnReturn;
        protected int mShapeType;
        protected double mWidth;
        protected double mDiameter;
        protected double mAngle;
        protected double mDistToPrep;
        protected double mMillingCutPercentage;
        protected double mMillingCutObjectDist;

        protected SetConnectorBase(bool commandEndOnReturn, int shapeType, double width, double diameter, double angle, double distToPrep, double millingCutPercentage, double millingCutObjectDist, string messageId, string message)
        {
            mEndOnReturn = commandEndOnReturn;
            mShapeType = shapeType;
            mWidth = width;
            mDiameter = diameter;
            mAngle = angle;
            mDistToPrep = distToPrep;
            mMillingCutPercentage = millingCutPercentage;
            mMillingCutObjectDist = millingCutObjectDist;
            mCanSelectionBeChanged = true;
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID(messageId, message);
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        /// <summary>
        /// The control has no angle of its own; the angle is kept for the connectors set next.
        /// </summary>
        public double Angle { set { mAngle = value; } }

        /// <summary>
        /// Creates the set control with the current values and attaches it to the scene.
        /// </summary>
        protected abstract void CreateControl();

        /// <summary>
        /// Detaches the set control from the scene and disposes it.
        /// </summary>
        protected abstract void RemoveControl();

        public override bool PreExecute(CommandContext cc)
        {
            if (cc?.Scene == null)
                return false;
            CreateControl();
            PushHandlers(cc);
            cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);
            PopHandlers(cc);
            RemoveControl();
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Enter && !mEndOnReturn)
                return true;
            return base.KeyStroke(key, modifiers);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
