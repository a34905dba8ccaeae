using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Tilts the selected part so that the height it needs in the blank is as small as the
    /// kernel's height optimisation makes it.
    /// </summary>
    public sealed class MinimizeHeight : MinimizePartTrafo
    {
        private static LocString mLabel;

        public MinimizeHeight() : base()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_MinimizeHeight_ErrorMessage", "Part height could not be minimized.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_MinimizeHeight_MainMessage", "Part height minimized.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_MinimizeHeight", "Minimize height");
            }
            return mLabel;
        }

        protected override bool Minimize()
        {
            return mPart.MinimizeRequiredHeight();
        }
    }
}
