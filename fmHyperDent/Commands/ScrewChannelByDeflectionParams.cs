/*
 * Applies deflection-height parameters to a single selected screw channel. CanBeExecuted and
 * PreExecute require exactly one free ScrewChannel in the selection. Execute looks it up again,
 * finds the part that owns it, and lets that part rework the channel. It then releases the
 * presentation's recordings instead of recalculating, and repaints the scene. Exceptions are shown
 * in an error box, after which the command-ended event fires just as on success.
 */
using System;
using fmInterfaceBase.Commands;
using Sylenix.Utils;

using Sylenix.Dental;
using Sylenix.Graphics;
using InfoBox;

namespace fmHyperDent.Commands
{
    public sealed class ScrewChannelByDeflectionParams : Command
	{
        #region Interface Command
        /// <summary>
        /// Created on the first GetLabel call and reused afterwards.
        /// </summary>
        static LocString mLabel = null;

		public static LocString	GetLabel( CommandContext cc )
		{
            if (mLabel == null)
            {
                mLabel = new LocString("Command_ScrewChannelByDeflectionParams_Label", "create screw channel by deflection heights");
            }
            
			return mLabel;
		}

		/// <summary>
		/// True only when the selection holds exactly one free ScrewChannel. cc must not be null,
		/// since it is used directly.
		/// </summary>
		public static bool CanBeExecuted( CommandContext cc )
		{
			ScrewChannel	sChannel	= cc.ExactlyOneFreeObjectSelected<ScrewChannel>();

			if ( sChannel != null )
			{
				return true;
			}
			return false;
		}

		public override bool PreExecute( CommandContext cc )
		{
			if ( !CanBeExecuted( cc ) )
				return false;
			return true;
		}

		public override void PostExecute( CommandContext cc )
		{
		}
        NestedPart mPart = null;

        /// <summary>
        /// Returns false without firing the command-ended event when the channel or its owning part
        /// is missing. Otherwise returns true, also after an exception has been shown.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                ScrewChannel ScrewChannel = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
                if (ScrewChannel == null)
                {
                    return false;
                }

                NestedPart nestedPart = cc.Model.FindPartOf(ScrewChannel);
                if (nestedPart == null)
                {
                    return false;
                }
                mPart = nestedPart;

                // The owning part applies the change to the channel.
                nestedPart.ScrewChannelByDeflectionParams(ScrewChannel);                
                
                // do not recalculate: accept current deepening
                Presentation pres = cc.Scene.GetPresentation(ScrewChannel);
                if (pres != null)
                {
                    // Only a ScrewChannelPresentation has recordings to release. A missing
                    // presentation, or one of another type, is left as it is.
                    ScrewChannelPresentation sScrewChannelPresentation = pres as ScrewChannelPresentation;
                    if (sScrewChannelPresentation != null)
                    {
                        sScrewChannelPresentation.ReleaseRecordings();
                    }
                }

                // Repaints the scene so the changed channel is shown at once.
                cc.Scene.raise_ScenePaint();

                commandMessage.MessageType = global::fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.Success;
                FireCommandEnded();
                return true;
            }
            catch (Exception ex)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                global::fmInterfaceBase.Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);

            }

            FireCommandEnded();
            return true;
        }

        private void DoAutoSave(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null) return;
            PartSaver partSaver = new PartSaver(nPart);
            partSaver.DoAutosave();
        }
		#endregion Interface Command
	}
}
