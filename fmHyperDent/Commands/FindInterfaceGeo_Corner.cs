/*
 * Handles clicks for corner detection on the selected screw channel. With no channel selected, the
 * click goes to the base detection. Once a channel is selected, the click goes to a draw control
 * that is created on first use and kept until PostExecute. The new corner is found by comparing
 * the channel's corner list before and after the click. Both DetectAt and NavigateCornerSelection
 * store the result in mSelectedCorner and raise CornerSelectionChangedEvent.
 */
using System;
using System.Collections.Generic;

using Sylenix.Dental;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Corner detection on the selected screw channel: a click hands the position to the kernel's
    /// corner drawing; a corner the channel did not hold before becomes the selected one. Without
    /// a selected channel the click detects a channel first.
    /// </summary>
    public class FindInterfaceGeo_Corner : FindInterfaceGeo {
        public delegate void CornerSelectionChangedEventHandler(ImplantInterfaceCorner corner);
        public event CornerSelectionChangedEventHandler CornerSelectionChangedEvent;

        private ImplantInterfaceCornerDrawControl mCornerDrawControl;
        private ImplantInterfaceCorner mSelectedCorner;

        public FindInterfaceGeo_Corner(NestedPart part, ScrewChannel screwChannel,
                                       bool detectScrewChannels, bool allowPlaneDetection, bool detectCylinders,
                                       int category, int angleTolerance, double minCylinderLength)
            : base(part, screwChannel, ScrewChannelType.ImplantInterface) {
        }

        protected override bool DetectAt(uint x, uint y) {
            if(mSelectedScrewChannel == null)
                return base.DetectAt(x, y);
            if(mCornerDrawControl == null) {
                mCornerDrawControl = new ImplantInterfaceCornerDrawControl();
                mCornerDrawControl.AttachToScene();
            }
            // The list is copied before AddPoint so that a corner the kernel adds can be told
            // apart from the old ones. A null list counts as empty.
            List<ImplantInterfaceCorner> before = new List<ImplantInterfaceCorner>(mSelectedScrewChannel.GetAllCorners() ?? new ImplantInterfaceCorner[0]);
            mCornerDrawControl.AddPoint(x, y, SelSize);
            ImplantInterfaceCorner found = null;
            // If several corners are new, the last one in the channel's order wins. A click that
            // adds no corner returns false and keeps the previous selection.
            foreach(ImplantInterfaceCorner corner in mSelectedScrewChannel.GetAllCorners() ?? new ImplantInterfaceCorner[0]) {
                if(corner != null && !before.Contains(corner))
                    found = corner;
            }
            if(found == null)
                return false;
            mSelectedCorner = found;
            CornerSelectionChangedEvent?.Invoke(found);
            return true;
        }

        /// <summary>
        /// Steps to the next (or previous) corner of the selected channel, wrapping around.
        /// </summary>
        public void NavigateCornerSelection(bool forward) {
            ImplantInterfaceCorner[] corners = mSelectedScrewChannel?.GetAllCorners();
            if(corners == null || corners.Length == 0)
                return;
            int index = mSelectedCorner != null ? Array.IndexOf(corners, mSelectedCorner) : -1;
            if(index < 0)
                index = forward ? 0 : corners.Length - 1;
            else
                index = (index + (forward ? 1 : corners.Length - 1)) % corners.Length;
            mSelectedCorner = corners[index];
            CornerSelectionChangedEvent?.Invoke(mSelectedCorner);
        }

        public override void PostExecute(fmInterfaceBase.Commands.CommandContext cc) {
            // The draw control is removed before the base cleanup and set to null, so a later
            // DetectAt builds a fresh one.
            if(mCornerDrawControl != null) {
                mCornerDrawControl.DetachFromScene();
                mCornerDrawControl.Dispose();
                mCornerDrawControl = null;
            }
            base.PostExecute(cc);
        }
    }
}
