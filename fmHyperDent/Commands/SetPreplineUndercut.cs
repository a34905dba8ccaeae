/*
 * Two commands set a prep line's undercut flag to true or false. Each constructor fills the
 * inherited mForce and mSetUndercut fields, and Execute hands off to the inherited ExecuteBase.
 * The static members hide the base ones to give each command its own label and icon.
 * IsCommandGoalActive reports whether the single selected free prep line already has the flag
 * value that the command would set.
 */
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
    /// Set a prepline undercut to true
    /// </summary>
    public sealed class SetPreplineUndercutTrue : SetPreplineUndercut
    {
        public SetPreplineUndercutTrue()
        {
            // Both commands set mForce; they differ only in mSetUndercut.
            mForce = true;
            mSetUndercut = true;
        }
        
        private static LocString mLabel;

        /// <summary>
        /// Creates the localized label once and reuses the same static instance afterwards.
        /// </summary>
        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetUndercut_True", "Margin line's coping has undercuts");
            }

            return mLabel;
        }


        public static new string GetIconName(CommandContext cc)
        {
            return "accept";
        }
        

        public static new bool IsCommandGoalActive(CommandContext cc)
        {
            // The inherited availability check runs first, so a command that cannot run never
            // reports itself as active.
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            PrepLine prl = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            if (prl == null)
            {
                return false;
            }

            // Active when the selected line already has undercuts.
            return prl.Undercut;
        }

        public override bool Execute(CommandContext cc)
        {
            // The work is done in the base class; the field values set in the constructor are what
            // distinguish the two commands.
            return ExecuteBase(cc);
        }
    }


    /// <summary>
    /// Set a prepline undercut to false
    /// </summary>
    public sealed class SetPreplineUndercutFalse : SetPreplineUndercut
    {
        public SetPreplineUndercutFalse()
        {
            mForce = true;
            mSetUndercut = false;
        }

        private static LocString mLabel;

        public static new LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetUndercut_False", "Margin line's coping has no undercuts");
            }

            return mLabel;
        }


        public static new string GetIconName(CommandContext cc)
        {
            return "acceptNo";
        }


        /// <summary>
        /// Mirrors the true variant: active only when the single selected prep line has no
        /// undercut.
        /// </summary>
        public static new bool IsCommandGoalActive(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            PrepLine prl = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            if (prl == null)
            {
                return false;
            }

            return !prl.Undercut;
        }

        public override bool Execute(CommandContext cc)
        {
            return ExecuteBase(cc);
        }
    }
}
