/*
 * Command that reuses the margin-line view rotation of its base class, passing true to the base
 * constructor. It supplies its own localized lock, error and success texts and a cached menu
 * label.
 */
using fmInterfaceBase.Commands;
using velteZo;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Utils;
using fmInterfaceBase.Commands.Conditions;
using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Commands
{
    public sealed class SetViewToOppositeMarginLineInsertDirection : SetViewToMarginLineInsertDirection
    {
        private static LocString mLabel;

        public SetViewToOppositeMarginLineInsertDirection()
            : base(true)
        {
            // The message settings below override whatever the base constructor set, because they
            // run after it.
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToOppInsertDirection_ErrorMessage", "Could not rotate view to opposite insertion direction of preparation line.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetViewToOppInsertDirection_MainMessage", "View rotated to opposite insertion direction of preparation line.");
            // The result is reported as a pop-up rather than in any other message form.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.PopUp;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is created on first request and kept in a static field, so every instance
            // and call shares one LocString.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetViewToInsertDirOpp", "Rotate view to opposite insertion direction");
            }
            return mLabel;
        }
    }
}
