using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the occlusal insertion direction of the one selected part to the current view direction, the direction SetViewToPartSide looks along for the occlusal side.
    /// With mDoAutoSave the part is saved afterwards.
    /// </summary>
    public class SetPartOcclusalInsertDirection : ApplyViewDirection<NestedPart>
    {
        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SetOcclusalInsertDir", "Set occlusal insertion direction from view");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "SetPartOcclusalInsertDirection";
        }

        protected override void SetDirection(NestedPart selected, NestedPart np, Vector3d partDir)
        {
            np.Part.OcclusalInsertionDirection = partDir;
        }
    }
}
