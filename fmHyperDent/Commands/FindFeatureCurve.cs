using Sylenix.Dental;
using Sylenix.Utils;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Draws a feature curve on the selected part the way FindPrepLine draws a margin line; it
    /// succeeds when the part holds a new feature curve afterwards.
    /// </summary>
    public class FindFeatureCurve : FindPrepLine {
        private static LocString mLabel;

        public FindFeatureCurve() : base() {
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_FindFeatureCurve_Success", "Feature curve created.");
        }

        public static new LocString GetLabel(CommandContext cc) {
            if(mLabel == null)
                mLabel = new LocString("Command_FindFeatureCurve_Label", "Draw feature curve");
            return mLabel;
        }

        protected override int CountResults() {
            FeatureCurve[] curves = mPart?.Part?.GetFeatureCurves();
            return curves != null ? curves.Length : 0;
        }
    }
}
