/*
 * Generates support structures for every part of the blank model taken from the command context.
 * The parameters and generation profiles are fixed when the command is constructed. CanBeExecuted
 * allows the command only when that blank has at least one part. Execute reads the blank and its
 * parts again and passes them to SuggestSupportStructure.SetSupportStructures.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using InfoBox;
using System;
using System.Collections.Generic;

namespace fmHyperDent.Commands;

public sealed class SetSupportStructuresForAllParts : Command {
  private SLMSupportStructureParams mParams = null;
  private List<SLMSupportStructureGenerationProfile> mSupportStructureGenerationProfiles = null;

  public SetSupportStructuresForAllParts(SLMSupportStructureParams par, List<SLMSupportStructureGenerationProfile> supportStructureGenerationProfiles) {
    mParams = par;
    mSupportStructureGenerationProfiles = supportStructureGenerationProfiles;
  }

  public static bool CanBeExecuted(CommandContext cc) {
    if(cc == null) return false;
    Sylenix.Dental.BlankModel blank = cc.GetBlankModelFromContext(true);
    Sylenix.Dental.NestedPart[] parts = blank?.GetParts();
    return parts != null && parts.Length > 0;
  }

  public override bool PreExecute(CommandContext cc) {
    if(!CanBeExecuted(cc)) return false;
    return true;
  }

  public override void PostExecute(CommandContext cc) {
  }

  public override bool Execute(CommandContext cc) {
    try {
      Sylenix.Dental.SuggestSupportStructure ssSuggest = new Sylenix.Dental.SuggestSupportStructure();
      Sylenix.Dental.BlankModel blank = cc.GetBlankModelFromContext(true);
      // Parts are fetched again at execution time, so the list reflects the blank as it is now
      // rather than when CanBeExecuted ran.
      var parts = blank?.GetParts();
      ssSuggest.SetSupportStructures(blank, parts, mParams, mSupportStructureGenerationProfiles);
    } catch(Exception e) {
      LocString errorCaption = new LocString("Msg_Title_Error", "Error");
      fmInterfaceBase.Globals.ShowMessageBox(e.Message, errorCaption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error); 
    }
    FireCommandEnded();
    return true;
  }
}
