/*
 * Offers the emergence prep-line type as a command that is enabled only when the selected prep
 * line belongs to a part whose type derives from an abutment kind. The constructor fixes the
 * inherited target type. The static members use `new` to hide the base versions, supplying this
 * command's label, icon, active state and availability. CanBeExecuted first runs the feature flag
 * and base checks, then narrows the choice by part type through IsPreplineTypeValid.
 */
using System;
using Sylenix.Utils;
using Sylenix.Dental;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase;
using Sylenix.Geo;
using Sylenix.Graphics;
using System.Windows.Forms;
using Sylenix.AppBase;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Set the emergence definition
    /// check <seealso cref="Sylenix.Dental.PrepLineType.Emergence"/>
    /// </summary>
    public sealed class SetPreplineTypeEmergence : SetPreplineType
    {
        public SetPreplineTypeEmergence()
        {
            mSetType = PrepLineType.Emergence;
        }


        public override string GetCommandIdentifier()
        {
            return "PrepTypeEmergence";
        }


        private static LocString mLabel;

        /// <summary>
        /// Creates the localized label on the first call and reuses the same static instance
        /// afterwards; the first argument is the string ID and the second the fallback text.
        /// </summary>
        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Dental_Emergence", "Emergence");
            }

            return mLabel;
        }


        public static new string GetIconName(CommandContext cc)
        {
            return "prep_emergence";
        }

        public static new bool IsCommandGoalActive(CommandContext cc)
        {
            return IsCurrentType(cc, PrepLineType.Emergence);
        }


        public static new bool CanBeExecuted(CommandContext cc)
        {
            if (!IsFeatureDetectionAllowed)
            {
                return false;
            }

            if (!SetPreplineType.CanBeExecuted(cc))
            {
                return false;
            }

            // A prep line that already has the emergence type keeps the command enabled without
            // the part-type test.
            if (IsCommandGoalActive(cc))
            {
                return true;
            }

            PrepLine prl = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            if (prl == null)
            {
                return false;
            }

            // Example: a single free PrepLine whose part type derives from AbutmentCrown returns
            // true; a null result from the selection lookup returns false first.
            return IsPreplineTypeValid(prl.Part);
        }
        

        /// <summary>
        /// Accepts six abutment base types: abutment, abutment bridge, abutment crown, abutment
        /// crown bridge and the two reduced crown variants; a null part or a part without a type
        /// gives false.
        /// </summary>
        public static bool IsPreplineTypeValid(Part part)
        {
            IPartType pt = part?.Type;
            if (pt == null)
            {
                return false;
            }

            if (pt.IsFromBaseType(PartType.Abutment()) || pt.IsFromBaseType(PartType.AbutmentBridge())
                || pt.IsFromBaseType(PartType.AbutmentCrown()) || pt.IsFromBaseType(PartType.AbutmentCrownBridge())
                || pt.IsFromBaseType(PartType.ReducedAbutmentCrown()) || pt.IsFromBaseType(PartType.ReducedAbutmentCrownBridge()))
            {
                return true;
            }

            return false;
        }
    }
}
