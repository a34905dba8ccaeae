/*
 * Provides a command that changes the undercut flag of exactly one free selected prep line inside
 * one undo transaction. On failure it rolls back and reports the error in a message box.
 * PreExecute stores the line and the model, Execute runs ExecuteBase, and PostExecute clears the
 * stored line.
 */
using System;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Marks whether the coping of the one selected prep line has undercuts. With mForce the
    /// value mSetUndercut is set, otherwise the flag is toggled.
    /// </summary>
    public class SetPreplineUndercut : Command
    {
        /// <summary>
        /// This class never assigns either flag, so by default mForce is false and the command
        /// toggles.
        /// </summary>
        protected bool mForce;
        protected bool mSetUndercut;
        protected PrepLine mPrep;
        protected DomainModel mModel;

        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetUndercut", "Margin line's coping undercuts");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return null;
        }

        public static bool IsCommandGoalActive(CommandContext cc)
        {
            return false;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<PrepLine>() != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            mPrep = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            mModel = cc.Model;
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            mPrep = null;
        }

        public override bool Execute(CommandContext cc)
        {
            return ExecuteBase(cc);
        }

        protected bool ExecuteBase(CommandContext cc)
        {
            try
            {
                mModel?.GetUndoManager()?.StartTransaction();
                if (mPrep != null)
                    mPrep.Undercut = mForce ? mSetUndercut : !mPrep.Undercut;
                mModel?.GetUndoManager()?.CommitTransaction();

                FireCommandEnded();
                return true;
            }
            catch (Exception ex)
            {
                mModel?.GetUndoManager()?.RollbackTransaction();

                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // Reached only after an exception, because the success path has already ended the
            // command and returned.
            FireCommandEnded();
            return false;
        }
    }
}
