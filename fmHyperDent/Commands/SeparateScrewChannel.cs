/*
 * Separates the selected screw channels on the single nested part that owns them, then autosaves
 * that part. GetScrewChannels acts as the gate: it returns the selection only when every selected
 * channel is found on one and the same nested part of the model or blank model. CanBeExecuted,
 * PreExecute and Execute all depend on it. Execute finds the owning part again through the first
 * channel, asks that part to separate the channels and stores it in mRelatedPart. PostExecute then
 * autosaves the stored part. Exceptions are shown in an error box, and the command still ends.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Sylenix.System;
using Sylenix.Math;

using Sylenix.Database;
using Sylenix.Geometry;
using Sylenix.Graphics;
using Sylenix.Draw;
using Sylenix.IO;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.WinForms;

using Sylenix.Dental;
using Sylenix.Dental.IF;
using Sylenix.Json;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    public sealed class SeparateScrewChannel : Command
    {
        private static LocString mLabel;
        /// <summary>
        /// Set by Execute and read by PostExecute; it stays null when no owning part is found, and
        /// the autosave is then skipped.
        /// </summary>
        private NestedPart mRelatedPart = null;

        public static LocString GetLabel(CommandContext cc)
        {
            if(mLabel == null)
            {
                mLabel = new LocString("Command_SeparateScrewChannel_Label", "Separate screw channels");
            }

            return mLabel;
        }

        /// <summary>
        /// True only when the selection holds screw channels that all belong to one nested part.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;

            // selection
            List<ScrewChannel> sChannels = GetScrewChannels(cc);
            if (sChannels == null || sChannels.Count == 0)
                return false;

            return true;
        }


        public override bool PreExecute(CommandContext cc)
        {
            // Repeats the same check, because the selection may have changed since CanBeExecuted
            // was called.
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }

        /// <summary>
        /// Saves whatever part Execute stored; if Execute failed early, mRelatedPart is null and
        /// nothing is saved.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            // we want to save data, simply we set autosave flag enabled-true
            DoAutoSave(mRelatedPart);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // get required data
                List<ScrewChannel> sChannels = GetScrewChannels(cc);
                if (sChannels == null || sChannels.Count == 0)
                {
                    FireCommandEnded();
                    return false;
                }

                // find related nested part
                NestedPart[] nParts = null;
                // The model's parts take precedence, and the blank model is used only when there
                // is no model.
                if (cc.Model != null)
                {
                    nParts = cc.Model.GetParts();
                }
                else if (cc.BlankModel != null)
                {
                    nParts = cc.BlankModel.GetParts();
                }
                mRelatedPart = null;
                // Looking up sChannels[0] is enough, because GetScrewChannels already ensured that
                // all channels share one part. The break leaves only the inner loop, so a later
                // part holding the same channel would overwrite mRelatedPart.
                foreach (NestedPart np in nParts)
                {
                    if ((np == null) || (np.Part == null))
                    {
                        continue;
                    }

                    ScrewChannel[] npScrewChannels = np.Part.GetAllScrewChannels();
                    if ((npScrewChannels == null) || (npScrewChannels.Length == 0))
                    {
                        continue;
                    }

                    foreach (ScrewChannel s in npScrewChannels)
                    {
                        if (s == null)
                            continue;

                        if (s == sChannels[0])
                        {
                            mRelatedPart = np;  
                            break;
                        }
                    }
                }
                if ((mRelatedPart == null) || (mRelatedPart.Part == null))
                {
                    FireCommandEnded();
                    return false;
                }


                // separate screw channels
                mRelatedPart.SeparateScrewChannel(sChannels);

                FireCommandEnded();
                return true;
            }
            catch (Exception e)
            {
                // Any exception is reported with its own message under a localized "Error" title.
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, strTitle.GetString(), InfoBox.InformationBoxButtons.OK,
                     InfoBox.InformationBoxIcon.Error);
            }
            // After an error, control reaches this point, so the command still ends and returns
            // true.
            FireCommandEnded();
            return true;
        }

        /// <summary>
        /// Returns the selected channels only when each one is found on the same nested part. For
        /// example, two channels both on part A return the list; one on A and one on B return null;
        /// a channel found on no part returns null. Null entries in the selection are skipped.
        /// </summary>
        private static List<ScrewChannel> GetScrewChannels(CommandContext cc)
        {
            if (cc == null)
                return null;
            // Returns null right away when no screw channel is selected.
            List<ScrewChannel> sChannels = cc.AtLeastOneFreeObjectSelected<ScrewChannel>();
            if (sChannels == null || sChannels.Count == 0)
                return null;

            NestedPart[] nParts = null;
            if (cc.Model != null)
            {
                nParts = cc.Model.GetParts();
            }
            else if (cc.BlankModel != null)
            {
                nParts = cc.BlankModel.GetParts();
            }

            // check

            NestedPart relatedPart = null;
            foreach (ScrewChannel bv in sChannels)
            {
                if (bv == null)
                {
                    continue;
                }

                NestedPart npFind = null;
                // Scans every part's channels for the current selected channel; after the scan,
                // npFind holds the last part that matched.
                foreach (NestedPart np in nParts)
                {
                    if ((np == null) || (np.Part == null))
                    {
                        continue;
                    }

                    ScrewChannel[] npScrewChannels = np.Part.GetAllScrewChannels();
                    if ((npScrewChannels == null) || (npScrewChannels.Length == 0))
                    {
                        continue;
                    }

                    foreach (ScrewChannel s in npScrewChannels)
                    {
                        if (s == null)
                            continue;

                        if (s == bv)
                        {
                            npFind = np;
                            break;
                        }
                    }
                }

                // check
                if (npFind == null)
                {
                    return null;
                }

                // The part of the first channel becomes the reference that every later channel
                // must match.
                if (relatedPart == null)
                {
                    relatedPart = npFind;
                }
                else
                {
                    if (npFind != relatedPart)
                    {
                        // not all screw channels are on the same nested part => canceling
                        return null;
                    }
                }
            }

            return sChannels;
        }

        /// <summary>
        /// Does nothing for a missing part or a part with no Part data; otherwise a PartSaver built
        /// for the nested part runs its autosave.
        /// </summary>
        private void DoAutoSave(NestedPart nPart)
        {
            if ((nPart == null) || (nPart.Part == null))
                return;

            // nPart got autosave flag enabled-true, simply save it
            PartSaver saver = new PartSaver(nPart);
            saver.DoAutosave();
        }

    }
}
