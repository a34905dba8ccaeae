/*
 * Offers the tooth-pocket prep-line type as a command; the constructor fixes the inherited target
 * type, and the static members hide the base ones to supply label, icon, active state and
 * availability. Unlike the emergence variant, the part test here accepts any part that has a type.
 * Availability therefore rests on the feature flag, the base checks and having a single free prep
 * line selected.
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
    /// Set the ToothPocket definition
    /// check <seealso cref="Sylenix.Dental.PrepLineType.Toothpocket"/>
    /// </summary>
    public sealed class SetPreplineTypeToothpocket : SetPreplineType
    {
        public SetPreplineTypeToothpocket()
        {
            mSetType = PrepLineType.Toothpocket;
        }


        public override string GetCommandIdentifier()
        {
            return "PrepTypeToothpocket";
        }


        private static LocString mLabel;

        /// <summary>
        /// Creates the localized label once and returns the same static instance on later calls.
        /// </summary>
        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Dental_Toothpocket", "Tooth pocket");
            }

            return mLabel;
        }


        public static new string GetIconName(CommandContext cc)
        {
            return "prep_tootpockets";
        }

        public static new bool IsCommandGoalActive(CommandContext cc)
        {
            return IsCurrentType(cc, PrepLineType.Toothpocket);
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

            // A prep line that is already a tooth pocket keeps the command enabled.
            if (IsCommandGoalActive(cc))
            {
                return true;
            }

            PrepLine prl = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            if (prl == null)
            {
                return false;
            }

            return IsPreplineTypeValid(prl.Part);
        }
        

        /// <summary>
        /// Returns true for every non-null part whose Type is non-null; no part kind is excluded.
        /// </summary>
        public static bool IsPreplineTypeValid(Part part)
        {
            IPartType pt = part?.Type;
            if (pt == null)
            {
                return false;
            }

            return true;
        }
    }
}
