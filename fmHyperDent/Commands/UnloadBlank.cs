/*
 * Unloads blank models from the domain model as a user command, with two variants that first ask
 * for a Yes/No confirmation. GetBlankModels gathers candidates from an external blank selection or
 * from the command context or selection, and drops blanks holding a locked, unprocessable part;
 * both CanBeExecuted and Execute rely on it. Execute calls the CheckConditions hook and then
 * unloads each blank in its own undo transaction, rolling back and reporting a Critical message on
 * failure. PreExecute raises the environment-load event with true and PostExecute with false,
 * switching wait cursors on the container windows.
 */
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using System.Collections.Generic;
using fmHyperDent.AppLogic;

namespace fmHyperDent.Commands
{
  /// <summary>
  /// Base unload command; the subclasses below change only the confirmation step, icon and label,
  /// and reuse the same unload path.
  /// </summary>
  public class UnloadBlank : Command
  {
    //------------------------------------------------------------------------
    private static Sylenix.Utils.LocString mLabel;
    //------------------------------------------------------------------------
    public UnloadBlank()
    {
      mCanSelectionBeChanged = true;
      SetInformationMessages();
    }
    //------------------------------------------------------------------------
    private void SetInformationMessages()
    {
      commandMessage.UpdateImmediately = false;
      commandMessage.ErrorMessage = MultiLanguageUtil.
                                    TranslateStringID(
                                    "Command_UnloadBlank_ErrorMessage",
                                    "Blanks could not be unloaded.");
      commandMessage.SuccessMessage = MultiLanguageUtil.
                                    TranslateStringID(
                                    "Command_UnloadBlank_MainMessage",
                                    "Blanks unloaded.");
      // Starting message type; Execute always overwrites it before the command ends.
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.Information;
    }
    //------------------------------------------------------------------------
    // Command properties.
    //------------------------------------------------------------------------
    public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
    {
      // Created once and shared by every instance of this class; UnloadBlankDeletePart keeps its
      // own separate field.
      if (mLabel == null)
        mLabel = new Sylenix.Utils.LocString("Form_Dialog_UnloadBlank", "Unload blanks");

      return mLabel;
    }
    //------------------------------------------------------------------------
    // This function get all blank models from the 
    // context or (if nothing is in the context) from the selection
    protected static List<BlankModel> GetBlankModels(CommandContext cc)
    {
      // A null context yields null rather than an empty list, so callers check for both.
      if (cc == null)
        return null;

      List<BlankModel> orgBlankModelList = new List<BlankModel>();
      // An external blank selection takes priority: when present, the list holds exactly that one
      // blank and the context or selection is not consulted.
      BlankModel externalBlankModel = AppEvents.GetInstance().GetExternalBlankModelSelection();

      if (externalBlankModel != null)
      {
        orgBlankModelList.Add(externalBlankModel);
      }
      else
      {
        List<BlankModel> blankModelsContext = cc.GetBlankModelsFromContextOrSelection();

        // A null or empty result leaves the list empty, so the method returns an empty list.
        if (blankModelsContext != null && blankModelsContext.Count > 0)
          orgBlankModelList.AddRange(blankModelsContext);
      }

      // Now filter the reported blanks by the internal constraints
      List<BlankModel> finalBlankModelList = new List<BlankModel>();
      foreach (BlankModel bm in orgBlankModelList)
      {
        if (bm == null)
          continue;

        bool addBlankModel = true;

        // A blank is kept unless one of its parts is both Unprocessable and system-locked; for
        // example, parts [processable, unprocessable+locked] drop the blank, while a null parts
        // array keeps it.
        NestedPart[] parts = bm.GetParts();
        if (parts != null)
        {
          foreach (NestedPart part in parts)
          {
            if (part == null)
              continue;

            // inner parts may not be unloaded if locked
            if (part.ProcessStatus == Sylenix.Dental.ProcessStatus.Unprocessable && part.GetSystemLocked())
            {
              addBlankModel = false;
              break;
            }
          }
        }

        if (addBlankModel)
          finalBlankModelList.Add(bm);
      }

      return finalBlankModelList;
    }
    //------------------------------------------------------------------------
    public static bool CanBeExecuted(CommandContext cc)
    {
      // Checks run cheapest first: context, model, the model's unload permission and the
      // single-article project type, before the blank list is built.
      if (cc == null)
        return false;

      if (cc.Model == null)
        return false;

      if (!cc.Model.UnloadBlankmodelAllowed())
        return false;

      if (cc.Model.GetProjectType() != ProjectType.single_Article)
        return false;

      // Uses the filtered list, so blanks excluded for locked parts cannot enable the command.
      List<BlankModel> blankModels = GetBlankModels(cc);
      if (blankModels == null || blankModels.Count == 0)
        return false;

      // Returns true at the first blank that has a loaded blank or at least one part; blanks with
      // neither never enable the command.
      foreach (BlankModel bm in blankModels)
      {
        if (bm == null)
          continue;

        // Based on loaded
        if (bm.GetBlank() != null)
          return true;

        // Based on parts
        Sylenix.Dental.NestedPart[] parce = bm.GetParts();
        if (parce != null && parce.Length > 0)
          return true;
      }
    return false;
  }
  //------------------------------------------------------------------------
  private static bool? mUnloadBlankVisible = null; // cache
  /// <summary>
  /// The setting is read only on the first call and cached in a static field, so later changes to
  /// it are not picked up.
  /// </summary>
  public static bool CanBeShown(CommandContext cc)
  {
    // we can cache this at first usage
    if (mUnloadBlankVisible != null)
      return (bool)mUnloadBlankVisible;

      // command is visible per default, its visibility depends on the app settings
      Sylenix.Dental.AppGlobals gs = Sylenix.AppBase.Application.Instance?.AppSettings;
      object o = gs?.GetValue("unloadBlankVisible");
      // A missing setting or missing app settings makes the command visible.
      mUnloadBlankVisible = o != null ? (bool)o : true;

      // return if element is visible or not
      return (bool)mUnloadBlankVisible;
    }
    //------------------------------------------------------------------------
    public override bool PreExecute(CommandContext cc)
    {
      // Raise event to enable wait cursors on parent windows
      AppEvents.GetInstance().RaiseEnvironmentLoad(true);

      // Continue with execution
      return true;
    }
    //------------------------------------------------------------------------
    // This function resets the wait cursors on the container windows
    // after processing the command.
    public override void PostExecute(CommandContext cc)
    {
      // Raise the event to disable wait cursors on the container windows
      AppEvents.GetInstance().RaiseEnvironmentLoad(false);

      // Called after raising the event, so the base post-processing runs with wait cursors already
      // released.
      base.PostExecute(cc);
    }
    //------------------------------------------------------------------------
    public override bool Execute(CommandContext cc)
    {
      // A null context still ends the command, so listeners are not left waiting, and reports
      // failure.
      if (cc == null)
      {
        FireCommandEnded();
        return false;
      }

      List<BlankModel> blankModels = GetBlankModels(cc);

      // When the confirmation is declined, the command ends with an Information message and still
      // returns true.
      if (!CheckConditions(blankModels))
      {
        commandMessage.MessageType = CommandMessage.MessageTypeEnum.Information;
        FireCommandEnded();
        return true;
      }

      // The message type is set to Error before any unload runs; the success message shows once
      // every blank is unloaded without a critical error.
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;

      // With no model the loop is skipped, the message type stays Error, and the command still
      // ends normally.
      DomainModel m = cc.Model;
      if (blankModels != null && m != null)
      {
        // The selection is cleared before unloading, since it may refer to blanks that are about
        // to go.
        if (cc.Selection != null)
          cc.Selection.Clear();

        foreach (BlankModel mBlank in blankModels)
        {
          if (mBlank == null)
            continue;

          // One transaction per blank means a failure rolls back only that blank; earlier commits
          // stay in place.
          m.GetUndoManager().StartTransaction();

          try
          {
            using (WaitCursor.Show())
            {
              m.UnloadBlankmodel(mBlank);
              m.GetUndoManager().CommitTransaction();
            }
          }
          catch (System.Exception err)
          {
            // Critical is never reset inside the loop; with three blanks where the second throws,
            // the first and third are unloaded and the final message is Critical.
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Critical;

            // rollback changes
            m.GetUndoManager().RollbackTransaction();

            Sylenix.Utils.LocString title = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
            Globals.ShowMessageBox(err.Message, title.GetString(),
              InfoBox.InformationBoxButtons.OKCancel,
              InfoBox.InformationBoxIcon.Error);
          }
        }
        // Only a run with no critical error is upgraded from Error to Success.
        if (commandMessage.MessageType != CommandMessage.MessageTypeEnum.Critical)
          commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;

        // The title shows the blanks still loaded.
        Globals.GetApplicationForm()?.UpdateBackgroundText();
      }

      // Must be called
      FireCommandEnded();

      // Returns true even when some blanks failed; the failure is conveyed through the message
      // type.
      return true;
    }
    //------------------------------------------------------------------------
    protected virtual bool CheckConditions(List<BlankModel> blankModels) { return true; }
  }
  //------------------------------------------------------------------------
  public sealed class UnloadBlankSecure : UnloadBlank
  {
    //------------------------------------------------------------------------
    public UnloadBlankSecure() { }
    //------------------------------------------------------------------------
    public static new string GetIconName(CommandContext cc)
    {
      // Hides the base static method through new, so the icon depends on the type it is called on.
      return "UnloadBlank";
    }
    //------------------------------------------------------------------------
    protected override bool CheckConditions(List<BlankModel> blankModels)
    {
      // More than one blank picks the plural question; one, zero or a null list picks the singular
      // one.
      string question = (blankModels != null && blankModels.Count > 1) ? MultiLanguageUtil.TranslateStringID("Form_Dialog_UnloadBlanksQuestion",
                                          "Do you really want to unload current selected blanks?") :
                                          MultiLanguageUtil.TranslateStringID("Form_Dialog_UnloadBlankQuestion",
                                          "Do you really want to unload the blank?");
      // Only an explicit Yes lets Execute continue; any other answer ends the command with an
      // Information message.
      return Globals.ShowMessageBox(question, Globals.TranslatedAppName, InfoBox.InformationBoxButtons.YesNo,
            InfoBox.InformationBoxIcon.Question) == InfoBox.InformationBoxResult.Yes;
    }
  }
  //------------------------------------------------------------------------
  public sealed class UnloadBlankDeletePart : UnloadBlank
  {
    /// <summary>
    /// Separate from the base class's static field, so each class caches its own label text.
    /// </summary>
    private static Sylenix.Utils.LocString mLabel;
    //------------------------------------------------------------------------
    public UnloadBlankDeletePart()
    {
    }

    /// <summary>
    /// Hides the base GetLabel; the shared unload logic is unchanged and only the visible text
    /// differs.
    /// </summary>
    public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
        mLabel = new Sylenix.Utils.LocString("Menu_Part_Delete", "Delete part");

      return mLabel;
    }
    //------------------------------------------------------------------------
    public static new string GetIconName(CommandContext cc)
    {
      return "DeletePart";
    }
    //------------------------------------------------------------------------
    protected override bool CheckConditions(List<BlankModel> blankModels)
    {
      // Same confirmation flow as UnloadBlankSecure with delete-part wording; the underlying
      // action is still UnloadBlankmodel.
      string question = (blankModels != null && blankModels.Count > 1) ?
                               MultiLanguageUtil.TranslateStringID("Form_Dialog_DeletePartsQuestion",
                                          "Do you really want to delete current selected parts?") :
                                          MultiLanguageUtil.TranslateStringID("Form_Dialog_DeletePartQuestion",
                                          "Do you really want to delete the part?");
      return Globals.ShowMessageBox(question, Globals.TranslatedAppName, InfoBox.InformationBoxButtons.YesNo,
            InfoBox.InformationBoxIcon.Question) == InfoBox.InformationBoxResult.Yes;
    }
  }
}
