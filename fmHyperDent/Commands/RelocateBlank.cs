/*
 * Implements a command that moves a whole blank to another fixture slot chosen in a dialog. The
 * static CanBeExecuted gate decides whether the command is available, and PreExecute reruns it
 * before raising the environment-load event with true. PostExecute raises the event with false and
 * then hands on to the base class. Execute finds the blank through the same lookup as the gate and
 * shows the slot dialog. It asks the model to move the blank only when the dialog returns OK and
 * reports a valid relocation.
 */
using System;
using System.Windows.Forms;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.Controls;

namespace fmHyperDent.Commands
{
  public sealed class RelocateBlank : fmInterfaceBase.Commands.Command
  {
    /// <summary>
    /// Cached label, created on the first GetLabel call and shared by all instances.
    /// </summary>
    static private LocString mLabel;

    public RelocateBlank()
    {      
      commandMessage.UpdateImmediately = false;
      commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_RelocateBlank_ErrorMessage", "Blank could not be relocated.");
      commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_RelocateBlank_MainMessage", "Blank relocated.");
      // Starts at INIT, and Execute switches it to SUCCESS or ERROR, so a cancelled dialog leaves
      // it at INIT.
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.INIT;
    }

    static public LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
        mLabel = new LocString("Command_RelocateBlank_Label", "Relocate blank");
      return mLabel;
    }

    /// <summary>
    /// Resolves the blank in priority order: first an external blank selection, then the first
    /// directly selected blank, then the blank of a selected part. The last source counts only when
    /// the blank's geometry is a single-element blank, so selecting a part on a multi-element blank
    /// yields null.
    /// </summary>
    static private BlankModel GetBlankModel(CommandContext cc)
    {
      if (cc == null)
        return null;

      BlankModel b = AppLogic.AppEvents.GetInstance().GetExternalBlankModelSelection();
      if (b != null)
        return b;

      b = cc.GetFirstSelectedBlankModel();
      if (b != null)
        return b;

      b = cc.GetFirstBlankModelFromSelectedParts();
      if (b != null)
      {
        Blank blank = b.GetBlank();
        BlankType bt = (blank != null) ? blank.Type : null;
        BlankGeometry bg = (bt != null) ? bt.Geom : null;
        if (bg != null && bg.IsSingleElementBlank)
          return b;
      }

      return null;
    }

    static public bool CanBeExecuted(CommandContext cc)
    {
      if (cc == null || cc.Model == null || cc.ModelView == null)
        return false;

      // Relocation needs a segmented project and a fixture with multiple slots.
      if (cc.Model.GetProjectType() != ProjectType.SEGMENTED)
        return false;

      if (!cc.Fixture_IsMultiSlot())
        return false;

      BlankModel b = GetBlankModel(cc);
      if (b == null || b.GetBlank() == null)
        return false;

      // A blank held by a system lock is not offered for relocation.
      if (cc.IsSystemLockPresent(b))
        return false;

      return true;
    }

    public override bool PreExecute(CommandContext cc)
    {
      if (!CanBeExecuted(cc))
        return false;

      AppLogic.AppEvents.GetInstance().RaiseEnvironmentLoad(true);

      return true;
    }

    public override void PostExecute(CommandContext cc)
    {
      AppLogic.AppEvents.GetInstance().RaiseEnvironmentLoad(false);

      base.PostExecute(cc);
    }

    public override bool Execute(CommandContext cc)
    {
      try
      {
        BlankModel blankModel = GetBlankModel(cc);

        using (RelocateBlankDialog dlg = new RelocateBlankDialog(Dialogs.Blank.SlotMode.SlotRelocate, blankModel))
        {
          using (Globals.SetFormIcon(dlg, "blank"))
          {
            dlg.Text = MultiLanguageUtil.TranslateStringID("Command_RelocateBlank_Label", "Relocate blank");
            // The position key is shared with RelocateParts, so both dialogs reuse one saved
            // position and size.
            DialogUtil.InitDialogPositionAndSize("relocateToSlotDialog", dlg, 200, 200, 400, 325);

            if (DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm()) == DialogResult.OK)
            {
              if (dlg.RelocateValid)
              {
                // The dialog's slot index is cast to uint for the model call.
                cc.Model.MoveBlankmodelTo(blankModel, (uint)dlg.NewSlotIdx);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.SUCCESS;
              }
            }
            DialogUtil.SaveDialogPositionAndSize("relocateToSlotDialog", dlg);
          }
        }
      }
      catch (Exception ex)
      {
        LocString locErrTitle = new LocString("Msg_Title_Error", "Error");
        Globals.ShowMessageBox(ex.Message, locErrTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        commandMessage.MessageType = CommandMessage.MessageTypeEnum.ERROR;
      }

      // This runs after success, cancel and error alike because the catch does not return, and
      // Execute itself always returns true.
      FireCommandEnded();
      return true;
    }
  }
}
