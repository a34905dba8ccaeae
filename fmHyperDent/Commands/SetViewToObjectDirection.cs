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
    /// Rotates the view to look along the direction that GetViewerDirection takes from the one
    /// selected T and its part.
    /// </summary>
    public abstract class SetViewToObjectDirection<T> : Command
    {
        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<T>() != null;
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

        /// <summary>
        /// The part that holds the selected object; null stops the command with an error.
        /// </summary>
        protected abstract NestedPart FindPart(CommandContext cc, T selected);

        /// <summary>
        /// The direction in world coordinates the view is to look along.
        /// </summary>
        protected abstract Vector3d GetViewerDirection(T selected, NestedPart np);

        public override bool Execute(CommandContext cc)
        {
            try
            {
                T selected = cc.ExactlyOneFreeObjectSelected<T>();
                NestedPart np = selected != null ? FindPart(cc, selected) : null;
                if (np == null || np.Part == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }

                SetViewDirection(cc.Scene, GetViewerDirection(selected, np));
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
