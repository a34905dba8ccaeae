using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Command that sets the selected prep line to coping, offered only when feature detection is
    /// allowed.
    /// </summary>
    public class SetPreplineTypeCoping : SetPreplineType
    {
        #region attributes ---------------------------------------------------------------------------
        private static LocString mLabel = null;
        #endregion

        #region constructors -------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public SetPreplineTypeCoping()
        {
            // The type this command applies; the base class reads mSetType when it runs.
            mSetType = Sylenix.Dental.PrepLineType.Coping;
        }
        #endregion

        #region properties ---------------------------------------------------------------------------
        public override string GetCommandIdentifier()
        {
            return "PrepTypeCoping";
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
                mLabel = new LocString("Dental_cap_single",
                    "Coping");
            }
            return mLabel;
        }
        /// <summary>
        /// Returns the name of the icon to display.
        /// </summary>
        public static string GetIconName(CommandContext cc)
        {
            return "prep_cap";
        }
        /// <summary>
        /// Checks whether the selected commands target has the wanted prepline type.
        /// </summary>
        public static bool IsCommandGoalActive(CommandContext cc)
        {
            // True when the selected target already has the coping type, which CanBeExecuted
            // accepts before checking the part type.
            return IsCurrentType(cc,Sylenix.Dental.PrepLineType.Coping);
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
            // This variant and SetPreplineTypeCopingNoFeatureDetect use opposite checks of this
            // flag, so exactly one of them can be enabled at a time.
            if (!IsFeatureDetectionAllowed)
                return false;

            if (!SetPreplineType.CanBeExecuted(cc))
                return false;

            // A line already marked as coping stays enabled even if its part type is not in the
            // allowed list.
            if (IsCommandGoalActive(cc))
                return true;

            // Needs exactly one selected prep line; none or several selections return null and
            // disable the command.
            Sylenix.Dental.PrepLine pLine = cc.ExactlyOneFreeObjectSelected<Sylenix.Dental.PrepLine>();
            if (pLine == null)
                return false;

            return IsPreplineTypeValid(pLine.Part);            
        }

        /// <summary>
        /// Lists the part base types on which a coping prep line is allowed; a null part or a part
        /// without a type gives false.
        /// </summary>
        public static bool IsPreplineTypeValid(Part part)
        {
            IPartType partType = part?.Type;
            if (partType == null)
                return false;

            // The outer parentheses close after VeneerBridge, but because every term is joined
            // with OR the grouping does not change the result; ThimbleBridge is allowed like the
            // others.
            if ((partType.IsFromBaseType(PartType.Coping()) ||
                  partType.IsFromBaseType(PartType.CopingBridge()) ||
                  partType.IsFromBaseType(PartType.CopingFine()) ||
                  partType.IsFromBaseType(PartType.Crown()) ||
                  partType.IsFromBaseType(PartType.CrownBridge()) ||
                  partType.IsFromBaseType(PartType.OnlayBridge()) ||
                  partType.IsFromBaseType(PartType.OnlayCrownBridge()) ||
                  partType.IsFromBaseType(PartType.AbutmentBridge()) ||
                  partType.IsFromBaseType(PartType.AbutmentCrownBridge()) ||
                  partType.IsFromBaseType(PartType.Telescope()) ||
                  partType.IsFromBaseType(PartType.Overpress()) ||
                  partType.IsFromBaseType(PartType.Model()) ||
                  partType.IsFromBaseType(PartType.ModelStump()) ||
                  partType.IsFromBaseType(PartType.Bitesplint()) ||
                  partType.IsFromBaseType(PartType.UpperDenture()) ||
                  partType.IsFromBaseType(PartType.LowerDenture()) ||
                  partType.IsFromBaseType(PartType.UpperPartial()) ||
                  partType.IsFromBaseType(PartType.LowerPartial()) ||
                  partType.IsFromBaseType(PartType.SecondaryTelescope()) ||
                  partType.IsFromBaseType(PartType.SecondaryTelescopeBridge()) ||
                  partType.IsFromBaseType(PartType.BitesplintTooth()) ||
                  partType.IsFromBaseType(PartType.ReducedAbutmentCrownBridge()) ||
                  partType.IsFromBaseType(PartType.VeneerBridge())) ||
                  partType.IsFromBaseType(PartType.ThimbleBridge()))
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
    public sealed class SetPreplineTypeCopingNoFeatureDetect : SetPreplineTypeCoping
    {
        #region constructors -------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public SetPreplineTypeCopingNoFeatureDetect()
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
            // Enabled only when feature detection is off, the opposite of the base class check.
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

            // Besides a valid part type, the line must currently be coping or onlay, so only
            // switching between those two types is offered.
            return (pLine.Type == Sylenix.Dental.PrepLineType.Coping || pLine.Type == Sylenix.Dental.PrepLineType.Onlay);
        }
        #endregion
    }
}
