using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the type of the pre-line to Abutmentbase.
    /// </summary>
    public sealed class SetPreplineTypeAbutmentbase : SetPreplineType
    {
        #region attributes ---------------------------------------------------------------------------
        /// <summary>
        /// Created once and shared by all instances.
        /// </summary>
        private static LocString mLabel = null;
        #endregion

        #region constructors -------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public SetPreplineTypeAbutmentbase()
        {
            // The type this command applies; the base class reads mSetType when it runs.
            mSetType = Sylenix.Dental.PrepLineType.AbutmentBase;
        }
        #endregion

        #region properties ---------------------------------------------------------------------------
        public override string GetCommandIdentifier()
        {
            return "PrepTypeAbutmentbase";
        }
        #endregion

        #region static methods -----------------------------------------------------------------------
        /// <summary>
        /// Returns the label for the toolbar icon.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Dental_Abutmentbase",
                    "Abutmentbase");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns the name of the icon to display.
        /// </summary>
        public static string GetIconName(CommandContext cc)
        {
            return "prep_abutmentbase";
        }

        /// <summary>
        /// Checks whether the selected commands target has the wanted prepline type.
        /// </summary>
        public static bool IsCommandGoalActive(CommandContext cc)
        {
            return IsCurrentType(cc,Sylenix.Dental.PrepLineType.AbutmentBase);
        }
        /// <summary>
        /// Returns true, if the command can be executed in the current context.
        /// This method is static because there should be certainly no dependency on
        /// member variables for this method.
        /// </summary>
        /// <param name="cc">The command context.</param>
        /// <returns>True, if the command is executable; otherwise, false.</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // Available only when feature detection is allowed; unlike coping and onlay, there is
            // no variant of this command for when it is off.
            if (!IsFeatureDetectionAllowed)
                return false;

            if (!SetPreplineType.CanBeExecuted(cc))
                return false;

            // A line already marked as abutment base stays enabled without the part type check
            // below.
            if (IsCommandGoalActive(cc))
                return true;

            Sylenix.Dental.PrepLine pLine = cc.ExactlyOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
            if (pLine == null)
                return false;

            return IsPreplineTypeValid(pLine.Part);
        }

        /// <summary>
        /// Only abutment-family part types accept an abutment base line; a null part or type gives
        /// false.
        /// </summary>
        public static bool IsPreplineTypeValid(Part part)
        {
            IPartType partType = part?.Type;
            if (partType == null)
                return false;

            if ((partType.IsFromBaseType(PartType.Abutment()) ||
                  partType.IsFromBaseType(PartType.AbutmentBridge()) ||
                  partType.IsFromBaseType(PartType.AbutmentCrown()) ||
                  partType.IsFromBaseType(PartType.AbutmentCrownBridge()) ||
                  partType.IsFromBaseType(PartType.ReducedAbutmentCrown())) ||
                    partType.IsFromBaseType(PartType.ReducedAbutmentCrownBridge()))
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
