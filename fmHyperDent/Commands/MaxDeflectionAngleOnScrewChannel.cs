/*
 * Runs a part's MaxDeflectionAngle step on one selected screw channel. PreExecute and Execute both
 * require the context to return a single ScrewChannel. Execute then finds the NestedPart that
 * holds the channel and calls MaxDeflectionAngle on it. It releases the recordings of the
 * channel's presentation, repaints the scene and ends the command.
 */
using System;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{

public sealed class MaxDeflectionAngleOnScrewChannel : fmInterfaceBase.Commands.Command
{
  private static Sylenix.Utils.LocString mLabel;

  public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
  {
      // The label is built on first request and then kept in a static field, so every instance and
      // call shares one LocString.
      if (mLabel == null)
      {
          mLabel = new Sylenix.Utils.LocString("Command_MaxDeflectionAngleOnScrewChannel_Label", "set maximum allowed deflection angle on screw channel");
      }
      return mLabel;
  }

  public static bool CanBeExecuted(CommandContext cc)
  {
    ScrewChannel sch = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
    return (sch != null);
  }

  public override bool PreExecute(CommandContext cc)
  {
    // Without a single ScrewChannel the command never reaches Execute.
    if (!CanBeExecuted(cc)) return false;
    return true;
  }

  public override void PostExecute(CommandContext cc)
  {
  }

  public override bool Execute(CommandContext cc)
  {
    try
    {
      ScrewChannel sch = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
      // Both early exits return false without firing the end event.
      if (sch == null) return false;
      NestedPart part = cc.Model.FindPartOf(sch);
      if (part == null) return false;

      mPart = part;

      part.MaxDeflectionAngle(sch);

      Sylenix.Dental.Presentation pres = cc.Scene.GetPresentation(sch);
      if (pres != null)
      {
          // Recordings are released only when the presentation is a ScrewChannelPresentation; any
          // other presentation type is left as it is.
          Sylenix.Dental.ScrewChannelPresentation schPres = pres as Sylenix.Dental.ScrewChannelPresentation;
          if(schPres != null)
              schPres.ReleaseRecordings();
      }
      cc.Scene.raise_ScenePaint();

      commandMessage.MessageType = CommandMessage.MessageTypeEnum.NoAutomaticMessage;
      FireCommandEnded();
      return true;
    }
    catch (Exception ex)
    {
      // Any exception shows its message in an error box, then control falls through to end the
      // command and return true, as on success.
      Sylenix.Utils.LocString ls = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");

      fmInterfaceBase.Globals.ShowMessageBox(ex.Message, ls.GetString() , InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
    }

    FireCommandEnded();
    return true;
  }

  private void DoAutoSave(NestedPart nPart)
  {
    if (nPart == null || nPart.Part == null)
      return;

    var pSaver = new PartSaver(nPart);
    pSaver.DoAutosave();
  }

  private NestedPart mPart = null;
}

} // namespace fmHyperDent.Commands
