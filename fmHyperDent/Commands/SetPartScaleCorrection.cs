using System;
using System.Windows.Forms;

using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Operation;
using fmInterfaceBase.Scene;
using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Components;

namespace fmHyperDent.Commands;

public sealed class SetPartScaleCorrection : Command {
  #region "Constructor, Strings, Icons"
  public SetPartScaleCorrection() {
    this.commandMessage.UpdateImmediately = false;
    this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Nothing;
  }
  private static LocString mLabel;
  public static  LocString GetLabel(CommandContext cc) {
    if (mLabel == null) {
      mLabel = new LocString("Command_SetPartScaleCorrection", "Set scale correction from part");
    }
    return mLabel;
  }
  #endregion
  #region Can be executed
  /*! \brief Can be executed if there is a valid CommandContext and a model with an active blank, in which
      there is exactly one free NestedPart selected. */
  public static bool CanBeExecuted(CommandContext cc) {
    if(cc == null || cc.Model == null) return false;
    else return cc.IsExactlyOneFreeObjectSelected<Sylenix.Dental.NestedPart>();
  }
  #endregion
  #region "Execution"
  public override bool PreExecute(CommandContext cc) {
    if(!CanBeExecuted(cc)) return false;
    else return true;
  }
  public override bool Execute(CommandContext cc) {
    try {
      // Process: get the part, get the scale from the part as a starter value, get the dialog...
      Sylenix.Dental.NestedPart part = cc.ExactlyOneFreeObjectSelected<Sylenix.Dental.NestedPart>();
      if(part == null) return false;

      Sylenix.Geo.Vector3d ssc = part.GetScaleCorrection();
      // With no stored correction the dialog starts at 0; the GreaterThanMin mode then asks for a
      // value above that minimum.
      if(ssc == null) ssc = new Sylenix.Geo.Vector3d(0.0,0.0,0.0);

      using(GenericDataDialog dialog = new GenericDataDialog(GetLabel(cc)?.GetString() ?? string.Empty, resizeForm: false, showVertScroll: true)) {
        CustomNumericUpDownControl numUpDn;
        numUpDn = (CustomNumericUpDownControl) dialog.DataPanel.CreateDataRow(
              MultiLanguageUtil.TranslateStringID("Math_Scaling", "Scaling") , 
              "", 
              typeof(CustomNumericUpDownControl), "", fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight, start: true);
        // GreaterThanMin together with Minimum 0 keeps a zero scale factor from being accepted.
        numUpDn.ValMode        = CustomNumericUpDownControl.ValidationMode.GreaterThanMin;
        // The decimal places follow the scale code manager, so the value entered matches the
        // precision the scale codes use.
        numUpDn.DecimalPlaces  = Sylenix.Dental.ScaleCodeManager.ScaleCodeDecimalPlaces();
        numUpDn.Minimum        = (decimal)0.0;
        numUpDn.Maximum        = (decimal)100.0;
        numUpDn.Increment      = (decimal)0.01;
        // Only the X component seeds the dialog, because a uniform factor is assumed for all axes.
        numUpDn.Value          = (decimal)ssc.X;
        dialog.DataPanel.ControlWithInitFocus = numUpDn;

        if(dialog.ShowDialog(Globals.GetApplicationForm()) == DialogResult.OK) {
          // Process: just use the selected scale factor result value for all 3 axes.
          double factor = (double)numUpDn.Value;
          // The same factor goes to X, Y and Z, so a part with a non-uniform correction becomes
          // uniform, e.g. (1.02, 1.01, 1.00) becomes (1.02, 1.02, 1.02) when 1.02 is confirmed.
          part.SetScaleCorrection(factor, factor, factor);
        }
        else { // Process: if cancelled - the command ends.
          // Cancelling ends the command and returns true, so it counts as a normal end rather than
          // a failure.
          FireCommandEnded();
          return true;
        }
      } // Process: finally dispose the dialog.
    }
    catch(Exception ex) {
      LocString errorCaption = new LocString("Msg_Title_Error", "Error");
      fmInterfaceBase.Globals.ShowMessageBox(ex.Message, errorCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
      // On an exception the message type is set to Error and false is returned, without
      // FireCommandEnded.
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
      return false;
    }
    FireCommandEnded();
    return true;
  }
  public override void PostExecute(CommandContext cc) {
  }
  #endregion
}
