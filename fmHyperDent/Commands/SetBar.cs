/*
 * Places bars on parts interactively by delegating every step to one BarProcessing instance
 * created in the constructor. Execute does nothing and returns true. PreExecute, PostExecute and
 * KeyStroke forward to the processor, which ends the command itself through the FireCommandEnded
 * delegate it receives. Bar dimensions and types are exposed as pass-through properties, and
 * disposal, detaching and control switching are forwarded too. While the command is active,
 * MoveBar and DeleteBar are added to the commands valid in context.
 */
using System;
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.GraphicsSupport;
using fmInterfaceBase.Presentation;
using Sylenix.Utils;

using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    #region Interface Command

    public sealed class SetBar : Command
    {
        static LocString mLabel = null;

        /// <summary>
        /// Holds all interaction state. Every forwarding member uses it, and Dispose(bool) releases
        /// it.
        /// </summary>
        BarProcessing barProcessing_ = null;

        // flags
        public SetBar()
            : base()
        {
            // The processor receives this command's FireCommandEnded so that it can finish the
            // command. AddBarAllowed is switched on right after construction, before any execution
            // starts.
            barProcessing_ = new BarProcessing(new FireCommandEndedHandler(this.FireCommandEnded), null, false, false);
            barProcessing_.AddBarAllowed = true;

            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            mCanSelectionBeChanged = true;
            mShowObjectToolTipInformation = true;

            SetInformationMessages();
        }

        /// <summary>
        /// Destruktor.
        /// </summary>
        ~SetBar() {
            Dispose(false);
        }


        /// <summary>
        /// Hides the base Dispose. It releases resources through Dispose(true) and suppresses the
        /// finalizer, which would otherwise call Dispose(false) later.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Passes the disposing flag to the processor before the base class disposes. A null
        /// processor is skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (barProcessing_ != null)
                barProcessing_.doDispose(disposing);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Befehl von der Szene lösen.
        /// Das ist notwendig, wenn der Befehl ersetzt werden soll, bevor er beendet wurde.
        /// </summary>
        public void DetachFromScene()
        {
            // Forwards to the processor; does nothing when there is no processor.
            if (barProcessing_ != null) barProcessing_.doDetachFromScene();
        }

        /// <summary>
        /// Geschützte Methoden als Public verfügbar machen.
        /// Die braucht das Design.
        /// </summary>
        public void SwitchControl()
        {
            if (barProcessing_ != null) barProcessing_.doSwitchControl();
        }

        public void SetPartDrawControl(PartDrawControl partDrawControl)
        {
            if (barProcessing_ != null) barProcessing_.doSetPartDrawControl(partDrawControl);
        }

        private void SetInformationMessages()
        {
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SetBar_MainMessage", "Click on part to create bar at this position.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_Bar_Set", "Set bar");
            }

            return mLabel;
        }

        /// <summary>
        /// Extends the base list so that MoveBar and DeleteBar remain valid while this command
        /// runs.
        /// </summary>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> typeList = base.GetValidCommandsInContext(cc);
            typeList.Add(typeof(MoveBar));
            typeList.Add(typeof(fmInterfaceBase.Commands.DeleteBar));
            return typeList;

        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            // Stores the context in the base field before the processor's pre-execution decides
            // whether the command starts.
            mCc = cc;

            return barProcessing_.onPreExecute(cc);
        }

        public override void PostExecute(CommandContext cc)
        {
            barProcessing_.onPostExecute(cc);
        }

        /// <summary>
        /// No work happens here. Bar creation is driven by the processor, which ends the command
        /// through the delegate.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            return true;
        }

        /// <summary>
        /// Key handling is fully delegated, and the processor's result is returned unchanged.
        /// </summary>
        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            return barProcessing_.onKeyStroke(key, modifiers);
        }
        #endregion

        /// <summary>
        /// These properties hold no state of their own. Reads and writes go straight to the
        /// processor, so a change affects the running command immediately.
        /// </summary>
        public double Radius
        {
            get { return barProcessing_.Radius; }
            set { barProcessing_.Radius = value; }
        }

        public double Width
        {
            get { return barProcessing_.Width; }
            set { barProcessing_.Width = value; }
        }

        public double Height
        {
            get { return barProcessing_.Height; }
            set { barProcessing_.Height = value; }
        }

        public double Angle
        {
            get { return barProcessing_.Angle; }
            set { barProcessing_.Angle = value; }
        }

        public double ConeHeight
        {
            get { return barProcessing_.ConeHeight; }
            set { barProcessing_.ConeHeight = value; }
        }

        public double IntrusionDistance
        {
            get { return barProcessing_.IntrusionDistance; }
            set { barProcessing_.IntrusionDistance = value; }
        }

        public BarProfileType ProfileType
        {
            get { return barProcessing_.ProfileType; }
            set { barProcessing_.ProfileType = value; }
        }

        public BarEndsType EndsType
        {
            get { return barProcessing_.EndsType; }
            set { barProcessing_.EndsType = value; }
        }
    }
}
