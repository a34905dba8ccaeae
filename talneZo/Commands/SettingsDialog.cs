/*
 * Opens the general settings window inside a transaction on the application settings. The
 * transaction starts before the window opens. A confirmed dialog commits the changes and saves
 * them to config, while cancel or any exception rolls them back. Before the window is shown, the
 * background-image options are disabled when neither background image file exists. The window
 * receives a fixed icon table and three optional categories. After a confirmed save, a warning
 * appears when the settings flag that a restart is required.
 */
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;

using fmInterfaceBase.Commands;

using landaRex;

using alroTia.Controls;
using zalviNor.Chooser;
using zalviNor.Utilities;
using zalviNor.Window;

using InfoBox;

using System;
using System.Collections.Generic;
using System.IO;

namespace talneZo.Commands
{
  /// <summary>
  /// Handler for SettingsDialog command.
  /// </summary>
  public class SettingsDialog : Command
  {
    private static LocString mLabel;

    public SettingsDialog()
    {
    }

    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        mLabel = new LocString("Form_Settings_General", "General settings");
      }
      return mLabel;
    }

    public static bool CanBeExecuted(CommandContext cc)
    {
      // no predefined restrictions
      return true;
    }

    /// <summary>
    /// Execute the SettingsDialog command.
    /// </summary>
    public override bool Execute(CommandContext cc)
    {
      Sylenix.Dental.Properties globalSettings = null;
      try
      {
        var appSettings = Sylenix.AppBase.Application.Instance;
        // When the application or its settings are missing, no window opens and the command still
        // ends normally.
        globalSettings = appSettings?.AppSettings;
        if (globalSettings != null)
        {
          // remember state of domain layer transaction system
          globalSettings.StartTransaction();

          // The four background-image options are disabled only when both the plain and the alpha
          // image are absent under the images path; if either file exists, they stay editable.
          if (!File.Exists(PathUtil.GetAbsolutePath(((zalviNor.Globals)Globals.GetInstance()).ImagesPath, Globals.GetInstance().imageBackground)) &&
              !File.Exists(PathUtil.GetAbsolutePath(((zalviNor.Globals)Globals.GetInstance()).ImagesPath, Globals.GetInstance().imageBackgroundAlpha)))
          {
            globalSettings.SetPropertyDisabled("usebackgroundimage", true);
            globalSettings.SetPropertyDisabled("backgroundimagetransparency", true);
            globalSettings.SetPropertyDisabled("backgroundimagesizing", true);
            globalSettings.SetPropertyDisabled("backgroundimagealignment", true);
          }

          // Each entry holds a string id and its default text separated by "|".
          var optionalCategories = new List<string>()
          {
            "Setup_PrintSettings|Print settings",
            "Form_Settings_BlankAdmin_NewBlanks|New blanks",
            "Form_Settings_BlankAdmin_SavedBlanks|Saved blanks"
          };

          var dialog = new SettingsWindow(globalSettings, GetIcons(), optionalCategories);
          var result = dialog.ShowDialog(((zalviNor.Globals)Globals.GetInstance()).GetMainAppWindow());
          // ShowDialog returns a nullable bool; null and false both count as cancel and lead to a
          // rollback.
          if (result.HasValue && result.Value)
          {
            // The transaction is committed before the config is saved and before the restart flag
            // is read; a missing flag counts as no restart needed.
            globalSettings.CommitTransaction();

            // save settings into config
            appSettings?.SaveAppSettings();

            // restart required?
            if (globalSettings.GetValue("restartrequired") != null && (bool)globalSettings.GetValue("restartrequired"))
            {
              var caption = new LocString("Msg_Title_Warning", "Warning");
              CustomMessageBox.ShowMessageBox(new LocString("Msg_RestartRequired", "These changes require a restart of the application.\n\nPlease save your changes, close and restart hyperDENT").GetString(),
                                              caption.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Warning);
            }
          }
          else
          {
            globalSettings.RollbackTransaction();
          }
        }
      }
      catch (Exception e)
      {
        // globalSettings is still null if the failure came before the settings were fetched, hence
        // the null-conditional rollback.
        globalSettings?.RollbackTransaction();

        // Errorhandling
        CustomMessageBox.ShowMessageBox(e.Message,
                                        MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                                        InformationBoxButtons.OK, InformationBoxIcon.Error);
      }

      // Reached after success, cancel and error alike, and the command always returns true.
      FireCommandEnded();
      return true;
    }

    /// <summary>
    /// Keys are settings category ids and values are image names handed to the settings window; a
    /// category with no key here gets no icon from this table.
    /// </summary>
    public Dictionary<string, string> GetIcons()
    {
      return new Dictionary<string, string>()
      {
        { "Setup_cat_misc", "miscellaneous_48" },
        { "Setup_cat_loadwizard", "loadwizard_48" },
        { "Practicelab_Prepare_Label", "wrench_48" },
        { "Setup_cat_projectman", "projectman_48" },
        { "Setup_cat_Parttracking", "parttracking_48" },
        { "Setup_cat_consistencychecks", "consistency_48" },
        { "Setup_cat_calculation", "wizard_calculate_48" },
        { "Setup_cat_postprocessing", "postprocessing_48" },
        { "Setup_cat_Navigation", "navigation_48" },
        { "Setup_cat_display", "display_48" },
        { "Setup_cat_connectors", "connector_behaviour_48" },
        { "Special Settings", "add_48" },
      };
    }
  }
}
