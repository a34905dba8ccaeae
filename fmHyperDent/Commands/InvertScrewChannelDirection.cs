/*
 * Inverts the direction of one selected screw channel and then autosaves the part that owns it.
 * GetScrewChannels accepts a selection only when every selected channel lies on a part of the
 * model, or of the blank model when there is no model, and all of them share one part.
 * CanBeExecuted narrows this to exactly one channel with exactly one cylinder. Execute finds the
 * owning part, keeps it in mRelatedPart and inverts the channels there, and PostExecute autosaves
 * that field, so it depends on Execute having run first.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using InfoBox;

#endregion


namespace fmHyperDent.Commands
{
    public sealed class InvertScrewChannelDirection : Command
    {
        private static LocString mLabel;

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                // Created on first request and cached in the static field.
                mLabel = new LocString("Command_InvertScrewChannel_Label", "Invert screw channel direction");
            }

            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null) return false;

            List<ScrewChannel> lScrewChannels = GetScrewChannels(cc);
            if (lScrewChannels == null || lScrewChannels.Count == 0) return false;
            if (lScrewChannels.Count != 1) return false;
            // Only a channel made of a single cylinder qualifies.
            if (lScrewChannels[0].CountCylinders != 1) return false;

            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) return false;
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            DoAutoSave(mRelatedPart);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                List<ScrewChannel> lScrewChannels = GetScrewChannels(cc);
                if (lScrewChannels == null || lScrewChannels.Count == 0)
                {
                    FireCommandEnded();
                    return false;
                }

                // The regular model takes precedence, and the blank model is searched only when no
                // model is set.
                NestedPart[] allNestedParts = null;
                if (cc.Model != null)
                {
                    allNestedParts = cc.Model.GetParts();
                }
                else if (cc.BlankModel != null)
                {
                    allNestedParts = cc.BlankModel.GetParts();
                }

                // Cleared first so that a part found by an earlier run is not autosaved for this
                // one.
                mRelatedPart = null;
                foreach (NestedPart np in allNestedParts)
                {
                    if (np == null || np.Part == null) continue;
                    ScrewChannel[] screwChannels = np.Part.GetAllScrewChannels();
                    if (screwChannels == null || screwChannels.Length == 0) continue;
                    foreach (ScrewChannel sc in screwChannels)
                    {
                        if (sc == null) continue;
                        if (sc == lScrewChannels[0])
                        {
                            mRelatedPart = np;
                            // This break leaves only the inner loop, so the outer loop keeps
                            // scanning and the last part holding the channel is the one kept.
                            break;
                        }
                    }
                }

                if (mRelatedPart == null || mRelatedPart.Part == null)
                {
                    FireCommandEnded();
                    return false;
                }

                // The whole selection is passed even though the owner was looked up from its first
                // entry; GetScrewChannels has already required that every entry share one owner.
                mRelatedPart.InvertScrewChannelDirection(lScrewChannels);
                FireCommandEnded();

                return true;
            }
            catch (Exception ex)
            {
                LocString errMsg = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(
                    ex.Message,
                    errMsg.GetString(),
                    InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }

            FireCommandEnded();
            // After an error has been shown, the method still returns true, unlike the early exits
            // above.
            return true;
        }

        /// <summary>
        /// Returns the selected channels, or null when nothing is selected, when a selected channel
        /// lies on no part, or when they span more than one part. Null entries are skipped. For
        /// example, channels A and B on one part pass, but A on one part and B on another give
        /// null.
        /// </summary>
        private static List<ScrewChannel> GetScrewChannels(CommandContext cc)
        {
            if (cc == null) return null;
            List<ScrewChannel> lScrewChannels = cc.AtLeastOneFreeObjectSelected<ScrewChannel>();
            if (lScrewChannels == null || lScrewChannels.Count == 0) return null;

            NestedPart[] allNestedParts = null;
            if (cc.Model != null)
            {
                allNestedParts = cc.Model.GetParts();
            }
            else if (cc.BlankModel != null)
            {
                allNestedParts = cc.BlankModel.GetParts();
            }

            NestedPart npOld = null;
            foreach (ScrewChannel sc in lScrewChannels)
            {
                if (sc == null)
                    continue;
                NestedPart npCurrent = null;
                foreach (NestedPart np in allNestedParts)
                {
                    if (np == null || np.Part == null) continue;
                    ScrewChannel[] screwChannels = np.Part.GetAllScrewChannels();
                    if (screwChannels == null || screwChannels.Length == 0) continue;
                    foreach (ScrewChannel sc2 in screwChannels)
                    {
                        if (sc2 == null) continue;
                        if (sc2 == sc)
                        {
                            npCurrent = np;
                            break;
                        }
                    }
                }

                if (npCurrent == null)
                {
                    return null;
                }

                // The first owner found becomes the reference that each later channel's owner must
                // match.
                if (npOld == null)
                {
                    npOld = npCurrent;
                }
                else if (npCurrent != npOld)
                {
                    return null;
                }
            }

            return lScrewChannels;
        }

        /// <summary>
        /// Does nothing when Execute found no owning part, so no save happens then.
        /// </summary>
        private void DoAutoSave(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null) return;
            PartSaver ps = new PartSaver(nPart);
            ps.DoAutosave();
        }

        private NestedPart mRelatedPart = null;

    }
}
