using System;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Rotates the view along the axis of the one selected screw channel: looking from the cavity
    /// side along the axis, or from the occlusal side against it.
    /// </summary>
    public class SetViewToScrewChannelAxis : Command
    {
        private readonly PartSide mPartSide;

        public SetViewToScrewChannelAxis(PartSide partSide)
        {
            mPartSide = partSide;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<ScrewChannel>() != null;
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
                ScrewChannel screwChannel = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
                NestedPart np = screwChannel != null ? cc.Model?.FindPartOf(screwChannel) : null;
                if (np == null || np.Part == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }

                Vector3d axis = screwChannel.MainAxis;
                if (axis.Length == 0)
                    axis = np.Part.BaseTransformation.Inverse() * new Vector3d(0, 0, 1);

                Vector3d viewerDir = np.PartToWorldTransformation * axis;
                if (mPartSide == PartSide.Occlusal)
                    viewerDir = viewerDir * -1.0;

                SetViewDirection((Scene)cc.Scene, viewerDir);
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

        /// <summary>
        /// Turns the view so that it looks along viewerDir; a direction on the Z axis uses the top
        /// or bottom view, which have a defined up vector.
        /// </summary>
        internal static void SetViewDirection(Scene scene, Vector3d viewerDir)
        {
            if (scene == null || viewerDir.Length == 0)
                return;

            Point3d pivot = GraphicViewUtilities.GetGraphicViewPivotPoint();
            if (viewerDir.X == 0 && viewerDir.Y == 0)
            {
                if (viewerDir.Z < 0)
                    scene.SetTopView(new Matrix3d(), pivot, new Vector3d(1, 0, 0));
                else
                    scene.SetBottomView(new Matrix3d(), pivot, new Vector3d(1, 0, 0));
            }
            else
            {
                scene.SetCustomViewDirection(viewerDir.X, viewerDir.Y, viewerDir.Z, pivot);
            }
        }
    }
}
