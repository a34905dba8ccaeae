/*
 * Variant of the margin-line insertion-direction command that sets the inherited mDoAutoSave flag
 * to false and shows its base command's icon.
 */
namespace fmHyperDent.Commands
{
    public sealed class SetMarginLineInsertDirectionNoAutoSave : SetMarginLineInsertDirection
    {
        public SetMarginLineInsertDirectionNoAutoSave()
        {
            mDoAutoSave = false;
        }
        /// <summary>
        /// Returns the base command's icon name, so both variants look the same in menus.
        /// </summary>
        public static string GetIconName(fmInterfaceBase.Commands.CommandContext cc)
        {
            return ("SetMarginLineInsertDirection");
        }
    }
}
