using System;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Rotates the view to look along the insertion direction of the one selected prep line, or
    /// against it when opposite is set.
    /// </summary>
    public class SetViewToMarginLineInsertDirection : Command
    {
        private readonly bool mOpposite;

        public SetViewToMarginLineInsertDirection(bool opposite)
        {
            mOpposite = opposite;
        }

        public SetViewToMarginLineInsertDirection() : this(false)
        {
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<PrepLine>() != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            mCc = cc;
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            mCc = null;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                PrepLine prep = cc.ExactlyOneFreeObjectSelected<PrepLine>();
                NestedPart np = prep != null ? cc.Model?.FindPartOf(prep) : null;
                if (np == null || np.Part == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }

                // As in EditUndercuts: a zero direction falls back to the part's -Z, and the view
                // looks along the insertion direction, i.e. from its reverse.
                Vector3d dir = prep.InsertionDirection;
                if (dir.Length == 0.0)
                    dir = np.Part.BaseTransformation.Inverse() * new Vector3d(0.0, 0.0, -1.0);

                Vector3d viewerDir = np.PartToWorldTransformation * (mOpposite ? dir : dir * -1.0);
                SetViewToScrewChannelAxis.SetViewDirection((Scene)cc.Scene, viewerDir);
            }
            catch (Exception ex)
            {
                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                FireCommandEnded();
                return false;
            }

            FireCommandEnded();
            return true;
        }
    }
}
