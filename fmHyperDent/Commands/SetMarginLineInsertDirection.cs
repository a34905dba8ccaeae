using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the insertion direction of the one selected prep line to the current view: the view then looks against it, as SetViewToMarginLineInsertDirection turns it.
    /// With mDoAutoSave the part is saved afterwards.
    /// </summary>
    public class SetMarginLineInsertDirection : ApplyViewDirection<PrepLine>
    {
        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetInsertDir", "Set insertion direction from view");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "SetMarginLineInsertDirection";
        }

        protected override NestedPart FindPart(CommandContext cc, PrepLine selected)
        {
            return selected != null ? cc.Model?.FindPartOf(selected) : null;
        }

        protected override void SetDirection(PrepLine selected, NestedPart np, Vector3d partDir)
        {
            // The view looks against the insertion direction.
            selected.InsertionDirection = partDir * -1.0;
        }
    }
}
