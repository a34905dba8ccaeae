/*
 * Runs a bar-creation command for bars with a circular profile and tube ends. The constructor
 * configures a BarProcessing helper, and the command then hands its lifecycle to it: pre- and
 * post-execute, key strokes, disposal, detaching from the scene, switching control and setting the
 * part draw control. Execute only returns true, so the bar is created by the helper during
 * interaction, which the user message describes as clicking on a part.
 */
using System;

using Sylenix.System;
using Sylenix.Math;

using Sylenix.Database;
using Sylenix.Draw;
using Sylenix.Geometry;
using Sylenix.Graphics;
using Sylenix.IO;
using Sylenix.IF;

using fmInterfaceBase.Commands;
using Sylenix.IPC;

using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.WinForms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.VisualObjects;

using Sylenix.Dental;
using Sylenix.Dental.IF;
using Sylenix.Json;

namespace fmHyperDent.Commands
{
    public sealed class SetCircleBar : Command
    {
        private static Sylenix.Utils.LocString mLabel;

        /// <summary>
        /// The helper holds all bar state and logic; it is created in the constructor and used by
        /// every other member.
        /// </summary>
        private BarProcessing barProcessing_ = null;

        public SetCircleBar()
        {
            // The helper receives FireCommandEnded as a callback, so it can end this command
            // itself.
            barProcessing_ = new BarProcessing(FireCommandEnded, null, false, true);
            barProcessing_.ProfileType = BarProfileType.CIRCLE;
            barProcessing_.EndsType = BarEndsType.TUBE;
            // Adding a bar is permitted for the whole life of this command.
            barProcessing_.AddBarAllowed = true; // is ADD Bar allowed all the time

            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            mCanSelectionBeChanged = true;
            mShowObjectToolTipInformation = true;

            SetInformationMessages();
        }

        /// <summary>
        /// The finalizer passes false, so only the Dispose(false) path runs when no explicit
        /// Dispose call was made.
        /// </summary>
        ~SetCircleBar()
        {
            Dispose(false);
        }

        /// <summary>
        /// An explicit Dispose passes true and suppresses the finalizer, so disposal is not
        /// repeated from the finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            // The helper is disposed before the base class releases its own resources.
            barProcessing_.doDispose(disposing);

            base.Dispose(disposing);
        }

        public void DetachFromScene()
        {
            barProcessing_.doDetachFromScene();
        }

        public void SwitchControl()
        {
            barProcessing_.doSwitchControl();
        }

        public void SetPartDrawControl(Sylenix.Dental.PartDrawControl partDrawControl)
        {
            barProcessing_.doSetPartDrawControl(partDrawControl);
        }

        private void SetInformationMessages()
        {
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SetBar_MainMessage", "Click on part to create bar at this position.");
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_Bar_Set", "Set bar");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return (cc != null);
        }

        // init
        public override bool PreExecute(CommandContext cc)
        {
            // The context is stored, and the helper's result decides whether the command starts at
            // all.
            mCc = cc;

            return barProcessing_.onPreExecute(cc);
        }

        public override void PostExecute(CommandContext cc)
        {
            barProcessing_.onPostExecute(cc);
        }

        // do it!
        public override bool Execute(CommandContext cc)
        {
            // Returns true without doing anything; the helper creates the bar.
            return true;
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Key handling and its result come entirely from the helper.
            return barProcessing_.onKeyStroke(key, modifiers);
        }
    }
}
