/*
 * Places parts in the context's blank with the automatic nester and reports the number placed
 * through the command message. A run needs a model with a blank and no system lock. The
 * onlyAutoNest variant also needs NestPartsInBlank_Global.UseAutoNest to agree. Execute nests the
 * selected parts, or else every part of the blank, inside one undo transaction. It listens to the
 * nester's result event only during that call, to put the part count into the success message. The
 * message type is then set from the result, or to Support with a message box when an exception is
 * thrown.
 */
using System;
using System.Collections.Generic;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmHyperDent.AppLogic;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Nests the selected parts, or all parts of the blank when none is selected, into their
    /// blank at mNestingLocation. Created with onlyAutoNest it runs only where the fixture asks
    /// for automatic nesting.
    /// </summary>
    public class NestPartsInBlank : Command
    {
        /// <summary>
        /// Protected so derived commands can choose another nesting location before Execute runs.
        /// </summary>
        protected NestingLocation mNestingLocation = NestingLocation.Default;
        private readonly bool mOnlyAutoNest;

        public NestPartsInBlank() : this(false)
        {
        }

        public NestPartsInBlank(bool onlyAutoNest)
        {
            mOnlyAutoNest = onlyAutoNest;
            commandMessage.UpdateImmediately = false;
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_NestPartsInBlank_ErrorMessage", "Error while nesting Part(s).");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_NestPartsInBlank_MainMessage", "[p1] part(s) nested.");
            commandMessage.SupportMessage = MultiLanguageUtil.TranslateStringID("Command_NestPartsInBlank_SupportMessage", "Size of blank is too small.");
            // Stays None until Execute sets it from the outcome.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.None;
        }

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_PartNesting", "Nest parts in blank");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null)
                return false;
            if (cc.IsSystemLockPresent())
                return false;
            return cc.GetBlankModelFromContext() != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            return !mOnlyAutoNest || NestPartsInBlank_Global.UseAutoNest(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            bool nested = false;
            try
            {
                BlankModel blankModel = cc.GetBlankModelFromContext();
                // With no free part selected, all parts of the blank are nested; a blank whose
                // GetParts returns null gives an empty list.
                List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
                if (parts == null || parts.Count == 0)
                    parts = new List<NestedPart>(blankModel.GetParts() ?? new NestedPart[0]);

                // The handler is added only for this call and removed in the finally block, so it
                // stays attached neither if nesting throws nor across later runs.
                AutoNester.NestingResultOutputEvent += OnNestingResultOutput;
                // The parts' new placements are one undo step.
                cc.Model.GetUndoManager()?.StartTransaction();
                try
                {
                    nested = AutoNester.NestPartsInBlank(blankModel, parts, mNestingLocation, true, false);
                }
                finally
                {
                    cc.Model.GetUndoManager()?.CommitTransaction();
                    AutoNester.NestingResultOutputEvent -= OnNestingResultOutput;
                }
                commandMessage.MessageType = nested ? CommandMessage.MessageTypeEnum.Success : CommandMessage.MessageTypeEnum.Error;
            }
            catch (Exception ex)
            {
                // An exception from any step, including fetching the blank or parts, sets the
                // Support type and shows its text; nested stays false.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Support;
                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // The command ends in every case, and the return value is the nester's result.
            FireCommandEnded();
            return nested;
        }

        private void OnNestingResultOutput(object sender, double totalSheetArea, double totalCutArea, int totalPartsNested)
        {
            // Fills [p1] in the success message with the number of nested parts; for example, 3
            // gives "3 part(s) nested."
            LocString successLS = new LocString(commandMessage.SuccessMessage);
            successLS.InsertParameter("p1", totalPartsNested);
            commandMessage.SuccessMessage = successLS.GetString();
        }
    }
}
