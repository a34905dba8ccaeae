/*
 * Offers the "Tilt part in blank" panel as a command and lists the tilt, move, centering and
 * rotation commands as valid while it runs. It is enabled for a blank whose geometry exists and
 * has no valid implant position data, when at least one selected part allows tilting. If the
 * command was built with an existing OperationTiltPartPanel, Execute changes back to that panel;
 * otherwise it inserts a new one.
 */
using System.Collections.Generic;

using fmInterfaceBase.Commands;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationTiltPartPanel : ShowOperation
    {
        private static Sylenix.Utils.LocString mLabel;
        /// <summary>
        /// Stays null when the parameterless constructor is used, and Execute then inserts a new
        /// panel instead of returning to this one.
        /// </summary>
        private OperationTiltPartPanel mPanel = null;

        public ShowOperationTiltPartPanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
            this.mCanSelectionBeChanged = true;
        }

        /// <summary>
        /// Chains to the default constructor so the interrupt and selection flags are set as well
        /// before the panel is stored.
        /// </summary>
        public ShowOperationTiltPartPanel(OperationTiltPartPanel panel)
            : this()
        {
            mPanel = panel;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_TiltPart", "Tilt part in blank");
            }
            return mLabel;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> List = base.GetValidCommandsInContext(cc);
            List.Add(typeof(MinimizeHeight));
            List.Add(typeof(MinimizeInclination));
            List.Add(typeof(ResetTilting));
            List.Add(typeof(CenterPart));
            List.Add(typeof(MovePartToBlankTop));
            List.Add(typeof(MovePartToBlankBottom));
            List.Add(typeof(AxisRotationOptimization));
            List.Add(typeof(Rotate180));
            List.Add(typeof(MovePart));
            return List;
        }


        public static bool CanBeExecuted(CommandContext cc)
        {
            BlankModel blankModel = cc.GetBlankModelFromContext(true);
            Blank blank = (blankModel != null) ? blankModel.GetBlank() : null;
            if (blank == null)
                return false;
            BlankGeometry geom = blank?.Type?.Geom;

            // Valid implant position data disables tilting, and so does a blank type without
            // geometry.
            if ((geom == null) || (geom.ImplantPositionDataValid))
                return false;

            List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

            if (parts != null)
                foreach (NestedPart p in parts)
                {
                    if (p == null)
                        continue;

                    // The first non-null part with TiltAllowed is enough. A null list, or no such
                    // part, gives false.
                    if (p.TiltAllowed)
                        return true;
                }

            return false;
        }

        public override bool Execute(CommandContext cc)
        {
            if (mPanel != null)
            {
                // Reuses the stored panel instead of creating one, and passes the ChildToParent
                // hierarchy direction.
                this.ChangePanel(mPanel,true, OperPanelHierarchy.ChildToParent);
            }
            else
            {
                InsertPanel(new OperationTiltPartPanel(), false);
            }
          return true;
        }
    }
}
