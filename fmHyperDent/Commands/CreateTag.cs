/*
 * Tags several parts in one undoable step. GetParts builds the target list and is shared by
 * CanBeExecuted and Execute, so the command is enabled exactly when Execute would tag at least one
 * part. Execute opens one undo transaction and walks the parts. For each part it writes TagText
 * into the single shared mParams and then calls CreateTag. The transaction is committed only if
 * every part got its tag; otherwise it is rolled back.
 */
using System;
using System.Collections.Generic;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Creates a tag with the panel's values on each selected part, or on every part of the blank
    /// when none is selected (one undo transaction). The text is the typed text or, without one,
    /// the part's name; it is cut to the maximum length at its end (prefix) or its start (suffix).
    /// </summary>
    public sealed class CreateTag : Command
    {
        /// <summary>
        /// Built on first request and kept in a static field, so every instance returns the same
        /// LocString.
        /// </summary>
        private static LocString mLabel;
        /// <summary>
        /// One TagParams object serves every part. Execute overwrites its Text before each
        /// CreateTag call, so afterwards it holds the last part's text.
        /// </summary>
        private TagParams mParams;
        private TagContentType mContentType;
        private TagContentPattern mContentPattern;
        /// <summary>
        /// Zero or a negative value disables cutting in TagText.
        /// </summary>
        private int mMaxChars;
        private string mText;

        public CreateTag(TagParams tagParameters, TagContentType contentType, TagContentPattern contentPattern, int maxChars, string text) : base()
        {
            // A null argument becomes default parameters, so Execute can assign Text without a
            // null check.
            mParams = tagParameters ?? new TagParams();
            mContentType = contentType;
            mContentPattern = contentPattern;
            mMaxChars = maxChars;
            mText = text;

            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_CreateTag_ErrorMessage", "Tag could not be created.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_CreateTag_MainMessage", "Tag created.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_CreateTag", "Create tag");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // If every selected part is locked, this is false. A non-empty selection never falls
            // back to the blank, so the filter leaves nothing.
            return GetParts(cc).Count > 0;
        }

        /// <summary>
        /// The selected free parts, else the blank's parts that are not deleted; locked parts are
        /// left out.
        /// </summary>
        private static List<NestedPart> GetParts(CommandContext cc)
        {
            List<NestedPart> parts = new List<NestedPart>();
            // With no context the list is empty, and CanBeExecuted reports false.
            if (cc == null)
                return parts;
            List<NestedPart> candidates = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            // The blank is used only when nothing is selected. A null blank or a null parts array
            // yields an empty candidate list.
            if (candidates == null || candidates.Count == 0)
                candidates = new List<NestedPart>(cc.GetBlankModelFromContext(true)?.GetParts() ?? new NestedPart[0]);
            foreach (NestedPart p in candidates)
            {
                if (p != null && !p.IsDeleted() && !p.GetUserLocked() && !p.GetSystemLocked())
                    parts.Add(p);
            }
            return parts;
        }

        /// <summary>
        /// The text of the tag for the part.
        /// </summary>
        private string TagText(NestedPart part)
        {
            string text = mText;
            // Only the part-name content type, in either enum spelling, falls back to the part's
            // name. Other types with no typed text give an empty string.
            if (string.IsNullOrEmpty(text) && (mContentType == TagContentType.PART_NAME || mContentType == TagContentType.PartName))
                text = part.Part?.Name;
            // Example: "Crown_12_upper" has 14 characters; with mMaxChars 8, prefix keeps
            // Substring(0, 8) = "Crown_12" and suffix keeps Substring(6) = "12_upper".
            if (string.IsNullOrEmpty(text) || mMaxChars <= 0 || text.Length <= mMaxChars)
                return text ?? string.Empty;
            return (mContentPattern == TagContentPattern.SUFFIX || mContentPattern == TagContentPattern.Suffix) ? text.Substring(text.Length - mMaxChars) : text.Substring(0, mMaxChars);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                bool done = true;
                using (WaitCursor.Show())
                {
                    // The transaction is opened before the loop, so all the tags are undone
                    // together in one step.
                    cc.Model.GetUndoManager().StartTransaction();
                    foreach (NestedPart part in GetParts(cc))
                    {
                        mParams.Text = TagText(part);
                        // A null result stops at the first failing part. The rollback below also
                        // removes tags already made on earlier parts.
                        if (part.CreateTag(mParams) == null)
                        {
                            done = false;
                            break;
                        }
                    }
                    // With no parts the loop does nothing: done stays true, an empty transaction
                    // is committed and the message is success.
                    if (done)
                        cc.Model.GetUndoManager().CommitTransaction();
                    else
                        cc.Model.GetUndoManager().RollbackTransaction();
                }
                commandMessage.MessageType = done ? CommandMessage.MessageTypeEnum.SUCCESS : CommandMessage.MessageTypeEnum.FAILURE;
            }
            catch (Exception ex)
            {
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FAILURE;
            }
            // Reached after success, failure and exception alike. Execute always returns true; the
            // outcome is carried by MessageType.
            FireCommandEnded();
            return true;
        }
    }
}
