/*
 * Specializes the prep-line type command so it sets lines to Finish, with its own identifier,
 * label and icon. Its CanBeExecuted hides the base version and adds checks: the feature must be
 * allowed, and at least one prep line must be selected. Unless the first selected line is already
 * Finish, every selected line must also belong to a part whose type derives from one of a fixed
 * list of part types.
 */
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    // --------------------------------------------------------------------------
    // COPING
    // --------------------------------------------------------------------------
    public class SetPreplineTypeMultiCoping : SetPreplineTypeMulti
    {
        /// <summary>
        /// The base Execute writes this value into each selected line.
        /// </summary>
        public SetPreplineTypeMultiCoping()
            : base()
        {
            mSetType = PrepLineType.Finish;
        }
        /// <summary>
        /// Gives this variant an identifier that differs from the base "PrepType".
        /// </summary>
        public override string GetCommandIdentifier()
        {
            return "PrepTypeCoping";
        }

        #region Command - Label, status, etc.

        private static LocString mLabel;
        /// <summary>
        /// This static cache is separate from the base class's label, so each command keeps its own
        /// text.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if(mLabel is null)
            {
                mLabel = new LocString("Dental_cap_single", "Coping");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "prep_cap";
        }

        /// <summary>
        /// Returns true when the first selected line is already Finish, because IsCurrentType looks
        /// only at that line.
        /// </summary>
        public static bool IsCommandGoalActive(CommandContext cc)
        {
            return IsCurrentType(cc, PrepLineType.Finish);
        }
        public static bool CanBeExecuted(CommandContext cc)
        {
            if(!IsFeatureDetectionAllowed)
            {
                return false;
            }

            if(!SetPreplineTypeMulti.CanBeExecuted(cc))
            {
                return false;
            }

            // A selection whose first line is already Finish stays enabled without any part type
            // check.
            if(IsCommandGoalActive(cc))
            {
                return true;
            }
            // Null entries are skipped, and a null list gives false. A single line on a part of an
            // unlisted type disables the command.
            List<PrepLine> prep = cc.AtLeastOneFreeObjectSelected<PrepLine>();
            if(!(prep is null))
            {
                bool isValid = true;
                // All selected preps have to be of valid type!
                foreach(PrepLine cur in prep)
                {
                    if(cur is null)
                    {
                        continue;
                    }
                    if(!IsPreplineTypeValid(cur.Part))
                    {
                        isValid = false;
                        break;
                    }
                }
                return isValid;
            }
            return false;
        }
        /// <summary>
        /// A null part or a null part type gives false. Otherwise the result is true when the type
        /// derives from any listed base type, so subtypes of Crown, for example, also qualify.
        /// </summary>
        public static bool IsPreplineTypeValid(Part part)
        {
            IPartType type = part?.Type;
            if(type is null)
            {
                return false;
            }

            bool isValid = type.IsFromBaseType(PartType.Coping()) ||
                        type.IsFromBaseType(PartType.CopingBridge()) ||
                        type.IsFromBaseType(PartType.CopingFine()) ||
                        type.IsFromBaseType(PartType.Crown()) ||
                        type.IsFromBaseType(PartType.CrownBridge()) ||
                        type.IsFromBaseType(PartType.OnlayBridge()) ||
                        type.IsFromBaseType(PartType.OnlayCrownBridge()) ||
                        type.IsFromBaseType(PartType.AbutmentBridge()) ||
                        type.IsFromBaseType(PartType.AbutmentCrownBridge()) ||
                        type.IsFromBaseType(PartType.Telescope()) ||
                        type.IsFromBaseType(PartType.Overpress()) ||
                        type.IsFromBaseType(PartType.Model()) ||
                        type.IsFromBaseType(PartType.ModelStump()) ||
                        type.IsFromBaseType(PartType.Bitesplint()) ||
                        type.IsFromBaseType(PartType.UpperDenture()) ||
                        type.IsFromBaseType(PartType.LowerDenture()) ||
                        type.IsFromBaseType(PartType.UpperPartial()) ||
                        type.IsFromBaseType(PartType.LowerPartial()) ||
                        type.IsFromBaseType(PartType.SecondaryTelescope()) ||
                        type.IsFromBaseType(PartType.SecondaryTelescopeBridge()) ||
                        type.IsFromBaseType(PartType.BitesplintTooth()) ||
                        type.IsFromBaseType(PartType.ReducedAbutmentCrownBridge()) ||
                        type.IsFromBaseType(PartType.VeneerBridge()) ||
                        type.IsFromBaseType(PartType.ThimbleBridge());
            
            return isValid;
        }
        #endregion
    }
}
