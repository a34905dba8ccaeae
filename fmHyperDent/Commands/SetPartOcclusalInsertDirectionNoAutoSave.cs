/*
 * Variant of the part occlusal insertion-direction command that sets the inherited mDoAutoSave
 * flag to false and reuses the base command's icon.
 */
namespace fmHyperDent.Commands
{
    public sealed class SetPartOcclusalInsertDirectionNoAutoSave : SetPartOcclusalInsertDirection
    {
        public SetPartOcclusalInsertDirectionNoAutoSave()
        {
            mDoAutoSave = false;
        }

        /// <summary>
        /// Returns the base command's icon name, so both variants share one icon.
        /// </summary>
        public static string GetIconName(fmInterfaceBase.Commands.CommandContext cc)
        {
            return ("SetPartOcclusalInsertDirection");
        }
    }
}
