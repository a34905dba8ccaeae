using System;
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using InfoBox;
using Sylenix.Utils;
using zalviNor.Chooser;
using zalviNor.Utilities;

namespace valleDex.Commands
{
  /// <summary>
  /// Shows the settings window; the changes are kept and saved on OK and rolled back otherwise.
  /// </summary>
  public class SettingsDialog : Command
  {
    private static LocString mLabel;

    public static LocString GetLabel(CommandContext cc)
    {
      return mLabel ?? (mLabel = new LocString("Form_Settings_General", "General settings"));
    }

    public static bool CanBeExecuted(CommandContext cc)
    {
      return true;
    }

    public override bool Execute(CommandContext cc)
    {
      Sylenix.Dental.Properties globalSettings = null;
      try
      {
        Sylenix.AppBase.Application app = Sylenix.AppBase.Application.Instance;
        globalSettings = app?.AppSettings;
        if (globalSettings != null)
        {
          globalSettings.StartTransaction();

          var dialog = new SettingsWindow(globalSettings, new Dictionary<string, string>(), new List<string>());
          bool? result = dialog.ShowDialog(Globals.GetInstance().GetMainAppWindow());
          if (result == true)
          {
            globalSettings.CommitTransaction();
            app.SaveAppSettings();
          }
          else
          {
            globalSettings.RollbackTransaction();
          }
        }
      }
      catch (Exception e)
      {
        globalSettings?.RollbackTransaction();
        CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
      }

      FireCommandEnded();
      return true;
    }
  }
}
