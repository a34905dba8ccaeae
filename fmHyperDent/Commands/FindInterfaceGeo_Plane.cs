/*
 * Handles clicks for plane boundary detection on the selected screw channel. With no channel
 * selected, the click goes to the base detection. Otherwise the draw control, created on first use
 * and removed in PostExecute, receives the click. The new boundary is found by comparing the
 * channel's boundary list before and after. A detected boundary gets the command's Category and
 * becomes CurrentDrawnPlaneBoundary. Navigation moves through the channel's boundaries as
 * CurrentSelectedPlaneBoundary. Both paths raise PlaneBoundarySelectionChangedEvent.
 */
using System;
using System.Collections.Generic;

using Sylenix.Dental;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Plane boundary detection on the selected screw channel: a click hands the position to the
    /// kernel's boundary drawing; a boundary the channel did not hold before is the drawn one.
    /// Without a selected channel the click detects a channel first.
    /// </summary>
    public class FindInterfaceGeo_Plane : FindInterfaceGeo {
        public delegate void PlaneBoundarySelectionChangedEventHandler(MillBoundary millBoundary);
        public event PlaneBoundarySelectionChangedEventHandler PlaneBoundarySelectionChangedEvent;

        private MillBoundaryDrawControl mBoundaryDrawControl;

        public FindInterfaceGeo_Plane(NestedPart part, ScrewChannel screwChannel,
                                      bool detectScrewChannels, bool allowPlaneDetection, bool detectCylinders,
                                      int category, int angleTolerance, double minCylinderLength)
            : base(part, screwChannel, ScrewChannelType.ImplantInterface) {
            // Only the category, the angle tolerance and the shortest cylinder length are kept.
            // Category is written onto every boundary this command detects.
            Category = category;
            FindScrewChannelAngleTolerance = angleTolerance;
            MinCylinderLength = minCylinderLength;
        }

        public int Category { get; set; }
        public int FindScrewChannelAngleTolerance { get; set; }
        public double MinCylinderLength { get; set; }

        /// <summary>
        /// DetectAt sets the drawn boundary and clears the selected one; navigation does the
        /// reverse. So at most one of the two is set at a time.
        /// </summary>
        public MillBoundary CurrentDrawnPlaneBoundary { get; private set; }
        public MillBoundary CurrentSelectedPlaneBoundary { get; private set; }

        protected override bool DetectAt(uint x, uint y) {
            if(mSelectedScrewChannel == null)
                return base.DetectAt(x, y);
            if(mBoundaryDrawControl == null) {
                mBoundaryDrawControl = new MillBoundaryDrawControl();
                mBoundaryDrawControl.AttachToScene();
            }
            // The list is copied before AddPoint so that the boundary the kernel adds can be told
            // apart. A null list counts as empty.
            List<MillBoundary> before = new List<MillBoundary>(mSelectedScrewChannel.GetAllPlaneBoundaries() ?? new MillBoundary[0]);
            mBoundaryDrawControl.AddPoint(x, y, SelSize);
            MillBoundary found = null;
            // If several boundaries are new, the last one wins. If none is new, DetectAt returns
            // false and both properties stay as they were.
            foreach(MillBoundary mb in mSelectedScrewChannel.GetAllPlaneBoundaries() ?? new MillBoundary[0]) {
                if(mb != null && !before.Contains(mb))
                    found = mb;
            }
            if(found == null)
                return false;
            found.Category = Category;
            CurrentDrawnPlaneBoundary = found;
            CurrentSelectedPlaneBoundary = null;
            PlaneBoundarySelectionChangedEvent?.Invoke(found);
            return true;
        }

        /// <summary>
        /// Steps to the next (or previous) plane boundary of the selected channel, wrapping around.
        /// </summary>
        public void NavigatePlaneBoundarySelection(bool forward) {
            MillBoundary[] boundaries = mSelectedScrewChannel?.GetAllPlaneBoundaries();
            if(boundaries == null || boundaries.Length == 0)
                return;
            // Navigation starts from whichever boundary is current, the selected one first. With 3
            // boundaries and the drawn one at index 2, forward gives (2 + 1) % 3 = 0.
            MillBoundary current = CurrentSelectedPlaneBoundary ?? CurrentDrawnPlaneBoundary;
            int index = current != null ? Array.IndexOf(boundaries, current) : -1;
            if(index < 0)
                index = forward ? 0 : boundaries.Length - 1;
            else
                index = (index + (forward ? 1 : boundaries.Length - 1)) % boundaries.Length;
            // A boundary reached by navigation always becomes the selected one, never the drawn
            // one.
            CurrentDrawnPlaneBoundary = null;
            CurrentSelectedPlaneBoundary = boundaries[index];
            PlaneBoundarySelectionChangedEvent?.Invoke(CurrentSelectedPlaneBoundary);
        }

        public override void PostExecute(fmInterfaceBase.Commands.CommandContext cc) {
            // The draw control is taken down before the base cleanup and set to null, so a new one
            // is built if detection runs again.
            if(mBoundaryDrawControl != null) {
                mBoundaryDrawControl.DetachFromScene();
                mBoundaryDrawControl.Dispose();
                mBoundaryDrawControl = null;
            }
            base.PostExecute(cc);
        }
    }
}
