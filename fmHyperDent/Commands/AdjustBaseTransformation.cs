using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the base transformation of the one selected part so that the current view direction becomes its standard occlusal direction -Z.
    /// With mDoAutoSave the part is saved afterwards.
    /// </summary>
    public class AdjustBaseTransformation : ApplyViewDirection<NestedPart>
    {
        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_AdjustBaseTransformation", "Adjust part orientation to view");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "AdjustBaseTransformation";
        }

        protected override void SetDirection(NestedPart selected, NestedPart np, Vector3d partDir)
        {
            // The frame whose z axis is the reverse view direction, inverted, maps the view
            // direction onto -Z.
            np.Part.BaseTransformation = Matrix3d.CreateFromVectorAndPoint(partDir * -1.0, new Point3d(0, 0, 0)).Inverse();
        }
    }
}
