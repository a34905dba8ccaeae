using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Rotates the view along the axis of the one selected screw channel: looking from the cavity
    /// side along the axis, or from the occlusal side against it.
    /// </summary>
    public class SetViewToScrewChannelAxis : SetViewToObjectDirection<ScrewChannel>
    {
        private readonly PartSide mPartSide;

        public SetViewToScrewChannelAxis(PartSide partSide)
        {
            mPartSide = partSide;
        }

        protected override NestedPart FindPart(CommandContext cc, ScrewChannel screwChannel)
        {
            return cc.Model?.FindPartOf(screwChannel);
        }

        protected override Vector3d GetViewerDirection(ScrewChannel screwChannel, NestedPart np)
        {
            Vector3d axis = screwChannel.MainAxis;
            if (axis.Length == 0)
                axis = np.Part.BaseTransformation.Inverse() * new Vector3d(0, 0, 1);

            Vector3d viewerDir = np.PartToWorldTransformation * axis;
            if (mPartSide == PartSide.Occlusal)
                viewerDir = viewerDir * -1.0;
            return viewerDir;
        }
    }
}
