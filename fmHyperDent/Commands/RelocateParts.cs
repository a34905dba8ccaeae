/*
 * Implements a command that moves selected free parts from their single blank into the blank at
 * another fixture slot. CanBeExecuted requires a segmented, multi-slot project and free parts that
 * all map to exactly one blank. Execute repeats those checks and shows the slot dialog. On a valid
 * choice it unlinks the parts from the old blank, adds them to the new one, rebuilds the selection
 * from the added instances and auto-nests them in the new blank. PreExecute and PostExecute
 * bracket the run with environment-load events, and NestPartsInBlank stays allowed while the
 * command is active.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.Controls;

namespace fmHyperDent.Commands
{
  public sealed class RelocateParts : fmInterfaceBase.Commands.Command
  {
    static private LocString mLabel;

    public RelocateParts()
    {
      // Lets the user interrupt the command and change the selection while it is active.
      mCanBeInterrupted = true;
      mCanSelectionBeChanged = true;

      commandMessage.UpdateImmediately = false;
      commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_RelocateParts_ErrorMessage", "Parts could not be relocated.");
      commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_RelocateParts_MainMessage", "Parts relocated.");
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.INIT;
    }

    static public LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
        mLabel = new LocString("Command_RelocateParts_Label", "Relocate parts");
      return mLabel;
    }

    static public bool CanBeExecuted(CommandContext cc)
    {
      if (cc == null || cc.Model == null || cc.ModelView == null)
        return false;

      if (cc.Model.GetProjectType() != ProjectType.SEGMENTED)
        return false;

      if (!cc.Fixture_IsMultiSlot())
        return false;

      // only free parts
      List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
      if (parts == null || parts.Count == 0)
        return false;

      // exactly one blank
      List<BlankModel> blanks = cc.GetBlankModelsFromParts(parts);
      if (blanks == null || blanks.Count == 0)
        return false;

      // Parts spread over two blanks give a count of 2, which makes the command unavailable.
      return (blanks.Count == 1);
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

    /// <summary>
    /// Adds NestPartsInBlank to the commands the base class allows while this one is active.
    /// </summary>
    public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
    {
      List<Type> valid = base.GetValidCommandsInContext(cc);

      valid.Add(typeof(fmHyperDent.Commands.NestPartsInBlank));

      return valid;
    }

	public override bool Execute(CommandContext cc)
	{
      try
      {
	      // only free parts
	      List<NestedPart> parts = cc.AtLeastOneFreeObjectSelected<NestedPart>();
	      // These checks repeat CanBeExecuted because the selection may have changed since
	      // PreExecute. The early returns still pass through finally, so FireCommandEnded runs.
	      if (parts == null || parts.Count == 0)
	        return false;

	      // exactly one blank
	      List<BlankModel> blanks = cc.GetBlankModelsFromParts(parts);
	      if (blanks == null || blanks.Count == 0)
	        return false;

	      if (blanks.Count > 1)
	        return false;

	      BlankModel bm = blanks[0];

        using (RelocateBlankDialog dlg = new RelocateBlankDialog(Dialogs.Blank.SlotMode.SlotPart, bm))
        {
          using (Globals.SetFormIcon(dlg, "part"))
          {
            dlg.Text = MultiLanguageUtil.TranslateStringID("Command_RelocateParts_Label", "Relocate parts");
            DialogUtil.InitDialogPositionAndSize("relocateToSlotDialog", dlg, 200, 200, 400, 325);

            if (DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm()) == DialogResult.OK)
            {
              if (dlg.RelocateValid)
              {
                // Looks up the target blank through the global command context rather than cc. If
                // no blank sits in the chosen slot, the dialog geometry is saved and the command
                // ends without moving anything.
                BlankModel newbm = Globals.GetCommandContext().Model.GetBlankmodelAt((uint)(dlg.NewSlotIdx));
						  
						  	if (newbm == null)
						  	{
						  	  DialogUtil.SaveDialogPositionAndSize("relocateToSlotDialog", dlg);
							    return false;
						  	}

                // unlink parts in blank
						    foreach (NestedPart np in parts)
						    {
								    if (np == null || np.Part == null)
									    continue;

								    // Every part is unlinked from the old blank before any is
								    // added to the new one.
								    bm.UnlinkNestedPart(np);
						    }
                
						    // add parts to new blank
						    List<NestedPart> newParts = new List<NestedPart>();
						    // pending holds the parts not yet placed in the new blank, and each
						    // successful add removes its part.
						    List<NestedPart> pending = new List<NestedPart>(parts);
						    foreach (NestedPart np in parts)
						    {
								    if (np == null || np.Part == null)
									    continue;

                    NestedPart newNp;
                    try
                    {
                      newNp = newbm.AddNestedPart(np);
                    }
                    catch
                    {
                      // If an add throws, every still-pending part, including the one that threw,
                      // is linked back to the old blank and the exception goes on to the outer
                      // catch. Parts already added stay in the new blank.
                      foreach (NestedPart rest in pending)
                        if (rest != null && rest.Part != null)
                          bm.AddNestedPart(rest);
                      throw;
                    }
                    pending.Remove(np);
							      // A non-null result is the part instance held by the new blank.
							      // A null result sends the part back to the old blank.
							      if (newNp != null)
								      newParts.Add(newNp);
							      else
								      bm.AddNestedPart(np);
						    }
                
						    // recreate selection
                if (cc.Selection != null)
                {
								  // The selection is rebuilt from the new instances so that later
								  // commands act on the parts in their new blank.
								  cc.Selection.Clear();

								  bool oldEnableSelectionChangedEvent = cc.Selection.EnableSelectionChangedEvent;
								  // Change events are switched off while adding, so listeners are
								  // not notified once per part.
								  cc.Selection.EnableSelectionChangedEvent = false;
								  foreach (NestedPart np in newParts)
								  {
									  cc.Selection.Add(np);
								  }
								  cc.Selection.EnableSelectionChangedEvent = true;
								  cc.Selection.EnableSelectionChangedEvent = oldEnableSelectionChangedEvent;
                }

						    // nest parts in new blank
						    AppLogic.AutoNester.NestPartsInBlank(newbm, newParts, NestingLocation.NONE, true, false);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.SUCCESS;
              }
            }
            DialogUtil.SaveDialogPositionAndSize("relocateToSlotDialog", dlg);
          }
        }
      }
      catch (Exception ex)
      {
        LocString locTitle = new LocString("Msg_Title_Error", "Error");
        Globals.ShowMessageBox(ex.Message, locTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        commandMessage.MessageType = CommandMessage.MessageTypeEnum.ERROR;
      }
      finally
      {
        // Runs on every path, including the early returns inside try.
        FireCommandEnded();
      }
      return true;
    }
  }
}
