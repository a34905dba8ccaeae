/*
 * Sets every selected preparation line to one target type, mSetType, which subclasses choose in
 * their constructors. PreExecute captures the selected lines and the model, Execute changes the
 * lines inside one undo transaction, and PostExecute empties the captured list. On success the
 * success text names the new type. On an exception the transaction is rolled back, the error is
 * shown, and the error text names the type.
 */
using System;
using System.Collections.Generic;
using fmHyperDent.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Interface;
using InfoBox;

namespace fmHyperDent.Commands
{
    public class SetPreplineTypeMulti : Command
    {
        #region Members
        /// <summary>
        /// PreExecute fills this list and PostExecute empties it; Execute works on this captured
        /// list, not on the live selection.
        /// </summary>
        protected List<PrepLine> mPreps;
        protected DomainModel mModel;
        /// <summary>
        /// Stays at the enum's default value unless a subclass constructor sets it.
        /// </summary>
        protected PrepLineType mSetType;
        #endregion
        #region Constructor
        public SetPreplineTypeMulti()
        {
            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage       = MultiLanguageUtil.TranslateStringID("Command_General_Locked",     "Part is locked - please unlock.");
            commandMessage.ErrorMessage      = MultiLanguageUtil.TranslateStringID("Command_SetPreplineType_ErrorMessage", "Could not set type of preparation line to '[p1]'.");
            commandMessage.SuccessMessage    = MultiLanguageUtil.TranslateStringID("Command_SetPreplineType_MainMessage",  "Type of preparation line type set to '[p1]'.");
            commandMessage.MessageType       = CommandMessage.MessageTypeEnum.None;
        }
        #endregion
        #region Command - Label, status, etc.

        private static bool? mIsFeatureDetectionAllowed;
        /// <summary>
        /// The answer is fetched once and cached in a static field, so later changes to it are not
        /// seen for the rest of the process.
        /// </summary>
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
            if(mLabel is null)
            {
                mLabel = new LocString("Menu_Prep_SetType", "Change type of margin line");
            }
            return mLabel;
        }

        /// <summary>
        /// Works for single and multi.
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="prepLineType"></param>
        /// <returns></returns>
        public static bool IsCurrentType(CommandContext cc, PrepLineType prepLineType)
        {
            // Only the first selected line is compared, so with mixed types the answer depends on
            // selection order. For example, a Finish line selected first makes the check for
            // Finish true even if later lines have other types.
            if(!CanBeExecuted(cc))
                return false;

            List<PrepLine> prep = cc.AtLeastOneFreeObjectSelected<PrepLine>();
            if(prep is null || prep.Count == 0)
            {
                return false;
            }

            PrepLine pl = prep[0];
            return pl.Type == prepLineType;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc.IsAtLeastOneFreeObjectSelected<PrepLine>();
        }

        public override bool PreExecute(CommandContext cc)
        {
            if(!CanBeExecuted(cc))
            {
                return false;
            }

            mPreps = cc.AtLeastOneFreeObjectSelected<PrepLine>();
            mModel = cc.Model;

            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            mPreps?.Clear();
        }

        #endregion

        public override bool Execute(CommandContext cc)
        {
            return ExecuteSetPrepLineType(cc);
        }

        /// <summary>
        /// Null entries are skipped, and lines that already have the target type are left as they
        /// are. Each line that changes rewrites the success text with the localized type name.
        /// </summary>
        protected bool ExecuteSetPrepLineType(CommandContext cc)
        {
            PrepLine pl = null;
            try
            {
                mModel?.GetUndoManager()?.StartTransaction();

                if(!(mPreps is null))
                {
                    foreach(PrepLine curPL in mPreps)
                    {
                        if(curPL is null)
                        {
                            continue;
                        }

                        if(pl is null)
                        {
                            pl = curPL;
                        }
                        if(curPL.Type != mSetType)
                        {
                            curPL.Type = mSetType;

                            // The string id is built from the type name: Finish gives the id
                            // "Dental_Finish" with "Finish" as fallback text. If that id does not
                            // exist, the "english" text is used.
                            LocString et = new LocString("Dental_" + curPL.Type, curPL.Type.ToString());

                            string type = et.StringIdExists() ? et.GetString() : et.GetString("english");

                            LocString successLS = new LocString(commandMessage.SuccessMessage);
                            successLS.InsertParameter("p1", type);
                            commandMessage.SuccessMessage = successLS.GetString();
                        }
                    }
                }

                // The commit and FireCommandEnded run only after every line is set. The catch path
                // ends the command at the bottom instead, so the command is ended once on either
                // path.
                mModel?.GetUndoManager()?.CommitTransaction();

                FireCommandEnded();
                return true;
            }
            catch(Exception ex)
            {
                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);

                // The rollback comes after the error box and reverts the transaction that was
                // opened at the start.
                mModel?.GetUndoManager()?.RollbackTransaction();

                // Uses the first non-null line. If the exception happens before one is seen, pl is
                // null here and the target type is used instead.
                LocString et = new LocString("Dental_" + (pl?.Type ?? mSetType), (pl?.Type ?? mSetType).ToString());

                string type = et.StringIdExists() ? et.GetString() : et.GetString("english");

                LocString errorMessageLS = new LocString(commandMessage.ErrorMessage);
                errorMessageLS.InsertParameter("p1", type);

                commandMessage.ErrorMessage = errorMessageLS.GetString();
            }

            FireCommandEnded();

            return false;
        }
    }
}
