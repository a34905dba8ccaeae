/*
 * Defines three commands that run through the command handler. The first forwards to an
 * import-settings command. The second opens a property-grid dialog over the application settings.
 * The third toggles result-mesh drawing on selected nested parts. Each command builds its label
 * once and caches it in a static field, and the static CanBeExecuted, where present, is what
 * PreExecute returns, so the handler applies the same gate. Each Execute catches any exception,
 * shows its message in an error box, then calls FireCommandEnded and returns true, so errors reach
 * the user instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Sylenix.Dental;
using Sylenix.Graphics;

using Sylenix.Utils;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

using InfoBox;

using Microsoft.Win32;

using Sylenix.AppBase;

namespace fmHyperDent.Commands
{
  /// <summary>
  /// Settings command that shows no dialog of its own and only hands control to ImportSettings.
  /// </summary>
  public class ShowImportSettingsDialog : ShowSettingDialog
  {
    /// <summary>
    /// Shared by all instances; it is created on the first GetLabel call and reused afterwards.
    /// </summary>
    private static LocString mLabel;

    //---------------------------------------------------------------

    public ShowImportSettingsDialog()
    {
      // Flags inherited from the base command: this command may be interrupted, and an
      // interruption does not cancel it.
      mCanBeInterrupted = true;
      mCancelOnInterrupt = false;
    }

    //---------------------------------------------------------------

    public override List<Type> GetValidCommandsInContext(CommandContext cc)
    {
      List<Type> validCommands = new List<Type>();
      // Starts from the base class's list, so ImportSettings is accepted in addition to every
      // command the base already allows in this context.
      validCommands = base.GetValidCommandsInContext(cc);

      validCommands.Add(typeof(ImportSettings));

      return validCommands;
    }
    //---------------------------------------------------------------

    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        // The first argument is the localization key and the second the fallback text.
        mLabel = new LocString("Menu_Settings_ImportSettings", "Import settings...");
      }

      return mLabel;
    }

    //---------------------------------------------------------------

    public static bool CanBeExecuted(CommandContext cc)
    {
      // Both checks must pass: the cl call for "importsettings" must yield true, and then the base
      // dialog's own condition must also hold.
      if (!(bool)hyperDENT.cl("importsettings"))
        return false;

      if (!ShowSettingDialog.CanBeExecuted(cc)) return false;

      return true;
    }

    //---------------------------------------------------------------
    // override for CommandHandler

    public override bool PreExecute(CommandContext cc)
    {
      // Reuses the static check, so the handler refuses the command under the same rules that
      // CanBeExecuted applies.
      return CanBeExecuted(cc);
    }

    //---------------------------------------------------------------
    // override for CommandHandler

    public override bool Execute(CommandContext cc)
    {
      try
      {
        // Because of the null-conditional, nothing runs when no handler instance exists, and the
        // command still ends normally below.
        CommandHandler.GetInstance()?.CommandExe(new ImportSettings());
      }
      catch (Exception ex)
      {
        LocString caption = new LocString("Msg_Title_Error", "Error");
        Globals.ShowMessageBox(ex.Message, caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
      // Runs after both success and a reported error, so the handler is told in either case that
      // the command has finished.
      FireCommandEnded();
      return true;
    }
  }

  // view general settings

  public class ShowGeneralSettingsDialog : ShowPropertySettingDialog
  {
    /// <summary>
    /// Label created lazily and cached for all instances, as in the import command.
    /// </summary>
    private static LocString mLabel;

    public ShowGeneralSettingsDialog()
    {
    }

    //---------------------------------------------------------------

    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        mLabel = new LocString("Menu_Settings_General", "General...");
      }
      return mLabel;
    }

    //---------------------------------------------------------------
    // override for CommandHandler

    public override bool Execute(CommandContext cc)
    {
      try
      {
        // If the application instance, its settings or cc is null, the dialog is skipped and the
        // command simply ends.
        Sylenix.AppBase.Application app = Sylenix.AppBase.Application.Instance;
        AppGlobals appSettings = app?.AppSettings;
        if (appSettings != null && cc != null)
        {
          // The options are disabled only when both image slots are empty; either image on its own
          // keeps them editable.
          if (Globals.GetImage(Globals.imageBackground) == null
          && Globals.GetImage(Globals.imageBackgroundAlpha) == null)
          {
            // if there is no background image, all these settings won't make a lot of sense and might confuse
            // the user. so we deactivate them here.
            appSettings.SetPropertyDisabled("usebackgroundimage", true);
            appSettings.SetPropertyDisabled("backgroundimagetransparency", true);
            appSettings.SetPropertyDisabled("backgroundimagesizing", true);
            appSettings.SetPropertyDisabled("backgroundimagealignment", true);
          }
          using (WaitCursor wc = WaitCursor.Show())
          {
            // Each entry pairs a localization key with fallback text, separated by a pipe, in the
            // same key-then-default order that LocString takes.
            List<string> extapp = new List<string> { "Setup_PrintSettings|Print settings",
                                                     "Form_Settings_BlankAdmin_NewBlanks|New blanks",
                                                     "Form_Settings_BlankAdmin_SavedBlanks|Saved blanks"};
            using (PropertyGridDialog dlg = new PropertyGridDialog(appSettings, "Form_Settings_General", "General settings",
                                                                   true, false, false, false, false, extapp, PropertyGridBasePanel.CategoryFilter.Alphabetical, null))
            {
              using (Globals.SetFormIcon(dlg, "ShowGeneralSettingsDialog.bmp"))
              {
                // The wait cursor is dismissed once the dialog has been built, so it does not stay
                // busy while the modal dialog is open.
                wc.Dispose();

                // Restores the placement stored under "settingsDialog" and passes the standard big
                // dialog width and height as the size.
                fmInterfaceBase.Windows.Dialogs.DialogUtil.InitDialogPositionAndSize("settingsDialog", dlg, -1, -1, Globals.StandardBigDialogWidth, Globals.StandardBigDialogHeight);
                InitCategoryIcons(dlg);

                // Edits happen inside a transaction opened before the dialog is shown: OK commits
                // them and then saves the application settings, while any other result rolls them
                // back.
                appSettings.StartTransaction();
                try
                {
                  if (fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm()) == DialogResult.OK)
                  {
                    appSettings.CommitTransaction();

                    // Now writes back app configuration file (register for now)
                    app?.SaveAppSettings();
                  }
                  else
                  {
                    appSettings.RollbackTransaction();
                  }
                }
                finally
                {
                  appSettings.RollbackTransaction();
                }
                // Saved after the dialog closes, whatever the result, under the same key used to
                // restore it.
                fmInterfaceBase.Windows.Dialogs.DialogUtil.SaveDialogPositionAndSize("settingsDialog", dlg);
                // The null check prevents unboxing a missing value; when "restartrequired" is true
                // after the dialog, the user is warned to save, close and restart.
                if (appSettings.GetValue("restartrequired") != null)
                {
                  bool restart = (bool)appSettings.GetValue("restartrequired");
                  if (restart)
                  {
                    LocString caption = new LocString("Msg_Title_Warning", "Warning");
                    LocString warning = new LocString("Msg_RestartRequired", "These changes require a restart of the application.\n\nPlease save your changes, close and restart hyperDENT");
                    Globals.ShowMessageBox(warning.GetString(), caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Warning);
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        LocString caption = new LocString("Msg_Title_Error", "Error");
        Globals.ShowMessageBox(ex.Message, caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
      FireCommandEnded();
      return true;
    }

    //---------------------------------------------------------------

    protected override Dictionary<string, Bitmap> GetImages()
    {
      // The keys are the names that GetCategoryIconEvent passes to GetCategoryIcon; "special"
      // reuses the "add" icon rather than one of its own name.
      Dictionary<string, Bitmap> ret = new Dictionary<string, Bitmap>
      {
        { "miscellaneous", LoadPreFilteredIcon("miscellaneous")},
        { "loadwizard", LoadPreFilteredIcon("loadwizard")},
        { "projectman", LoadPreFilteredIcon("projectman")},
        { "parttracking", LoadPreFilteredIcon("parttracking")},
        { "workflow", LoadPreFilteredIcon("workflow")},
        { "consistency", LoadPreFilteredIcon("consistency")},
        { "calculation", LoadPreFilteredIcon("calculation")},
        { "postprocessing", LoadPreFilteredIcon("postprocessing")},
        { "navigation", LoadPreFilteredIcon("navigation")},
        { "display", LoadPreFilteredIcon("display")},
        { "connector_behaviour", LoadPreFilteredIcon("connector_behaviour")},

        { "special", LoadPreFilteredIcon("add")},
        { "external", LoadPreFilteredIcon("external")}
    };
      return ret;
    }

    protected override Image GetCategoryIconEvent(PropertyGridBasePanel.CategoryItem cItem)
    {
      // Compares the displayed category name with each translated category title, so matching
      // follows the current UI language; a null, empty or unmatched name returns null, which means
      // no icon.
      if (cItem != null && cItem.ItemName != null && !cItem.ItemName.Equals(string.Empty))
      {
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_misc", "Miscellaneous")))
        {
          return GetCategoryIcon("miscellaneous");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_loadwizard", "Load wizard")))
        {
          return GetCategoryIcon("loadwizard");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_projectman", "Project management")))
        {
          return GetCategoryIcon("projectman");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_Parttracking", "Part tracking")))
        {
          return GetCategoryIcon("parttracking");
        }
        // This title uses a key with a different prefix from the others, but it still maps to the
        // "workflow" icon.
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Practicelab_Workflow", "Workflow")))
        {
          return GetCategoryIcon("workflow");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_consistencychecks", "Consistency checks")))
        {
          return GetCategoryIcon("consistency");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_calculation", "Calculation")))
        {
          return GetCategoryIcon("calculation");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_postprocessing", "Postprocessing")))
        {
          return GetCategoryIcon("postprocessing");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_Navigation", "Navigation")))
        {
          return GetCategoryIcon("navigation");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_display", "Display")))
        {
          return GetCategoryIcon("display");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_connectors", "Connector behaviour")))
        {
          return GetCategoryIcon("connector_behaviour");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_cat_SpecialSettings", "Special Settings")))
        {
          return GetCategoryIcon("special");
        }
        if (cItem.ItemName.Equals(MultiLanguageUtil.TranslateStringID("Setup_ExternalApps", "External Applications")))
        {
          return GetCategoryIcon("external");
        }
      }
      return null;
    }
  }

  //---------------------------------------------------------------

  public sealed class SwitchResultMeshDisplay : Command
  {
    private static LocString mLabel;

    //---------------------------------------------------------------------------

    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        // The key is the literal "..." and the fallback text is the class name.
        mLabel = new LocString("...", "SwitchResultMeshDisplay");
      }

      return mLabel;
    }

    //---------------------------------------------------------------------------

    public static bool CanBeExecuted(CommandContext cc)
    {
      // Needs a context with both a model and a model view; Execute further requires a non-empty
      // selection and a scene.
      if (cc == null || cc.Model == null || cc.ModelView == null) return false;

      return true;
    }

    //---------------------------------------------------------------------------

    // override for CommandHandler

    public override bool PreExecute(CommandContext cc)
    {
      if (!CanBeExecuted(cc)) return false;

      return true; 
    }

    //---------------------------------------------------------------------------

    // override for CommandHandler

    public override bool Execute(CommandContext cc)
    {
      try
      {
        // An empty selection or a missing scene throws, and the catch below turns that into an
        // error box with the message "false".
        if (cc.Selection.Size < 1) throw new Exception("false");

        if (cc.Scene == null) throw new Exception("false");

        // handle multiple selection
        object[] selectedObjects = cc.Selection.GetObjects();

        NestedPart selectedNestedPart = null;
        // Each selected NestedPart whose presentation is a NestedPartPresentation has its flag
        // flipped on its own, and other objects are ignored. A mixed selection therefore stays
        // mixed: one part showing and one hiding the mesh swap states.
        foreach (object obj in selectedObjects)
        {
          selectedNestedPart = obj as NestedPart;

          if (selectedNestedPart != null)
          {
            NestedPartPresentation nestedPartPresentation = cc.Scene.GetPresentation(selectedNestedPart) as NestedPartPresentation;
            if (nestedPartPresentation != null)
              nestedPartPresentation.DrawResultMesh = !nestedPartPresentation.DrawResultMesh;
          }
        }

        // Redraws once after all the toggles, so the changed flags become visible together.
        cc.Scene.Regenerate();

        // The success path ends the command and returns here, so the FireCommandEnded after the
        // catch runs only after an error.
        FireCommandEnded();

        return true;
      }
      catch (Exception ex)
      {
        LocString caption = new LocString("Msg_Title_Error", "Error");
        Globals.ShowMessageBox(ex.Message, caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
      FireCommandEnded();
      return true;
    }
  }
}
