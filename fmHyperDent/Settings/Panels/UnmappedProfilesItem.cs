using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Settings.Panels;
using System.Drawing;
using System.Windows.Forms;

namespace fmHyperDent.Settings.Panels {
    /// <summary>
    /// Tree item grouping profile variants whose base template is missing.
    /// </summary>
    public sealed class UnmappedProfilesItem : GenericSettingsBasePanel.ProfileItem {
        /// <summary>
        /// Passes null for the first and last base arguments; the label comes from the translation
        /// key, using the English fallback text when the key has no entry.
        /// </summary>
        public UnmappedProfilesItem() : base(null, MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_Unmapped", "Missing base template for these variants"), Color.Black, FontStyle.Regular, null) { } // do nothing
    }
}
