using System;
using System.Collections.Generic;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Moves the selected parts along Z until their top touches the upper side of the blank, or
    /// their bottom the lower side, less the offset; the subclasses choose the side.
    /// </summary>
    public abstract class MovePartToBlankEdge : Command
    {
        private readonly double mOffset;

        protected abstract BlankSide Side { get; }

        protected MovePartToBlankEdge(double offset)
        {
            mOffset = offset;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.Scene != null && cc.IsAtLeastOneFreeObjectSelected<NestedPart>();
        }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                cc.Model?.GetUndoManager()?.StartTransaction();
                foreach (NestedPart part in cc.AtLeastOneFreeObjectSelected<NestedPart>())
                {
                    if (part == null || part.ZPositionUserLock)
                        continue;

                    BoundingBox3d partBox = cc.Scene.GetPresentation(part)?.BoundingBox;
                    BoundingBox3d blankBox = cc.Scene.GetPresentation(cc.GetBlankModelOfPart(part)?.GetBlank())?.BoundingBox;
                    if (partBox == null || blankBox == null)
                        continue;

                    double dz = Side == BlankSide.Top
                        ? blankBox.Maximum.Z - mOffset - partBox.Maximum.Z
                        : blankBox.Minimum.Z + mOffset - partBox.Minimum.Z;
                    part.NestingTransformation = Translation(0, 0, dz) * part.NestingTransformation;
                }
                cc.Model?.GetUndoManager()?.CommitTransaction();
            }
            catch (Exception ex)
            {
                cc.Model?.GetUndoManager()?.RollbackTransaction();
                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                FireCommandEnded();
                return false;
            }

            FireCommandEnded();
            return true;
        }

        /// <summary>
        /// The shift by (x, y, z): a frame at that point times the inverse of the same frame at
        /// the origin.
        /// </summary>
        private static Matrix3d Translation(double x, double y, double z)
        {
            Vector3d axis = new Vector3d(0, 0, 1);
            return Matrix3d.CreateFromVectorAndPoint(axis, new Point3d(x, y, z)) *
                Matrix3d.CreateFromVectorAndPoint(axis, new Point3d(0, 0, 0)).Inverse();
        }
    }
}
