using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Object
{
    /// <summary>
    /// Sets the protection code of the given parts; an empty code removes the protection.
    /// </summary>
    public class SetCodeProtectionDialog : SingleValueDialog
    {
        private readonly List<NestedPart> mParts;
        private readonly TextBox mCode;

        public SetCodeProtectionDialog(List<NestedPart> parts)
        {
            mParts = parts ?? new List<NestedPart>();
            mCode = new TextBox();
            mCode.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The code shown is the parts' common code; parts with different codes show none.
            string common = null;
            foreach (NestedPart np in mParts)
            {
                string code = np != null && np.Part != null ? np.Part.CodeId() : string.Empty;
                common = common == null ? code : (common == code ? common : string.Empty);
            }
            mCode.Text = common ?? string.Empty;
            InitializeLayout(MultiLanguageUtil.TranslateStringID("Form_Dialog_PartCodeProtection", "Set code protection"),
                MultiLanguageUtil.TranslateStringID("Form_Dialog_PartCodeProtection_Code", "Code"), mCode, 320);
        }

        protected override void ApplyValue()
        {
            foreach (NestedPart np in mParts)
                if (np != null && np.Part != null)
                    np.Part.SetCodeId(mCode.Text.Trim());
        }
    }
}
