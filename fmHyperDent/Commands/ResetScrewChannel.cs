/*
 * Resets a manipulated screw channel to its unmodified state. The command is offered only when
 * exactly one free screw channel is selected and its owning part reports it as manipulated. The
 * owning part is looked up in the Model first, then in the BlankModel. Execute repeats that
 * lookup, resets the channel, drops the presentation's recordings, repaints and ends the command.
 * PostExecute invalidates the scene and autosaves the part that Execute stored.
 */
using System;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    public sealed class ResetScrewChannel : Command
    {
        /// <summary>
        /// Set by Execute just before the reset. It stays null when the lookup fails, which makes
        /// PostExecute skip the autosave.
        /// </summary>
        private NestedPart mPart = null;
        private static LocString mLabel;

        /// <summary>
        /// Creates the localized label on first call and shares it through a static field.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(@"Command_ResetScrewChannel_Label", @"Reset screw channel");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            ScrewChannel scrChannel =
                cc.ExactlyOneFreeObjectSelected<ScrewChannel>();

            if (scrChannel == null)
                return false;

            NestedPart nPart = cc.Model?.FindPartOf(scrChannel);
            if (nPart == null)
                nPart = cc.BlankModel?.FindPartOf(scrChannel);

            if (nPart == null)
                return false;

            return nPart.IsScrewChannelManipulated(scrChannel);
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }

        /// <summary>
        /// An exception is shown in a message box, and the command still ends and returns true. If
        /// the reset itself throws, mPart is already set, so PostExecute still autosaves that part.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                ScrewChannel scrChannel =
                    cc.ExactlyOneFreeObjectSelected<ScrewChannel>();

                if (scrChannel == null)
                    return false;

                NestedPart nPart = cc.Model?.FindPartOf(scrChannel);
                if (nPart == null)
                    nPart = cc.BlankModel?.FindPartOf(scrChannel);

                if (nPart == null)
                    return false;

                mPart = nPart;
                nPart.ResetScrewChannel(scrChannel);

                Presentation pres = cc.Scene.GetPresentation(scrChannel);
                if (pres != null)
                {
                    // Only a ScrewChannelPresentation holds recordings. They are released so the
                    // repaint shows the reset channel.
                    ScrewChannelPresentation scrPres = pres as ScrewChannelPresentation;
                    if (scrPres != null)
                        scrPres.ReleaseRecordings();
                }

                cc.Scene.raise_ScenePaint();

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;

                // Tell startup system that we finished the command
                FireCommandEnded();

                return true;
            }
            catch (Exception e)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(
                    e.Message,
                    title.GetString(),
                    InfoBox.InformationBoxButtons.OK,
                    InfoBox.InformationBoxIcon.Error);
            }

            // Tell startup system that we finished the command
            FireCommandEnded();

            return true;
        }

        /// <summary>
        /// Runs after Execute: it invalidates the scene when one exists and autosaves the
        /// remembered part, if any.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            if (cc != null)
            {
                if (cc.Scene != null)
                {
                    cc.Scene.raise_SceneInvalid();
                }
            }
            DoAutoSave(mPart);
        }
        private void DoAutoSave(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null)
                return;
            PartSaver part = new PartSaver(nPart);
            part.DoAutosave();
        }
    }
}
