/*
 * Merges exactly two selected screw channels that sit in the same nested part of the current
 * model. CanBeExecuted and Execute both rely on GetScrewChannels. It takes the free selected
 * channels and searches every part of the model (or of the blank model when there is no model) for
 * each one. It returns null as soon as a channel is found in no part, or in a different part from
 * the first. Execute then finds the part holding the first channel and asks that part to merge the
 * list. Every path through Execute ends with FireCommandEnded, including the error path, which
 * shows the exception message in a message box.
 */
using Sylenix.Dental;
using Sylenix.Dental.Verification;
using Sylenix.Dental.Verification.CommandHelper;
using Sylenix.Dental.Verification.VerificationRegistryKeeper;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Graphics.Helpers;
using fmInterfaceBase.Interaction.Binding;
using fmInterfaceBase.Interaction.Commands;
using fmInterfaceBase.Knobs;
using fmInterfaceBase.PMI.Commands;
using System;
using System.Collections.Generic;
using System.Linq;

namespace fmHyperDent.Commands
{
   public sealed class MergeScrewChannels : Command
   {
      /// <summary>
      /// Created on the first call and reused afterwards; the context argument is not read.
      /// </summary>
      private static LocString mLabel;
      public static LocString GetLabel(CommandContext cc)
      {
         if (mLabel == null)
         {
            mLabel = new LocString("Command_MergeScrewChannels_Label", "Merge screw channels");
         }
         return mLabel;
      }

      public static bool CanBeExecuted(CommandContext cc)
      {
         if (cc == null)
            return false;

         // Only allow when exactly two free ScrewChannels are selected
         List<ScrewChannel> screwChannels = GetScrewChannels(cc);

         // A null result covers three cases: nothing selected, a channel missing from every part,
         // or channels spread over more than one part.
         if (screwChannels == null || screwChannels.Count == 0)
            return false;

         if (screwChannels.Count != 2)
            return false;

         // An angled channel blocks the command unless it is also flagged
         // IsAngledScrewChannelWithoutCavityCylinder. For example, a pair of one plain channel and
         // one angled channel with that flag passes, while an angled channel without the flag
         // fails.
         if ((screwChannels[0].IsAngledScrewChannel && !screwChannels[0].IsAngledScrewChannelWithoutCavityCylinder) || 
            (screwChannels[1].IsAngledScrewChannel && !screwChannels[1].IsAngledScrewChannelWithoutCavityCylinder))
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Gates only on CanBeExecuted; nothing is prepared here for Execute.
      /// </summary>
      public override bool PreExecute(CommandContext cc)
      {
         if (!CanBeExecuted(cc))
            return false;

         return true;
      }

      public override bool Execute(CommandContext cc)
      {
         try
         {
            // The selection is read again instead of reusing the PreExecute result; an empty
            // result ends the command and reports failure.
            List<ScrewChannel> screwChannels = GetScrewChannels(cc);

            if (screwChannels == null || screwChannels.Count == 0)
            {
               FireCommandEnded();
               return false;
            }

            // Get all NestedParts on current level
            NestedPart[] mainParts = null;

            // Model is preferred over BlankModel in the same order as GetScrewChannels, so both
            // methods search the same set of parts.
            if (cc.Model != null)
            {
               mainParts = cc.Model.GetParts();
            }
            else if (cc.BlankModel != null)
            {
               mainParts = cc.BlankModel.GetParts();
            }

            // Find NestedPart of the main part that hold the first ScrewChannel
            NestedPart nestedMainPart = null;
            // Only the first channel is looked up, because GetScrewChannels has already required
            // all channels to share one part. The break leaves only the inner loop, so the
            // remaining parts are still scanned.
            foreach (NestedPart part in mainParts)
            {
               if (part == null || part.Part == null)
               {
                  continue;
               }

               ScrewChannel[] scrs = part.Part.GetAllScrewChannels();
               if (scrs == null || scrs.Length == 0)
               {
                  continue;
               }

               foreach (ScrewChannel scr in scrs)
               {
                  if (scr == null)
                  {
                     continue;
                  }

                  if (scr == screwChannels[0])
                  {
                     nestedMainPart = part;
                     break;
                  }
               }
            }

            // Main part could not be found
            if (nestedMainPart == null || nestedMainPart.Part == null)
            {
               FireCommandEnded();
               return false;
            }

            // Finally merge
            nestedMainPart.MergeScrewChannels(screwChannels);
         }
         catch (Exception ex)
         {
            // A failure is reported through the message box rather than the return value: the
            // command still ends and Execute returns true.
            LocString ls_Title_Error = new LocString("Msg_Title_Error", "Error");
            fmInterfaceBase.Globals.ShowMessageBox(ex.Message, new object[] { ls_Title_Error.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

            FireCommandEnded();
            return true;
         }

         FireCommandEnded();
         return true;
      }

      // Checks that at least one free ScrewChannel is selected and that they are all belong to the same NestedPart
      private static List<ScrewChannel> GetScrewChannels(CommandContext cc)
      {
         if (cc == null)
            return null;

         // The free-object selection helper supplies the candidates; a null or empty result stops
         // the search immediately.
         List<ScrewChannel> screwChannels = cc.AtLeastOneFreeObjectSelected<ScrewChannel>();
         if (screwChannels == null || screwChannels.Count == 0)
            return null;

         // Get all NestedParts on current level
         NestedPart[] mainParts = null;

         if (cc.Model != null)
         {
            mainParts = cc.Model.GetParts();
         }
         else if (cc.BlankModel != null)
         {
            mainParts = cc.BlankModel.GetParts();
         }

         NestedPart nestedMainPart = null;

         foreach (ScrewChannel screwChannel in screwChannels)
         {
            // Null entries are skipped during the part check.
            if (screwChannel == null)
               continue;

            // Find NestedPart that holds the current ScrewChannel
            NestedPart currentNestedMainPart = null;
            foreach (NestedPart part in mainParts)
            {
               if (part == null || part.Part == null)
               {
                  continue;
               }

               ScrewChannel[] scrs = part.Part.GetAllScrewChannels();
               if (scrs == null || scrs.Length == 0)
               {
                  continue;
               }

               foreach (ScrewChannel scr in scrs)
               {
                  if (scr == null)
                  {
                     continue;
                  }

                  if (scr == screwChannel)
                  {
                     currentNestedMainPart = part;
                     break;
                  }
               }
            }

            // NestedMainPart could not be found
            if (currentNestedMainPart == null)
            {
               return null;
            }

            // The first channel sets the reference part; every later channel must resolve to the
            // same NestedPart instance.
            if (nestedMainPart == null)
            {
               nestedMainPart = currentNestedMainPart;
            }
            else
            {
               // Check if the NestedMainPart differs from the current NestedMainPart
               if (currentNestedMainPart != nestedMainPart)
               {
                  return null;
               }
            }
         }

         return screwChannels;
      }
   }
}
