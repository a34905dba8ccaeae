using System.Drawing;

using fmCalculationInfo;
using fmHyperDent.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent.Calculation
{
    /// <summary>
    /// The icons of the records of a finished calculation (calcinfo.xml), as the part list shows
    /// them for parts of the project.
    /// </summary>
    public static class CalculationUtilities
    {
        /// <summary>
        /// Locked, calculated or failed; null for no part.
        /// </summary>
        public static Image GetPartStatusIcon(PartCalcInfo part)
        {
            if (part == null)
                return null;
            if (part.SystemLocked)
                return Globals.imBmpProcessStatusSystemLocked;
            return part.CalcSuccess ? Globals.imBmpProcessStatusReady : Globals.imBmpProcessStatusProblems;
        }

        /// <summary>
        /// The icon of the part type named by the part's type ("identifier|text"); null when the
        /// type is not known.
        /// </summary>
        public static Image GetPartTypeIcon(PartCalcInfo part)
        {
            if (part == null || string.IsNullOrEmpty(part.LocStringType))
                return null;
            IPartType type = UserPartType.FromPartTypeString(part.LocStringType.Split('|')[0]);
            return type != null ? type.Icon : null;
        }

        public static Image GetToolTypeIcon(ToolCalcInfo tool)
        {
            return tool == null ? null : ImageOperations.GetToolIcon(tool.Type);
        }
    }
}
