/*
 * Configures screw channel detection from the panel's choices, which the constructor copies into
 * properties. OnScrewChannelFound writes the category and the angled-channel flag onto each
 * channel passed to it.
 */
using System.Collections.Generic;

using Sylenix.Dental;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Screw channel detection of the feature detection panel, with the panel's detection
    /// parameters (category, mesh roughness, shortest cylinder, angled channel without cavity
    /// cylinder).
    /// </summary>
    public class FindInterfaceGeo_ScrewChannel : FindInterfaceGeo {
        public FindInterfaceGeo_ScrewChannel(NestedPart part, ScrewChannel screwChannel, List<ScrewChannel> selectedScrewChannels,
                                             bool detectScrewChannels, bool allowPlaneDetection, bool detectCylinders,
                                             int category, int angleTolerance, double minCylinderLength, bool withoutCavityCylinder)
            : base(part, screwChannel, ScrewChannelType.ImplantInterface) {
            // The caller's list is copied, so later changes to it do not reach the command. With
            // null, the base's list is left as it is.
            if(selectedScrewChannels != null)
                mSelectedScrewChannels = new List<ScrewChannel>(selectedScrewChannels);
            DetectScrewChannels = detectScrewChannels;
            AllowPlaneDetection = allowPlaneDetection;
            DetectCylinders = detectCylinders;
            Category = category;
            FindScrewChannelAngleTolerance = angleTolerance;
            MinCylinderLength = minCylinderLength;
            ScrewChannelWithoutCavityCylinder = withoutCavityCylinder;
        }

        public bool DetectScrewChannels { get; set; }
        public bool AllowPlaneDetection { get; set; }
        public bool DetectCylinders { get; set; }
        public int Category { get; set; }
        public int FindScrewChannelAngleTolerance { get; set; }
        public double MinCylinderLength { get; set; }
        public bool ScrewChannelWithoutCavityCylinder { get; set; }

        /// <summary>
        /// Each channel gets the category and flag as they stand at that moment. Changing the
        /// properties affects only channels passed in later.
        /// </summary>
        protected override void OnScrewChannelFound(ScrewChannel screwChannel) {
            screwChannel.Category = Category;
            screwChannel.IsAngledScrewChannelWithoutCavityCylinder = ScrewChannelWithoutCavityCylinder;
        }
    }
}
