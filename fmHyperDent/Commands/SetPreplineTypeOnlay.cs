using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Command that sets the selected prep line to inlay/onlay, offered only when feature detection
    /// is allowed.
    /// </summary>
    public class SetPreplineTypeOnlay : SetPreplineType
    {
        #region attributes ---------------------------------------------------------------------------
        private static LocString mLabel = null;
        #endregion

        #region constructors -------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public SetPreplineTypeOnlay()
        {
            // The type this command applies; the base class reads mSetType when it runs.
            mSetType = Sylenix.Dental.PrepLineType.Onlay;
        }
        #endregion

        #region properties ---------------------------------------------------------------------------
        public override string GetCommandIdentifier()
        {
            return "PrepTypeOnlay";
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
                mLabel = new LocString("Dental_onlay_single",
                    "Inlay/Onlay");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns the name of the icon to display.
        /// </summary>
        public static string GetIconName(CommandContext cc)
        {
            return "prep_onlay";
        }

        /// <summary>
        /// Checks whether the selected commands target has the wanted prepline type.
        /// </summary>
        public static bool IsCommandGoalActive(CommandContext cc)
        {
            // True when the selected target already has the onlay type.
            return IsCurrentType(cc, Sylenix.Dental.PrepLineType.Onlay);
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
            // This variant and SetPreplineTypeOnlayNoFeatureDetect use opposite checks of this
            // flag, so only one of them is enabled for a given setting.
            if (!IsFeatureDetectionAllowed)
                return false;

            if (!SetPreplineType.CanBeExecuted(cc))
                return false;

            // A line already marked as onlay stays enabled without the part type check below.
            if (IsCommandGoalActive(cc))
                return true;

            // Needs exactly one selected prep line; otherwise the command is disabled.
            Sylenix.Dental.PrepLine pLine = cc.ExactlyOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
            if (pLine == null)
                return false;

            return IsPreplineTypeValid(pLine.Part);
        }

        /// <summary>
        /// Lists the part base types on which an onlay prep line is allowed; a null part or type
        /// gives false. This list differs from the coping list, for example Veneer is allowed here
        /// but plain Crown is not.
        /// </summary>
        public static bool IsPreplineTypeValid(Part part)
        {
            IPartType partType = part?.Type;
            if (partType == null)
                return false;

            // Every term is joined with OR, so the early closing parenthesis before
            // SecondaryTelescopeBridge does not change the result.
            if ((partType.IsFromBaseType(PartType.Onlay()) ||
                  partType.IsFromBaseType(PartType.OnlayBridge()) ||
                  partType.IsFromBaseType(PartType.OnlayCrown()) ||
                  partType.IsFromBaseType(PartType.OnlayCrownBridge()) ||
                  partType.IsFromBaseType(PartType.CopingBridge()) ||
                  partType.IsFromBaseType(PartType.CrownBridge()) ||
                  partType.IsFromBaseType(PartType.AbutmentBridge()) ||
                  partType.IsFromBaseType(PartType.AbutmentCrownBridge()) ||
                  partType.IsFromBaseType(PartType.Overpress()) ||
                  partType.IsFromBaseType(PartType.UpperDenture()) ||
                  partType.IsFromBaseType(PartType.LowerDenture()) ||
                  partType.IsFromBaseType(PartType.ReducedAbutmentCrownBridge()) ||
                  partType.IsFromBaseType(PartType.ThimbleBridge()) ||
                  partType.IsFromBaseType(PartType.LowerPartial()) ||
                  partType.IsFromBaseType(PartType.UpperPartial()) ||
                  partType.IsFromBaseType(PartType.Veneer()) ||
                  partType.IsFromBaseType(PartType.VeneerBridge())) ||
                    partType.IsFromBaseType(PartType.SecondaryTelescopeBridge()))
            {
                return true;
            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Sets the type of the prepline.
    /// </summary>
    public sealed class SetPreplineTypeOnlayNoFeatureDetect : SetPreplineTypeOnlay
    {
        #region constructors -------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public SetPreplineTypeOnlayNoFeatureDetect()
        {

        }
        #endregion

        #region static methods -----------------------------------------------------------------------
        /// <summary>
        /// Returns true, if the command can be executed in the current context.
        /// This method is static because there should be certainly no dependency on
        /// member variables for this method.
        /// </summary>
        /// <param name="cc">The command context.</param>
        /// <returns>True, if the command is executable; otherwise, false.</returns>
        public new static bool CanBeExecuted(CommandContext cc)
        {
            // Enabled only when feature detection is off.
            if (IsFeatureDetectionAllowed)
                return false;

            if (!SetPreplineType.CanBeExecuted(cc))
                return false;

            if (IsCommandGoalActive(cc))
                return true;

            Sylenix.Dental.PrepLine pLine = cc.ExactlyOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
            if (pLine == null)
                return false;

            if (!IsPreplineTypeValid(pLine.Part))
                return false;

            // The line must currently be coping or onlay, so this command only switches between
            // those two types.
            return (pLine.Type == Sylenix.Dental.PrepLineType.Coping || pLine.Type == Sylenix.Dental.PrepLineType.Onlay);
        }
        #endregion
    }
}
