/*
 * Provides the base command for changing the type of a preparation line; this class never assigns
 * the type to set, mSetType. CanBeExecuted requires exactly one free selected PrepLine. PreExecute
 * stores that line and the model, Execute changes the type inside one undo transaction, and
 * PostExecute clears the stored line. The success and error texts carry a [p1] placeholder, which
 * is filled with the localized type name when the command runs.
 */
using System;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the type of the one selected prep line to mSetType, which each subclass chooses.
    /// </summary>
    public class SetPreplineType : Command
    {
        #region Members
        protected PrepLine mPrep;
        protected DomainModel mModel;
        protected PrepLineType mSetType;
        #endregion

        #region Constructor
        public SetPreplineType()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_SetPreplineType_ErrorMessage", "Could not set type of preparation line to '[p1]'.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_SetPreplineType_MainMessage", "Type of preparation line type set to '[p1]'.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.None;
        }
        #endregion

        #region Command - Label, status, etc.
        /// <summary>
        /// Cached after the first read, so the lookup runs once for all instances; a null result
        /// counts as false.
        /// </summary>
        private static bool? mIsFeatureDetectionAllowed;
        protected static bool IsFeatureDetectionAllowed
        {
            get
            {
                if (!mIsFeatureDetectionAllowed.HasValue)
                {
                    mIsFeatureDetectionAllowed = hyperDENT.cl("featuredetect");
                }
                return mIsFeatureDetectionAllowed ?? false;
            }
        }

        public override string GetCommandIdentifier()
        {
            return "PrepType";
        }

        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetType", "Change type of margin line");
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

        /// <summary>
        /// True when the one selected prep line has the given type.
        /// </summary>
        public static bool IsCurrentType(CommandContext cc, PrepLineType prepLineType)
        {
            // Without exactly one free prep line selected, no type counts as current.
            if (!CanBeExecuted(cc))
                return false;

            PrepLine pl = cc.ExactlyOneFreeObjectSelected<PrepLine>();
            return pl != null && pl.Type == prepLineType;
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
        #endregion

        public override bool Execute(CommandContext cc)
        {
            return ExecuteSetPrepLineType(cc);
        }

        /// <summary>
        /// Sets the type inside one undo transaction and fills the type name into the messages.
        /// </summary>
        protected bool ExecuteSetPrepLineType(CommandContext cc)
        {
            try
            {
                mModel?.GetUndoManager()?.StartTransaction();

                // When the line already has mSetType, nothing is set and the success text is not
                // filled. The empty transaction is still committed and true is returned.
                if (mPrep != null && mPrep.Type != mSetType)
                {
                    mPrep.Type = mSetType;

                    LocString successLS = new LocString(commandMessage.SuccessMessage);
                    successLS.InsertParameter("p1", TypeName(mSetType));
                    commandMessage.SuccessMessage = successLS.GetString();
                }

                mModel?.GetUndoManager()?.CommitTransaction();

                // FireCommandEnded runs once on either path: here before returning true, or after
                // the catch block before returning false.
                FireCommandEnded();
                return true;
            }
            catch (Exception ex)
            {
                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                // On failure the user sees the exception text, the partial change is rolled back,
                // and the error text gets the type name.
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);

                mModel?.GetUndoManager()?.RollbackTransaction();

                LocString errorMessageLS = new LocString(commandMessage.ErrorMessage);
                errorMessageLS.InsertParameter("p1", TypeName(mSetType));
                commandMessage.ErrorMessage = errorMessageLS.GetString();
            }

            FireCommandEnded();
            return false;
        }

        private static string TypeName(PrepLineType type)
        {
            // Looks up the ID "Dental_" followed by the enum member's name, with that name as the
            // fallback text. When no translation has that ID, the English text is used.
            LocString et = new LocString("Dental_" + type, type.ToString());
            return et.StringIdExists() ? et.GetString() : et.GetString("english");
        }
    }
}
