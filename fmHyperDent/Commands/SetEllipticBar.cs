/*
 * Places elliptic bars using the same delegation pattern as SetBar. The processor is created with
 * its last flag set to true and preset to an elliptic profile with ends type Both. PreExecute,
 * PostExecute and KeyStroke forward to the processor, Execute returns true at once, and the
 * processor ends the command through the FireCommandEnded delegate. Unlike SetBar, this class
 * exposes no dimension properties and adds no valid commands.
 */
using System;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction.Base;
using Sylenix.Utils;

using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    class SetEllipticBar : Command
    {
        #region Interface Command
        static LocString mLabel = null;

        BarProcessing barProcessing_ = null;

        // flags
        public SetEllipticBar()
            : base()
        {
            // Profile and ends type are preset here; SetBar leaves both at the processor's
            // defaults.
            barProcessing_ = new BarProcessing(new FireCommandEndedHandler(this.FireCommandEnded), null, false, true);
            barProcessing_.ProfileType = BarProfileType.Elliptic;
            barProcessing_.EndsType = BarEndsType.Both;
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
        ~SetEllipticBar()
        {
            Dispose(false);
        }


        /// <summary>
        /// Hides the base Dispose. It runs Dispose(true) and suppresses the finalizer that would
        /// otherwise call Dispose(false).
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards disposal to the processor, then to the base class. The constructor always
        /// creates the processor before this can run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            barProcessing_.doDispose(disposing);
            base.Dispose(disposing);
        }



        protected void SetInformationMessages()
        {
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SetEllipticBar_MainMessage", "Click on part to create bar at this position.");
        }

        public static LocString GetLabel( CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_Bar_Elliptic_Set", "Set elliptic bar");
            }
            
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            // Stores the context before the processor's pre-execution decides whether the command
            // starts.
            mCc = cc;
            return barProcessing_.onPreExecute(cc);
        }

        public override void PostExecute(CommandContext cc)
        {
            barProcessing_.onPostExecute(cc);
        }

        /// <summary>
        /// No work happens here; the processor drives placement and ends the command itself.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            return true;
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            return barProcessing_.onKeyStroke(key, modifiers);
        }
        
        #endregion Interface Command
    }
}
