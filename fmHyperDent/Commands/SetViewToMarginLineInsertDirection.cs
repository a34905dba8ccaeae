using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Rotates the view to look along the insertion direction of the one selected prep line, or
    /// against it when opposite is set.
    /// </summary>
    public class SetViewToMarginLineInsertDirection : SetViewToObjectDirection<PrepLine>
    {
        private readonly bool mOpposite;

        public SetViewToMarginLineInsertDirection(bool opposite)
        {
            mOpposite = opposite;
        }

        public SetViewToMarginLineInsertDirection() : this(false)
        {
        }

        protected override NestedPart FindPart(CommandContext cc, PrepLine prep)
        {
            return cc.Model?.FindPartOf(prep);
        }

        protected override Vector3d GetViewerDirection(PrepLine prep, NestedPart np)
        {
            // As in EditUndercuts: a zero direction falls back to the part's -Z, and the view
            // looks along the insertion direction, i.e. from its reverse.
            Vector3d dir = prep.InsertionDirection;
            if (dir.Length == 0.0)
                dir = np.Part.BaseTransformation.Inverse() * new Vector3d(0.0, 0.0, -1.0);

            return np.PartToWorldTransformation * (mOpposite ? dir : dir * -1.0);
        }
    }
}
